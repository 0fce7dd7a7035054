namespace ScoreCardUI
{
    partial class FormScoreTypeManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScoreTypeManager));
            this.btn_ok = new Infragistics.Win.Misc.UltraButton();
            this.btn_cancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.btn_add = new Infragistics.Win.Misc.UltraButton();
            this.btn_delete = new Infragistics.Win.Misc.UltraButton();
            this.cb_types = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Name = "btn_cancel";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // btn_add
            // 
            resources.ApplyResources(this.btn_add, "btn_add");
            this.btn_add.Name = "btn_add";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // cb_types
            // 
            resources.ApplyResources(this.cb_types, "cb_types");
            this.cb_types.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cb_types.FormattingEnabled = true;
            this.cb_types.Name = "cb_types";
            this.cb_types.Sorted = true;
            this.cb_types.SelectedIndexChanged += new System.EventHandler(this.cb_blocks_SelectedIndexChanged);
            this.cb_types.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_blocks_KeyDown);
            this.cb_types.TextUpdate += new System.EventHandler(this.cb_blocks_TextUpdate);
            // 
            // FormScoreTypeManager
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.cb_types);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScoreTypeManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormScoreTypeManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScoreTypeManager_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btn_ok;
        private Infragistics.Win.Misc.UltraButton btn_cancel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton btn_add;
        private Infragistics.Win.Misc.UltraButton btn_delete;
        private System.Windows.Forms.ComboBox cb_types;
    }
}

namespace ScoreCardUI {
    partial class FormGlobalParameterEdit {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGlobalParameterEdit));
            this.btn_cancel = new Infragistics.Win.Misc.UltraButton();
            this.btn_ok = new Infragistics.Win.Misc.UltraButton();
            this.tb_name = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.btn_delete = new Infragistics.Win.Misc.UltraButton();
            this.btn_add = new Infragistics.Win.Misc.UltraButton();
            this.cb_values = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.tb_name)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Name = "btn_cancel";
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // tb_name
            // 
            resources.ApplyResources(this.tb_name, "tb_name");
            this.tb_name.Name = "tb_name";
            this.tb_name.TextChanged += new System.EventHandler(this.tb_name_TextChanged);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_add
            // 
            resources.ApplyResources(this.btn_add, "btn_add");
            this.btn_add.Name = "btn_add";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // cb_values
            // 
            resources.ApplyResources(this.cb_values, "cb_values");
            this.cb_values.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cb_values.FormattingEnabled = true;
            this.cb_values.Name = "cb_values";
            this.cb_values.Sorted = true;
            this.cb_values.SelectedIndexChanged += new System.EventHandler(this.cb_values_SelectedIndexChanged);
            this.cb_values.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_values_KeyDown);
            this.cb_values.TextUpdate += new System.EventHandler(this.cb_values_TextUpdate);
            // 
            // FormGlobalParameterEdit
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.cb_values);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.ultraLabel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGlobalParameterEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormGlobalParameterEdit_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGlobalParameterEdit_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tb_name)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btn_cancel;
        private Infragistics.Win.Misc.UltraButton btn_ok;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tb_name;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraButton btn_delete;
        private Infragistics.Win.Misc.UltraButton btn_add;
        private System.Windows.Forms.ComboBox cb_values;
    }
}

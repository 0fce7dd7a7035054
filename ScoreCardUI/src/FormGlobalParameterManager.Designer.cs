namespace ScoreCardUI {
    partial class FormGlobalParameterManager {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGlobalParameterManager));
            this.btn_ok = new Infragistics.Win.Misc.UltraButton();
            this.btn_cancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.lb_params = new System.Windows.Forms.ListBox();
            this.btn_add = new Infragistics.Win.Misc.UltraButton();
            this.btn_edit = new Infragistics.Win.Misc.UltraButton();
            this.btn_delete = new Infragistics.Win.Misc.UltraButton();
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
            // lb_params
            // 
            resources.ApplyResources(this.lb_params, "lb_params");
            this.lb_params.FormattingEnabled = true;
            this.lb_params.Name = "lb_params";
            this.lb_params.Sorted = true;
            this.lb_params.SelectedIndexChanged += new System.EventHandler(this.lb_params_SelectedIndexChanged);
            this.lb_params.DoubleClick += new System.EventHandler(this.lb_params_DoubleClick);
            this.lb_params.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lb_params_KeyDown);
            // 
            // btn_add
            // 
            resources.ApplyResources(this.btn_add, "btn_add");
            this.btn_add.Name = "btn_add";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_edit
            // 
            resources.ApplyResources(this.btn_edit, "btn_edit");
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // FormGlobalParameterManager
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_edit);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.lb_params);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGlobalParameterManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormGlobalParameterManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGlobalParameterManager_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btn_ok;
        private Infragistics.Win.Misc.UltraButton btn_cancel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.ListBox lb_params;
        private Infragistics.Win.Misc.UltraButton btn_add;
        private Infragistics.Win.Misc.UltraButton btn_edit;
        private Infragistics.Win.Misc.UltraButton btn_delete;
    }
}

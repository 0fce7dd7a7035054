namespace OperatorUI
{
    partial class FormExportSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportSettings));
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.rb_convertToWave = new System.Windows.Forms.RadioButton();
            this.rb_Default = new System.Windows.Forms.RadioButton();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.te_saveFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSaveFolder = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Format = new NetUtils.SafeUltraComboEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_saveFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Format)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.rb_convertToWave);
            this.ultraGroupBox2.Controls.Add(this.rb_Default);
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // rb_convertToWave
            // 
            resources.ApplyResources(this.rb_convertToWave, "rb_convertToWave");
            this.rb_convertToWave.Name = "rb_convertToWave";
            this.rb_convertToWave.UseVisualStyleBackColor = true;
            this.rb_convertToWave.CheckedChanged += new System.EventHandler(this.rb_convertToWave_CheckedChanged);
            // 
            // rb_Default
            // 
            resources.ApplyResources(this.rb_Default, "rb_Default");
            this.rb_Default.Checked = true;
            this.rb_Default.Name = "rb_Default";
            this.rb_Default.TabStop = true;
            this.rb_Default.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            // 
            // te_saveFolder
            // 
            resources.ApplyResources(this.te_saveFolder, "te_saveFolder");
            resources.ApplyResources(editorButton1, "editorButton1");
            this.te_saveFolder.ButtonsRight.Add(editorButton1);
            this.te_saveFolder.Name = "te_saveFolder";
            this.te_saveFolder.ValueChanged += new System.EventHandler(this.te_saveFolder_ValueChanged_1);
            this.te_saveFolder.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.te_saveFolder_EditorButtonClick_1);
            // 
            // lblSaveFolder
            // 
            resources.ApplyResources(this.lblSaveFolder, "lblSaveFolder");
            this.lblSaveFolder.Name = "lblSaveFolder";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cb_Format
            // 
            this.cb_Format.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cb_Format, "cb_Format");
            this.cb_Format.Name = "cb_Format";
            // 
            // FormExportSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Format);
            this.Controls.Add(this.lblSaveFolder);
            this.Controls.Add(this.te_saveFolder);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.ultraGroupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormExportSettings_FormClosing);
            this.Load += new System.EventHandler(this.FormExportSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_saveFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Format)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.RadioButton rb_convertToWave;
        private System.Windows.Forms.RadioButton rb_Default;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor te_saveFolder;
        private System.Windows.Forms.Label lblSaveFolder;
        private System.Windows.Forms.Label label1;
        private NetUtils.SafeUltraComboEditor cb_Format;
    }
}

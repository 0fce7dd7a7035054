namespace OperatorUI
{
    partial class FormCallsExport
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCallsExport));
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cb_slavic = new System.Windows.Forms.CheckBox();
            this.cb_AsrResults = new System.Windows.Forms.CheckBox();
            this.cb_Transcription = new System.Windows.Forms.CheckBox();
            this.cb_Fax = new System.Windows.Forms.CheckBox();
            this.cb_Video = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_Format = new NetUtils.SafeUltraComboEditor();
            this.cb_Audio = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.te_FileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.cb_JoinCalls = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Mode = new NetUtils.SafeUltraComboEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lWarnWatermarks = new System.Windows.Forms.Label();
            this.pictureBoxWarn = new System.Windows.Forms.PictureBox();
            this.tree_Columns = new UCExportGridColumns();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Format)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_FileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Mode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarn)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox2
            // 
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Controls.Add(this.cb_slavic);
            this.ultraGroupBox2.Controls.Add(this.cb_AsrResults);
            this.ultraGroupBox2.Controls.Add(this.cb_Transcription);
            this.ultraGroupBox2.Controls.Add(this.cb_Fax);
            this.ultraGroupBox2.Controls.Add(this.cb_Video);
            this.ultraGroupBox2.Controls.Add(this.label3);
            this.ultraGroupBox2.Controls.Add(this.cb_Format);
            this.ultraGroupBox2.Controls.Add(this.cb_Audio);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // cb_slavic
            // 
            resources.ApplyResources(this.cb_slavic, "cb_slavic");
            this.cb_slavic.Checked = true;
            this.cb_slavic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_slavic.Name = "cb_slavic";
            this.cb_slavic.UseVisualStyleBackColor = true;
            // 
            // cb_AsrResults
            // 
            resources.ApplyResources(this.cb_AsrResults, "cb_AsrResults");
            this.cb_AsrResults.Checked = true;
            this.cb_AsrResults.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_AsrResults.Name = "cb_AsrResults";
            this.cb_AsrResults.UseVisualStyleBackColor = true;
            // 
            // cb_Transcription
            // 
            resources.ApplyResources(this.cb_Transcription, "cb_Transcription");
            this.cb_Transcription.Checked = true;
            this.cb_Transcription.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Transcription.Name = "cb_Transcription";
            this.cb_Transcription.UseVisualStyleBackColor = true;
            // 
            // cb_Fax
            // 
            resources.ApplyResources(this.cb_Fax, "cb_Fax");
            this.cb_Fax.Checked = true;
            this.cb_Fax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Fax.Name = "cb_Fax";
            this.cb_Fax.UseVisualStyleBackColor = true;
            // 
            // cb_Video
            // 
            resources.ApplyResources(this.cb_Video, "cb_Video");
            this.cb_Video.Checked = true;
            this.cb_Video.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Video.Name = "cb_Video";
            this.cb_Video.UseVisualStyleBackColor = true;
            this.cb_Video.CheckedChanged += new System.EventHandler(this.cb_Video_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cb_Format
            // 
            this.cb_Format.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cb_Format, "cb_Format");
            this.cb_Format.MaxDropDownItems = 24;
            this.cb_Format.Name = "cb_Format";
            this.cb_Format.SelectionChanged += new System.EventHandler(this.cb_Format_SelectionChanged);
            // 
            // cb_Audio
            // 
            resources.ApplyResources(this.cb_Audio, "cb_Audio");
            this.cb_Audio.Checked = true;
            this.cb_Audio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Audio.Name = "cb_Audio";
            this.cb_Audio.UseVisualStyleBackColor = true;
            this.cb_Audio.CheckedChanged += new System.EventHandler(this.cb_Audio_CheckedChanged);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // te_FileName
            // 
            resources.ApplyResources(this.te_FileName, "te_FileName");
            resources.ApplyResources(editorButton1, "editorButton1");
            this.te_FileName.ButtonsRight.Add(editorButton1);
            this.te_FileName.Name = "te_FileName";
            this.te_FileName.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.te_FileName_EditorButtonClick);
            this.te_FileName.TextChanged += new System.EventHandler(this.te_FileName_TextChanged);
            // 
            // m_SaveFileDialog
            // 
            resources.ApplyResources(this.m_SaveFileDialog, "m_SaveFileDialog");
            // 
            // cb_JoinCalls
            // 
            resources.ApplyResources(this.cb_JoinCalls, "cb_JoinCalls");
            this.cb_JoinCalls.Checked = true;
            this.cb_JoinCalls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_JoinCalls.Name = "cb_JoinCalls";
            this.cb_JoinCalls.UseVisualStyleBackColor = true;
            this.cb_JoinCalls.CheckedChanged += new System.EventHandler(this.cb_JoinCalls_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cb_Mode
            // 
            this.cb_Mode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem2.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem1.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            this.cb_Mode.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem1});
            resources.ApplyResources(this.cb_Mode, "cb_Mode");
            this.cb_Mode.Name = "cb_Mode";
            this.cb_Mode.ValueChanged += new System.EventHandler(this.cb_Mode_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lWarnWatermarks
            // 
            resources.ApplyResources(this.lWarnWatermarks, "lWarnWatermarks");
            this.lWarnWatermarks.Name = "lWarnWatermarks";
            // 
            // pictureBoxWarn
            // 
            resources.ApplyResources(this.pictureBoxWarn, "pictureBoxWarn");
            this.pictureBoxWarn.Image = global::OperatorUI.Properties.Resources.bug;
            this.pictureBoxWarn.Name = "pictureBoxWarn";
            this.pictureBoxWarn.TabStop = false;
            // 
            // tree_Columns
            // 
            resources.ApplyResources(this.tree_Columns, "tree_Columns");
            this.tree_Columns.Name = "tree_Columns";
            // 
            // FormCallsExport
            // 
            this.AcceptButton = this.btn_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.pictureBoxWarn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Mode);
            this.Controls.Add(this.cb_JoinCalls);
            this.Controls.Add(this.tree_Columns);
            this.Controls.Add(this.te_FileName);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.lWarnWatermarks);
            this.MinimizeBox = false;
            this.Name = "FormCallsExport";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCallsExport_FormClosing);
            this.Load += new System.EventHandler(this.FormCallsExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Format)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_FileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Mode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.CheckBox cb_Audio;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor te_FileName;
        private System.Windows.Forms.SaveFileDialog m_SaveFileDialog;
        private UCExportGridColumns tree_Columns;
        private System.Windows.Forms.CheckBox cb_JoinCalls;
        private System.Windows.Forms.Label label1;
        private NetUtils.SafeUltraComboEditor cb_Mode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private NetUtils.SafeUltraComboEditor cb_Format;
        private System.Windows.Forms.CheckBox cb_AsrResults;
        private System.Windows.Forms.CheckBox cb_Transcription;
        private System.Windows.Forms.CheckBox cb_Fax;
        private System.Windows.Forms.CheckBox cb_Video;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cb_slavic;
        private System.Windows.Forms.Label lWarnWatermarks;
        private System.Windows.Forms.PictureBox pictureBoxWarn;
    }
}

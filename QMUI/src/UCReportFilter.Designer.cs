namespace QMUI
{
    partial class UCReportFilter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
         
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCReportFilter));
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dteEndTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.dteStartTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbReportType = new NetUtils.SafeUltraComboEditor();
            this.m_SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.teFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbScoreCardTemplate = new NetUtils.SafeUltraComboEditor();
            this.cbTemplates = new NetUtils.SafeUltraComboEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbReportType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFileName)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbScoreCardTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.label3);
            this.ultraGroupBox1.Controls.Add(this.dteEndTime);
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.dteStartTime);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.SupportThemes = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dteEndTime
            // 
            resources.ApplyResources(this.dteEndTime, "dteEndTime");
            this.dteEndTime.MaskInput = "mm/dd/yyyy, hh:mm";
            this.dteEndTime.Name = "dteEndTime";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dteStartTime
            // 
            resources.ApplyResources(this.dteStartTime, "dteStartTime");
            this.dteStartTime.MaskInput = "mm/dd/yyyy, hh:mm";
            this.dteStartTime.Name = "dteStartTime";
            // 
            // ultraGroupBox2
            // 
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Controls.Add(this.cbReportType);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.SupportThemes = false;
            // 
            // cbReportType
            // 
            this.cbReportType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cbReportType, "cbReportType");
            this.cbReportType.Name = "cbReportType";
            this.cbReportType.SelectionChanged += new System.EventHandler(this.cbReportType_SelectionChanged);
            // 
            // editorButton1
            // 
            resources.ApplyResources(editorButton1, "editorButton1");
            this.teFileName.ButtonsRight.Add(editorButton1);
            // 
            // teFileName
            // 
            resources.ApplyResources(this.teFileName, "teFileName");
            this.teFileName.Name = "teFileName";
            this.teFileName.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ultraTextEditor1_EditorButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraGroupBox3);
            this.panel1.Controls.Add(this.ultraGroupBox1);
            this.panel1.Controls.Add(this.ultraGroupBox4);
            this.panel1.Controls.Add(this.ultraGroupBox2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraGroupBox3
            // 
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Controls.Add(this.cbScoreCardTemplate);
            this.ultraGroupBox3.Controls.Add(this.cbTemplates);
            this.ultraGroupBox3.Controls.Add(this.label4);
            this.ultraGroupBox3.Controls.Add(this.label1);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.SupportThemes = false;
            // 
            // cbScoreCardTemplate
            // 
            this.cbScoreCardTemplate.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cbScoreCardTemplate, "cbScoreCardTemplate");
            this.cbScoreCardTemplate.MaxDropDownItems = 16;
            this.cbScoreCardTemplate.Name = "cbScoreCardTemplate";
            this.cbScoreCardTemplate.ShowOverflowIndicator = true;
            this.cbScoreCardTemplate.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.cbScoreCardTemplate_BeforeDropDown);
            // 
            // cbTemplates
            // 
            this.cbTemplates.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cbTemplates, "cbTemplates");
            this.cbTemplates.MaxDropDownItems = 16;
            this.cbTemplates.Name = "cbTemplates";
            this.cbTemplates.ShowOverflowIndicator = true;
            this.cbTemplates.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.cbTemplates_BeforeDropDown);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraGroupBox4
            // 
            resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
            this.ultraGroupBox4.Controls.Add(this.teFileName);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.SupportThemes = false;
            // 
            // m_SaveFileDialog
            // 
            resources.ApplyResources(this.m_SaveFileDialog, "m_SaveFileDialog");
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // UCReportFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.MinimumSize = new System.Drawing.Size(420, 338);
            this.Name = "UCReportFilter";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbReportType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFileName)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbScoreCardTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteEndTime;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartTime;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private NetUtils.SafeUltraComboEditor cbTemplates;
        private System.Windows.Forms.Label label1;
        private NetUtils.SafeUltraComboEditor cbReportType;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teFileName;
        private System.Windows.Forms.SaveFileDialog m_SaveFileDialog;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private NetUtils.SafeUltraComboEditor cbScoreCardTemplate;
        private System.Windows.Forms.Label label4;

    }
}

namespace QMUI
{
    partial class UCReportAdditionals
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCReportAdditionals));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucAutoCorrectionResults = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbAccOneOperatorStatistic = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.m_SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucAutoCorrectionResults);
            this.panel1.Controls.Add(this.cbAccOneOperatorStatistic);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ucAutoCorrectionResults
            // 
            resources.ApplyResources(this.ucAutoCorrectionResults, "ucAutoCorrectionResults");
            this.ucAutoCorrectionResults.Name = "ucAutoCorrectionResults";
            // 
            // cbAccOneOperatorStatistic
            // 
            resources.ApplyResources(this.cbAccOneOperatorStatistic, "cbAccOneOperatorStatistic");
            this.cbAccOneOperatorStatistic.Name = "cbAccOneOperatorStatistic";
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
            // UCReportAdditionals
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.MinimumSize = new System.Drawing.Size(420, 338);
            this.Name = "UCReportAdditionals";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SaveFileDialog m_SaveFileDialog;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbAccOneOperatorStatistic;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucAutoCorrectionResults;
    }
}

namespace QMUI
{
    partial class UCReportSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCReportSummary));
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbSummary = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbSummary);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tbSummary
            // 
            resources.ApplyResources(this.tbSummary, "tbSummary");
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.ReadOnly = true;
            // 
            // UCReportSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Name = "UCReportSummary";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbSummary;
    }
}

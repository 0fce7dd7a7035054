namespace QMUI
{
    partial class UCCleanKeywordsWarning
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCleanKeywordsWarning));
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.tbWarningMessage = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // tbWarningMessage
            // 
            resources.ApplyResources(this.tbWarningMessage, "tbWarningMessage");
            this.tbWarningMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbWarningMessage.Name = "tbWarningMessage";
            this.tbWarningMessage.ReadOnly = true;
            // 
            // UCCleanKeywordsWarning
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbWarningMessage);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Name = "UCCleanKeywordsWarning";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private System.Windows.Forms.RichTextBox tbWarningMessage;
    }
}

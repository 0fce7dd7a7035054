namespace QMUI
{
    partial class UCCleanKeywordsProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCleanKeywordsProgress));
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnBreak = new System.Windows.Forms.Button();
            this.tbMessage = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // btnBreak
            // 
            resources.ApplyResources(this.btnBreak, "btnBreak");
            this.btnBreak.Name = "btnBreak";
            this.btnBreak.UseVisualStyleBackColor = true;
            this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
            // 
            // tbMessage
            // 
            resources.ApplyResources(this.tbMessage, "tbMessage");
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            // 
            // UCCleanKeywordsProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.btnBreak);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Name = "UCCleanKeywordsProgress";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnBreak;
        private System.Windows.Forms.RichTextBox tbMessage;
    }
}

namespace OperatorUI
{
    partial class FormSRChat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSRChat));
            this.ucChat = new SRSvcShared.SRChat.UCSRChat();
            this.SuspendLayout();
            // 
            // ucChat
            // 
            resources.ApplyResources(this.ucChat, "ucChat");
            this.ucChat.MaximumSentanceLength = System.TimeSpan.Parse("00:00:02");
            this.ucChat.Name = "ucChat";
            // 
            // FormSRChat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucChat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "FormSRChat";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private SRSvcShared.SRChat.UCSRChat ucChat;
    }
}

namespace PlayerGUI
{
    partial class MixerEditForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucMixer1 = new Mixer.UCMixer();
            this.SuspendLayout();
            // 
            // ucMixer1
            // 
            this.ucMixer1.AutoSize = true;
            this.ucMixer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucMixer1.ChannelsCount = 0;
            this.ucMixer1.Location = new System.Drawing.Point(0, 0);
            this.ucMixer1.Name = "ucMixer1";
            this.ucMixer1.Size = new System.Drawing.Size(213, 57);
            this.ucMixer1.TabIndex = 0;
            this.ucMixer1.SizeChanged += new System.EventHandler(this.ucMixer1_SizeChanged);
            // 
            // MixerEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 78);
            this.Controls.Add(this.ucMixer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MixerEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MixerEditForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MixerEditForm_FormClosed);
            this.VisibleChanged += new System.EventHandler(this.MixerEditForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Mixer.UCMixer ucMixer1;
    }
}

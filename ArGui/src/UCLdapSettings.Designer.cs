namespace ArGui
{
    partial class UCLdapSettings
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

        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxteditLdapUrl;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLdapSettings));
            this.utxteditLdapUrl = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.utxteditLdapUrl)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // utxteditLdapUrl
            // 
            this.utxteditLdapUrl.AccessibleDescription = null;
            this.utxteditLdapUrl.AccessibleName = null;
            resources.ApplyResources(this.utxteditLdapUrl, "utxteditLdapUrl");
            this.utxteditLdapUrl.BackgroundImage = null;
            this.utxteditLdapUrl.Font = null;
            this.utxteditLdapUrl.Name = "utxteditLdapUrl";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AccessibleDescription = null;
            this.ultraLabel1.AccessibleName = null;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.BackgroundImage = null;
            this.ultraLabel1.Font = null;
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ucBottomBorderedBar1
            // 
            this.ucBottomBorderedBar1.AccessibleDescription = null;
            this.ucBottomBorderedBar1.AccessibleName = null;
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.BackgroundImage = null;
            this.ucBottomBorderedBar1.Font = null;
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.utxteditLdapUrl);
            this.panel1.Controls.Add(this.ultraLabel1);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // UCLdapSettings
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Font = null;
            this.Name = "UCLdapSettings";
            ((System.ComponentModel.ISupportInitialize)(this.utxteditLdapUrl)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
    }
}

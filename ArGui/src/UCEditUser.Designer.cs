namespace ArGui
{
    partial class UCEditUser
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditUser));
            this.txtUserPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtUserRetypedPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtUserName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.errorName = new System.Windows.Forms.ErrorProvider(this.components);
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.txtEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblEmail = new Infragistics.Win.Misc.UltraLabel();
            this.ucGlobalPriveleges = new ArGui.UCActions();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserRetypedPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUserPassword
            // 
            resources.ApplyResources(this.txtUserPassword, "txtUserPassword");
            this.errorName.SetError(this.txtUserPassword, resources.GetString("txtUserPassword.Error"));
            this.errorName.SetIconAlignment(this.txtUserPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserPassword.IconAlignment"))));
            this.errorName.SetIconPadding(this.txtUserPassword, ((int)(resources.GetObject("txtUserPassword.IconPadding"))));
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.PasswordChar = '·';
            // 
            // txtUserRetypedPassword
            // 
            resources.ApplyResources(this.txtUserRetypedPassword, "txtUserRetypedPassword");
            this.errorName.SetError(this.txtUserRetypedPassword, resources.GetString("txtUserRetypedPassword.Error"));
            this.errorName.SetIconAlignment(this.txtUserRetypedPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserRetypedPassword.IconAlignment"))));
            this.errorName.SetIconPadding(this.txtUserRetypedPassword, ((int)(resources.GetObject("txtUserRetypedPassword.IconPadding"))));
            this.txtUserRetypedPassword.Name = "txtUserRetypedPassword";
            this.txtUserRetypedPassword.PasswordChar = '·';
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.errorName.SetError(this.txtUserName, resources.GetString("txtUserName.Error"));
            this.errorName.SetIconAlignment(this.txtUserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserName.IconAlignment"))));
            this.errorName.SetIconPadding(this.txtUserName, ((int)(resources.GetObject("txtUserName.IconPadding"))));
            this.txtUserName.Name = "txtUserName";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.errorName.SetError(this.ultraLabel2, resources.GetString("ultraLabel2.Error"));
            this.errorName.SetIconAlignment(this.ultraLabel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel2.IconAlignment"))));
            this.errorName.SetIconPadding(this.ultraLabel2, ((int)(resources.GetObject("ultraLabel2.IconPadding"))));
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.errorName.SetError(this.ultraLabel1, resources.GetString("ultraLabel1.Error"));
            this.errorName.SetIconAlignment(this.ultraLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel1.IconAlignment"))));
            this.errorName.SetIconPadding(this.ultraLabel1, ((int)(resources.GetObject("ultraLabel1.IconPadding"))));
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // errorName
            // 
            this.errorName.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorName.ContainerControl = this;
            resources.ApplyResources(this.errorName, "errorName");
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.errorName.SetError(this.ultraLabel3, resources.GetString("ultraLabel3.Error"));
            this.errorName.SetIconAlignment(this.ultraLabel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel3.IconAlignment"))));
            this.errorName.SetIconPadding(this.ultraLabel3, ((int)(resources.GetObject("ultraLabel3.IconPadding"))));
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.errorName.SetError(this.ultraLabel4, resources.GetString("ultraLabel4.Error"));
            this.errorName.SetIconAlignment(this.ultraLabel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel4.IconAlignment"))));
            this.errorName.SetIconPadding(this.ultraLabel4, ((int)(resources.GetObject("ultraLabel4.IconPadding"))));
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // txtEmailAddress
            // 
            resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
            this.errorName.SetError(this.txtEmailAddress, resources.GetString("txtEmailAddress.Error"));
            this.errorName.SetIconAlignment(this.txtEmailAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtEmailAddress.IconAlignment"))));
            this.errorName.SetIconPadding(this.txtEmailAddress, ((int)(resources.GetObject("txtEmailAddress.IconPadding"))));
            this.txtEmailAddress.Name = "txtEmailAddress";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.errorName.SetError(this.lblEmail, resources.GetString("lblEmail.Error"));
            this.errorName.SetIconAlignment(this.lblEmail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblEmail.IconAlignment"))));
            this.errorName.SetIconPadding(this.lblEmail, ((int)(resources.GetObject("lblEmail.IconPadding"))));
            this.lblEmail.Name = "lblEmail";
            // 
            // ucGlobalPriveleges
            // 
            resources.ApplyResources(this.ucGlobalPriveleges, "ucGlobalPriveleges");
            this.errorName.SetError(this.ucGlobalPriveleges, resources.GetString("ucGlobalPriveleges.Error"));
            this.errorName.SetIconAlignment(this.ucGlobalPriveleges, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucGlobalPriveleges.IconAlignment"))));
            this.errorName.SetIconPadding(this.ucGlobalPriveleges, ((int)(resources.GetObject("ucGlobalPriveleges.IconPadding"))));
            this.ucGlobalPriveleges.Name = "ucGlobalPriveleges";
            // 
            // UCEditUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucGlobalPriveleges);
            this.Controls.Add(this.txtUserPassword);
            this.Controls.Add(this.txtUserRetypedPassword);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.ultraLabel1);
            this.errorName.SetError(this, resources.GetString("$this.Error"));
            this.errorName.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorName.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UCEditUser";
            this.Load += new System.EventHandler(this.UCEditUser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserRetypedPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailAddress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserRetypedPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.ErrorProvider errorName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private UCActions ucGlobalPriveleges;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEmailAddress;
        private Infragistics.Win.Misc.UltraLabel lblEmail;
    }
}

namespace ScoreCardUI
{
    partial class FormEditMailAddress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditMailAddress));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.tb_MailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.tb_OperatorAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.edtHireDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.edtLastName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.edtFirstName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tb_MailAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OperatorAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtHireDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFirstName)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOK
            // 
            resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
            this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButtonOK.Name = "ultraButtonOK";
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // tb_MailAddress
            // 
            resources.ApplyResources(this.tb_MailAddress, "tb_MailAddress");
            this.tb_MailAddress.Name = "tb_MailAddress";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // tb_OperatorAddress
            // 
            resources.ApplyResources(this.tb_OperatorAddress, "tb_OperatorAddress");
            this.tb_OperatorAddress.Name = "tb_OperatorAddress";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "|FontData";
            this.ultraLabel4.Appearance = appearance2;
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // edtHireDate
            // 
            resources.ApplyResources(this.edtHireDate, "edtHireDate");
            this.edtHireDate.DateButtons.Add(dateButton1);
            this.edtHireDate.Name = "edtHireDate";
            this.edtHireDate.NonAutoSizeHeight = 21;
            // 
            // edtLastName
            // 
            resources.ApplyResources(this.edtLastName, "edtLastName");
            this.edtLastName.Name = "edtLastName";
            // 
            // edtFirstName
            // 
            resources.ApplyResources(this.edtFirstName, "edtFirstName");
            this.edtFirstName.Name = "edtFirstName";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.ultraLabel6.Appearance = appearance3;
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            this.ultraLabel5.Appearance = appearance4;
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance5;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // FormEditMailAddress
            // 
            this.AcceptButton = this.ultraButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.edtHireDate);
            this.Controls.Add(this.edtLastName);
            this.Controls.Add(this.edtFirstName);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.tb_OperatorAddress);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.tb_MailAddress);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditMailAddress";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.tb_MailAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OperatorAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtHireDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFirstName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton ultraButtonOK;
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_MailAddress;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_OperatorAddress;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo edtHireDate;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor edtLastName;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor edtFirstName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    }
}

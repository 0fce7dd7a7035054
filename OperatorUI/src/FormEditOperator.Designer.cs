namespace OperatorUI
{
	partial class FormEditOperator
	{
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinGrid.UltraGrid GroupsGrid;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_OperatorName;
		private NetUtils.SafeUltraComboEditor cb_PhoneNumber;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_IsSupervisor;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_MailAddress;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo edtHireDate;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor edtLastName;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor edtFirstName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_Login;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditOperator));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
			this.tb_OperatorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.chk_IsSupervisor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.GroupsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.cb_PhoneNumber = new NetUtils.SafeUltraComboEditor();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.tb_MailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.edtFirstName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.edtLastName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.edtHireDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.tb_Login = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.tb_OperatorName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chk_IsSupervisor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_PhoneNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_MailAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtFirstName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtLastName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtHireDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Login)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraButtonOK
			// 
			resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
			this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.errorProvider1.SetError(this.ultraButtonOK, resources.GetString("ultraButtonOK.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraButtonOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraButtonOK.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraButtonOK, ((int)(resources.GetObject("ultraButtonOK.IconPadding"))));
			this.ultraButtonOK.Name = "ultraButtonOK";
			this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
			// 
			// ultraButtonCancel
			// 
			resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
			this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider1.SetError(this.ultraButtonCancel, resources.GetString("ultraButtonCancel.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraButtonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraButtonCancel.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraButtonCancel, ((int)(resources.GetObject("ultraButtonCancel.IconPadding"))));
			this.ultraButtonCancel.Name = "ultraButtonCancel";
			// 
			// tb_OperatorName
			// 
			resources.ApplyResources(this.tb_OperatorName, "tb_OperatorName");
			this.errorProvider1.SetError(this.tb_OperatorName, resources.GetString("tb_OperatorName.Error"));
			this.errorProvider1.SetIconAlignment(this.tb_OperatorName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_OperatorName.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.tb_OperatorName, ((int)(resources.GetObject("tb_OperatorName.IconPadding"))));
			this.tb_OperatorName.Name = "tb_OperatorName";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "";
			this.ultraLabel1.Appearance = appearance1;
			this.errorProvider1.SetError(this.ultraLabel1, resources.GetString("ultraLabel1.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel1, ((int)(resources.GetObject("ultraLabel1.IconPadding"))));
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			resources.ApplyResources(appearance2, "appearance2");
			appearance2.ForceApplyResources = "";
			this.ultraLabel2.Appearance = appearance2;
			this.errorProvider1.SetError(this.ultraLabel2, resources.GetString("ultraLabel2.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel2, ((int)(resources.GetObject("ultraLabel2.IconPadding"))));
			this.ultraLabel2.Name = "ultraLabel2";
			// 
			// chk_IsSupervisor
			// 
			resources.ApplyResources(this.chk_IsSupervisor, "chk_IsSupervisor");
			this.chk_IsSupervisor.Checked = true;
			this.chk_IsSupervisor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.errorProvider1.SetError(this.chk_IsSupervisor, resources.GetString("chk_IsSupervisor.Error"));
			this.errorProvider1.SetIconAlignment(this.chk_IsSupervisor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chk_IsSupervisor.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.chk_IsSupervisor, ((int)(resources.GetObject("chk_IsSupervisor.IconPadding"))));
			this.chk_IsSupervisor.Name = "chk_IsSupervisor";
			// 
			// GroupsGrid
			// 
			resources.ApplyResources(this.GroupsGrid, "GroupsGrid");
			this.GroupsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.GroupsGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.GroupsGrid.DisplayLayout.MaxRowScrollRegions = 1;
			this.GroupsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.GroupsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
			this.GroupsGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.GroupsGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.GroupsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.GroupsGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.GroupsGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.HeadersOnly;
			this.GroupsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.GroupsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.GroupsGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.GroupsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GroupsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GroupsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.errorProvider1.SetError(this.GroupsGrid, resources.GetString("GroupsGrid.Error"));
			this.errorProvider1.SetIconAlignment(this.GroupsGrid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("GroupsGrid.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.GroupsGrid, ((int)(resources.GetObject("GroupsGrid.IconPadding"))));
			this.GroupsGrid.Name = "GroupsGrid";
			this.GroupsGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GroupsGrid_InitializeLayout);
			// 
			// cb_PhoneNumber
			// 
			resources.ApplyResources(this.cb_PhoneNumber, "cb_PhoneNumber");
			this.cb_PhoneNumber.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.errorProvider1.SetError(this.cb_PhoneNumber, resources.GetString("cb_PhoneNumber.Error"));
			this.errorProvider1.SetIconAlignment(this.cb_PhoneNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cb_PhoneNumber.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cb_PhoneNumber, ((int)(resources.GetObject("cb_PhoneNumber.IconPadding"))));
			this.cb_PhoneNumber.Name = "cb_PhoneNumber";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// tb_MailAddress
			// 
			resources.ApplyResources(this.tb_MailAddress, "tb_MailAddress");
			this.errorProvider1.SetError(this.tb_MailAddress, resources.GetString("tb_MailAddress.Error"));
			this.errorProvider1.SetIconAlignment(this.tb_MailAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_MailAddress.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.tb_MailAddress, ((int)(resources.GetObject("tb_MailAddress.IconPadding"))));
			this.tb_MailAddress.Name = "tb_MailAddress";
			// 
			// ultraLabel3
			// 
			resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
			resources.ApplyResources(appearance7, "appearance7");
			appearance7.ForceApplyResources = "";
			this.ultraLabel3.Appearance = appearance7;
			this.errorProvider1.SetError(this.ultraLabel3, resources.GetString("ultraLabel3.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel3.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel3, ((int)(resources.GetObject("ultraLabel3.IconPadding"))));
			this.ultraLabel3.Name = "ultraLabel3";
			// 
			// edtFirstName
			// 
			resources.ApplyResources(this.edtFirstName, "edtFirstName");
			this.errorProvider1.SetError(this.edtFirstName, resources.GetString("edtFirstName.Error"));
			this.errorProvider1.SetIconAlignment(this.edtFirstName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtFirstName.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.edtFirstName, ((int)(resources.GetObject("edtFirstName.IconPadding"))));
			this.edtFirstName.Name = "edtFirstName";
			this.edtFirstName.ValueChanged += new System.EventHandler(this.edtFirstName_ValueChanged);
			// 
			// edtLastName
			// 
			resources.ApplyResources(this.edtLastName, "edtLastName");
			this.errorProvider1.SetError(this.edtLastName, resources.GetString("edtLastName.Error"));
			this.errorProvider1.SetIconAlignment(this.edtLastName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLastName.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.edtLastName, ((int)(resources.GetObject("edtLastName.IconPadding"))));
			this.edtLastName.Name = "edtLastName";
			// 
			// edtHireDate
			// 
			resources.ApplyResources(this.edtHireDate, "edtHireDate");
			this.edtHireDate.DateButtons.Add(dateButton1);
			this.errorProvider1.SetError(this.edtHireDate, resources.GetString("edtHireDate.Error"));
			this.errorProvider1.SetIconAlignment(this.edtHireDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtHireDate.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.edtHireDate, ((int)(resources.GetObject("edtHireDate.IconPadding"))));
			this.edtHireDate.Name = "edtHireDate";
			this.edtHireDate.NonAutoSizeHeight = 21;
			// 
			// ultraLabel4
			// 
			resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "";
			this.ultraLabel4.Appearance = appearance5;
			this.errorProvider1.SetError(this.ultraLabel4, resources.GetString("ultraLabel4.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel4.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel4, ((int)(resources.GetObject("ultraLabel4.IconPadding"))));
			this.ultraLabel4.Name = "ultraLabel4";
			// 
			// ultraLabel5
			// 
			resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
			resources.ApplyResources(appearance4, "appearance4");
			appearance4.ForceApplyResources = "";
			this.ultraLabel5.Appearance = appearance4;
			this.errorProvider1.SetError(this.ultraLabel5, resources.GetString("ultraLabel5.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel5.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel5, ((int)(resources.GetObject("ultraLabel5.IconPadding"))));
			this.ultraLabel5.Name = "ultraLabel5";
			// 
			// ultraLabel6
			// 
			resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
			resources.ApplyResources(appearance3, "appearance3");
			appearance3.ForceApplyResources = "";
			this.ultraLabel6.Appearance = appearance3;
			this.errorProvider1.SetError(this.ultraLabel6, resources.GetString("ultraLabel6.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel6.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel6, ((int)(resources.GetObject("ultraLabel6.IconPadding"))));
			this.ultraLabel6.Name = "ultraLabel6";
			// 
			// tb_Login
			// 
			resources.ApplyResources(this.tb_Login, "tb_Login");
			this.errorProvider1.SetError(this.tb_Login, resources.GetString("tb_Login.Error"));
			this.errorProvider1.SetIconAlignment(this.tb_Login, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_Login.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.tb_Login, ((int)(resources.GetObject("tb_Login.IconPadding"))));
			this.tb_Login.Name = "tb_Login";
			// 
			// ultraLabel7
			// 
			resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
			resources.ApplyResources(appearance6, "appearance6");
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			appearance6.ForceApplyResources = "|FontData";
			this.ultraLabel7.Appearance = appearance6;
			this.errorProvider1.SetError(this.ultraLabel7, resources.GetString("ultraLabel7.Error"));
			this.errorProvider1.SetIconAlignment(this.ultraLabel7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ultraLabel7.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ultraLabel7, ((int)(resources.GetObject("ultraLabel7.IconPadding"))));
			this.ultraLabel7.Name = "ultraLabel7";
			// 
			// FormEditOperator
			// 
			this.AcceptButton = this.ultraButtonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.ultraButtonCancel;
			this.Controls.Add(this.tb_Login);
			this.Controls.Add(this.ultraLabel7);
			this.Controls.Add(this.edtHireDate);
			this.Controls.Add(this.edtLastName);
			this.Controls.Add(this.edtFirstName);
			this.Controls.Add(this.tb_MailAddress);
			this.Controls.Add(this.ultraLabel6);
			this.Controls.Add(this.ultraLabel5);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.cb_PhoneNumber);
			this.Controls.Add(this.GroupsGrid);
			this.Controls.Add(this.chk_IsSupervisor);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.ultraButtonOK);
			this.Controls.Add(this.ultraButtonCancel);
			this.Controls.Add(this.tb_OperatorName);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditOperator";
			this.ShowInTaskbar = false;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormEditOperator_Closing);
			this.Load += new System.EventHandler(this.FormEditOperator_Load);
			((System.ComponentModel.ISupportInitialize)(this.tb_OperatorName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chk_IsSupervisor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_PhoneNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_MailAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtFirstName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtLastName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtHireDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Login)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

namespace ScoreStatistics
{
	partial class FormParametersSelection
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParametersSelection));
			this.rbCustomTimeRange = new System.Windows.Forms.RadioButton();
			this.rbExistingTimeRange = new System.Windows.Forms.RadioButton();
			this.gbCustomTimeRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.pnlCustomTimeRange = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.dteStartTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.dteStartFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.gbExistingTimeRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.pnlExistingTimeRange = new System.Windows.Forms.Panel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbTimeRange = new NetUtils.SafeUltraComboEditor();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbParameterNames = new NetUtils.SafeUltraComboEditor();
			this.cmbParameterTypes = new NetUtils.SafeUltraComboEditor();
			this.btnClose = new Infragistics.Win.Misc.UltraButton();
			this.btnBuild = new Infragistics.Win.Misc.UltraButton();
			this.chkFullInterval = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.cmbOperators = new NetUtils.UCSearchableMultiSelectionCombo();
			((System.ComponentModel.ISupportInitialize)(this.gbCustomTimeRange)).BeginInit();
			this.gbCustomTimeRange.SuspendLayout();
			this.pnlCustomTimeRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dteStartTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbExistingTimeRange)).BeginInit();
			this.gbExistingTimeRange.SuspendLayout();
			this.pnlExistingTimeRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbParameterNames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbParameterTypes)).BeginInit();
			this.SuspendLayout();
			// 
			// rbCustomTimeRange
			// 
			resources.ApplyResources(this.rbCustomTimeRange, "rbCustomTimeRange");
			this.rbCustomTimeRange.Name = "rbCustomTimeRange";
			this.rbCustomTimeRange.UseVisualStyleBackColor = true;
			this.rbCustomTimeRange.CheckedChanged += new System.EventHandler(this.rbCustomTimeRange_CheckedChanged);
			// 
			// rbExistingTimeRange
			// 
			resources.ApplyResources(this.rbExistingTimeRange, "rbExistingTimeRange");
			this.rbExistingTimeRange.Checked = true;
			this.rbExistingTimeRange.Name = "rbExistingTimeRange";
			this.rbExistingTimeRange.TabStop = true;
			this.rbExistingTimeRange.UseVisualStyleBackColor = true;
			this.rbExistingTimeRange.CheckedChanged += new System.EventHandler(this.rbExistingTimeRange_CheckedChanged);
			// 
			// gbCustomTimeRange
			// 
			this.gbCustomTimeRange.Controls.Add(this.pnlCustomTimeRange);
			resources.ApplyResources(this.gbCustomTimeRange, "gbCustomTimeRange");
			this.gbCustomTimeRange.Name = "gbCustomTimeRange";
			this.gbCustomTimeRange.SupportThemes = false;
			// 
			// pnlCustomTimeRange
			// 
			this.pnlCustomTimeRange.Controls.Add(this.label3);
			this.pnlCustomTimeRange.Controls.Add(this.dteStartTo);
			this.pnlCustomTimeRange.Controls.Add(this.dteStartFrom);
			this.pnlCustomTimeRange.Controls.Add(this.label2);
			resources.ApplyResources(this.pnlCustomTimeRange, "pnlCustomTimeRange");
			this.pnlCustomTimeRange.Name = "pnlCustomTimeRange";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dteStartTo
			// 
			resources.ApplyResources(this.dteStartTo, "dteStartTo");
			this.dteStartTo.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStartTo.Name = "dteStartTo";
			this.dteStartTo.ValueChanged += new System.EventHandler(this.dteStartTo_ValueChanged);
			// 
			// dteStartFrom
			// 
			resources.ApplyResources(this.dteStartFrom, "dteStartFrom");
			this.dteStartFrom.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStartFrom.Name = "dteStartFrom";
			this.dteStartFrom.ValueChanged += new System.EventHandler(this.dteStartFrom_ValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// gbExistingTimeRange
			// 
			this.gbExistingTimeRange.Controls.Add(this.pnlExistingTimeRange);
			resources.ApplyResources(this.gbExistingTimeRange, "gbExistingTimeRange");
			this.gbExistingTimeRange.Name = "gbExistingTimeRange";
			this.gbExistingTimeRange.SupportThemes = false;
			// 
			// pnlExistingTimeRange
			// 
			this.pnlExistingTimeRange.Controls.Add(this.ultraLabel3);
			this.pnlExistingTimeRange.Controls.Add(this.cmbTimeRange);
			resources.ApplyResources(this.pnlExistingTimeRange, "pnlExistingTimeRange");
			this.pnlExistingTimeRange.Name = "pnlExistingTimeRange";
			// 
			// ultraLabel3
			// 
			resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
			this.ultraLabel3.Name = "ultraLabel3";
			// 
			// cmbTimeRange
			// 
			this.cmbTimeRange.DisplayMember = "";
			this.cmbTimeRange.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			resources.ApplyResources(this.cmbTimeRange, "cmbTimeRange");
			this.cmbTimeRange.Name = "cmbTimeRange";
			this.cmbTimeRange.ValueChanged += new System.EventHandler(this.cmbTimeRange_ValueChanged);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.cmbOperators);
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.SupportThemes = false;
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox2.Controls.Add(this.cmbParameterNames);
			this.ultraGroupBox2.Controls.Add(this.cmbParameterTypes);
			resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.SupportThemes = false;
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			this.ultraLabel2.Name = "ultraLabel2";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// cmbParameterNames
			// 
			this.cmbParameterNames.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			resources.ApplyResources(this.cmbParameterNames, "cmbParameterNames");
			this.cmbParameterNames.Name = "cmbParameterNames";
			this.cmbParameterNames.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.cmbParameterNames_BeforeDropDown);
			// 
			// cmbParameterTypes
			// 
			this.cmbParameterTypes.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			resources.ApplyResources(this.cmbParameterTypes, "cmbParameterTypes");
			this.cmbParameterTypes.Name = "cmbParameterTypes";
			this.cmbParameterTypes.ValueChanged += new System.EventHandler(this.cmbParameterTypes_ValueChanged);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnBuild
			// 
			resources.ApplyResources(this.btnBuild, "btnBuild");
			this.btnBuild.Name = "btnBuild";
			this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
			// 
			// chkFullInterval
			// 
			resources.ApplyResources(this.chkFullInterval, "chkFullInterval");
			this.chkFullInterval.Name = "chkFullInterval";
			// 
			// cmbOperators
			// 
			this.cmbOperators.CheckedItems = ((System.Collections.ArrayList)(resources.GetObject("cmbOperators.CheckedItems")));
			resources.ApplyResources(this.cmbOperators, "cmbOperators");
			this.cmbOperators.MinimumSize = new System.Drawing.Size(0, 21);
			this.cmbOperators.Name = "cmbOperators";
			this.cmbOperators.DataChanged += new NetUtils.UCSearchableMultiSelectionCombo.DelegateDataChanged(this.cmbUsers_DataChanged);
			// 
			// FormParametersSelection
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.chkFullInterval);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnBuild);
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.rbCustomTimeRange);
			this.Controls.Add(this.rbExistingTimeRange);
			this.Controls.Add(this.gbCustomTimeRange);
			this.Controls.Add(this.gbExistingTimeRange);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormParametersSelection";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormParametersSelection_Load);
			((System.ComponentModel.ISupportInitialize)(this.gbCustomTimeRange)).EndInit();
			this.gbCustomTimeRange.ResumeLayout(false);
			this.pnlCustomTimeRange.ResumeLayout(false);
			this.pnlCustomTimeRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dteStartTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbExistingTimeRange)).EndInit();
			this.gbExistingTimeRange.ResumeLayout(false);
			this.pnlExistingTimeRange.ResumeLayout(false);
			this.pnlExistingTimeRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbParameterNames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbParameterTypes)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton rbCustomTimeRange;
		private System.Windows.Forms.RadioButton rbExistingTimeRange;
		private Infragistics.Win.Misc.UltraGroupBox gbCustomTimeRange;
		private System.Windows.Forms.Panel pnlCustomTimeRange;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartTo;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartFrom;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.Misc.UltraGroupBox gbExistingTimeRange;
		private System.Windows.Forms.Panel pnlExistingTimeRange;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private NetUtils.SafeUltraComboEditor cmbTimeRange;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private NetUtils.SafeUltraComboEditor cmbParameterNames;
		private NetUtils.SafeUltraComboEditor cmbParameterTypes;
		private Infragistics.Win.Misc.UltraButton btnClose;
		private Infragistics.Win.Misc.UltraButton btnBuild;
		private NetUtils.UCSearchableMultiSelectionCombo cmbOperators;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFullInterval;
	}
}

namespace ArGui
{
	partial class UCUserGrid
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCUserGrid));
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			this.ultraGridUserRole = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.CtrlStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.cmUserList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmItemEditSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.cmItemUnblockSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.cmItemBlockSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.cmItemRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.cmItemShowUserRightsSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.cmItemShowUserRightChangedSelected = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridUserRole)).BeginInit();
			this.cmUserList.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGridUserRole
			// 
			resources.ApplyResources(this.ultraGridUserRole, "ultraGridUserRole");
			this.ultraGridUserRole.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ultraGridUserRole.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			this.ultraGridUserRole.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraGridUserRole.DisplayLayout.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraGridUserRole.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
			this.ultraGridUserRole.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.AlignWithDataRows;
			this.ultraGridUserRole.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGridUserRole.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridUserRole.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridUserRole.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGridUserRole.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.ultraGridUserRole.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridUserRole.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridUserRole.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGridUserRole.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGridUserRole.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.ultraGridUserRole.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridUserRole.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ultraGridUserRole.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGridUserRole.Name = "ultraGridUserRole";
			this.ultraGridUserRole.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridUserRole_InitializeLayout);
			this.ultraGridUserRole.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridUserRole_InitializeRow);
			this.ultraGridUserRole.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGridUserRole_DoubleClickRow);
			this.ultraGridUserRole.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.gVip_MouseEnterElement);
			this.ultraGridUserRole.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.gVip_MouseLeaveElement);
			this.ultraGridUserRole.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gUser_MouseUp);
			// 
			// CtrlStatusBar
			// 
			resources.ApplyResources(this.CtrlStatusBar, "CtrlStatusBar");
			resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
			resources.ApplyResources(appearance13, "appearance13");
			appearance13.ForceApplyResources = "FontData|";
			this.CtrlStatusBar.Appearance = appearance13;
			this.CtrlStatusBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.CtrlStatusBar.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.None;
			this.CtrlStatusBar.InterPanelSpacing = 0;
			this.CtrlStatusBar.Name = "CtrlStatusBar";
			this.CtrlStatusBar.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(0, 0, 0, 0);
			resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
			resources.ApplyResources(appearance14, "appearance14");
			resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
			appearance14.ForceApplyResources = "FontData|";
			ultraStatusPanel1.Appearance = appearance14;
			ultraStatusPanel1.Key = "Selected";
			ultraStatusPanel1.MinWidth = 30;
			ultraStatusPanel1.Padding = new System.Drawing.Size(10, 0);
			ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			ultraStatusPanel1.Width = 50;
			resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
			resources.ApplyResources(appearance1, "appearance1");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			appearance1.ForceApplyResources = "FontData|";
			ultraStatusPanel2.Appearance = appearance1;
			ultraStatusPanel2.Key = "UserFilterState";
			ultraStatusPanel2.Padding = new System.Drawing.Size(10, 0);
			ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			this.CtrlStatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
			ultraStatusPanel1,
			ultraStatusPanel2});
			// 
			// ultraToolTipManager1
			// 
			resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
			resources.ApplyResources(appearance9, "appearance9");
			appearance9.ForceApplyResources = "FontData|";
			this.ultraToolTipManager1.Appearance = appearance9;
			this.ultraToolTipManager1.ContainingControl = this;
			// 
			// cmUserList
			// 
			resources.ApplyResources(this.cmUserList, "cmUserList");
			this.cmUserList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmItemEditSelected,
			this.cmItemUnblockSelected,
			this.cmItemBlockSelected,
			this.cmItemRemoveSelected,
			this.cmItemShowUserRightsSelected,
			this.cmItemShowUserRightChangedSelected});
			this.cmUserList.Name = "cmTemplatesList";
			this.cmUserList.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmUserList_ItemClicked);
			// 
			// cmItemEditSelected
			// 
			resources.ApplyResources(this.cmItemEditSelected, "cmItemEditSelected");
			this.cmItemEditSelected.Name = "cmItemEditSelected";
			this.cmItemEditSelected.Tag = "OneUserAction";
			// 
			// cmItemUnblockSelected
			// 
			resources.ApplyResources(this.cmItemUnblockSelected, "cmItemUnblockSelected");
			this.cmItemUnblockSelected.Name = "cmItemUnblockSelected";
			this.cmItemUnblockSelected.Tag = "OneUserAction";
			// 
			// cmItemBlockSelected
			// 
			resources.ApplyResources(this.cmItemBlockSelected, "cmItemBlockSelected");
			this.cmItemBlockSelected.Name = "cmItemBlockSelected";
			this.cmItemBlockSelected.Tag = "OneUserAction";
			// 
			// cmItemRemoveSelected
			// 
			resources.ApplyResources(this.cmItemRemoveSelected, "cmItemRemoveSelected");
			this.cmItemRemoveSelected.Name = "cmItemRemoveSelected";
			// 
			// cmItemShowUserRightsSelected
			// 
			resources.ApplyResources(this.cmItemShowUserRightsSelected, "cmItemShowUserRightsSelected");
			this.cmItemShowUserRightsSelected.Name = "cmItemShowUserRightsSelected";
			// 
			// cmItemShowUserRightChangedSelected
			// 
			resources.ApplyResources(this.cmItemShowUserRightChangedSelected, "cmItemShowUserRightChangedSelected");
			this.cmItemShowUserRightChangedSelected.Name = "cmItemShowUserRightChangedSelected";
			// 
			// UCUserGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ultraGridUserRole);
			this.Controls.Add(this.CtrlStatusBar);
			this.Name = "UCUserGrid";
			this.Load += new System.EventHandler(this.UCUserRole_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridUserRole)).EndInit();
			this.cmUserList.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridUserRole;
		public Infragistics.Win.UltraWinStatusBar.UltraStatusBar CtrlStatusBar;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
		private System.Windows.Forms.ContextMenuStrip cmUserList;
		private System.Windows.Forms.ToolStripMenuItem cmItemRemoveSelected;
		private System.Windows.Forms.ToolStripMenuItem cmItemEditSelected;
		private System.Windows.Forms.ToolStripMenuItem cmItemUnblockSelected;
		private System.Windows.Forms.ToolStripMenuItem cmItemBlockSelected;
		private System.Windows.Forms.ToolStripMenuItem cmItemShowUserRightsSelected;
		private System.Windows.Forms.ToolStripMenuItem cmItemShowUserRightChangedSelected;
	}
}

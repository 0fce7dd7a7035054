namespace OperatorUI
{
  partial class UCSoundBlock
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
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSoundBlock));
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuSingleRow");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuMultipleRow");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuSingleRow");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuMultipleRow");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pause", "");
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Recording", "");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Monitoring", "");
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Settings");
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnableRecordGroup");
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisableRecordGroup");
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnablePauseGroup");
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisablePauseGroup");
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SettingsGroup");
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupChannels");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SeparateChannels");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomizeGrid");
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuCustomizeGrid");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomizeGrid");
      this.ultraGridChannels = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
      this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
      this._UCSoundBlock_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._UCSoundBlock_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._UCSoundBlock_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridChannels)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraGridChannels
      // 
      this.ultraGridChannels.Cursor = System.Windows.Forms.Cursors.Hand;
      this.ultraGridChannels.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.ultraGridChannels.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridChannels.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridChannels.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.ultraGridChannels.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
      this.ultraGridChannels.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGridChannels.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
      this.ultraGridChannels.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGridChannels.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGridChannels.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraGridChannels.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraGridChannels.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
      this.ultraGridChannels.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
      resources.ApplyResources(this.ultraGridChannels, "ultraGridChannels");
      this.ultraGridChannels.Name = "ultraGridChannels";
      this.ultraGridChannels.Tag = "UCSoundBlock";
      this.ultraGridChannels.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridChannels_InitializeLayout);
      this.ultraGridChannels.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridChannels_AfterSelectChange);
      this.ultraGridChannels.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.ultraGridChannels_BeforeSelectChange);
      this.ultraGridChannels.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.ultraGridChannels_BeforeSortChange);
      this.ultraGridChannels.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridChannels_MouseEnterElement);
      this.ultraGridChannels.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridChannels_MouseLeaveElement);
      this.ultraGridChannels.DoubleClick += new System.EventHandler(this.ultraGridChannels_DoubleClick);
      this.ultraGridChannels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGridChannels_KeyDown);
      this.ultraGridChannels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGridChannels_MouseDown);
      // 
      // ultraStatusBar1
      // 
      resources.ApplyResources(this.ultraStatusBar1, "ultraStatusBar1");
      this.ultraStatusBar1.Name = "ultraStatusBar1";
      ultraStatusPanel1.Key = "ChannelsCount";
      ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
      resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
      ultraStatusPanel1.Width = 50;
      ultraStatusPanel1.WrapText = Infragistics.Win.DefaultableBoolean.False;
      ultraStatusPanel2.Key = "RecordingMode";
      ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
      resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
      ultraStatusPanel2.Width = 60;
      ultraStatusPanel2.WrapText = Infragistics.Win.DefaultableBoolean.False;
      ultraStatusPanel3.Key = "CompressionMode";
      ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
      resources.ApplyResources(ultraStatusPanel3, "ultraStatusPanel3");
      ultraStatusPanel3.Width = 300;
      ultraStatusPanel3.WrapText = Infragistics.Win.DefaultableBoolean.False;
      ultraStatusPanel4.Key = "JointChannelsIDs";
      ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
      resources.ApplyResources(ultraStatusPanel4, "ultraStatusPanel4");
      this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
      // 
      // ultraToolbarsManager1
      // 
      this.ultraToolbarsManager1.DesignerFlags = 1;
      this.ultraToolbarsManager1.DockWithinContainer = this;
      this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
      this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
      ultraToolbar1.DockedColumn = 0;
      ultraToolbar1.DockedRow = 0;
      ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2});
      resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
      ultraToolbar1.Visible = false;
      this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
      resources.ApplyResources(popupMenuTool3.SharedPropsInternal, "popupMenuTool3.SharedPropsInternal");
      popupMenuTool3.ForceApplyResources = "SharedPropsInternal";
      resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
      popupMenuTool4.ForceApplyResources = "SharedPropsInternal";
      stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.CheckButton;
      appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
      stateButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
      resources.ApplyResources(stateButtonTool1.SharedPropsInternal, "stateButtonTool1.SharedPropsInternal");
      stateButtonTool1.ForceApplyResources = "SharedPropsInternal";
      stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.CheckButton;
      appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
      stateButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
      resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
      stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
      stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.CheckButton;
      appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
      stateButtonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
      resources.ApplyResources(stateButtonTool3.SharedPropsInternal, "stateButtonTool3.SharedPropsInternal");
      stateButtonTool3.ForceApplyResources = "SharedPropsInternal";
      appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
      buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
      resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
      buttonTool1.ForceApplyResources = "SharedPropsInternal";
      appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
      buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
      resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
      buttonTool2.ForceApplyResources = "SharedPropsInternal";
      appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
      buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
      resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
      buttonTool3.ForceApplyResources = "SharedPropsInternal";
      appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
      buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
      resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
      buttonTool4.ForceApplyResources = "SharedPropsInternal";
      appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
      buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
      resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
      buttonTool5.ForceApplyResources = "SharedPropsInternal";
      appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
      buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
      resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
      buttonTool6.ForceApplyResources = "SharedPropsInternal";
      resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
      buttonTool7.ForceApplyResources = "SharedPropsInternal";
      resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
      buttonTool8.ForceApplyResources = "SharedPropsInternal";
      appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
      buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
      resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
      buttonTool9.ForceApplyResources = "SharedPropsInternal";
      resources.ApplyResources(popupMenuTool5.SharedPropsInternal, "popupMenuTool5.SharedPropsInternal");
      popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11});
      popupMenuTool5.ForceApplyResources = "SharedPropsInternal";
      this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool3,
            popupMenuTool4,
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            popupMenuTool5});
      this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
      // 
      // _UCSoundBlock_Toolbars_Dock_Area_Left
      // 
      this._UCSoundBlock_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._UCSoundBlock_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
      this._UCSoundBlock_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
      this._UCSoundBlock_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._UCSoundBlock_Toolbars_Dock_Area_Left, "_UCSoundBlock_Toolbars_Dock_Area_Left");
      this._UCSoundBlock_Toolbars_Dock_Area_Left.Name = "_UCSoundBlock_Toolbars_Dock_Area_Left";
      this._UCSoundBlock_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _UCSoundBlock_Toolbars_Dock_Area_Right
      // 
      this._UCSoundBlock_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._UCSoundBlock_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
      this._UCSoundBlock_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
      this._UCSoundBlock_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._UCSoundBlock_Toolbars_Dock_Area_Right, "_UCSoundBlock_Toolbars_Dock_Area_Right");
      this._UCSoundBlock_Toolbars_Dock_Area_Right.Name = "_UCSoundBlock_Toolbars_Dock_Area_Right";
      this._UCSoundBlock_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _UCSoundBlock_Toolbars_Dock_Area_Top
      // 
      this._UCSoundBlock_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._UCSoundBlock_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
      this._UCSoundBlock_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
      this._UCSoundBlock_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._UCSoundBlock_Toolbars_Dock_Area_Top, "_UCSoundBlock_Toolbars_Dock_Area_Top");
      this._UCSoundBlock_Toolbars_Dock_Area_Top.Name = "_UCSoundBlock_Toolbars_Dock_Area_Top";
      this._UCSoundBlock_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _UCSoundBlock_Toolbars_Dock_Area_Bottom
      // 
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this._UCSoundBlock_Toolbars_Dock_Area_Bottom, "_UCSoundBlock_Toolbars_Dock_Area_Bottom");
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom.Name = "_UCSoundBlock_Toolbars_Dock_Area_Bottom";
      this._UCSoundBlock_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // ultraToolTipManager1
      // 
      this.ultraToolTipManager1.ContainingControl = this;
      // 
      // UCSoundBlock
      // 
      this.Controls.Add(this.ultraGridChannels);
      this.Controls.Add(this._UCSoundBlock_Toolbars_Dock_Area_Left);
      this.Controls.Add(this._UCSoundBlock_Toolbars_Dock_Area_Right);
      this.Controls.Add(this._UCSoundBlock_Toolbars_Dock_Area_Top);
      this.Controls.Add(this._UCSoundBlock_Toolbars_Dock_Area_Bottom);
      this.Controls.Add(this.ultraStatusBar1);
      this.Name = "UCSoundBlock";
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.UCSoundBlock_Load);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridChannels)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridChannels;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCSoundBlock_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCSoundBlock_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCSoundBlock_Toolbars_Dock_Area_Top;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCSoundBlock_Toolbars_Dock_Area_Bottom;
    SoundBlock.FormObjectSettings formChannelsSettings = null;
    private System.Windows.Forms.ToolTip toolTip1;

  }
}

namespace OperatorUI
{
    partial class UCApplications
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCApplications));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuThumbTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ApplicationPopupMenuEmbed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTableGeneralTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ApplicationPopupMenuFull");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTableGeneralNoDeleteTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ApplicationPopupMenuNoDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            this.ApplicationsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._UCApplications_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._UCApplications_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCApplications_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCApplications_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.ucCommonHeader1 = new OperatorUI.UCCommonHeader();
            ((System.ComponentModel.ISupportInitialize)(this.ApplicationsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ApplicationsGrid
            // 
            this.ApplicationsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ApplicationsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ApplicationsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.ApplicationsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.ApplicationsGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ApplicationsGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ApplicationsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ApplicationsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ApplicationsGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ApplicationsGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            this.ApplicationsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ApplicationsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ApplicationsGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.ApplicationsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ApplicationsGrid.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
            this.ApplicationsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ApplicationsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.ApplicationsGrid, "ApplicationsGrid");
            this.ApplicationsGrid.Name = "ApplicationsGrid";
            this.ApplicationsGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ApplicationsGrid_InitializeLayout);
            this.ApplicationsGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ApplicationsGrid_MouseEnterElement);
            this.ApplicationsGrid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ApplicationsGrid_MouseLeaveElement);
            this.ApplicationsGrid.DoubleClick += new System.EventHandler(this.ApplicationsGrid_DoubleClick);
            this.ApplicationsGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ApplicationsGrid_MouseDown);
            this.ApplicationsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ApplicationsGrid_MouseUp);
            // 
            // _UCApplications_Toolbars_Dock_Area_Left
            // 
            this._UCApplications_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCApplications_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._UCApplications_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._UCApplications_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCApplications_Toolbars_Dock_Area_Left, "_UCApplications_Toolbars_Dock_Area_Left");
            this._UCApplications_Toolbars_Dock_Area_Left.Name = "_UCApplications_Toolbars_Dock_Area_Left";
            this._UCApplications_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            appearance26.Image = global::OperatorUI.Properties.Resources.OperatorAdd;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool4.ForceApplyResources = "SharedPropsInternal";
            appearance28.Image = global::OperatorUI.Properties.Resources.OperatorEdit;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            buttonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool6.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuThumbTool.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuThumbTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7});
            popupMenuThumbTool.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTableGeneralTool.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuTableGeneralTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool8});
            popupMenuTableGeneralTool.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTableGeneralNoDeleteTool.SharedPropsInternal, "popupMenuTool3.SharedPropsInternal");
            popupMenuTableGeneralNoDeleteTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11});
            popupMenuTableGeneralNoDeleteTool.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool6,
            popupMenuThumbTool,
            popupMenuTableGeneralTool,
            popupMenuTableGeneralNoDeleteTool});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _UCApplications_Toolbars_Dock_Area_Right
            // 
            this._UCApplications_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCApplications_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._UCApplications_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._UCApplications_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCApplications_Toolbars_Dock_Area_Right, "_UCApplications_Toolbars_Dock_Area_Right");
            this._UCApplications_Toolbars_Dock_Area_Right.Name = "_UCApplications_Toolbars_Dock_Area_Right";
            this._UCApplications_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCApplications_Toolbars_Dock_Area_Top
            // 
            this._UCApplications_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCApplications_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._UCApplications_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._UCApplications_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCApplications_Toolbars_Dock_Area_Top, "_UCApplications_Toolbars_Dock_Area_Top");
            this._UCApplications_Toolbars_Dock_Area_Top.Name = "_UCApplications_Toolbars_Dock_Area_Top";
            this._UCApplications_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCApplications_Toolbars_Dock_Area_Bottom
            // 
            this._UCApplications_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCApplications_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._UCApplications_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._UCApplications_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCApplications_Toolbars_Dock_Area_Bottom, "_UCApplications_Toolbars_Dock_Area_Bottom");
            this._UCApplications_Toolbars_Dock_Area_Bottom.Name = "_UCApplications_Toolbars_Dock_Area_Bottom";
            this._UCApplications_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // ucCommonHeader1
            // 
            resources.ApplyResources(this.ucCommonHeader1, "ucCommonHeader1");
            this.ucCommonHeader1.Name = "ucCommonHeader1";
            // 
            // UCApplications
            // 
            this.Controls.Add(this.ApplicationsGrid);
            this.Controls.Add(this.ucCommonHeader1);
            this.Controls.Add(this._UCApplications_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._UCApplications_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._UCApplications_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._UCApplications_Toolbars_Dock_Area_Bottom);
            this.Name = "UCApplications";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCApplications_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ApplicationsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            this.ResumeLayout(false);

        }

        private Infragistics.Win.UltraWinGrid.UltraGrid ApplicationsGrid;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCApplications_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCApplications_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCApplications_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCApplications_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private UCCommonHeader ucCommonHeader1;
    }
}

namespace OperatorUI
{
    partial class UCGroups
    {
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
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGroups));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar_Operator = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Operator");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool_Add = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool_Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool_Edit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GroupPopupMenuFull");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GroupPopupMenuEmbed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GroupPopupMenuNoDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuCustomizeGrid");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomizeGrid");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomizeGrid");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
				this._UCOperators_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
				this._UCOperators_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this._UCOperators_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this._UCOperators_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this.GroupsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
				this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
				this.ucCommonHeader1 = new OperatorUI.UCCommonHeader();
				((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).BeginInit();
				this.SuspendLayout();
				// 
				// _UCOperators_Toolbars_Dock_Area_Top
				// 
				resources.ApplyResources(this._UCOperators_Toolbars_Dock_Area_Top, "_UCOperators_Toolbars_Dock_Area_Top");
				this._UCOperators_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._UCOperators_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
				this._UCOperators_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
				this._UCOperators_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
				this._UCOperators_Toolbars_Dock_Area_Top.Name = "_UCOperators_Toolbars_Dock_Area_Top";
				this._UCOperators_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
				// 
				// ultraToolbarsManager1
				// 
				this.ultraToolbarsManager1.DesignerFlags = 1;
				this.ultraToolbarsManager1.DockWithinContainer = this;
				this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
				ultraToolbar_Operator.DockedColumn = 0;
				ultraToolbar_Operator.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
				ultraToolbar_Operator.DockedRow = 0;
				ultraToolbar_Operator.FloatingLocation = new System.Drawing.Point(114, 313);
				ultraToolbar_Operator.FloatingSize = new System.Drawing.Size(185, 26);
				resources.ApplyResources(ultraToolbar_Operator, "ultraToolbar1");
				ultraToolbar_Operator.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool_Add,
            buttonTool_Delete,
            buttonTool_Edit});
				ultraToolbar_Operator.Visible = false;
				this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar_Operator});
				appearance1.Image = global::OperatorUI.Properties.Resources.OperatorGroupAdd;
				resources.ApplyResources(appearance1, "appearance1");
				resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
				appearance1.ForceApplyResources = "FontData|";
				buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
				resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
				buttonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
				buttonTool4.ForceApplyResources = "SharedPropsInternal";
				appearance2.Image = global::OperatorUI.Properties.Resources.OperatorGroupDel;
				resources.ApplyResources(appearance2, "appearance2");
				resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
				appearance2.ForceApplyResources = "FontData|";
				buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
				resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
				buttonTool5.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
				buttonTool5.ForceApplyResources = "SharedPropsInternal";
				appearance3.Image = global::OperatorUI.Properties.Resources.OperatorGroupEdit;
				resources.ApplyResources(appearance3, "appearance3");
				resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
				appearance3.ForceApplyResources = "FontData|";
				buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
				resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
				buttonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
				buttonTool6.ForceApplyResources = "SharedPropsInternal";
				resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
				popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool12,
            buttonTool13});
				popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
				resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
				popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool15});
				popupMenuTool2.ForceApplyResources = "SharedPropsInternal";
				resources.ApplyResources(popupMenuTool3.SharedPropsInternal, "popupMenuTool3.SharedPropsInternal");
				popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool18,
            buttonTool19});
				popupMenuTool3.ForceApplyResources = "SharedPropsInternal";
				resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
				popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20});
				popupMenuTool4.ForceApplyResources = "SharedPropsInternal";
				appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
				resources.ApplyResources(appearance4, "appearance4");
				resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
				appearance4.ForceApplyResources = "FontData|";
				buttonTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
				resources.ApplyResources(buttonTool.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
				buttonTool.ForceApplyResources = "SharedPropsInternal";
				this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6,
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            buttonTool});
				this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
				// 
				// _UCOperators_Toolbars_Dock_Area_Bottom
				// 
				resources.ApplyResources(this._UCOperators_Toolbars_Dock_Area_Bottom, "_UCOperators_Toolbars_Dock_Area_Bottom");
				this._UCOperators_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._UCOperators_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
				this._UCOperators_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
				this._UCOperators_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
				this._UCOperators_Toolbars_Dock_Area_Bottom.Name = "_UCOperators_Toolbars_Dock_Area_Bottom";
				this._UCOperators_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
				// 
				// _UCOperators_Toolbars_Dock_Area_Left
				// 
				resources.ApplyResources(this._UCOperators_Toolbars_Dock_Area_Left, "_UCOperators_Toolbars_Dock_Area_Left");
				this._UCOperators_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._UCOperators_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
				this._UCOperators_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
				this._UCOperators_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
				this._UCOperators_Toolbars_Dock_Area_Left.Name = "_UCOperators_Toolbars_Dock_Area_Left";
				this._UCOperators_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
				// 
				// _UCOperators_Toolbars_Dock_Area_Right
				// 
				resources.ApplyResources(this._UCOperators_Toolbars_Dock_Area_Right, "_UCOperators_Toolbars_Dock_Area_Right");
				this._UCOperators_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._UCOperators_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
				this._UCOperators_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
				this._UCOperators_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
				this._UCOperators_Toolbars_Dock_Area_Right.Name = "_UCOperators_Toolbars_Dock_Area_Right";
				this._UCOperators_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
				// 
				// GroupsGrid
				// 
				resources.ApplyResources(this.GroupsGrid, "GroupsGrid");
				this.GroupsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
				this.GroupsGrid.DisplayLayout.MaxColScrollRegions = 1;
				this.GroupsGrid.DisplayLayout.MaxRowScrollRegions = 1;
				this.GroupsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
				this.GroupsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
				this.GroupsGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
				this.GroupsGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
				this.GroupsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
				this.GroupsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
				this.GroupsGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
				this.GroupsGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.HeadersOnly;
				this.GroupsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
				this.GroupsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
				this.GroupsGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
				this.GroupsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
				this.GroupsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
				this.GroupsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
				this.GroupsGrid.Name = "GroupsGrid";
				this.GroupsGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GroupsGrid_InitializeLayout);
				this.GroupsGrid.AfterRowActivate += new System.EventHandler(this.GroupsGrid_AfterRowActivate);
				this.GroupsGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.GroupsGrid_MouseEnterElement);
				this.GroupsGrid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.GroupsGrid_MouseLeaveElement);
				this.GroupsGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.GroupsGridRow_DoubleClick);
				this.GroupsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GroupsGrid_KeyDown);
				this.GroupsGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupsGrid_MouseDown);
				this.GroupsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GroupsGrid_MouseUp);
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
				// UCGroups
				// 
				resources.ApplyResources(this, "$this");
				this.Controls.Add(this.GroupsGrid);
				this.Controls.Add(this.ucCommonHeader1);
				this.Controls.Add(this._UCOperators_Toolbars_Dock_Area_Left);
				this.Controls.Add(this._UCOperators_Toolbars_Dock_Area_Right);
				this.Controls.Add(this._UCOperators_Toolbars_Dock_Area_Top);
				this.Controls.Add(this._UCOperators_Toolbars_Dock_Area_Bottom);
				this.Name = "UCGroups";
				this.Load += new System.EventHandler(this.UCGroups_Load);
				((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).EndInit();
				this.ResumeLayout(false);

		}
		#endregion

			private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperators_Toolbars_Dock_Area_Top;
			private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperators_Toolbars_Dock_Area_Bottom;
			private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperators_Toolbars_Dock_Area_Left;
			private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperators_Toolbars_Dock_Area_Right;
			private Infragistics.Win.UltraWinGrid.UltraGrid GroupsGrid;
			private UCCommonHeader ucCommonHeader1;
    }
}

namespace ArGui
{
    partial class FormUsersRoles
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUsersRoles));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FilterPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("All", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Active", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Unactive", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Locked", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Unlocked", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Active", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Locked", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Unlocked", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("All", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Unactive", "");
            this.btnNewUser = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.ucGridFilterBox1 = new QMCommon.BasicControls.UCGridFilterBox();
            this.ultraDropDownButton1 = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.panelForCustomBorder = new System.Windows.Forms.Panel();
            this.ucUserRole1 = new UCUserGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.panelForCustomBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNewUser
            // 
            resources.ApplyResources(this.btnNewUser, "btnNewUser");
            appearance2.Image = resources.GetObject("appearance2.Image");
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.btnNewUser.Appearance = appearance2;
            this.btnNewUser.Name = "btnNewUser";
            this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // ucGridFilterBox1
            // 
            resources.ApplyResources(this.ucGridFilterBox1, "ucGridFilterBox1");
            this.ucGridFilterBox1.Name = "ucGridFilterBox1";
            this.ucGridFilterBox1.SearchResultsDetails = "";
            this.ucGridFilterBox1.SearchString = "";
            // 
            // ultraDropDownButton1
            // 
            resources.ApplyResources(this.ultraDropDownButton1, "ultraDropDownButton1");
            appearance1.Image = Images.filter;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraDropDownButton1.Appearance = appearance1;
            this.ultraDropDownButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.ultraDropDownButton1.Name = "ultraDropDownButton1";
            this.ultraDropDownButton1.PopupItemKey = "FilterPopupMenuTool";
            this.ultraDropDownButton1.PopupItemProvider = this.ultraToolbarsManager1;
            this.ultraDropDownButton1.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ultraDropDownButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.HideToolbars = true;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool11,
            stateButtonTool3,
            stateButtonTool1,
            stateButtonTool7,
            stateButtonTool9});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool4.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
            stateButtonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            stateButtonTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool8.SharedPropsInternal, "stateButtonTool8.SharedPropsInternal");
            stateButtonTool8.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool8.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool10.SharedPropsInternal, "stateButtonTool10.SharedPropsInternal");
            stateButtonTool10.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool10.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool12.SharedPropsInternal, "stateButtonTool12.SharedPropsInternal");
            stateButtonTool12.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            stateButtonTool12.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            stateButtonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            stateButtonTool4,
            stateButtonTool8,
            stateButtonTool10,
            stateButtonTool12,
            stateButtonTool2});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _UCOperatorListButtonsBar_Toolbars_Dock_Area_Top
            // 
            resources.ApplyResources(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top, "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Top");
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top.Name = "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Top";
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom
            // 
            resources.ApplyResources(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom, "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom");
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom.Name = "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom";
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCOperatorListButtonsBar_Toolbars_Dock_Area_Left
            // 
            resources.ApplyResources(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left, "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Left");
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left.Name = "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Left";
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCOperatorListButtonsBar_Toolbars_Dock_Area_Right
            // 
            resources.ApplyResources(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right, "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Right");
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right.Name = "_UCOperatorListButtonsBar_Toolbars_Dock_Area_Right";
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // panelForCustomBorder
            // 
            resources.ApplyResources(this.panelForCustomBorder, "panelForCustomBorder");
            this.panelForCustomBorder.BackColor = System.Drawing.Color.FromArgb(137, 141, 151);
            this.panelForCustomBorder.Controls.Add(this.ucUserRole1);
            this.panelForCustomBorder.Name = "panelForCustomBorder";
            // 
            // ucUserRole1
            // 
            resources.ApplyResources(this.ucUserRole1, "ucUserRole1");
            this.ucUserRole1.Name = "ucUserRole1";
            this.ucUserRole1.SearchPattern = null;
            this.ucUserRole1.ActionsWithUsers += new UCUserGrid.DelegateActionsWithUsers(this.ucUserRole1_ActionsWithUsers);
            // 
            // FormUsersRoles
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForCustomBorder);
            this.Controls.Add(this.ultraDropDownButton1);
            this.Controls.Add(this.ucGridFilterBox1);
            this.Controls.Add(this.btnNewUser);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUsersRoles";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUsersRoles_FormClosing);
            this.Load += new System.EventHandler(this.FormUsers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.panelForCustomBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private UCUserGrid ucUserRole1;
        private Infragistics.Win.Misc.UltraButton btnNewUser;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private QMCommon.BasicControls.UCGridFilterBox ucGridFilterBox1;
        private Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel panelForCustomBorder;
    }
}

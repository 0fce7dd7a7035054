namespace OperatorUI.OperatorList
{
    partial class UCOperatorFilter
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOperatorFilter));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FilterPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Recording", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ready", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RecOff", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LoggedOut", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Recording", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ready", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RecOff", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LoggedOut", "");
            this.UCOperatorListButtonsBar_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.ucBigFilterBar1 = new OperatorUI.OperatorList.UCBigFilterBar();
            this.ucSmallFilterBar1 = new OperatorUI.OperatorList.UCSmallFilterBar();
            this.ultraDropDownButton1 = new Infragistics.Win.Misc.UltraDropDownButton();
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.UCOperatorListButtonsBar_Fill_Panel.ClientArea.SuspendLayout();
            this.UCOperatorListButtonsBar_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // UCOperatorListButtonsBar_Fill_Panel
            // 
            resources.ApplyResources(this.UCOperatorListButtonsBar_Fill_Panel, "UCOperatorListButtonsBar_Fill_Panel");
            // 
            // UCOperatorListButtonsBar_Fill_Panel.ClientArea
            // 
            resources.ApplyResources(this.UCOperatorListButtonsBar_Fill_Panel.ClientArea, "UCOperatorListButtonsBar_Fill_Panel.ClientArea");
            this.UCOperatorListButtonsBar_Fill_Panel.ClientArea.Controls.Add(this.ucBigFilterBar1);
            this.UCOperatorListButtonsBar_Fill_Panel.ClientArea.Controls.Add(this.ucSmallFilterBar1);
            this.UCOperatorListButtonsBar_Fill_Panel.ClientArea.Controls.Add(this.ultraDropDownButton1);
            this.UCOperatorListButtonsBar_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.UCOperatorListButtonsBar_Fill_Panel.Name = "UCOperatorListButtonsBar_Fill_Panel";
            // 
            // ucBigFilterBar1
            // 
            resources.ApplyResources(this.ucBigFilterBar1, "ucBigFilterBar1");
            this.ucBigFilterBar1.LoggedOffCount = 0;
            this.ucBigFilterBar1.Name = "ucBigFilterBar1";
            this.ucBigFilterBar1.ReadyCount = 0;
            this.ucBigFilterBar1.RecOffCount = 0;
            this.ucBigFilterBar1.RecordingCount = 0;
            // 
            // ucSmallFilterBar1
            // 
            resources.ApplyResources(this.ucSmallFilterBar1, "ucSmallFilterBar1");
            this.ucSmallFilterBar1.LoggedOffCount = 0;
            this.ucSmallFilterBar1.Name = "ucSmallFilterBar1";
            this.ucSmallFilterBar1.ReadyCount = 0;
            this.ucSmallFilterBar1.RecOffCount = 0;
            this.ucSmallFilterBar1.RecordingCount = 0;
            // 
            // ultraDropDownButton1
            // 
            resources.ApplyResources(this.ultraDropDownButton1, "ultraDropDownButton1");
            appearance1.Image = global::OperatorUI.Properties.Resources.filter;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraDropDownButton1.Appearance = appearance1;
            this.ultraDropDownButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.ultraDropDownButton1.Name = "ultraDropDownButton1";
            this.ultraDropDownButton1.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.ultraDropDownButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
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
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool8});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool1.SharedPropsInternal, "stateButtonTool1.SharedPropsInternal");
            stateButtonTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool3.SharedPropsInternal, "stateButtonTool3.SharedPropsInternal");
            stateButtonTool3.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool7.SharedPropsInternal, "stateButtonTool7.SharedPropsInternal");
            stateButtonTool7.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool7});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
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
            // UCOperatorFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UCOperatorListButtonsBar_Fill_Panel);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom);
            this.MinimumSize = new System.Drawing.Size(0, 28);
            this.Name = "UCOperatorFilter";
            this.SizeChanged += new System.EventHandler(this.UCOperatorFilter_SizeChanged);
            this.UCOperatorListButtonsBar_Fill_Panel.ClientArea.ResumeLayout(false);
            this.UCOperatorListButtonsBar_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.Misc.UltraPanel UCOperatorListButtonsBar_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCOperatorListButtonsBar_Toolbars_Dock_Area_Bottom;
        private UCBigFilterBar ucBigFilterBar1;
        private UCSmallFilterBar ucSmallFilterBar1;
    }
}

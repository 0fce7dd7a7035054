namespace VIPCommon
{
    partial class UCVIPEditor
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVIPEditor));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateNew");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AddNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            this.lblHeader = new Infragistics.Win.Misc.UltraLabel();
            this.ugbVIPs = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnCreateNew = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ugbVipEditors = new Infragistics.Win.Misc.UltraGroupBox();
            this.pBorder = new System.Windows.Forms.PictureBox();
            this.pShapesLine = new System.Windows.Forms.PictureBox();
            this.ulHeader = new Infragistics.Win.Misc.UltraLabel();
            this.ctrlControlsLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.uSplitter = new Infragistics.Win.Misc.UltraSplitter();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this._UCVIPEditor_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCVIPEditor_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCVIPEditor_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ucvipInfoEditor1 = new UCVIPInfoEditor();
            this.ucvipList1 = new UCVIPList();
            this.ultraToolBarNew = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ugbVIPs)).BeginInit();
            this.ugbVIPs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbVipEditors)).BeginInit();
            this.ugbVipEditors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pShapesLine)).BeginInit();
            this.ctrlControlsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolBarNew)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.lblHeader.Appearance = appearance1;
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Drawing.Size(2, 0);
            this.lblHeader.WrapText = false;
            // 
            // ugbVIPs
            // 
            this.ugbVIPs.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.ugbVIPs.Controls.Add(this.ucvipList1);
            this.ugbVIPs.Controls.Add(this.btnCreateNew);
            this.ugbVIPs.Controls.Add(this.lblHeader);
            resources.ApplyResources(this.ugbVIPs, "ugbVIPs");
            this.ugbVIPs.Name = "ugbVIPs";
            // 
            // btnCreateNew
            // 
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.Image = resources.GetObject("appearance2.Image");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.btnCreateNew.Appearance = appearance2;
            this.btnCreateNew.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.btnCreateNew, "btnCreateNew");
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.PopupItemKey = "AddNew";
            this.btnCreateNew.PopupItemProvider = this.ultraToolBarNew;
            this.btnCreateNew.RightAlignPopup = Infragistics.Win.DefaultableBoolean.True;
            this.btnCreateNew.ShowOutline = false;
            this.btnCreateNew.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // ugbVipEditors
            // 
            this.ugbVipEditors.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.ugbVipEditors.Controls.Add(this.pBorder);
            this.ugbVipEditors.Controls.Add(this.ucvipInfoEditor1);
            this.ugbVipEditors.Controls.Add(this.pShapesLine);
            this.ugbVipEditors.Controls.Add(this.ulHeader);
            this.ugbVipEditors.Controls.Add(this.ctrlControlsLayout);
            resources.ApplyResources(this.ugbVipEditors, "ugbVipEditors");
            this.ugbVipEditors.Name = "ugbVipEditors";
            // 
            // pBorder
            // 
            resources.ApplyResources(this.pBorder, "pBorder");
            this.pBorder.Name = "pBorder";
            this.pBorder.TabStop = false;
            // 
            // pShapesLine
            // 
            resources.ApplyResources(this.pShapesLine, "pShapesLine");
            this.pShapesLine.Name = "pShapesLine";
            this.pShapesLine.TabStop = false;
            // 
            // ulHeader
            // 
            appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.ulHeader.Appearance = appearance7;
            resources.ApplyResources(this.ulHeader, "ulHeader");
            this.ulHeader.Name = "ulHeader";
            this.ulHeader.Padding = new System.Drawing.Size(2, 0);
            this.ulHeader.WrapText = false;
            // 
            // ctrlControlsLayout
            // 
            this.ctrlControlsLayout.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlControlsLayout.Controls.Add(this.btnSave);
            this.ctrlControlsLayout.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.ctrlControlsLayout, "ctrlControlsLayout");
            this.ctrlControlsLayout.Name = "ctrlControlsLayout";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // uSplitter
            // 
            this.uSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.uSplitter.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
            this.uSplitter.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.Default;
            resources.ApplyResources(this.uSplitter, "uSplitter");
            this.uSplitter.Name = "uSplitter";
            this.uSplitter.RestoreExtent = 342;
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // _UCVIPEditor_Toolbars_Dock_Area_Left
            // 
            this._UCVIPEditor_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCVIPEditor_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this._UCVIPEditor_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._UCVIPEditor_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCVIPEditor_Toolbars_Dock_Area_Left, "_UCVIPEditor_Toolbars_Dock_Area_Left");
            this._UCVIPEditor_Toolbars_Dock_Area_Left.Name = "_UCVIPEditor_Toolbars_Dock_Area_Left";
            this._UCVIPEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolBarNew;
            // 
            // _UCVIPEditor_Toolbars_Dock_Area_Right
            // 
            this._UCVIPEditor_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCVIPEditor_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this._UCVIPEditor_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._UCVIPEditor_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCVIPEditor_Toolbars_Dock_Area_Right, "_UCVIPEditor_Toolbars_Dock_Area_Right");
            this._UCVIPEditor_Toolbars_Dock_Area_Right.Name = "_UCVIPEditor_Toolbars_Dock_Area_Right";
            this._UCVIPEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolBarNew;
            // 
            // _UCVIPEditor_Toolbars_Dock_Area_Top
            // 
            this._UCVIPEditor_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCVIPEditor_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this._UCVIPEditor_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._UCVIPEditor_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCVIPEditor_Toolbars_Dock_Area_Top, "_UCVIPEditor_Toolbars_Dock_Area_Top");
            this._UCVIPEditor_Toolbars_Dock_Area_Top.Name = "_UCVIPEditor_Toolbars_Dock_Area_Top";
            this._UCVIPEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolBarNew;
            // 
            // _UCVIPEditor_Toolbars_Dock_Area_Bottom
            // 
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCVIPEditor_Toolbars_Dock_Area_Bottom, "_UCVIPEditor_Toolbars_Dock_Area_Bottom");
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom.Name = "_UCVIPEditor_Toolbars_Dock_Area_Bottom";
            this._UCVIPEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolBarNew;
            // 
            // ucvipInfoEditor1
            // 
            resources.ApplyResources(this.ucvipInfoEditor1, "ucvipInfoEditor1");
            this.ucvipInfoEditor1.BackColor = System.Drawing.SystemColors.Window;
            this.ucvipInfoEditor1.Name = "ucvipInfoEditor1";
            // 
            // ucvipList1
            // 
            resources.ApplyResources(this.ucvipList1, "ucvipList1");
            this.ucvipList1.Name = "ucvipList1";
            // 
            // ultraToolBarNew
            // 
            this.ultraToolBarNew.DesignerFlags = 1;
            this.ultraToolBarNew.DockWithinContainer = this;
            this.ultraToolBarNew.ShowFullMenusDelay = 500;
            this.ultraToolBarNew.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2010;
            resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            buttonTool3.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool4});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolBarNew.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool1,
            popupMenuTool1});
            this.ultraToolBarNew.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolBarNew_ToolClick);
            // 
            // UCVIPEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uSplitter);
            this.Controls.Add(this.ugbVipEditors);
            this.Controls.Add(this.ugbVIPs);
            this.Controls.Add(this._UCVIPEditor_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._UCVIPEditor_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._UCVIPEditor_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._UCVIPEditor_Toolbars_Dock_Area_Bottom);
            this.Name = "UCVIPEditor";
            ((System.ComponentModel.ISupportInitialize)(this.ugbVIPs)).EndInit();
            this.ugbVIPs.ResumeLayout(false);
            this.ugbVIPs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbVipEditors)).EndInit();
            this.ugbVipEditors.ResumeLayout(false);
            this.ugbVipEditors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pShapesLine)).EndInit();
            this.ctrlControlsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolBarNew)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private UCVIPList ucvipList1;
        private Infragistics.Win.Misc.UltraLabel lblHeader;
        private Infragistics.Win.Misc.UltraGroupBox ugbVIPs;
        private Infragistics.Win.Misc.UltraGroupBox ugbVipEditors;
        private Infragistics.Win.Misc.UltraSplitter uSplitter;
        private UCVIPInfoEditor ucvipInfoEditor1;
        private System.Windows.Forms.FlowLayoutPanel ctrlControlsLayout;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.Misc.UltraLabel ulHeader;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraDropDownButton btnCreateNew;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCVIPEditor_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolBarNew;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCVIPEditor_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCVIPEditor_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCVIPEditor_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.PictureBox pShapesLine;
        private System.Windows.Forms.PictureBox pBorder;
    }
}

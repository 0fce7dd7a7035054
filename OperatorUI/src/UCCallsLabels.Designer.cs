namespace OperatorUI {
    partial class UCCallsLabels {
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton btn_rename;
        private Infragistics.Win.Misc.UltraButton btn_delete;
        private Infragistics.Win.Misc.UltraButton btn_add;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridLabels;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private UCColorButton ucColorForeground;
        private UCColorButton ucColorBackground;
        private UCAdminWarn ucAdminWarn1;

        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCallsLabels));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucAdminWarn1 = new UCAdminWarn();
            this.btn_rename = new Infragistics.Win.Misc.UltraButton();
            this.btn_delete = new Infragistics.Win.Misc.UltraButton();
            this.btn_add = new Infragistics.Win.Misc.UltraButton();
            this.gridLabels = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ucColorForeground = new UCColorButton();
            this.ucColorBackground = new UCColorButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLabels)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucAdminWarn1);
            this.panel1.Controls.Add(this.btn_rename);
            this.panel1.Controls.Add(this.btn_delete);
            this.panel1.Controls.Add(this.btn_add);
            this.panel1.Controls.Add(this.gridLabels);
            this.panel1.Controls.Add(this.ultraLabel2);
            this.panel1.Controls.Add(this.ultraLabel1);
            this.panel1.Controls.Add(this.ucColorForeground);
            this.panel1.Controls.Add(this.ucColorBackground);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ucAdminWarn1
            // 
            resources.ApplyResources(this.ucAdminWarn1, "ucAdminWarn1");
            this.ucAdminWarn1.Name = "ucAdminWarn1";
            // 
            // btn_rename
            // 
            resources.ApplyResources(this.btn_rename, "btn_rename");
            this.btn_rename.Name = "btn_rename";
            this.btn_rename.Click += new System.EventHandler(this.btn_rename_Click);
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_add
            // 
            resources.ApplyResources(this.btn_add, "btn_add");
            this.btn_add.Name = "btn_add";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // gridLabels
            // 
            resources.ApplyResources(this.gridLabels, "gridLabels");
            this.gridLabels.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridLabels.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.gridLabels.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridLabels.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.gridLabels.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.gridLabels.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.gridLabels.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridLabels.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridLabels.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridLabels.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.gridLabels.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridLabels.Name = "gridLabels";
            this.gridLabels.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridLabelsInitializeLayout);
            this.gridLabels.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridLabels_InitializeRow);
            this.gridLabels.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance2;
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ucColorForeground
            // 
            resources.ApplyResources(this.ucColorForeground, "ucColorForeground");
            this.ucColorForeground.Color = System.Drawing.Color.White;
            this.ucColorForeground.Name = "ucColorForeground";
            this.ucColorForeground.ColorChanged += new UCColorButton.delegateColorChanged(this.UCColorForegroundChanged);
            // 
            // ucColorBackground
            // 
            resources.ApplyResources(this.ucColorBackground, "ucColorBackground");
            this.ucColorBackground.Color = System.Drawing.Color.White;
            this.ucColorBackground.Name = "ucColorBackground";
            this.ucColorBackground.ColorChanged += new UCColorButton.delegateColorChanged(this.UCColorBackgroundChanged);
            this.ucColorBackground.Load += new System.EventHandler(this.ucColorBackground_Load);
            // 
            // UCCallsLabels
            // 
            this.Controls.Add(this.panel1);
            this.Name = "UCCallsLabels";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCCallsLabels_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLabels)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

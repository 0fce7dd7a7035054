namespace ArGui
{
    partial class FormDepartament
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDepartament));
            this.ultraGridDepartaments = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblUsers = new Infragistics.Win.Misc.UltraLabel();
            this.btnNewRole = new Infragistics.Win.Misc.UltraButton();
            this.btnEditRole = new Infragistics.Win.Misc.UltraButton();
            this.btnDeleteRole = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnOperators = new Infragistics.Win.Misc.UltraButton();
            this.btnUsers = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDepartaments)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridDepartaments
            // 
            resources.ApplyResources(this.ultraGridDepartaments, "ultraGridDepartaments");
            this.ultraGridDepartaments.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridDepartaments.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridDepartaments.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridDepartaments.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDepartaments.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDepartaments.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridDepartaments.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridDepartaments.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridDepartaments.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDepartaments.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridDepartaments.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridDepartaments.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridDepartaments.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridDepartaments.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGridDepartaments.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGridDepartaments.Name = "ultraGridDepartaments";
            this.ultraGridDepartaments.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridDepartaments_InitializeLayout);
            this.ultraGridDepartaments.AfterRowActivate += new System.EventHandler(this.ultraGridDepartaments_AfterRowActivate);
            this.ultraGridDepartaments.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridDepartaments_AfterSelectChange);
            this.ultraGridDepartaments.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGridDepartaments_DoubleClickRow);
            // 
            // lblUsers
            // 
            resources.ApplyResources(this.lblUsers, "lblUsers");
            this.lblUsers.Name = "lblUsers";
            // 
            // btnNewRole
            // 
            resources.ApplyResources(this.btnNewRole, "btnNewRole");
            this.btnNewRole.Name = "btnNewRole";
            this.btnNewRole.Click += new System.EventHandler(this.btnNewRole_Click);
            // 
            // btnEditRole
            // 
            resources.ApplyResources(this.btnEditRole, "btnEditRole");
            this.btnEditRole.Name = "btnEditRole";
            this.btnEditRole.Click += new System.EventHandler(this.btnEditRole_Click);
            // 
            // btnDeleteRole
            // 
            resources.ApplyResources(this.btnDeleteRole, "btnDeleteRole");
            this.btnDeleteRole.Name = "btnDeleteRole";
            this.btnDeleteRole.Click += new System.EventHandler(this.btnDeleteRole_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // btnOperators
            // 
            resources.ApplyResources(this.btnOperators, "btnOperators");
            this.btnOperators.Name = "btnOperators";
            this.btnOperators.Click += new System.EventHandler(this.btnOperators_Click);
            // 
            // btnUsers
            // 
            resources.ApplyResources(this.btnUsers, "btnUsers");
            this.btnUsers.Name = "btnUsers";
            this.btnUsers.Click += new System.EventHandler(this.btnUsers_Click);
            // 
            // FormDepartament
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnNewRole);
            this.Controls.Add(this.btnUsers);
            this.Controls.Add(this.btnOperators);
            this.Controls.Add(this.btnEditRole);
            this.Controls.Add(this.btnDeleteRole);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ultraGridDepartaments);
            this.Controls.Add(this.lblUsers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDepartament";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDepartament_FormClosing);
            this.Load += new System.EventHandler(this.FormDepartament_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDepartaments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridDepartaments;
        private Infragistics.Win.Misc.UltraLabel lblUsers;
        private Infragistics.Win.Misc.UltraButton btnNewRole;
        private Infragistics.Win.Misc.UltraButton btnEditRole;
        private Infragistics.Win.Misc.UltraButton btnDeleteRole;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnOperators;
        private Infragistics.Win.Misc.UltraButton btnUsers;
    }
}

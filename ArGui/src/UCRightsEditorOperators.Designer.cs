namespace ArGui
{
    partial class UCRightsEditorOperators
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRightsEditorOperators));
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRemoveResource = new Infragistics.Win.Misc.UltraButton();
            this.btnAddResource = new Infragistics.Win.Misc.UltraButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.btnEdit = new Infragistics.Win.Misc.UltraButton();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnPriveleges = new Infragistics.Win.Misc.UltraButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ultraTabStripControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pnlTabContainer = new System.Windows.Forms.Panel();
            this.ultraGridAssignmentOperators = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGridAllOperators = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblAllChannels = new Infragistics.Win.Misc.UltraLabel();
            this.mainLayoutPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabStripControl1)).BeginInit();
            this.ultraTabStripControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.pnlTabContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAssignmentOperators)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllOperators)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            resources.ApplyResources(this.mainLayoutPanel, "mainLayoutPanel");
            this.mainLayoutPanel.Controls.Add(this.panel2, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.panel3, 3, 0);
            this.mainLayoutPanel.Controls.Add(this.panel4, 2, 0);
            this.mainLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRemoveResource);
            this.panel2.Controls.Add(this.btnAddResource);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnRemoveResource
            // 
            resources.ApplyResources(this.btnRemoveResource, "btnRemoveResource");
            this.btnRemoveResource.Name = "btnRemoveResource";
            this.btnRemoveResource.Click += new System.EventHandler(this.btnRemoveResource_Click);
            // 
            // btnAddResource
            // 
            resources.ApplyResources(this.btnAddResource, "btnAddResource");
            this.btnAddResource.Name = "btnAddResource";
            this.btnAddResource.Click += new System.EventHandler(this.btnAddResource_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Controls.Add(this.btnEdit);
            this.panel3.Controls.Add(this.btnDelete);
            this.panel3.Controls.Add(this.btnPriveleges);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPriveleges
            // 
            resources.ApplyResources(this.btnPriveleges, "btnPriveleges");
            this.btnPriveleges.Name = "btnPriveleges";
            this.btnPriveleges.Click += new System.EventHandler(this.btnPriveleges_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ultraTabStripControl1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // ultraTabStripControl1
            // 
            this.ultraTabStripControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            resources.ApplyResources(this.ultraTabStripControl1, "ultraTabStripControl1");
            this.ultraTabStripControl1.Name = "ultraTabStripControl1";
            this.ultraTabStripControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlTabContainer});
            this.ultraTabStripControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabStripControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabStripControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.pnlTabContainer);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // pnlTabContainer
            // 
            this.pnlTabContainer.Controls.Add(this.ultraGridAssignmentOperators);
            resources.ApplyResources(this.pnlTabContainer, "pnlTabContainer");
            this.pnlTabContainer.Name = "pnlTabContainer";
            // 
            // ultraGridAssignmentOperators
            // 
            this.ultraGridAssignmentOperators.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridAssignmentOperators.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAssignmentOperators.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridAssignmentOperators.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAssignmentOperators.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAssignmentOperators.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            resources.ApplyResources(this.ultraGridAssignmentOperators, "ultraGridAssignmentOperators");
            this.ultraGridAssignmentOperators.Name = "ultraGridAssignmentOperators";
            this.ultraGridAssignmentOperators.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllOperators_InitializeLayout);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraGridAllOperators);
            this.panel1.Controls.Add(this.lblAllChannels);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraGridAllOperators
            // 
            resources.ApplyResources(this.ultraGridAllOperators, "ultraGridAllOperators");
            this.ultraGridAllOperators.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridAllOperators.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAllOperators.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridAllOperators.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAllOperators.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAllOperators.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridAllOperators.Name = "ultraGridAllOperators";
            this.ultraGridAllOperators.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllOperators_InitializeLayout);
            // 
            // lblAllChannels
            // 
            resources.ApplyResources(this.lblAllChannels, "lblAllChannels");
            this.lblAllChannels.Name = "lblAllChannels";
            // 
            // UCRightsEditorOperators
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutPanel);
            this.Name = "UCRightsEditorOperators";
            this.mainLayoutPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabStripControl1)).EndInit();
            this.ultraTabStripControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.pnlTabContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAssignmentOperators)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllOperators)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;

        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraButton btnRemoveResource;
        private Infragistics.Win.Misc.UltraButton btnAddResource;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraButton btnAdd;
        private Infragistics.Win.Misc.UltraButton btnEdit;
        private Infragistics.Win.Misc.UltraButton btnDelete;
        private Infragistics.Win.Misc.UltraButton btnPriveleges;
        private System.Windows.Forms.Panel panel4;

        private Infragistics.Win.UltraWinTabControl.UltraTabStripControl ultraTabStripControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.Panel pnlTabContainer;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAssignmentOperators;

        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAllOperators;
        private Infragistics.Win.Misc.UltraLabel lblAllChannels;
    }
}

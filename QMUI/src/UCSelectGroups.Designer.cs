namespace QMUI
{
    partial class UCSelectGroups
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAddToTask;
        private System.Windows.Forms.Button btnDeleteFromTask;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAllGroups;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraLabel lblAlloperators;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridTaskGroups;
        private Infragistics.Win.Misc.UltraLabel lblOperators;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSelectGroups));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddToTask = new System.Windows.Forms.Button();
            this.btnDeleteFromTask = new System.Windows.Forms.Button();
            this.ultraGridAllGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAlloperators = new Infragistics.Win.Misc.UltraLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ultraGridTaskGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblOperators = new Infragistics.Win.Misc.UltraLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllGroups)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTaskGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddToTask);
            this.panel1.Controls.Add(this.btnDeleteFromTask);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnAddToTask
            // 
            resources.ApplyResources(this.btnAddToTask, "btnAddToTask");
            this.btnAddToTask.Name = "btnAddToTask";
            this.btnAddToTask.UseVisualStyleBackColor = true;
            this.btnAddToTask.Click += new System.EventHandler(this.btnAddToTask_Click);
            // 
            // btnDeleteFromTask
            // 
            resources.ApplyResources(this.btnDeleteFromTask, "btnDeleteFromTask");
            this.btnDeleteFromTask.Name = "btnDeleteFromTask";
            this.btnDeleteFromTask.UseVisualStyleBackColor = true;
            this.btnDeleteFromTask.Click += new System.EventHandler(this.btnDeleteFromTask_Click);
            // 
            // ultraGridAllGroups
            // 
            resources.ApplyResources(this.ultraGridAllGroups, "ultraGridAllGroups");
            this.ultraGridAllGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridAllGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAllGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridAllGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAllGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAllGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridAllGroups.Name = "ultraGridAllGroups";
            this.ultraGridAllGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllGroups_InitializeLayout);
            this.ultraGridAllGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraGridAllGroups_MouseDoubleClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ultraGridAllGroups);
            this.panel2.Controls.Add(this.lblAlloperators);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblAlloperators
            // 
            resources.ApplyResources(this.lblAlloperators, "lblAlloperators");
            this.lblAlloperators.Name = "lblAlloperators";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ultraGridTaskGroups);
            this.panel3.Controls.Add(this.lblOperators);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // ultraGridTaskGroups
            // 
            resources.ApplyResources(this.ultraGridTaskGroups, "ultraGridTaskGroups");
            this.ultraGridTaskGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridTaskGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridTaskGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridTaskGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridTaskGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridTaskGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridTaskGroups.Name = "ultraGridTaskGroups";
            this.ultraGridTaskGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllGroups_InitializeLayout);
            this.ultraGridTaskGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraGridTaskGroups_MouseDoubleClick);
            // 
            // lblOperators
            // 
            resources.ApplyResources(this.lblOperators, "lblOperators");
            this.lblOperators.Name = "lblOperators";
            // 
            // UCSelectGroups
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCSelectGroups";
            this.Load += new System.EventHandler(this.UCSelectGroups_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllGroups)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTaskGroups)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

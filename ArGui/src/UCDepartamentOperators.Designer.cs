namespace ArGui
{
  partial class UCDepartamentOperators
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDepartamentOperators));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnAddToDepartament = new System.Windows.Forms.Button();
      this.btnDeleteFromDepartament = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.ultraGridAllOperators = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.lblAlloperators = new Infragistics.Win.Misc.UltraLabel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.ultraGridDepartamentOperators = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.lblOperators = new Infragistics.Win.Misc.UltraLabel();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllOperators)).BeginInit();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridDepartamentOperators)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AccessibleDescription = null;
      this.tableLayoutPanel1.AccessibleName = null;
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.BackgroundImage = null;
      this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
      this.tableLayoutPanel1.Font = null;
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // panel1
      // 
      this.panel1.AccessibleDescription = null;
      this.panel1.AccessibleName = null;
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackgroundImage = null;
      this.panel1.Controls.Add(this.btnAddToDepartament);
      this.panel1.Controls.Add(this.btnDeleteFromDepartament);
      this.panel1.Font = null;
      this.panel1.Name = "panel1";
      // 
      // btnAddToDepartament
      // 
      this.btnAddToDepartament.AccessibleDescription = null;
      this.btnAddToDepartament.AccessibleName = null;
      resources.ApplyResources(this.btnAddToDepartament, "btnAddToDepartament");
      this.btnAddToDepartament.BackgroundImage = null;
      this.btnAddToDepartament.Font = null;
      this.btnAddToDepartament.Name = "btnAddToDepartament";
      this.btnAddToDepartament.UseVisualStyleBackColor = true;
      this.btnAddToDepartament.Click += new System.EventHandler(this.btnAddToDepartament_Click);
      // 
      // btnDeleteFromDepartament
      // 
      this.btnDeleteFromDepartament.AccessibleDescription = null;
      this.btnDeleteFromDepartament.AccessibleName = null;
      resources.ApplyResources(this.btnDeleteFromDepartament, "btnDeleteFromDepartament");
      this.btnDeleteFromDepartament.BackgroundImage = null;
      this.btnDeleteFromDepartament.Font = null;
      this.btnDeleteFromDepartament.Name = "btnDeleteFromDepartament";
      this.btnDeleteFromDepartament.UseVisualStyleBackColor = true;
      this.btnDeleteFromDepartament.Click += new System.EventHandler(this.btnDeleteFromDepartament_Click);
      // 
      // panel2
      // 
      this.panel2.AccessibleDescription = null;
      this.panel2.AccessibleName = null;
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.BackgroundImage = null;
      this.panel2.Controls.Add(this.ultraGridAllOperators);
      this.panel2.Controls.Add(this.lblAlloperators);
      this.panel2.Font = null;
      this.panel2.Name = "panel2";
      // 
      // ultraGridAllOperators
      // 
      this.ultraGridAllOperators.AccessibleDescription = null;
      this.ultraGridAllOperators.AccessibleName = null;
      resources.ApplyResources(this.ultraGridAllOperators, "ultraGridAllOperators");
      this.ultraGridAllOperators.BackgroundImage = null;
      this.ultraGridAllOperators.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      this.ultraGridAllOperators.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridAllOperators.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.ultraGridAllOperators.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGridAllOperators.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridAllOperators.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.ultraGridAllOperators.Font = null;
      this.ultraGridAllOperators.Name = "ultraGridAllOperators";
      this.ultraGridAllOperators.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllOperators_InitializeLayout);
      // 
      // lblAlloperators
      // 
      this.lblAlloperators.AccessibleDescription = null;
      this.lblAlloperators.AccessibleName = null;
      resources.ApplyResources(this.lblAlloperators, "lblAlloperators");
      this.lblAlloperators.BackgroundImage = null;
      this.lblAlloperators.Font = null;
      this.lblAlloperators.Name = "lblAlloperators";
      // 
      // panel3
      // 
      this.panel3.AccessibleDescription = null;
      this.panel3.AccessibleName = null;
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.BackgroundImage = null;
      this.panel3.Controls.Add(this.ultraGridDepartamentOperators);
      this.panel3.Controls.Add(this.lblOperators);
      this.panel3.Font = null;
      this.panel3.Name = "panel3";
      // 
      // ultraGridDepartamentOperators
      // 
      this.ultraGridDepartamentOperators.AccessibleDescription = null;
      this.ultraGridDepartamentOperators.AccessibleName = null;
      resources.ApplyResources(this.ultraGridDepartamentOperators, "ultraGridDepartamentOperators");
      this.ultraGridDepartamentOperators.BackgroundImage = null;
      this.ultraGridDepartamentOperators.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      this.ultraGridDepartamentOperators.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridDepartamentOperators.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.ultraGridDepartamentOperators.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGridDepartamentOperators.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridDepartamentOperators.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.ultraGridDepartamentOperators.Font = null;
      this.ultraGridDepartamentOperators.Name = "ultraGridDepartamentOperators";
      this.ultraGridDepartamentOperators.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllOperators_InitializeLayout);
      // 
      // lblOperators
      // 
      this.lblOperators.AccessibleDescription = null;
      this.lblOperators.AccessibleName = null;
      resources.ApplyResources(this.lblOperators, "lblOperators");
      this.lblOperators.BackgroundImage = null;
      this.lblOperators.Font = null;
      this.lblOperators.Name = "lblOperators";
      // 
      // UCDepartamentOperators
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Font = null;
      this.Name = "UCDepartamentOperators";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllOperators)).EndInit();
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridDepartamentOperators)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private Infragistics.Win.Misc.UltraLabel lblAlloperators;
    private System.Windows.Forms.Panel panel3;
    private Infragistics.Win.Misc.UltraLabel lblOperators;
    private System.Windows.Forms.Button btnAddToDepartament;
    private System.Windows.Forms.Button btnDeleteFromDepartament;
    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAllOperators;
    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridDepartamentOperators;
  }
}

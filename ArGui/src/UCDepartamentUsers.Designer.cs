namespace ArGui
{
  partial class UCDepartamentUsers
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDepartamentUsers));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.btnAddToDepartament = new System.Windows.Forms.Button();
        this.btnDeleteFromDepartament = new System.Windows.Forms.Button();
        this.panel2 = new System.Windows.Forms.Panel();
        this.lblUsers = new Infragistics.Win.Misc.UltraLabel();
        this.ucUserRoleAll = new ArGui.UCUserRole();
        this.panel3 = new System.Windows.Forms.Panel();
        this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
        this.ucUserRoleDepartament = new ArGui.UCUserRole();
        this.tableLayoutPanel1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.btnAddToDepartament);
        this.panel1.Controls.Add(this.btnDeleteFromDepartament);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // 
        // btnAddToDepartament
        // 
        resources.ApplyResources(this.btnAddToDepartament, "btnAddToDepartament");
        this.btnAddToDepartament.Name = "btnAddToDepartament";
        this.btnAddToDepartament.UseVisualStyleBackColor = true;
        this.btnAddToDepartament.Click += new System.EventHandler(this.btnAddToDepartament_Click);
        // 
        // btnDeleteFromDepartament
        // 
        resources.ApplyResources(this.btnDeleteFromDepartament, "btnDeleteFromDepartament");
        this.btnDeleteFromDepartament.Name = "btnDeleteFromDepartament";
        this.btnDeleteFromDepartament.UseVisualStyleBackColor = true;
        this.btnDeleteFromDepartament.Click += new System.EventHandler(this.btnDeleteFromDepartament_Click);
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.lblUsers);
        this.panel2.Controls.Add(this.ucUserRoleAll);
        resources.ApplyResources(this.panel2, "panel2");
        this.panel2.Name = "panel2";
        // 
        // lblUsers
        // 
        resources.ApplyResources(this.lblUsers, "lblUsers");
        this.lblUsers.Name = "lblUsers";
        // 
        // ucUserRoleAll
        // 
        resources.ApplyResources(this.ucUserRoleAll, "ucUserRoleAll");
        this.ucUserRoleAll.Name = "ucUserRoleAll";
        this.ucUserRoleAll.SelectedItemPosition = -1;
        this.ucUserRoleAll.TextRoles = null;
        this.ucUserRoleAll.TextUserName = null;
        // 
        // panel3
        // 
        this.panel3.Controls.Add(this.ultraLabel1);
        this.panel3.Controls.Add(this.ucUserRoleDepartament);
        resources.ApplyResources(this.panel3, "panel3");
        this.panel3.Name = "panel3";
        // 
        // ultraLabel1
        // 
        resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
        this.ultraLabel1.Name = "ultraLabel1";
        // 
        // ucUserRoleDepartament
        // 
        resources.ApplyResources(this.ucUserRoleDepartament, "ucUserRoleDepartament");
        this.ucUserRoleDepartament.Name = "ucUserRoleDepartament";
        this.ucUserRoleDepartament.SelectedItemPosition = -1;
        this.ucUserRoleDepartament.TextRoles = null;
        this.ucUserRoleDepartament.TextUserName = null;
        // 
        // UCDepartamentUsers
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "UCDepartamentUsers";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private Infragistics.Win.Misc.UltraLabel lblUsers;
    private System.Windows.Forms.Panel panel3;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    private UCUserRole ucUserRoleDepartament;
    private System.Windows.Forms.Button btnAddToDepartament;
    private System.Windows.Forms.Button btnDeleteFromDepartament;
    private UCUserRole ucUserRoleAll;
  }
}

using System.ComponentModel;

using NetUtils;


namespace ScoreCardUI
{
    public partial class FormSupervisorTaskList
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupervisorTaskList));
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbOperators = new NetUtils.SafeUltraComboEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbUsers = new NetUtils.SafeUltraComboEditor();
            this.chkIsActive = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGridSupervisorTasks = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.btnEditTask = new Infragistics.Win.Misc.UltraButton();
            this.btnNewTask = new Infragistics.Win.Misc.UltraButton();
            this.btnCancelTask = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton4 = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSupervisorTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // cmbOperators
            // 
            this.cmbOperators.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cmbOperators, "cmbOperators");
            this.cmbOperators.Name = "cmbOperators";
            this.cmbOperators.ValueChanged += new System.EventHandler(this.cmbOperators_ValueChanged);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // cmbUsers
            // 
            this.cmbUsers.DisplayMember = "";
            this.cmbUsers.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cmbUsers, "cmbUsers");
            this.cmbUsers.Name = "cmbUsers";
            this.cmbUsers.ValueChanged += new System.EventHandler(this.cmbUsers_ValueChanged);
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkIsActive, "chkIsActive");
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.CheckedChanged += new System.EventHandler(this.chkIsActive_CheckedChanged);
            // 
            // ultraGridSupervisorTasks
            // 
            resources.ApplyResources(this.ultraGridSupervisorTasks, "ultraGridSupervisorTasks");
            this.ultraGridSupervisorTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridSupervisorTasks.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGridSupervisorTasks.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridSupervisorTasks.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridSupervisorTasks.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraGridSupervisorTasks.Name = "ultraGridSupervisorTasks";
            this.ultraGridSupervisorTasks.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridSupervisorTasks_InitializeLayout);
            this.ultraGridSupervisorTasks.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGridSupervisorTasks_DoubleClickRow);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // btnEditTask
            // 
            resources.ApplyResources(this.btnEditTask, "btnEditTask");
            this.btnEditTask.Name = "btnEditTask";
            this.btnEditTask.Click += new System.EventHandler(this.btnEditTask_Click);
            // 
            // btnNewTask
            // 
            resources.ApplyResources(this.btnNewTask, "btnNewTask");
            this.btnNewTask.Name = "btnNewTask";
            this.btnNewTask.Click += new System.EventHandler(this.btnNewTask_Click);
            // 
            // btnCancelTask
            // 
            resources.ApplyResources(this.btnCancelTask, "btnCancelTask");
            this.btnCancelTask.Name = "btnCancelTask";
            this.btnCancelTask.Click += new System.EventHandler(this.btnCancelTask_Click);
            // 
            // ultraButton4
            // 
            resources.ApplyResources(this.ultraButton4, "ultraButton4");
            this.ultraButton4.Name = "ultraButton4";
            this.ultraButton4.Click += new System.EventHandler(this.ultraButton4_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.ultraButton4);
            this.Controls.Add(this.btnCancelTask);
            this.Controls.Add(this.btnNewTask);
            this.Controls.Add(this.btnEditTask);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.ultraGridSupervisorTasks);
            this.Controls.Add(this.cmbOperators);
            this.Controls.Add(this.cmbUsers);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.chkIsActive);
            this.MinimizeBox = false;
            this.Name = "FormSupervisorTaskList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FormSupervisorTaskList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSupervisorTaskList_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSupervisorTasks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Переменные
        private IContainer components;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private SafeUltraComboEditor cmbOperators;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private SafeUltraComboEditor cmbUsers;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIsActive;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridSupervisorTasks;
        private Infragistics.Win.Misc.UltraButton btnClose;
        private Infragistics.Win.Misc.UltraButton btnEditTask;
        private Infragistics.Win.Misc.UltraButton btnNewTask;
        private Infragistics.Win.Misc.UltraButton btnCancelTask;
        private Infragistics.Win.Misc.UltraButton ultraButton4;
        #endregion
    }
}

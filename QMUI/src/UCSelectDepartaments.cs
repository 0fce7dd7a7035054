/*
 * Lets the user choose a task's departments with two grids: the departments still available and
 * the departments assigned to the task. Load reads every department from ArDalc, skips those the
 * current user may not see and those already in the task list, and fetches operators for each one
 * it keeps. It then binds the two BindingLists to the grids. The add and remove buttons, and a
 * left double-click on a row, call UltraGridUtils.MoveRows with the grids as source and target.
 * TaskDepartaments must be set before Load if its departments are to be left out of the available
 * grid.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Dalc.QM;
using Dalc.AR;
using ErrorsHandling;
using NetUtils;

#endregion

namespace QMUI
{
    /// <summary>
    /// Control for selecting the departments of a task.
    /// </summary>
    public class UCSelectDepartaments : UserControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// panel1 holds the two buttons and sits in the middle column of tableLayoutPanel1. The
        /// available grid's panel2 is in column 0 and the task grid's panel3 is in column 2.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAddToTask;
        private System.Windows.Forms.Button btnDeleteFromTask;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAllDepartaments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraLabel lblAlloperators;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridTaskDepartaments;
        private Infragistics.Win.Misc.UltraLabel lblOperators;

        /// <summary>
        /// Both grids share the one InitializeLayout handler, but each has its own double-click
        /// handler with the source and target grids swapped.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSelectDepartaments));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddToTask = new System.Windows.Forms.Button();
            this.btnDeleteFromTask = new System.Windows.Forms.Button();
            this.ultraGridAllDepartaments = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAlloperators = new Infragistics.Win.Misc.UltraLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ultraGridTaskDepartaments = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblOperators = new Infragistics.Win.Misc.UltraLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllDepartaments)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTaskDepartaments)).BeginInit();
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
            // ultraGridAllDepartaments
            // 
            resources.ApplyResources(this.ultraGridAllDepartaments, "ultraGridAllDepartaments");
            this.ultraGridAllDepartaments.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridAllDepartaments.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAllDepartaments.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridAllDepartaments.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridAllDepartaments.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAllDepartaments.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridAllDepartaments.Name = "ultraGridAllDepartaments";
            this.ultraGridAllDepartaments.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllDepartaments_InitializeLayout);
            this.ultraGridAllDepartaments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraGridAllDepartaments_MouseDoubleClick);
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
            this.panel2.Controls.Add(this.ultraGridAllDepartaments);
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
            this.panel3.Controls.Add(this.ultraGridTaskDepartaments);
            this.panel3.Controls.Add(this.lblOperators);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // ultraGridTaskDepartaments
            // 
            resources.ApplyResources(this.ultraGridTaskDepartaments, "ultraGridTaskDepartaments");
            this.ultraGridTaskDepartaments.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridTaskDepartaments.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridTaskDepartaments.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridTaskDepartaments.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridTaskDepartaments.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridTaskDepartaments.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridTaskDepartaments.Name = "ultraGridTaskDepartaments";
            this.ultraGridTaskDepartaments.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAllDepartaments_InitializeLayout);
            this.ultraGridTaskDepartaments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraGridTaskDepartaments_MouseDoubleClick);
            // 
            // lblOperators
            // 
            resources.ApplyResources(this.lblOperators, "lblOperators");
            this.lblOperators.Name = "lblOperators";
            // 
            // UCSelectDepartaments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCSelectDepartaments";
            this.Load += new System.EventHandler(this.UCSelectDepartaments_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAllDepartaments)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTaskDepartaments)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never creates components, so it can still be null here.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// Departments the current user may not see are dropped without notice, and null clears the
        /// list. The BindingList is refilled in place, so the grid bound in Load stays bound. The
        /// getter returns a copy.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Departament> TaskDepartaments
        {
            set 
            {
                // Clearing first makes a second set replace the list instead of appending to it. A
                // set after Load changes only the task grid, because the available list was
                // filtered once, in Load.
                m_TaskDepartaments.Clear();
                if (value != null)
                {
                    // Keeps the input order. For example, with three departments of which the user
                    // may see two, the list ends up holding those two in their original order.
                    foreach (Departament depart in value)
                        if (ArGui.ArManager.Instance.CanShowDepartament(depart.ID))
                            m_TaskDepartaments.Add(depart);
                }
            }
            get
            {
                List<Departament> list = new List<Departament>(m_TaskDepartaments.Count);
                foreach (Departament depart in m_TaskDepartaments)
                    list.Add(depart);
                return list;
            }
        }

        /// <summary>
        /// The two grids' data sources. They are bound once in Load, so they are refilled rather
        /// than replaced.
        /// </summary>
        private BindingList<Departament> m_Departaments = new BindingList<Departament>();
        private BindingList<Departament> m_TaskDepartaments = new BindingList<Departament>();
        
        public UCSelectDepartaments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compares by ID rather than by reference, so an object from another query with the same
        /// ID still counts. The scan is linear, so Load does one full pass over the task list for
        /// each department it reads.
        /// </summary>
        private bool IsTaskDepartament(Departament depart)
        {
            foreach (Departament taskDepartament in m_TaskDepartaments)
                if (taskDepartament.ID == depart.ID)
                    return true;
            return false;
        }

        /// <summary>
        /// Only a left double-click acts. Right and middle double-clicks are ignored.
        /// </summary>
        private void ultraGridTaskDepartaments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Acts only when the double-click lands on a row. Headers, scrollbars and empty
                // space have no row context and are ignored.
                UIElement mouseElem = ultraGridTaskDepartaments.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                if (mouseElem != null)
                    if ((UltraGridRow)mouseElem.GetContext(typeof(UltraGridRow)) != null)
                        UltraGridUtils.MoveRows(ultraGridTaskDepartaments, ultraGridAllDepartaments);
            }
        }

        private void ultraGridAllDepartaments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Same row check as the task grid, then the same call as the add button.
                UIElement mouseElem = ultraGridAllDepartaments.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                if (mouseElem != null)
                    if ((UltraGridRow)mouseElem.GetContext(typeof(UltraGridRow)) != null)
                        UltraGridUtils.MoveRows(ultraGridAllDepartaments, ultraGridTaskDepartaments);
            }
        }

        /// <summary>
        /// Gives the same move as a double-click on a row of the available grid.
        /// </summary>
        private void btnAddToTask_Click(object sender, EventArgs e)
        {
            UltraGridUtils.MoveRows(ultraGridAllDepartaments, ultraGridTaskDepartaments);
        }

        private void btnDeleteFromTask_Click(object sender, EventArgs e)
        {
            UltraGridUtils.MoveRows(ultraGridTaskDepartaments, ultraGridAllDepartaments);
        }


        /// <summary>
        /// Handles layout for both grids. The column count check skips layouts built before any
        /// data is bound, when there is no "Name" column yet.
        /// </summary>
        private void ultraGridAllDepartaments_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                int visPos = 0;

                UltraGridColumn column = e.Layout.Bands[0].Columns["Name"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormDepartament_Departament");
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = HAlign.Center;
                column.Header.Column.SortIndicator = SortIndicator.None;
                // visPos starts at 0, so Name becomes the first visible column.
                column.Header.VisiblePosition = visPos++;
                column.Hidden = false;
                // Only a starting width. The ResizeAllColumns auto-fit set in InitializeComponent
                // stretches the columns to fill the grid.
                column.Width = 100;
                column.SortIndicator = SortIndicator.None;
              
                // Applied after the Name setup, once for each grid, because both grids use this
                // handler.
                UltraGridUtils.SetCommonLayout(e.Layout);
                // sender tells the two grids apart, since this handler serves both.
                UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[] { "Name" }, false);
            }
        }

        private void UCSelectDepartaments_Load(object sender, EventArgs e)
        {
            // Keeps the designer from calling the data layer when it loads the control.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            try
            {
                // One operator query per department. A failure part way leaves the departments
                // read so far in the list, and the error is logged and shown.
                foreach (Departament depart in ArDalc.Instance.GetDepartaments())
                {
                    // A department already in the task list is skipped, so it shows in only one
                    // grid when the control opens. Task departments are not given their operators
                    // here.
                    if (!ArGui.ArManager.Instance.CanShowDepartament(depart.ID) || IsTaskDepartament(depart))
                        continue;
                    depart.Operators = ArDalc.Instance.GetDepartamentOperators(depart.ID,false);
                    m_Departaments.Add(depart);
                }
            }
            catch (Exception thrown)
            {
                // Only the loop is abandoned. The binding below still runs, so the control shows
                // the partial list.
                Errors.LogAndShow(Errors.Modules.UI, thrown);
            }

            // Bound after loading, so the task list may already hold departments set through
            // TaskDepartaments.
            ultraGridAllDepartaments.DataSource = m_Departaments;
            // Binding the task grid last is harmless, since TaskDepartaments refills the same
            // BindingList and never replaces it.
            ultraGridTaskDepartaments.DataSource = m_TaskDepartaments;

            // Opens with the first department selected and active. Nothing is selected when the
            // list is empty.
            if (ultraGridAllDepartaments.Rows != null &&
                ultraGridAllDepartaments.Rows.Count > 0)
            {
                // Rows[0] is the first row in the grid's current order, which at load follows the
                // order the data layer returned.
                ultraGridAllDepartaments.Rows[0].Selected = true;
                ultraGridAllDepartaments.Rows[0].Activate();
            }

        }
    }
}

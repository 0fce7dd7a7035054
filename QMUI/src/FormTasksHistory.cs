/*
 * Shows the stored tasks in an UltraGrid and lets the user create, pause, resume, close and
 * inspect them. Each action that changes a task first writes through BasicDalc<QMDalc>.Instance,
 * then logs a user-action event with DBLogger, then calls UpdateTasksList. UpdateTasksList rebinds
 * the grid, re-selects the task that was active before, and calls UpdateButtons, which sets the
 * buttons from the task's state and the user's rights. TaskSummary builds the text that is logged
 * when a task is created and shown by the View dialog. ExplanationWrapper turns a constraint
 * explanation into localized text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dalc;
using Dalc.QM;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using QMCommon.GridUtilities;
using DBLoggerLib;
using EnumDescriptors;

namespace QMUI
{
	public class FormTasksHistory : Form
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridTasks;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnResume;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnView;

        /// <summary>
        /// Guards gridTasks_InitializeLayout so that column setup runs once. It only turns false
        /// once the band actually has columns, so an event raised before data is bound does not use
        /// up the one-time setup.
        /// </summary>
        private bool fFirstInitLayout = true;
        public FormTasksHistory()
		{
			// InitializeComponent must run first, because it creates the grid and wires
			// InitializeLayout. The first data binding in UpdateTasksList then raises the layout
			// setup.
			InitializeComponent();

            UpdateTasksList();

            // Resume is placed exactly over Pause, because UpdateButtons never shows both at the
            // same time.
            btnResume.Location = btnPause.Location;

            // These assignments replace the state-based Enabled values that UpdateTasksList has
            // just set through UpdateButtons. FormTasksHistory_Load calls UpdateButtons again,
            // which applies the state rules once more.
            btnNew.Enabled = ArGui.ArManager.Instance.CanCreateQMTask;
            btnResume.Enabled = ArGui.ArManager.Instance.CanCreateQMTask;
            btnPause.Enabled = ArGui.ArManager.Instance.CanCreateQMTask;
            btnDelete.Enabled = ArGui.ArManager.Instance.CanDeleteQMTask;
        }

        private void UpdateTasksList()
        {
            // Guid.Empty stands for "no task was selected". In that case the first row is
            // activated after the rebind.
            Guid activeTaskID = Guid.Empty;
            if (gridTasks.ActiveRow != null && gridTasks.ActiveRow.ListObject is TaskWrapper)
            {
                var oldTask = (TaskWrapper)gridTasks.ActiveRow.ListObject;
                activeTaskID = oldTask.ID;
            }

			List<TaskWrapper> tasks = null;

			tasks = new List<TaskWrapper>();
			foreach (var item in BasicDalc<QMDalc>.Instance.TaskList())
			{
				tasks.Add(new TaskWrapper(item));
			}

			// Rebinding replaces every row, so the previous ActiveRow is lost. That is why its
			// task ID was saved above.
			gridTasks.DataSource = tasks;

            if (activeTaskID == Guid.Empty)
            {
                if (gridTasks.Rows.Count > 0)
                {
                    gridTasks.Rows[0].Activate();
                }
            }
            else
            {
                // Only rows bound to a TaskWrapper are compared, so any other kind of row in the
                // list is skipped. If the saved ID is no longer in the list, no row is activated.
                foreach (var row in gridTasks.Rows.GetGridRowsList().ToArray().Where(x => x.ListObject is TaskWrapper))
                {
                    var task = (TaskWrapper)row.ListObject;
                    if (task.ID == activeTaskID)
                    {
                        row.Activate();
                        break;
                    }
                }
            }

            // Row.Activate already leads to UpdateButtons through AfterRowActivate. This direct
            // call also covers an empty grid and a selection that could not be restored.
            UpdateButtons();
        }

        /// <summary>
        /// The layout depends on whether Filter() is blank. When it is blank, the header gets eight
        /// values: name, template, from and to time, minimum and maximum duration, call direction,
        /// and Yes/No for auto-prolongation. Then come the constraint, operator, group and
        /// department sections, each one only if it is non-empty. When a filter is present, it is
        /// deserialized and its description becomes the ninth header value, and only the operator
        /// section follows.
        /// </summary>
        private string TaskSummary(TaskWrapper wrapper)
        {
            var sb = new StringBuilder();
            if (string.IsNullOrWhiteSpace(wrapper.Filter()))
            {
                sb.AppendFormat(NetUIResources.ResStringLoader.LoadString("UCTaskView_Header"), wrapper.TaskName, wrapper.TemplateName,
                    wrapper.FromTime(), wrapper.ToTime(), wrapper.DurationMin(), wrapper.DurationMax(), wrapper.CallDirection().ToString(), NetUIResources.ResStringLoader.LoadString(wrapper.AutoProlongation ? "YesString" : "NoString"));

                var parametersNames = wrapper.ParametersNames();

                var contraints = wrapper.Contraints();
                if (contraints != null && contraints.Length > 0)
                {
                    sb.Append(NetUIResources.ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskConstraints"));
                    foreach (var constraint in contraints)
                    {
                        // The name lookup by ParameterID must succeed for every constraint. For
                        // example, parameter name P, an explanation whose localized text is
                        // "Above" and threshold 5 give the line 'P' above 5.
                        sb.AppendFormat("\'{0}\' {1} {2}\r\n", parametersNames[constraint.ParameterID],
                            new ExplanationWrapper(constraint.Explanation).ToString().ToLower(), constraint.Threshold);
                    }
                }

                var operators = wrapper.OperatorsNames();
                if (operators != null && operators.Length > 0)
                {
                    sb.Append(NetUIResources.ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskOperators"));
                    foreach (var item in operators)
                    {
                        sb.AppendFormat("{0}\r\n", item);
                    }
                }

                var groups = wrapper.GroupsNames();
                if (groups != null && groups.Length > 0)
                {
                    sb.Append(NetUIResources.ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskGroups"));
                    foreach (var item in groups)
                    {
                        sb.AppendFormat("{0}\r\n", item);
                    }
                }

                var departaments = wrapper.DepartametsNames();
                if (departaments != null && departaments.Length > 0)
                {
                    sb.Append(NetUIResources.ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskDepartaments"));
                    foreach (var item in departaments)
                    {
                        sb.AppendFormat("{0}\r\n", item);
                    }
                }
            }
            else
            {
                // CallsFilterSetting 
                var filterState = CallsFilterLib.CallsFilterState.Deserialize(wrapper.Filter());

                // The filter description's "\n" breaks become "\r\n", so they match the line
                // breaks used in the rest of the summary.
                sb.AppendFormat(NetUIResources.ResStringLoader.LoadString("UCTaskView_HeaderCallsFilter"), wrapper.TaskName, wrapper.TemplateName,
                    wrapper.FromTime(), wrapper.ToTime(), wrapper.DurationMin(), wrapper.DurationMax(), wrapper.CallDirection().ToString(), NetUIResources.ResStringLoader.LoadString(wrapper.AutoProlongation ? "YesString" : "NoString"), filterState.Description.Replace("\n","\r\n"));

                var operators = wrapper.OperatorsNames();
                if (operators != null && operators.Length > 0)
                {
                    sb.Append(NetUIResources.ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskOperators"));
                    foreach (var item in operators)
                    {
                        sb.AppendFormat("{0}\r\n", item);
                    }
                }
            }

            return sb.ToString();
        }

        private void btnNew_Click(object sender, EventArgs e)
		{
			FormCreateTask dlg = new FormCreateTask();
            // Passes on the filter the caller set through ActiveFilter, so the creation dialog can
            // start from it.
            dlg.ActiveFilter = ActiveFilter;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				var task = dlg.Task;
                // The task is stored before the wrapper and summary are built, so the logged ID
                // and text describe the saved task.
                BasicDalc<QMDalc>.Instance.TaskStore(task);
                var wrapper = new TaskWrapper(task);
                var summaryMsg = TaskSummary(wrapper);
                if (summaryMsg == null)
                {
                    summaryMsg = "";
                }
                else
                {
                    // Carriage returns are removed, so the logged summary has only "\n" line
                    // breaks.
                    summaryMsg = summaryMsg.Replace("\r", "");
                }
			    DBLogger.Instance.Write(wrapper.UserName, EventType.UserAction, MessageID.QMTaskAdd, wrapper.TaskName, wrapper.ID.ToString(), wrapper.UserName, summaryMsg);
                System.Threading.Thread.Sleep(500); // выставлять задержку так, чтобы событие 1-3-2 прошло после события 1-3-1.
                DBLogger.Instance.Write(wrapper.UserName, EventType.UserAction, MessageID.QMTaskStart, wrapper.TaskName, wrapper.ID.ToString(), wrapper.UserName);

                UpdateTasksList();
			}
		}

		/// <summary>
		/// Sets the active task to Paused, logs the pause and rebuilds the list. After the refresh,
		/// UpdateButtons shows Resume instead of Pause for this task.
		/// </summary>
		private void btnPause_Click(object sender, EventArgs e)
		{
			if (gridTasks.ActiveRow != null)
			{
				var wrapper = (TaskWrapper)gridTasks.ActiveRow.ListObject;
                BasicDalc<QMDalc>.Instance.TaskSetState(wrapper.ID, TaskState.Paused);
                DBLogger.Instance.Write(wrapper.UserName, EventType.UserAction, MessageID.QMTaskPause, wrapper.TaskName, wrapper.ID.ToString(), wrapper.UserName);
                UpdateTasksList();
			}
		}
        
        /// <summary>
        /// Sets the active task back to InWork, which makes UpdateButtons show Pause again.
        /// </summary>
        private void btnResume_Click(object sender, EventArgs e)
        {
            if (gridTasks.ActiveRow != null)
            {
                var wrapper = (TaskWrapper)gridTasks.ActiveRow.ListObject;
                BasicDalc<QMDalc>.Instance.TaskSetState(wrapper.ID, TaskState.InWork);
                DBLogger.Instance.Write(wrapper.UserName, EventType.UserAction, MessageID.QMTaskResume, wrapper.TaskName, wrapper.ID.ToString(), wrapper.UserName);
                UpdateTasksList();
            }
        }

        /// <summary>
        /// Deleting does not remove the task. It sets the state to Closed, so the row stays in the
        /// list and UpdateButtons then disables Delete, Pause and Resume for it. Nothing changes
        /// unless the user answers Yes; the question text is formatted with the task's template
        /// name.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gridTasks.ActiveRow != null)
            {
                var wrapper = (TaskWrapper)gridTasks.ActiveRow.ListObject;
                if (MessageBox.Show(this, 
                    string.Format(NetUIResources.ResStringLoader.LoadString("QMTaskDeleteConfirmationText"), wrapper.TemplateName),
                    NetUIResources.ResStringLoader.LoadString("QMTaskDeleteConfirmationTitle"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    BasicDalc<QMDalc>.Instance.TaskSetState(wrapper.ID, TaskState.Closed);
                    DBLogger.Instance.Write(wrapper.UserName, EventType.UserAction, MessageID.QMTaskDelete, wrapper.TaskName, wrapper.ID.ToString(), wrapper.UserName);
                    UpdateTasksList();
                }
            }
        }

		private void btnUpdate_Click(object sender, EventArgs e)
		{
            UpdateTasksList();
		}

        private void gridTasks_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (!fFirstInitLayout)
                return;

            // Every column found by name below must exist in band 0. Each Header.Tag keeps a copy
            // of its localized caption.
            if (e.Layout.Bands[0].Columns.Count > 0)
			{
                fFirstInitLayout = false;
                int idx = 0;

                var column = e.Layout.Bands[0].Columns["TaskName"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskName");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = idx++;
                column.Width = 35;

                column = e.Layout.Bands[0].Columns["TemplateName"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TemplateName");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = idx++;
                column.Width = 35;

                column = e.Layout.Bands[0].Columns["TemplateVersion"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TemplateVersion");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = idx++;
                column.Width = 5;

                column = e.Layout.Bands[0].Columns["UserName"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_UserName");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = idx++;
                column.Width = 15;

                column = e.Layout.Bands[0].Columns["CreationDate"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_CreationDate");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = idx++;
                column.CellAppearance.TextHAlign = HAlign.Center;
                var dateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                // A short date pattern of exactly M/d/yyyy (as in en-US) is replaced with
                // dd/MM/yyyy, and any other pattern is kept. Under en-US the result is "dd/MM/yyyy
                // h:mm:ss tt".
                column.Format = (dateFormat.ShortDatePattern == "M/d/yyyy" ? "dd/MM/yyyy" : dateFormat.ShortDatePattern) + " " + dateFormat.LongTimePattern;
                column.Width = 25;

                column = e.Layout.Bands[0].Columns["Processed"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_Processed");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = idx++;
                column.CellAppearance.TextHAlign = HAlign.Center;
                column.Width = 15;

                column = e.Layout.Bands[0].Columns["TaskState"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskState");
                column.Header.Tag = column.Header.Caption;
                // TaskState is the last column, so idx is not incremented here.
                column.Header.VisiblePosition = idx;
                column.CellAppearance.TextHAlign = HAlign.Center;
                column.Width = 20;

                // The value list is created only if none with this name exists. It maps each
                // TaskState value to a localized display text. The column's ValueList is assigned
                // only inside this block.
                if (e.Layout.ValueLists.IndexOf("TaskState")<0)
                {
                    var valueList = e.Layout.ValueLists.Add("TaskState");
                    valueList.ValueListItems.Add(TaskState.New, NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskState_TS_New"));
                    valueList.ValueListItems.Add(TaskState.InWork, NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskState_TS_InWork"));
                    valueList.ValueListItems.Add(TaskState.Paused, NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskState_TS_Paused"));
                    valueList.ValueListItems.Add(TaskState.Finished, NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskState_TS_Finished"));
                    valueList.ValueListItems.Add(TaskState.Closed, NetUIResources.ResStringLoader.LoadString("FormTasksHistory_TaskState_TS_Closed"));
                    valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;

                    column.ValueList = valueList;
                }

                // UserProfile Control
                UserProfile.UserProfileConfig.Instance.Load(gridTasks);
                // Applied after the saved grid profile has been loaded.
                NetUtils.UltraGridUtils.SetCommonLayoutActive(e.Layout);

                // Sets the default sort indicators after the profile is loaded: newest
                // CreationDate first, then TemplateName and TemplateVersion ascending.
                // HeaderClickAction.SortMulti, set in InitializeComponent, allows more than one
                // sort column.
                column = e.Layout.Bands[0].Columns["CreationDate"];
                column.SortIndicator = SortIndicator.Descending;

                column = e.Layout.Bands[0].Columns["TemplateName"];
                column.SortIndicator = SortIndicator.Ascending;

                column = e.Layout.Bands[0].Columns["TemplateVersion"];
                column.SortIndicator = SortIndicator.Ascending;

                NetUtils.UltraGridUtils.InitIntelesence((UltraGrid)sender, new[] { "TemplateName", "UserName", "CreationDate" }, false);
                // Enables grouping, which the OutlookGroupBy view style set in InitializeComponent
                // displays through the group-by box.
                e.Layout.Override.AllowGroupBy = DefaultableBoolean.True;
                e.Layout.GroupByBox.Style = GroupByBoxStyle.Full;
            }
        }

        private void FormTasksHistory_Load(object sender, EventArgs e)
        {
            // Restores the form's saved profile. UpdateButtons then replaces the permission-only
            // Enabled values set in the constructor.
            UserProfile.UserProfileConfig.Instance.Load(this);
            UpdateButtons();
        }

        private void FormTasksHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // UserProfile Control
            UserProfile.UserProfileConfig.Instance.Save(gridTasks);
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        /// <summary>
        /// Visibility follows the task state: Paused shows only Resume, InWork shows only Pause,
        /// and every other state hides both. Pause and Resume are enabled only for tasks that are
        /// neither Finished nor Closed, and only with create rights. Delete needs a task that is
        /// not Closed and delete rights. When no task row is active, all four buttons are disabled
        /// and their visibility is left as it was.
        /// </summary>
        private void UpdateButtons()
        {
            if (gridTasks.ActiveRow != null && gridTasks.ActiveRow.ListObject is TaskWrapper)
            {
                var wrapper = (TaskWrapper)gridTasks.ActiveRow.ListObject;

                if (wrapper.TaskState == TaskState.Paused)
                {
                    btnPause.Hide();
                    btnResume.Show();
                }
                else if (wrapper.TaskState == TaskState.InWork)
                {
                    btnPause.Show();
                    btnResume.Hide();
                }
                else
                {
                    btnPause.Hide();
                    btnResume.Hide();
                }

                bool canResumeOrPause = wrapper.TaskState != TaskState.Finished && wrapper.TaskState != TaskState.Closed;

                btnPause.Enabled = canResumeOrPause && ArGui.ArManager.Instance.CanCreateQMTask;
                btnResume.Enabled = canResumeOrPause && ArGui.ArManager.Instance.CanCreateQMTask;
                btnDelete.Enabled = wrapper.TaskState != TaskState.Closed && ArGui.ArManager.Instance.CanDeleteQMTask;
                btnView.Enabled = true;
            }
            else
            {
                btnPause.Enabled = false;
                btnResume.Enabled = false;
                btnDelete.Enabled = false;
                btnView.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every row activation, including the Activate calls made in UpdateTasksList.
        /// </summary>
        private void gridTasks_AfterRowActivate(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            var wrapper = (TaskWrapper) gridTasks.ActiveRow.ListObject;
            
            if (wrapper != null)
            {
                // LoadFull is called on the wrapper before the summary is built from it.
                wrapper.LoadFull();

                var summaryString = TaskSummary(wrapper);

                UCTaskView ucView = new UCTaskView(summaryString);
                ucView.AutoProlongation = wrapper.AutoProlongation;
                ucView.ShowDialog();

                // The data layer is written only if the user changed the flag in the dialog. The
                // wrapper is updated in place, so the row shows the new value without a reload.
                if (wrapper.AutoProlongation != ucView.AutoProlongation)
                {
                    BasicDalc<QMDalc>.Instance.TaskSetAutoProlongation(wrapper.ID, ucView.AutoProlongation);
                    wrapper.AutoProlongation = ucView.AutoProlongation;
                }
            }
        }

        /// <summary>
        /// Set by the caller before the form is shown, and handed to FormCreateTask when a new task
        /// is created.
        /// </summary>
        public CallsFilterLib.CallsFilterState ActiveFilter { get; set; }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called through Dispose rather
            // than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies the localized resources and wires every event handler used
        /// above. The OK button closes the form with DialogResult.OK and is also the form's
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTasksHistory));
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.gridTasks = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnResume = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gridTasks
            // 
            resources.ApplyResources(this.gridTasks, "gridTasks");
            this.gridTasks.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridTasks.DisplayLayout.MaxColScrollRegions = 1;
            this.gridTasks.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridTasks.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridTasks.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridTasks.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.gridTasks.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridTasks.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.gridTasks.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridTasks.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.gridTasks.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridTasks.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridTasks.Name = "gridTasks";
            this.gridTasks.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridTasks_InitializeLayout);
            this.gridTasks.AfterRowActivate += new System.EventHandler(this.gridTasks_AfterRowActivate);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnPause
            // 
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.Name = "btnPause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnResume
            // 
            resources.ApplyResources(this.btnResume, "btnResume");
            this.btnResume.Name = "btnResume";
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // FormTasksHistory
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnResume);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.gridTasks);
            this.Controls.Add(this.btnOk);
            this.MinimizeBox = false;
            this.Name = "FormTasksHistory";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTasksHistory_FormClosing);
            this.Load += new System.EventHandler(this.FormTasksHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridTasks)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Turns a TaskConstraintExplanation into its localized text for TaskSummary. The resource key
    /// is built from the enum value's name.
    /// </summary>
    public class ExplanationWrapper
    {
        private TaskConstraintExplanation m_Explanation;
        public TaskConstraintExplanation Explanation
        {
            get { return m_Explanation; }
            set { m_Explanation = value; }
        }

        public ExplanationWrapper() { }

        public ExplanationWrapper(TaskConstraintExplanation explanation)
        {
            m_Explanation = explanation;
        }

        public override string ToString()
        {
            // Formatting an enum gives its member name, or the number for an undefined value. For
            // a member named X, the key is "TaskConstraintExplanation_X".
            var resoucesString = string.Format("TaskConstraintExplanation_{0}", m_Explanation);
            return NetUIResources.ResStringLoader.LoadString(resoucesString);
        }
    }
}

/*
 * Drives the QM job screens the way a user would: creating a task through the wizard, pausing,
 * resuming and closing a task from the history form, picking a task in the task viewer, and
 * filling in the report wizard. Tests reach private fields and handlers through the shared
 * FormTestTools helpers, and they confirm each result by reading back through QMDalc. Each task
 * name gets a random suffix, so runs against the same database do not clash. The assembly
 * attribute makes the whole assembly run one test at a time, because several UI threads running at
 * once would disturb each other's forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Dalc.QM;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using Xunit;
using static Tests.Shared.FormTestTools;

// Windows Forms under Mono: the forms of one test at a time (tests on several UI threads at once disturb each other)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QMUI.Tests
{
    /// <summary>
    /// The QM jobs as OperatorUI opens them (tool QMAnalyzerTasks: FormTasksHistory; the calls table's UCQMTaskViewer;
    /// the report wizard FormCreateReport), on the QM template db/ seeds.
    /// </summary>
    public class QMTasksTests
    {
        public QMTasksTests()
        {
            LoginAdmin();
        }

        /// <summary>
        /// Returns the wizard's private page list, in the order that MoveNext and Finish go through
        /// it.
        /// </summary>
        private static List<PageInterface> Pages(WizardForm _form)
        {
            return Field<List<PageInterface>>(_form, "m_Pages");
        }

        /// <summary>
        /// Stores a task directly through QMDalc, without the wizard. It uses the first template
        /// returned by TemplateTaskList(true) and covers today until tomorrow, with a duration of
        /// 10 to 3600. The task starts in Expectation and belongs to the logged-in user. The object
        /// is returned so that callers can look the task up by its ID.
        /// </summary>
        private static Dalc.QM.Task StoreTask(string _name)
        {
            TemplateTask template = QMDalc.Instance.TemplateTaskList(true).First();
            var task = new Dalc.QM.Task
            {
                ID = Guid.NewGuid(), Name = _name, TemplateID = template.ID, TemplateName = template.Name,
                FromTime = DateTime.Today, ToTime = DateTime.Today.AddDays(1), DurationMin = 10, DurationMax = 3600,
                Direction = CallDirection.Inbound, State = TaskState.Expectation,
                UserID = ArGui.ArManager.Instance.User.ID, UserName = ArGui.ArManager.Instance.User.UserName,
                Filter = ""
            };
            QMDalc.Instance.TaskStore(task);
            return task;
        }

        private static UltraGridRow RowOf(UltraGrid _grid, Guid _taskId)
        {
            // Finds the grid row whose bound object has this task's ID in its "ID" property. First
            // throws, and so fails the test, if the row is not in the grid.
            return _grid.Rows.Cast<UltraGridRow>().First(r => Prop<Guid>(r.ListObject, "ID") == _taskId);
        }

        [Fact]
        public void NewTask_WizardCollectsTemplatePeriodAndOperators_AndHistoryListsTheStoredTask()
        {
            // Eight hex characters from a new GUID make the name unique, so Single can find this
            // one task later.
            string name = "wizard " + Guid.NewGuid().ToString("N").Substring(0, 8);
            CTIOperator oper = null;
            using (var history = new FormTasksHistory())
            {
                history.Show();
                // The New button opens FormCreateTask as a dialog. CloseDialogs runs the lambda
                // against it and returns how many such dialogs appeared, which is checked to be
                // exactly 1 below.
                int shown = CloseDialogs<FormCreateTask>(() => Call(history, "btnNew_Click", null, EventArgs.Empty), DialogResult.None, wizard =>
                {
                    List<PageInterface> pages = Pages(wizard);
                    Assert.Equal(new[] { typeof(UCTaskFilter), typeof(UCTaskResources), typeof(UCTaskSummary) }, pages.Select(p => p.GetType()));

                    var filter = (UCTaskFilter)pages[0];
                    var templates = Field<QMCommon.UCQMTemplateSelector>(filter, "cbTemplates");
                    // Choosing the first template is what makes the stored task's TemplateName
                    // equal "Basic" further down.
                    templates.SelectedTemplate = templates.TemplatesList.First();
                    Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(filter, "teTaskName").Text = name;
                    Call(wizard, "MoveNext");

                    var resources = (UCTaskResources)pages[1];
                    Assert.True(resources.Visible);
                    var operators = Field<CheckedListBox>(resources, "lbOperators");
                    // Ticks the first operator and keeps it, so the summary text and the stored
                    // Operators list can be compared with its name and ID.
                    Assert.NotEmpty(operators.Items.Cast<CTIOperator>());
                    operators.SetItemChecked(0, true);
                    oper = (CTIOperator)operators.Items[0];
                    Call(wizard, "MoveNext");

                    var summary = (UCTaskSummary)pages[2];
                    // The summary opens with a "Task: <name>" line that ends in CRLF.
                    Assert.StartsWith("Task: " + name + "\r\n", summary.SummaryText);
                    Assert.Contains(oper.OperatorNameEx, summary.SummaryText);
                    // the call directions, all ticked at the start, are combined as bits: Inbound stays among them
                    Assert.Contains(NetUIResources.ResStringLoader.LoadString("CallDirection_Inbound"), summary.SummaryText);
                    // Finish stores the task. Everything checked after the lambda is read back
                    // from the database, not from the wizard.
                    Call(wizard, "Finish");
                });
                Assert.Equal(1, shown);

                Dalc.QM.Task stored = QMDalc.Instance.TaskList().Single(t => t.Name == name);
                Assert.Equal("Basic", stored.TemplateName);
                Assert.Equal(TaskState.Expectation, stored.State);
                Assert.Equal(new[] { oper.ID }, stored.Operators);
                Assert.Equal(10, stored.DurationMin);
                Assert.Equal(3600, stored.DurationMax);
                // Direction is a set of bit flags, and every direction is ticked at the start. So
                // the test masks out Inbound rather than comparing the whole value.
                Assert.Equal(CallDirection.Inbound, stored.Direction & CallDirection.Inbound);
                // The history grid already shows the new task after the dialog closes.
                Assert.Contains(Field<UltraGrid>(history, "gridTasks").Rows.Cast<UltraGridRow>(), r => Prop<string>(r.ListObject, "TaskName") == name);
            }
        }

        [Fact]
        public void PauseResumeDelete_MoveTheActiveTaskThroughItsStates()
        {
            Dalc.QM.Task task = StoreTask("states " + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Each call reads the task list again, so every check sees the state stored after the
            // last button.
            Func<TaskState> state = () => QMDalc.Instance.TaskList().Single(t => t.ID == task.ID).State;
            using (var history = new FormTasksHistory())
            {
                history.Show();
                var grid = Field<UltraGrid>(history, "gridTasks");

                // The task's row is activated before each button click, so the handler works on
                // this task and not on another row.
                RowOf(grid, task.ID).Activate();
                Call(history, "btnPause_Click", null, EventArgs.Empty);
                Assert.Equal(TaskState.Paused, state());

                RowOf(grid, task.ID).Activate();
                Call(history, "btnResume_Click", null, EventArgs.Empty);
                Assert.Equal(TaskState.InWork, state());

                RowOf(grid, task.ID).Activate();
                // Delete asks for confirmation. Exactly one message box must appear, and it is
                // answered "Yes". The task goes from Expectation to Paused, then InWork, then
                // Closed.
                Assert.Equal(1, AnswerMessageBoxes(() => Call(history, "btnDelete_Click", null, EventArgs.Empty), "Yes"));
                Assert.Equal(TaskState.Closed, state());
                // deleting only closes the task: it stays in the list
                Assert.Equal(task.ID, Prop<Guid>(grid.ActiveRow.ListObject, "ID"));
            }
        }

        [Fact]
        public void TaskSelector_OffersStoredTasks_AndApplyRaisesTheChosenOne()
        {
            Dalc.QM.Task task = StoreTask("selector " + Guid.NewGuid().ToString("N").Substring(0, 8));
            using (var form = new Form())
            {
                // The viewer is placed on a plain form and shown, so its controls get window
                // handles before they are used.
                var viewer = new UCQMTaskViewer();
                form.Controls.Add(viewer);
                form.Show();
                Dalc.QM.Task raised = null;
                // Records the task that the TaskChanged event carries, so the test can check what
                // Apply raised.
                viewer.TaskChanged += (s, e) => raised = e.Value;

                // the viewer's check box and buttons say what they do (the refresh button's image is a blank placeholder)
                Assert.All(new[] { "cbShowOnlyTaskCalls", "btnApply", "btnRefresh" }, c => Assert.NotEmpty(Field<Control>(viewer, c).Text));
                // Reinitialize loads the stored tasks. The task saved above has to be among them
                // before it can be selected by ID.
                viewer.Reinitialize();
                viewer.TrySetSelectedTask(task.ID);
                Assert.Equal(task.ID, viewer.SelectedTask.ID);
                Call(viewer, "btnApply_Click", null, EventArgs.Empty);
                Assert.Equal(task.ID, raised.ID);

                // An ID that matches no task clears the selection instead of keeping the previous
                // one.
                viewer.TrySetSelectedTask(Guid.NewGuid());
                Assert.Null(viewer.SelectedTask);
            }
        }

        [Fact]
        public void ReportWizard_PagesFollowTheFormsTabOrder_AndResultsComeFromTheirInputs()
        {
            using (var form = new FormCreateReport())
            {
                form.Show();
                List<PageInterface> pages = Pages(form);
                // Five pages in this order. MoveNext is called three times below to go from the
                // resources page to the summary page.
                Assert.Equal(new[] { typeof(UCReportFilter), typeof(UCTaskResources), typeof(UCReportGroupsLinks), typeof(UCReportAdditionals), typeof(UCReportSummary) },
                             pages.Select(p => p.GetType()));

                var filter = (UCReportFilter)pages[0];
                Assert.True(filter.Visible);
                var templates = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(filter, "cbTemplates");
                // Index 0 is the template that Finish reports as "Basic".
                templates.SelectedIndex = 0;
                // The file name is typed without an extension; the form adds ".xls" when it builds
                // ReportFilePath.
                Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(filter, "teFileName").Text = "qm report";
                Call(form, "MoveNext");

                var resources = (UCTaskResources)pages[1];
                Assert.True(resources.Visible);
                var operators = Field<CheckedListBox>(resources, "lbOperators");
                operators.SetItemChecked(0, true);
                Field<CheckBox>(resources, "cbReportAddLocationSummary").Checked = true;
                // Passes the groups/links page and the additionals page with their default values,
                // so the next step lands on the summary page.
                Call(form, "MoveNext");
                Call(form, "MoveNext");
                Call(form, "MoveNext");
                Assert.True(((Control)pages[4]).Visible);
                Call(form, "Finish");

                // Finish closes the wizard with OK, and the form's result properties are then read
                // from the inputs given above.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Basic", form.TemplateTask.Name);
                Assert.Equal(ReportType.TotalQM, form.ReportType);
                Assert.Equal("qm report.xls", form.ReportFilePath);
                Assert.True(form.FromTime < form.EndTime);
                Assert.True(form.ReportAddLocationSummary);
                // Only the operator ticked on the resources page ends up in StationInfo.
                Assert.Equal(new[] { ((CTIOperator)operators.Items[0]).ID }, form.StationInfo.Resources.Operators);
                Assert.Contains(form.TemplateTask.Name, form.Comment);
            }
        }
    }
}

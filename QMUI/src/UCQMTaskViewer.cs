/*
 * A control for picking a QM task: Reinitialize loads the task list through the data layer into
 * the task selector, and the Apply button raises TaskChanged with whatever task is selected. The
 * task list is filled only when Reinitialize runs, either from the Refresh button or when the host
 * calls it. ShowOnlyTaskCalls and SelectedTask expose the check box and the selector's choice, so
 * the host can read them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc;
using MMiscLib;
using Dalc.QM;
using RALMEFEN.Utils;

namespace QMUI
{
    public partial class UCQMTaskViewer : UserControl
    {
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check, as
        /// btnApply_Click does.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<EventArgs<global::Dalc.QM.Task>> TaskChanged = (sender, e) => { };
        [Browsable(true)]
        public event EventHandler               BtnNextClick                            = (sender, e) => { };
        [Browsable(true)]
        public event EventHandler               BtnPreviousClick                        = (sender, e) => { };

        public UCQMTaskViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Перечитать данные о задачах
        /// </summary>
        public void Reinitialize()
        {
            try
            {
                // If loading fails, the assignment is not reached, so the selector keeps its
                // previous tasks.
                var tasks = BasicDalc<QMDalc>.Instance.TaskList();
                ucTaskSelector.Tasks = tasks;
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("Exception occurred");
                // The message is shown next to the selector, and the exception is then rethrown to
                // the caller.
                ctrlErrorProvider.SetError(ucTaskSelector, ex.Message);
                throw;
            }
        }

        public bool ShowOnlyTaskCalls
        {
#pragma warning disable 612,618
            get { return this.cbShowOnlyTaskCalls.Checked; }
            set { this.cbShowOnlyTaskCalls.Checked = value; }
#pragma warning restore 612,618
        }
        /// <summary>
        /// Возвращает выбранную задачу или null в случае, если задача не выбрана
        /// </summary>
        public global::Dalc.QM.Task SelectedTask
        {
            get { return ucTaskSelector.SelectedTask; }
        }
        /// <summary>
        /// Здесь устанавливается текущая задача, пытаемся найти указанную задачу
        /// </summary>
        public void TrySetSelectedTask(Guid TaskId)
        {
            this.ucTaskSelector.TrySetSelectedTask(TaskId);
        }
        #region Event listeners
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender is the selector rather than this control, and the task may be null
                // when nothing is selected.
                TaskChanged(ucTaskSelector, new EventArgs<global::Dalc.QM.Task>(this.ucTaskSelector.SelectedTask));
            }
            catch (Exception ex)
            {
                // Exceptions thrown by subscribers are logged and stop here, so the click does not
                // crash the form.
                Log.Instance.Exception(ex).Error("Exception occurred in event handler");
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Reinitialize has already logged the error and shown it in the error provider;
                // this catch logs it again and stops the rethrow.
                Reinitialize();
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("Exception occurred in event handler");
            }
        }

        private void UCQMTaskVeiwer_Load(object sender, EventArgs e)
        {
            try
            {
                // In the designer this returns early.
                if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("Exception occurred in event handler");
            }
        }

        #endregion
    }
}

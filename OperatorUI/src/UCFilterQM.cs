/*
 * A user control for a call filter on quality-management task results. A master checkbox turns on
 * a task selector and a panel with one checkbox per QmTaskResult value except Uncompleted. The
 * filter state is written to and read back from FilterText objects in three forms: the selected
 * task id, comma-separated score bounds taken from the task template, and a list of numeric
 * task-state codes. State changes raise OnControlStateChanged so listeners can rebuild text from
 * TextDescription. Tasks are loaded only when the user may view QM template tasks and QM is
 * installed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ArGui;
using CallsFilterLib;
using Dalc;
using static Dalc.CallBase;
using Dalc.QM;
using MMiscLib;
using NetUIResources;
using QMCommon;
using EventArgs = System.EventArgs;

namespace OperatorUI
{
    /// <summary>
    /// Компонент выбора ответа по задаче оценки качества звонка
    /// </summary>
    public partial class UCFilterQM : UserControl, IReadableProperty
    {
        /// <summary>
        /// Делегат уведомления об изменении состояния компонента
        /// </summary>
        public delegate void UpdateInfoString();

        /// <summary>
        /// Raised through StateChangedRaize on reset, on each state restore, on task selection
        /// changes and whenever the master or a result checkbox changes.
        /// </summary>
        public event UpdateInfoString OnControlStateChanged;


        /// <summary>
        /// Number of spaces used to indent the task line and the results line in TextDescription.
        /// </summary>
        private int tabCount = 6;
        private string textExtended;

        /// <summary>
        /// Список CheckBox, содержащихся в компоненте.
        /// Key - результат шкалы оценок или анкеты
        /// Value - соответствующий результату чекбокс
        /// </summary>
        private readonly Dictionary<QmTaskResult, CheckBox> m_ResultCheckBox = new Dictionary<QmTaskResult, CheckBox>();

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public UCFilterQM()
        {
            InitializeComponent();

            // The designer check returns before the result checkboxes are created, so at design
            // time the dictionary stays empty.
            if (DesignMode ||
                LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            ucqmTaskSelector1.ShowEmptyTask = false;

            CreateCheckBox();
            Reinitialize();
        }

        private void UCFilterQM_Load(object sender, EventArgs e)
        {
            if (DesignMode ||
                LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Reloads the task list, then brings the selector and result checkboxes in line with
            // the master checkbox.
            Reinitialize();
            EnableControls();
        }

        private void CreateCheckBox()
        {
            foreach (QmTaskResult qmResult in Enum.GetValues(typeof(QmTaskResult)))
            {
                // Uncompleted gets no checkbox, so it never appears in the dictionary or the
                // panel.
                if (qmResult == QmTaskResult.Uncompleted)
                {
                    continue;
                }

                var checkBox = new CheckBox();
                checkBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                checkBox.TextImageRelation = TextImageRelation.ImageBeforeText;
                checkBox.Height = 26;

                // Result checkboxes share the master checkbox handler, so ticking a result also
                // reruns EnableControls and raises OnControlStateChanged.
                checkBox.CheckStateChanged += clab_check_CheckedChanged;

                // The image name uses the lowercased enum name and the text key keeps its casing,
                // e.g. Completed loads task_completed.png and qm_task_Completed.
                checkBox.Image = ResStringLoader.LoadImage(string.Format("task_{0}.png", qmResult.ToString().ToLower()));
                checkBox.Text = ResStringLoader.LoadString(string.Format("qm_task_{0}", qmResult));

                panelQm.Controls.Add(checkBox);

                m_ResultCheckBox[qmResult] = checkBox;
            }
        }

        private void StateChangedRaize()
        {
            if (OnControlStateChanged != null)
            {
                OnControlStateChanged();
            }
        }

        /// <summary>
        /// Перезагрузить выпадающий список задач
        /// </summary>
        private void Reinitialize()
        {
            // Without view rights or an installed QM module, Tasks is not assigned and TaskChanged
            // is not subscribed.
            if (ArManager.Instance.CanViewQMTemplateTask && QMDalc.Instance.IsQMInstalled())
            {
                List<Task> allTask = QMDalc.Instance.TaskList();
                ucqmTaskSelector1.Tasks = allTask;
                ucqmTaskSelector1.TaskChanged += UCqmTaskSelectorOnTaskChanged;
            }
        }

        /// <summary>
        /// After a task change, result checkboxes become enabled only if a task is now selected and
        /// the master checkbox is on.
        /// </summary>
        private void UCqmTaskSelectorOnTaskChanged(object sender, EventArgs<Task> eventArgs)
        {
            StateChangedRaize();
            ChangeCheckBoxesEnable();
        }

        #region IReadableProperty members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UCEnabled
        {
            // UCEnabled is the master checkbox itself; setting it to a new value fires
            // CheckedChanged, which reruns EnableControls and raises the state event.
            get { return clab_check.Checked; }
            set { clab_check.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextDescription
        {
            get
            {
                // The result is empty while the filter is off. Otherwise it has three lines:
                // TextExtended with a colon, the indented task as "Name (DateCreate)" or the
                // NoString resource, and the indented, space-separated captions of the checked
                // results.
                var builder = new StringBuilder();

                string tab = "";
                // With tabCount at 6 this builds a string of six spaces.
                for (int i = 0; i < tabCount; i++)
                {
                    tab += " ";
                }

                if (UCEnabled)
                {
                    string taskCaption = ResStringLoader.LoadString("NoString");
                    string qmResults = string.Empty;
                    if (ucqmTaskSelector1.SelectedTask != null)
                    {
                        taskCaption = string.Format("{0} ({1})", ucqmTaskSelector1.SelectedTask.Name,
                            ucqmTaskSelector1.SelectedTask.DateCreate);
                        // Results are listed only when a task is selected; otherwise the third
                        // line holds only the indent.
                        foreach (var pair in m_ResultCheckBox)
                        {
                            if (pair.Value.Checked)
                            {
                                qmResults += ResStringLoader.LoadString(string.Format("qm_task_{0}",
                                    pair.Key.ToString())) + " ";
                            }
                        }
                    }
                    builder.AppendLine(string.Format("{0}:", textExtended));
                    builder.AppendLine(string.Format("{0}{1}", tab, taskCaption));
                    builder.AppendLine(string.Format("{0}{1}", tab, qmResults));
                }
                
                return builder.ToString();
            }
        }

        [DefaultValue("")]
        [Description("Установить/получить текст, описывающий поле")]
        [SettingsBindable(true)]
        [Localizable(true)]
        [Category("Cases")]
        public string TextExtended
        {
            set
            {
                textExtended = value;
            }

            get
            {
                return textExtended;
            }
        }

        /// <summary>
        /// Сбросить значения по умолчанию
        /// </summary>
        public void Reset()
        {
            // The event is raised before UCEnabled is cleared; if the filter was on, clearing it
            // raises the event a second time through CheckedChanged.
            ucqmTaskSelector1.Reset();
            CheckBoxUncheked();
            StateChangedRaize();
            UCEnabled = false;
        }

        #region Вкладка "Оценка качества"

        public FilterText GetStateQMResultText()
        {
            var retVal = new FilterText {Enabled = UCEnabled};

            if (UCEnabled)
            {
                // Text stays unset while the filter is off; when the filter is on but no task is
                // selected, it becomes Guid.Empty in string form.
                retVal.Text = ucqmTaskSelector1.SelectedTask == null ? Guid.Empty.ToString() : ucqmTaskSelector1.SelectedTask.ID.ToString();
            }

            return retVal;
        }

        public void SetQMResultState(FilterText state)
        {
            UCEnabled = state.Enabled;
            if (!string.IsNullOrWhiteSpace(state.Text))
            {
                // Guid.Parse throws FormatException if the text is not a GUID.
                var taskId = Guid.Parse(state.Text);

                ucqmTaskSelector1.TrySetSelectedTask(taskId);
            }
            StateChangedRaize();
        }


        /// <summary>
        /// Text is a flat list of lower and upper bounds for each checked result that has a range
        /// in the template. For example, two checked results with ranges 0–50 and 51–100 give
        /// "0,50,51,100,".
        /// </summary>
        public FilterText GetStateQMTaskResultRange()
        {
            var retVal = new FilterText { Enabled = UCEnabled };
            if (UCEnabled && ucqmTaskSelector1.SelectedTask != null)
            {
                var rangeText = GetQMResultRangeByTaskId(ucqmTaskSelector1.SelectedTask.ID);
                // A task with no template ranges yields an empty list, so GetRangeString returns
                // an empty string.
                retVal.Text =GetRangeString(rangeText ?? new List<ScoreRange>());
            }
            return retVal;
        }

        private string GetRangeString(List<ScoreRange> rangeList)
        {
            var retVal = new StringBuilder(String.Empty);

            foreach (var checkBox in m_ResultCheckBox)
            {
                if (checkBox.Value.Checked)
                {
                    // Takes the first range whose Score equals the checkbox's result; a result
                    // without a range adds nothing.
                    var range = rangeList.FirstOrDefault(x => x.Score == checkBox.Key);
                    if (range != null)
                        retVal.AppendFormat("{0},{1},", range.Lower, range.Upper);

                }
            }
            return retVal.ToString();
        }

        /// <summary>
        /// Получить диапазоны баллов по табу "Оценка качества"
        /// </summary>
        /// <param name="taskId">Идентификатор задачи</param>
        private List<ScoreRange> GetQMResultRangeByTaskId(Guid taskId)
        {
            // Returns null when the task is not in the selector's list or its template has no
            // GroupRanges. Otherwise it returns the Sum group scores plus an Uncompleted entry.
            List<ScoreRange> scores = null;
            var task = ucqmTaskSelector1.Tasks.FirstOrDefault(x => x.ID == taskId);
            if (task != null)
            {
                var template = BasicDalc<QMDalc>.Instance.TemplateTaskGet(task.TemplateID);

                if (!string.IsNullOrEmpty(template.GroupRanges))
                {
                    var scoreViewer = new XmlScoreViewer(template.GroupRanges);
                    scores = scoreViewer.GetScores(ParameterGroupEnum.Sum);
                }
            }

            // The 0,0 Uncompleted entry is added after the template scores. GetRangeString never
            // emits it, since Uncompleted has no checkbox.
            if (scores != null)
                scores.Add(new ScoreRange(0, 0, QmTaskResult.Uncompleted));

            return scores;
        }

        public void SetQMTaskResultRange(FilterText stateTaskId, FilterText state)
        {
            UCEnabled = state.Enabled;
            // Checkboxes are cleared first, so results missing from the string stay unchecked even
            // when restoring is skipped.
            CheckBoxUncheked();
            if (!string.IsNullOrWhiteSpace(state.Text) && !string.IsNullOrWhiteSpace(stateTaskId.Text))
            {
                // Ranges are looked up for the task named in stateTaskId, not for the selector's
                // current task. Restoring therefore does not depend on the selector having been
                // restored first.
                var taskId = Guid.Parse(stateTaskId.Text);

                var rangeList = GetQMResultRangeByTaskId(taskId);
                if (rangeList != null)
                {
                    UpdateUIRange(state.Text, rangeList);
                }
            }

            StateChangedRaize();
        }

        public FilterText GetStateQMTaskState()
        {
            var retVal = new FilterText {Enabled = UCEnabled};

            if (UCEnabled)
            {
                // Builds codes: "3" if any result other than Completed is checked, and ",4"
                // appended if Completed is checked. Both give "3,4", only Completed gives ",4",
                // and none gives "".
                retVal.Text = HasScoredState() ? 3.ToString() : String.Empty;

                if (m_ResultCheckBox[QmTaskResult.Completed].Checked)
                {
                    retVal.Text += string.Format(",{0}", 4);
                }
            }

            return retVal;
        }

        public void SetQMTaskState(FilterText state)
        {
            UCEnabled = state.Enabled;
            if (!string.IsNullOrWhiteSpace(state.Text))
            {
                // Only Completed is restored here, by testing whether the text contains "4". For
                // example, "3,4" checks it and "3" unchecks it; other results come back through
                // SetQMTaskResultRange.
                m_ResultCheckBox[QmTaskResult.Completed].Checked = state.Text.Contains(4.ToString());
            }
            StateChangedRaize();
        }

        private bool HasScoredState()
        {
            foreach (var checkBox in m_ResultCheckBox)
            {
                if (checkBox.Value.Checked && checkBox.Key != QmTaskResult.Completed)
                {
                    return true;
                }
            }
            return false;
        }

        private void UpdateUIRange(string filterString, List<ScoreRange> rangeList)
        {
            // Reads the GetRangeString format in pairs at even indexes, e.g. "0,50,51,100," gives
            // pairs (0,50) and (51,100). Bounds are compared as their ToString text, and each
            // match checks the checkbox for that range's Score.
            var sranges = filterString.Split(',');
            for (var i = 0; i < sranges.Count(); i += 2)
            {
                var range = rangeList.FirstOrDefault(x => x.Lower.ToString() == sranges[i] && x.Upper.ToString() == sranges[i + 1]);
                if (range != null)
                    m_ResultCheckBox[range.Score].Checked = true;
            }
        }

        #endregion

        // На лету меняем состояние контролов
        private void EnableControls()
        {
            // The selector follows only the master checkbox; result checkboxes also need a
            // selected task.
            ucqmTaskSelector1.Enabled = clab_check.Checked;
            ChangeCheckBoxesEnable();
        }

        /// <summary>
        /// Сменить активность чекбоксов в соответствии с доступностью таба и выбранной задачей
        /// </summary>
        private void ChangeCheckBoxesEnable()
        {
            bool hasTask = ucqmTaskSelector1.SelectedTask != null;
            bool enable = hasTask && clab_check.Checked;

            foreach (var checkBox in m_ResultCheckBox.Values)
            {
                checkBox.Enabled = enable;
            }
        }

        /// <summary>
        /// Снять выделения со всех чекбоксов
        /// </summary>
        private void CheckBoxUncheked()
        {
            foreach (var checkBox in m_ResultCheckBox.Values)
            {
                checkBox.Checked = false;
            }
        }

        // Таб включен/выключен
        private void clab_check_CheckedChanged(object sender, EventArgs e)
        {
            // Handles both the master checkbox and every result checkbox.
            EnableControls();
            StateChangedRaize();
        }

        #endregion
    }
}

/*
 * Shows a supervisor's list of scorecard tasks in a grid, filtered by user, by operator and by an
 * active-only check box, and lets permitted users create, edit or cancel tasks and open reports.
 * On load the user and operator combo boxes are filled from ArDalc, and every filter change routes
 * through GetTasksFromDalc, which asks ScoreDalc.GetTasks for the matching tasks, rebinds the grid
 * to fresh TaskWrapper rows and colours each row by state. The create, edit and cancel paths write
 * tasks with ScoreDalc.SetTask, reload or refresh the grid, and record a DBLogger entry. The
 * shared m_Users and m_Operators lists are also handed to the task and report dialogs. Grid layout
 * and form size are restored from the user profile on load and saved on closing.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetUIResources;

using NetUtils;

using Dalc;
using Dalc.AR;
using Dalc.Score;

using ArGui;

using DBLoggerLib;
using EnumDescriptors;
using ErrorsHandling;
using Infragistics.Win.UltraWinGrid;
using System.Collections;


namespace ScoreCardUI
{
    public partial class FormSupervisorTaskList : Form
    {

        #region class ctor
        /// <summary>
        /// Конструктор
        /// </summary>
        public FormSupervisorTaskList()
        {
            // Controls must exist before the data sources, display members and button states below
            // are assigned to them.
            InitializeComponent();

            // The placeholder operator takes Guid.Empty, the same ID GetTasksFromDalc sends when
            // no operator is selected, so choosing it filters exactly as if nothing were chosen.
            fake_OperatorNotSelected.ID = Guid.Empty;
            fake_OperatorNotSelected.OperatorName = ResStringLoader.LoadString("FormSupervisorTaskList_NotSelected");

            // источник данных для списка операторов
            cmbOperators.DataSource = m_Operators;
            // OperatorNameEx is the property shown for each operator, including the placeholder.
            cmbOperators.DisplayMember = "OperatorNameEx";

            // источник данных для списка супервизоров
            cmbUsers.DataSource = m_Users;
            // Users are displayed by their UserName property.
            cmbUsers.DisplayMember = "UserName";

            // источник данных для грида с заданиями
            ultraGridSupervisorTasks.DataSource = m_Tasks;

            // Inactive rows get the ActiveBorder system colour and active rows the normal text
            // colour; GetTasksFromDalc assigns these shared Appearance objects row by row.
            m_appearanceInactive.ForeColor = SystemColors.ActiveBorder;
            m_appearanceActive.ForeColor = SystemColors.WindowText;

            // заблокировать кнопки, если недостаточно прав
            btnNewTask.Enabled = ArManager.Instance.CanTaskEditDeleteCancel;
            // The same permission flag also gates loading all subordinate users on Load and
            // editing by double click.
            btnEditTask.Enabled = ArManager.Instance.CanTaskEditDeleteCancel;
            btnCancelTask.Enabled = ArManager.Instance.CanTaskEditDeleteCancel;
        }
        #endregion class ctor

        #region Event handlers

        /// <summary>
        /// Обработчик события Load
        /// Получение связных объектов
        /// </summary>
        private void FormSupervisorTaskList_Load(object sender, EventArgs e)
        {
            // загружаем размер и положение формы
            UserProfile.UserProfileConfig.Instance.Load(this);

            // Any failure while reading users or operators is logged and shown, leaving the lists
            // with whatever was added before the exception.
            try
            {
                // Without task editing rights the user list holds only the current user, so such a
                // user sees only their own tasks.
                if (ArManager.Instance.CanTaskEditDeleteCancel)
                {
                    // Administrators see every user; other supervisors see only users returned for
                    // their department.
                    List<User> users;

                    if (ArManager.Instance.IsAdministrator)
                    {
                        // Если пользователь Администратор, то заполняем комбобокс всеми пользователями.
                        users = ArDalc.Instance.GetUsers();
                    }
                    else
                    {
                        // Если пользователь не Администратор, то заполняем комбобокс только его подчиненными пользователями.
                        users = ArDalc.Instance.GetDepartamentUsersByUser(ArManager.Instance.User.ID);
                    }

                    // A null or empty result simply leaves the user list empty, so no user gets
                    // selected and the grid is not loaded.
                    if(users != null && users.Count > 0)
                    {
                        foreach (User u in users)
                        {
                            m_Users.Add(u);
                        }
                    }
                }
                else
                {
                    // The current user is cast to User so it fits the bound list type.
                    m_Users.Add((User)ArManager.Instance.User);
                }

                // Operators come from the current user's department whatever the user's rights.
                List<CTIOperator> operators = ArDalc.Instance.GetDepartamentOperatorsByUser(ArManager.Instance.User.ID);
                // The placeholder goes in first so that index 0 of the operator list always means
                // not selected.
                m_Operators.Add(fake_OperatorNotSelected);
                if(operators != null && operators.Count > 0)
                {
                    foreach (CTIOperator o in operators)
                    {
                        m_Operators.Add(o);
                    }
                }

                // первый пользователь в списке - выбранный по умолчанию
                if ((m_Users != null) && (m_Users.Count != 0))
                {
                    // Selecting the first user changes the combo value, so cmbUsers_ValueChanged
                    // runs GetTasksFromDalc and the grid is filled for the first time here.
                    cmbUsers.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Errors.LogAndShow("DataAccessError", ex);
            }
        }

        /// <summary>
        /// По смене коллекции обнавляем данные в гриде для заданного пользователя.
        /// </summary>
        private void cmbUsers_ValueChanged(object sender, EventArgs e)
        {
            // Changing the user filter reloads the whole task list.
            GetTasksFromDalc();
        }

        /// <summary>
        /// По смене коллекции обнавляем данные в гриде для заданного пользователя.
        /// </summary>
        private void cmbOperators_ValueChanged(object sender, EventArgs e)
        {
            // Changing the operator filter reloads the whole task list as well.
            GetTasksFromDalc();
        }

        /// <summary>
        /// По смене чекбокса обнавляем данные в гриде для заданного пользователя.
        /// </summary>
        private void chkIsActive_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the active-only flag reloads the list with chkIsActive.Checked passed to
            // ScoreDalc.
            GetTasksFromDalc();
        }

        #endregion

        /// <summary>
        /// Метод обращается в Dalc за данными.
        /// </summary>
        private bool GetTasksFromDalc()
        {
            // Without a selected user nothing is queried and the method returns false.
            if (cmbUsers.SelectedItem != null)
            {
                try
                {
                    // The combo item wraps the bound object, so the User is read from ListObject.
                    User selectedUser = (User)(cmbUsers.SelectedItem.ListObject);
                    Guid operatorID = Guid.Empty;
                    // With no operator selected the filter stays Guid.Empty, for example while the
                    // operator list is still empty.
                    if (cmbOperators.SelectedItem != null)
                    {
                        CTIOperator selectedOperator = (CTIOperator)(cmbOperators.SelectedItem.ListObject);
                        operatorID = selectedOperator.ID;
                    }

                    // All three filters are sent in one call: the user ID, the operator ID
                    // (Guid.Empty for none or the placeholder) and the active flag.
                    List<Task> tasksList = ScoreDalc.Instance.GetTasks(selectedUser.ID, operatorID, chkIsActive.Checked);

                    // Заполняем данные в гриде
                    m_Tasks = new BindingList<TaskWrapper>();
                    // A new BindingList is built each time, so any earlier reference to m_Tasks no
                    // longer reflects the grid after this point.
                    foreach (Task t in tasksList)
                    {
                        m_Tasks.Add(new TaskWrapper(t));
                    }
                    // Rebinding must come before the colouring loop, because grid rows exist only
                    // once the new list is bound.
                    ultraGridSupervisorTasks.DataSource = m_Tasks;
                    
                    // Через appearance делаем неактивные задания отличающимися по цвету.
                    foreach (UltraGridRow r in ultraGridSupervisorTasks.Rows)
                    {
                        // Each grid row's ListObject is the TaskWrapper added above.
                        TaskWrapper t = (TaskWrapper)(r.ListObject);
                        // Only TaskStates.Active rows get the active look; every other state is
                        // shown with the inactive colour.
                        if (t.State == TaskStates.Active)
                        {
                            // аппирэнтность активного задания
                            r.Appearance = m_appearanceActive;
                        }
                        else
                        {
                            // аппирэнтность не активного задания
                            r.Appearance = m_appearanceInactive;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // выводим информацию об ошибке
                    Errors.LogAndShow("DataAccessError", ex);
                }
                // True is returned whenever a user was selected, even if the query failed and the
                // error was already shown.
                return true;
            }
            // False means no user was selected and the grid was left unchanged.
            return false;
        }

        #region методы обработки заданий

        /// <summary>
        /// Метод выполняет редактирование заранее проверенного на валидность задания
        /// </summary>
        private void EditSelectedTask()
        {
            // выбранно ли задание
            if (ultraGridSupervisorTasks.Selected.Rows != null && ultraGridSupervisorTasks.Selected.Rows.Count > 0)
            {
                // запоминаем задание
                TaskWrapper t = (TaskWrapper)(ultraGridSupervisorTasks.Selected.Rows[0].ListObject);

                // редактировать можно только активные задания
                if (t.State == TaskStates.Active)
                {
                    // The dialog is given the underlying task, and the shared user and operator
                    // lists so it can offer the same choices as this form.
                    FormSupervisorTask frm = new FormSupervisorTask(t.Task);
                    frm.Operators = m_Operators;
                    frm.Users = m_Users;
                    frm.Text += t.UserName;

                    // Nothing is saved unless the dialog closes with OK.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // устанавливаем задание в БД
                            Task editedTask = frm.TaskEdited;
                            // The edited task returned by the dialog is written back through
                            // ScoreDalc.
                            ScoreDalc.Instance.SetTask(editedTask);

                            // обновить грид
                            m_Tasks.ResetItem(ultraGridSupervisorTasks.Selected.Rows[0].ListIndex);

                            // The log entry carries the current user name only when access
                            // restriction is enabled, otherwise null, followed by the task's user,
                            // operator, number, template name and start and finish in general date
                            // format.
                            DBLogger.Instance.Write(
                                ArManager.Instance.AccessRestrictionEnabled ? ArManager.Instance.User.UserName : null,
                                EventType.UserAction,
                                MessageID.NetUIUserEditScoreCardTask,
                                editedTask.UserName, editedTask.OperatorName, editedTask.Number.ToString(),
                                editedTask.CardTemplate.Name, editedTask.DateStart.ToString("G"), editedTask.DateFinish.ToString("G")
                                );
                        }
                        catch (Exception ex)
                        {
                            // выводим информацию об ошибке
                            Errors.LogAndShow("DataAccessError", ex);
                        }
                    }

                    // данные в форме должны перезагружаться
                    m_Operators.Insert(0, fake_OperatorNotSelected);
                }
                else
                {
                    // Tasks that are not active cannot be edited; the user gets a warning instead.
                    Warnings.ShowWarning("FormTaskList_CannotEditCanceledTask");
                }
            }
            else
            {
                // Without a selected row the user is told to pick a task first.
                Warnings.ShowInformation("FormTaskList_SelectTask");
            }
        }

        /// <summary>
        /// Нажатие на кнопку "Новое задание"
        /// Переходим в форму,
        /// ждем выхода с кодом OK,
        /// пытаемся сохранить в Dalc, показываем ошибки
        /// </summary>
        private void btnNewTask_Click(object sender, EventArgs e)
        {
            // The parameterless dialog creates new tasks, using the same shared user and operator
            // lists.
            FormSupervisorTask frm = new FormSupervisorTask();
            frm.Operators = m_Operators;
            frm.Users = m_Users;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The dialog can return several tasks; each is saved and logged in turn, and an
                // exception stops the loop, so later tasks are not saved and the grid is not
                // reloaded.
                List<Task> taskList = frm.TasksNew;
                try
                {
                    // устанавливаем задание в БД
                    foreach(Task t in taskList)
                    {
                        // Each task is written before its log entry, so a failed write leaves no
                        // log record for that task.
                        ScoreDalc.Instance.SetTask(t);

                        DBLogger.Instance.Write(
                            ArManager.Instance.AccessRestrictionEnabled ? ArManager.Instance.User.UserName : null,
                            EventType.UserAction,
                            MessageID.NetUIUserCreateScoreCardTask,
                            t.UserName, t.OperatorName, t.Number.ToString(),
                            t.CardTemplate.Name, t.DateStart.ToString("G"), t.DateFinish.ToString("G")
                            );
                                            }
                    
                    // обновить грид
                    GetTasksFromDalc();
                }
                catch (Exception ex)
                {
                    // выводим информацию об ошибке
                    Errors.LogAndShow("DataAccessError", ex);
                }
            }

            // данные в форме должны перезагружаться
            m_Operators.Insert(0, fake_OperatorNotSelected);
        }

        /// <summary>
        /// Обработчик нажатия на кнопку редактирования задания.
        /// </summary>
        private void btnEditTask_Click(object sender, System.EventArgs e)
        {
            // The button and the grid double click share the same edit path.
            EditSelectedTask();
        }

        /// <summary>
        /// Обработчик нажатия на кнопку удаления задания.
        /// </summary>
        private void btnCancelTask_Click(object sender, EventArgs e)
        {
            // выбранно ли задание
            if (ultraGridSupervisorTasks.Selected.Rows != null && ultraGridSupervisorTasks.Selected.Rows.Count > 0)
            {
                // запоминаем задание
                TaskWrapper t = (TaskWrapper)(ultraGridSupervisorTasks.Selected.Rows[0].ListObject);

                // удалить можно только активные задания
                if (t.State == TaskStates.Active)
                {
                    // нужно ли удаление
                    if (MessageBox.Show(ResStringLoader.LoadString("FormTaskList_InactivateTaskQuestion"), ResStringLoader.LoadString("FormTaskList_InactivateTask"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // делаем неактивным
                        t.State = TaskStates.NotActive;
                        // The state is changed on the wrapper before t.Task is written, so the
                        // saved task carries the NotActive state.
                        try
                        {
                            // вносим изменения в БД
                            ScoreDalc.Instance.SetTask(t.Task);

                            // обновить грид
                            GetTasksFromDalc();

                            // The grid is reloaded before logging, and the log uses the same
                            // fields as the create and edit entries.
                            DBLogger.Instance.Write(
                                ArManager.Instance.AccessRestrictionEnabled ? ArManager.Instance.User.UserName : null,
                                EventType.UserAction,
                                MessageID.NetUIUserCancelScoreCardTask,
                                t.UserName, t.OperatorName, t.Number.ToString(),
                                t.CardTemplate.Name, t.DateStart.ToString("G"), t.DateFinish.ToString("G")
                                );
                        }
                        catch (Exception ex)
                        {
                            // выводим информацию об ошибке
                            Errors.LogAndShow("DataAccessError", ex);
                        }
                    }
                }
                
            }
            else
            {
                // Only a missing selection produces a message here; a selected task that is not
                // active is left as it is without any notice.
                Warnings.ShowInformation("FormTaskList_SelectTask");
            }
        }

        #endregion

        # region Методы события ultraGridSupervisorTasks

        /// <summary>
        /// При двойном клике мышкой на строку с заданием - редактируем задание.
        /// </summary>
        private void ultraGridSupervisorTasks_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Double click is checked against the same right that disables the edit button, since
            // a disabled button does not stop row double clicks.
            if (ArManager.Instance.CanTaskEditDeleteCancel)
            {
                // выполняем редактирование задания, заранее проверенного на валидность
                EditSelectedTask();
            }
        }

        # region Сортировщики

        #region class TimeRangeComparer

        /// <summary>
        /// Used as the sort comparer of the TimeRange column, so the grid sorts that column by date
        /// rather than by displayed text.
        /// </summary>
        private class TimeRangeComparer : IComparer
        {
            #region IComparer Members

            /// <summary>
            /// Only DateFrom is compared: for example two ranges both starting at 09:00 compare as
            /// equal even if their end dates differ, and a range starting at 08:00 sorts before one
            /// starting at 09:00.
            /// </summary>
            public int Compare(object x, object y)
            {
                // The grid passes cells to a column sort comparer, so both arguments are cast to
                // UltraGridCell.
                UltraGridCell gcX = (UltraGridCell)x;
                UltraGridCell gcY = (UltraGridCell)y;

                if ((gcX.Value is DatePair) && (gcY.Value is DatePair))
                {
                    DatePair dateX = (DatePair)gcX.Value;
                    DatePair dateY = (DatePair)gcY.Value;

                    if (dateX.DateFrom < dateY.DateFrom)
                        return -1;
                    else if (dateX.DateFrom == dateY.DateFrom)
                        return 0;
                    else
                        return 1;
                }
                else
                {
                    // Any cell whose value is not a DatePair makes sorting fail with an exception.
                    throw new Exception("Only DatePair class can be compared by this comparer!");
                }
            }

            #endregion
        }

        #endregion

        #endregion

        /// <summary>
        /// Настройка отображения грида с заданиями
        /// </summary>
        private void ultraGridSupervisorTasks_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Layout is only set up when the event comes from an UltraGrid.
            if (sender is UltraGrid)
            {
                UltraGrid grid = (UltraGrid)sender;

                //  позиция колонки в отображаемом порядке
                int visiblePosition = 0;

                UltraGridColumn column;

                // пользователь
                column = e.Layout.Bands[0].Columns["UserName"];
                // Each visible column gets a localized caption, a fixed width and the next display
                // position.
                column.Header.Caption = ResStringLoader.LoadString("FormSupervisorTaskList_UserName");
                // Positions run 0 to 5 in the order UserName, TimeRange, OperatorName, Number,
                // Done, CardTemplateName.
                column.Header.VisiblePosition = visiblePosition++;
                column.Width = 80;

                // время
                column = e.Layout.Bands[0].Columns["TimeRange"];
                column.Header.Caption = ResStringLoader.LoadString("FormSupervisorTaskList_TimeRange");
                column.Header.VisiblePosition = visiblePosition++;
                // TimeRange uses TimeRangeComparer so its sort follows the start date.
                column.SortComparer = new TimeRangeComparer();
                column.Width = 150;

                // данные в колонке: оператор
                column = e.Layout.Bands[0].Columns["OperatorName"];
                column.Header.Caption = ResStringLoader.LoadString("FormSupervisorTaskList_Operator");
                column.Header.VisiblePosition = visiblePosition++;
                column.Width = 80;

                // данные в колонке: номер
                column = e.Layout.Bands[0].Columns["Number"];
                column.Header.Caption = ResStringLoader.LoadString("FormSupervisorTaskList_Number");
                column.Header.VisiblePosition = visiblePosition++;
                column.Width = 70;

                // данные в колонке: выполнение в процентах
                column = e.Layout.Bands[0].Columns["Done"];
                column.Header.Caption = ResStringLoader.LoadString("FormSupervisorTaskList_Done");
                column.Header.VisiblePosition = visiblePosition++;
                column.Width = 70;

                // Метод заполнения карточки
                column = e.Layout.Bands[0].Columns["CardTemplateName"];
                column.Header.Caption = ResStringLoader.LoadString("FormSupervisorTaskList_CardTemplateName");
                column.Header.VisiblePosition = visiblePosition++;
                column.Width = 150;


                // скрыть колонки, данные из которых нет смысла показывать в гриде
                column = e.Layout.Bands[0].Columns["TaskName"];
                // TaskName and TimeRangeWithScoreCardTemplateName stay bound but are hidden from
                // the grid.
                column.Hidden = true;

                column = e.Layout.Bands[0].Columns["TimeRangeWithScoreCardTemplateName"];
                column.Hidden = true;


                // The saved profile is applied after the defaults above, so a stored column layout
                // overrides them.
                UserProfile.UserProfileConfig.Instance.Load(ultraGridSupervisorTasks);

                // Common selection layout settings are applied after the profile load.
                UltraGridUtils.SetCommonLayoutSelected(e.Layout);

                column = e.Layout.Bands[0].Columns["UserName"];
                // The ascending indicator on UserName is set last, after the profile and common
                // layout.
                column.Header.Column.SortIndicator = SortIndicator.Ascending;
            }
        }

        #endregion

        #region Обработка события нажатия на кнопку "Отчеты"

        /// <summary>
        /// Выводит форму с отчетами.
        /// </summary>
        private void ultraButton4_Click(object sender, EventArgs e)
        {
                // The report dialog gets the shared user list and, when a row is selected, the
                // task on that row.
                FormSupervisorTaskReport frm = new FormSupervisorTaskReport();
                frm.Users = m_Users;
                // With no selection the report form opens with no task preset.
                if ((ultraGridSupervisorTasks.Selected.Rows != null) && (ultraGridSupervisorTasks.Selected.Rows.Count > 0))
                {
                    // выбранная строка в UltraGrid - выбранное задание
                    TaskWrapper t = (TaskWrapper)(ultraGridSupervisorTasks.Selected.Rows[0].ListObject);
                    frm.SelectedTask = t;
                }
                // The report dialog is modal, so this form waits until it closes.
                frm.ShowDialog();
        }

        #endregion


        #region Событие FormTaskList_FormClosing
        /// <summary>
        /// Перед закрытием сохраняем размер и положение формы и размеры и положение элементов управдения.
        /// </summary>
        private void FormSupervisorTaskList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Grid layout is saved together with the form size and position, matching the loads in
            // FormSupervisorTaskList_Load and InitializeLayout.
            UserProfile.UserProfileConfig.Instance.Save(ultraGridSupervisorTasks);
            // сохраняем размер и положение формы
            UserProfile.UserProfileConfig.Instance.Save(this);
        }
        #endregion

        #region Переменные
        /// <summary>
        /// Replaced by GetTasksFromDalc on every reload; the grid is rebound to each new list.
        /// </summary>
        private BindingList<TaskWrapper> m_Tasks = new BindingList<TaskWrapper>();
        /// <summary>
        /// Bound to cmbUsers and passed to the task and report dialogs.
        /// </summary>
        private BindingList<User> m_Users = new BindingList<User>();
        /// <summary>
        /// Bound to cmbOperators, with the placeholder operator at index 0 after loading, and
        /// passed to the task dialog.
        /// </summary>
        private BindingList<CTIOperator> m_Operators = new BindingList<CTIOperator>();

        /// <summary>
        /// One shared Appearance for all active rows and one for all other rows, assigned per row
        /// after each reload.
        /// </summary>
        Infragistics.Win.Appearance m_appearanceActive = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance m_appearanceInactive = new Infragistics.Win.Appearance();

        /// <summary>
        /// Placeholder operator with an empty ID and the localized not selected name, shown first
        /// in the operator list.
        /// </summary>
        CTIOperator fake_OperatorNotSelected = new CTIOperator();

        #endregion
    }
}

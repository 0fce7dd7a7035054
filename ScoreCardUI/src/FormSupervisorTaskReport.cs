/*
 * Shows, for the supervisor picked in the combo box, a read-only grid with one row per task loaded
 * from ScoreDalc. Load fills the combo from Users and selects the owner of SelectedTask, or the
 * first user. Setting that selection, like any later change of the combo or of the active-only
 * check box, runs UpdateReport, which rebuilds every row. Each row keeps its task in Tag, and the
 * row whose ID matches SelectedTask is selected. The window's profile is loaded on Load and saved
 * on FormClosing, so these two calls come as a pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.AR;
using Dalc.Score;
using NetUIResources;

namespace ScoreCardUI
{
    /// <summary>
    /// Report on supervisors' tasks: for the chosen supervisor (Users), each task's operator, template, period, planned
    /// and filled cards and the share done; with SelectedTask set, its supervisor is chosen and its row selected.
    /// </summary>
    public class FormSupervisorTaskReport : Form
    {
        private BindingList<User> m_Users = new BindingList<User>();
        private TaskWrapper m_SelectedTask;
        private ComboBox cmbUsers;
        private CheckBox chkOnlyActive;
        private DataGridView gridReport;

        public FormSupervisorTaskReport()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<User> Users
        {
            get { return m_Users; }
            // A null assignment becomes an empty list, so Load can always enumerate m_Users.
            set { m_Users = value ?? new BindingList<User>(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaskWrapper SelectedTask
        {
            get { return m_SelectedTask; }
            set { m_SelectedTask = value; }
        }

        /// <summary>Rows of the report: one per task of the chosen supervisor.</summary>
        public DataGridView Grid
        {
            get { return gridReport; }
        }

        private void FormSupervisorTaskReport_Load(object sender, EventArgs e)
        {
            // Restores the window's saved profile before the controls are filled; FormClosing
            // saves it back.
            UserProfile.UserProfileConfig.Instance.Load(this);
            cmbUsers.Items.Clear();
            foreach (User user in m_Users)
                cmbUsers.Items.Add(user);
            // Stays 0, the first user, when no task is set or no user owns it; the loop has no
            // break, so with duplicate IDs the last match wins.
            int index = 0;
            if (m_SelectedTask != null)
                for (int i = 0; i < m_Users.Count; i++)
                    if (m_Users[i].ID == m_SelectedTask.Task.UserId)
                        index = i;
            // Setting SelectedIndex on an empty combo would throw, so with no users the grid stays
            // empty; a successful set raises SelectedIndexChanged, which fills the grid.
            if (cmbUsers.Items.Count > 0)
                cmbUsers.SelectedIndex = index;
        }

        /// <summary>
        /// Done percentage of a task: filled cards of the planned number, whole per cent (0 with nothing planned).
        /// </summary>
        public static int DonePercent(Dalc.Score.Task _task)
        {
            // Integer division truncates: 3 done of 8 planned gives 300 / 8 = 37; more done than
            // planned gives over 100, and a zero or negative plan gives 0.
            return _task.Number <= 0 ? 0 : _task.Done * 100 / _task.Number;
        }

        private void UpdateReport()
        {
            // Rows are cleared first because every combo or check-box change calls this method
            // again.
            gridReport.Rows.Clear();
            User user = cmbUsers.SelectedItem as User;
            if (user == null)
                return;
            // The check box state is passed to the query, so toggling it reloads the list instead
            // of filtering the rows already shown.
            foreach (Dalc.Score.Task task in ScoreDalc.Instance.GetTasks(user.ID, Guid.Empty, chkOnlyActive.Checked))
            {
                // Cell values follow the column order created in InitializeComponent; the state
                // text is a resource looked up by "TaskStates_" plus the state.
                int row = gridReport.Rows.Add(task.OperatorName, task.CardTemplate == null ? "" : task.CardTemplate.Name,
                    task.DateStart.ToString("d"), task.DateFinish.ToString("d"), task.Number, task.Done, DonePercent(task),
                    ResStringLoader.LoadString("TaskStates_" + task.State));
                // Keeping the task in Tag lets users of Grid get at the task behind a row.
                gridReport.Rows[row].Tag = task;
                if (m_SelectedTask != null && m_SelectedTask.ID == task.ID)
                    gridReport.Rows[row].Selected = true;
            }
        }

        private void FormSupervisorTaskReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        /// <summary>
        /// Each column name serves as the grid key and as the suffix of its header resource. The
        /// single button is both AcceptButton and CancelButton, so Enter and Esc both close the
        /// form with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbUsers = new ComboBox();
            this.chkOnlyActive = new CheckBox();
            this.gridReport = new DataGridView();
            Button btnClose = new Button();
            ((ISupportInitialize)(this.gridReport)).BeginInit();
            this.SuspendLayout();
            this.cmbUsers.Name = "cmbUsers";
            this.cmbUsers.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUsers.DisplayMember = "UserName";
            this.cmbUsers.SetBounds(8, 8, 250, 21);
            this.cmbUsers.SelectedIndexChanged += delegate { UpdateReport(); };
            this.chkOnlyActive.Name = "chkOnlyActive";
            this.chkOnlyActive.Text = ResStringLoader.LoadString("FormSupervisorTaskReport_OnlyActive");
            this.chkOnlyActive.SetBounds(270, 8, 250, 21);
            this.chkOnlyActive.CheckedChanged += delegate { UpdateReport(); };
            this.gridReport.Name = "gridReport";
            this.gridReport.AllowUserToAddRows = false;
            this.gridReport.AllowUserToDeleteRows = false;
            this.gridReport.ReadOnly = true;
            this.gridReport.RowHeadersVisible = false;
            this.gridReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string column in new[] { "Operator", "CardTemplate", "DateStart", "DateFinish", "Number", "Done", "DonePercent", "State" })
                this.gridReport.Columns.Add(column, ResStringLoader.LoadString("FormSupervisorTaskReport_" + column));
            this.gridReport.SetBounds(8, 36, 684, 330);
            this.gridReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnClose.Text = "OK";
            btnClose.DialogResult = DialogResult.OK;
            btnClose.SetBounds(612, 374, 80, 26);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ClientSize = new System.Drawing.Size(700, 408);
            this.Controls.AddRange(new Control[] { this.cmbUsers, this.chkOnlyActive, this.gridReport, btnClose });
            this.AcceptButton = btnClose;
            this.CancelButton = btnClose;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormSupervisorTaskReport";
            this.Text = ResStringLoader.LoadString("FormSupervisorTaskReport_Caption");
            this.Load += new EventHandler(this.FormSupervisorTaskReport_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormSupervisorTaskReport_FormClosing);
            ((ISupportInitialize)(this.gridReport)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

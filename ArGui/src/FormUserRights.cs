/*
 * Edits one user's account and access rights in a dialog. The main constructor loads the user's
 * assignments through Dalc.AR.ArDalc and fills each one's resource list by type. SetFormData then
 * splits them into four lists (channels, operators, groups, departments) and gives each list to
 * its editor control. The list bar switches which of six panels is visible through TogglePanel. On
 * an accepted close the edit fields are validated: a failure keeps the form open, and a success
 * copies the edits back through GetFormData so callers can read SelectedUser and Assignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ArGui;

using Infragistics.Shared;
using Infragistics.Win.UltraWinListBar;

using NetUIResources;
using UserProfile;

namespace ArGui
{
    /// <summary>
    /// Редактор прав пользователей
    /// </summary>
    public partial class FormUserRights : Form
    {
        /// <summary>
        /// Set by the main constructor and replaced in GetFormData by the user object held by the
        /// roles control.
        /// </summary>
        private UserWrapper m_SelectedUser;
        private Panels m_SelectedPanel;
        /// <summary>
        /// Raw assignments from the data layer; stays null with the parameterless constructor,
        /// which ExplodeAssignments tolerates.
        /// </summary>
        private List<Dalc.AR.Assignment> m_Assignments;
        /// <summary>
        /// Set only by the Cancel button; while true, FormClosing skips validation and GetFormData.
        /// </summary>
        private bool m_CancelPressed;
        private bool m_IsNew;
        /// <summary>
        /// These four lists start empty, so Assignments returns an empty list when nothing was
        /// loaded.
        /// </summary>
        private List<Dalc.AR.Assignment> m_ChannelsAssignments = new List<Dalc.AR.Assignment>();
        private List<Dalc.AR.Assignment> m_OperatorsAssignments = new List<Dalc.AR.Assignment>();
        private List<Dalc.AR.Assignment> m_GroupsAssignments = new List<Dalc.AR.Assignment>();
        private List<Dalc.AR.Assignment> m_DepartamentAssignments = new List<Dalc.AR.Assignment>();

        /// <summary>
        /// Handed to ValidateAllFields together with m_IsNew when the form closes.
        /// </summary>
        private BindingList<UserWrapper> m_AllUsers = new BindingList<UserWrapper>();

        public UserWrapper SelectedUser
        {
            get
            {
                return m_SelectedUser;
            }
        }

        /// <summary>
        /// Builds a new list on every read, in the order channels, operators, groups, departments.
        /// An assignment with no non-empty resource list is never placed in any of the four lists,
        /// so it is absent here.
        /// </summary>
        public List<Dalc.AR.Assignment> Assignments
        {
            get
            {
                List<Dalc.AR.Assignment> res = new List<Dalc.AR.Assignment>();
                res.AddRange(m_ChannelsAssignments);
                res.AddRange(m_OperatorsAssignments);
                res.AddRange(m_GroupsAssignments);
                res.AddRange(m_DepartamentAssignments);
                return res;
            }
        }

        /// <summary>
        /// No user is loaded here, so SetFormData is not called and m_SelectedUser stays null.
        /// </summary>
        public FormUserRights()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            ShowInTaskbar = false;
            TogglePanel(Panels.UserRights);
            ucEditUser1.OnAdmistratorStatusChanged += AdmistratorStatusChanged;
        }

        public FormUserRights(UserWrapper _user,
                              bool _isNew,
                              BindingList<UserWrapper> _allUsers)
        {
            InitializeComponent();

            ShowInTaskbar = false;

            // A new user gets a loaded title string; an existing one has its quoted name appended
            // to the title set from resources.
            if (_isNew)
                Text = ResStringLoader.LoadString("FormUserRights_CreateUser");
            else
                Text += " '" + _user.Name + "'";

            TogglePanel(Panels.UserRights);
            m_SelectedUser = _user;
            m_AllUsers = _allUsers;

            m_IsNew = _isNew;

            //Читаем назначения прав
            try
            {
                // Each assignment then costs one more data-layer call, which fills only the list
                // matching its Type; other types leave all four unset. The catch rethrows, so a
                // failure escapes the constructor.
                m_Assignments = Dalc.AR.ArDalc.Instance.GetUserAssignments(_user.Id);

                foreach (Dalc.AR.Assignment assignment in m_Assignments)
                {
                    switch (assignment.Type)
                    {
                        case Dalc.AR.Assignment.ResourceType.AssignmentFideo:
                            assignment.Sources = Dalc.AR.ArDalc.Instance.GetAssignmentSources(assignment.ID);
                            break;
                        case Dalc.AR.Assignment.ResourceType.AssignmentOperator:
                            assignment.Operators = Dalc.AR.ArDalc.Instance.GetAssignmentOperators(assignment.ID, false);
                            break;
                        case Dalc.AR.Assignment.ResourceType.AssignmentGroup:
                            assignment.Groups = Dalc.AR.ArDalc.Instance.GetAssignmentGroups(assignment.ID);
                            break;
                        case Dalc.AR.Assignment.ResourceType.AssignmentDepartament:
                            assignment.Departaments = Dalc.AR.ArDalc.Instance.GetAssignmentDepartaments(assignment.ID);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // For an administrator the list bar is disabled, leaving only the user panel
            // reachable.
            ultraListBar1.Enabled = !m_SelectedUser.IsAdmin;
            SetFormData();
            ucEditUser1.OnAdmistratorStatusChanged += AdmistratorStatusChanged;
        }

        private void ultraListBar1_ItemSelected(object sender, ItemEventArgs e)
        {
            // The item Keys set in the designer must equal Panels names exactly; any other key
            // makes Enum.Parse throw.
            TogglePanel((Panels)Enum.Parse(typeof(Panels), e.Item.Key));
        }

        /// <summary>
        /// The values match each list bar item's LargeImageIndex and the order of images added in
        /// FormUserRights_Load.
        /// </summary>
        enum Panels
        {
            UserRights = 0,
            UserRoles = 1,
            UserChannels = 2,
            UserOperators = 3,
            UserGroups = 4,
            UserDepartaments = 5
        }

        /// <summary>
        /// Hides all six panels first, so exactly one is visible after any listed value.
        /// </summary>
        void TogglePanel(Panels _selectedPanel)
        {
            pnlUserRights.Visible = false;
            pnlUserRoles.Visible = false;
            pnlUserChannels.Visible = false;
            pnlUserOperators.Visible = false;
            pnlUserGroups.Visible = false;
            pnlUserDepartaments.Visible = false;
            m_SelectedPanel = _selectedPanel;

            switch (_selectedPanel)
            {
                case Panels.UserRights:
                    pnlUserRights.Visible = true;
                    break;
                case Panels.UserRoles:
                    pnlUserRoles.Visible = true;
                    break;
                case Panels.UserChannels:
                    pnlUserChannels.Visible = true;
                    break;
                case Panels.UserOperators:
                    pnlUserOperators.Visible = true;
                    break;
                case Panels.UserGroups:
                    pnlUserGroups.Visible = true;
                    break;
                case Panels.UserDepartaments:
                    pnlUserDepartaments.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// The profile is saved before the checks, so it is written even when the close is then
        /// cancelled.
        /// </summary>
        private void FormUserRights_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfileConfig.Instance.Save(this);

            //Если форма закрывается НЕ в результате нажатия кнопки Отмена, то
            //для выбранного юзера устанавливаются права

            if ((e.CloseReason != CloseReason.UserClosing || DialogResult == DialogResult.OK) && (m_CancelPressed == false))
            {
                bool res = true;

                if (!ucEditUser1.ValidateAllFields(m_AllUsers, m_IsNew))
                {
                    TogglePanel(Panels.UserRights);
                    res = false;
                }

                if (res == false)
                    e.Cancel = true;
                else
                {
                    GetFormData();
                } 
            }

        }

        /// <summary>
        /// ExplodeAssignments must run before the four lists are handed to the editors, or they
        /// would receive empty lists.
        /// </summary>
        void SetFormData()
        {
            ucEditUser1.User = m_SelectedUser;
            ucUserRoles1.SelectedUser = m_SelectedUser;
            ExplodeAssignments();
            ucRightsEditorSources1.Assignments = m_ChannelsAssignments;
            ucRightsEditorOperators1.Assignments = m_OperatorsAssignments;
            ucRightsEditorGroups1.Assignments = m_GroupsAssignments;
            ucRightsEditorDepartaments1.Assignments = m_DepartamentAssignments;
            ucRightsEditorDepartaments1.User = m_SelectedUser.User; 

            // The department name is appended to the bar caption only when the editor reports a
            // department.
            if (ucRightsEditorDepartaments1.Departament != null)
                ucBottomBorderedBarDepartaments.BarText += ": " + ucRightsEditorDepartaments1.Departament.Name;
        }

        /// <summary>
        /// The user object comes from the roles control, then name, password and both flags are
        /// copied onto it from the edit control.
        /// </summary>
        void GetFormData()
        {
            m_SelectedUser = ucUserRoles1.SelectedUser;
            m_SelectedUser.Name = ucEditUser1.User.Name;
            m_SelectedUser.Password = ucEditUser1.User.Password;
            m_SelectedUser.IsAdmin = ucEditUser1.User.IsAdmin;
            m_SelectedUser.IsBWPriveleges = ucEditUser1.User.IsBWPriveleges;        
            m_ChannelsAssignments = ucRightsEditorSources1.Assignments;
            m_OperatorsAssignments = ucRightsEditorOperators1.Assignments;
            m_GroupsAssignments = ucRightsEditorGroups1.Assignments;
            m_DepartamentAssignments = ucRightsEditorDepartaments1.Assignments;
        }

        /// <summary>
        /// The first non-empty list wins in the order Sources, Groups, Operators, Departaments. For
        /// example, an assignment whose Groups holds two items and whose Sources is null lands in
        /// m_GroupsAssignments. Items are appended, not replaced.
        /// </summary>
        private void ExplodeAssignments()
        {
            if (m_Assignments != null)
            {
                foreach (Dalc.AR.Assignment assignment in m_Assignments)
                {
                    if (assignment.Sources != null && assignment.Sources.Count > 0)
                    {
                        m_ChannelsAssignments.Add(assignment);
                    }
                    else if (assignment.Groups != null && assignment.Groups.Count > 0)
                    {
                        m_GroupsAssignments.Add(assignment);
                    }
                    else if (assignment.Operators != null && assignment.Operators.Count > 0)
                    {
                        m_OperatorsAssignments.Add(assignment);
                    }
                    else if (assignment.Departaments != null && assignment.Departaments.Count > 0)
                    {
                        m_DepartamentAssignments.Add(assignment);
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the form closes, so FormClosing sees the flag.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_CancelPressed = true;
        }

        private void ucRightsEditorOperators1_Load(object sender, EventArgs e)
        {

        }

        private void ucRightsEditorSources1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Six images are added in the order of the Panels values, then the list is attached so
        /// each item's LargeImageIndex 0–5 resolves.
        /// </summary>
        private void FormUserRights_Load(object sender, EventArgs e)
        {
            UserProfileConfig.Instance.Load(this);

            imageList1.Images.Add(ResStringLoader.LoadImage("rights_user.png"));
            imageList1.Images.Add(ResStringLoader.LoadImage("rights_role.png"));
            imageList1.Images.Add(ResStringLoader.LoadImage("rights_channel.png"));
            imageList1.Images.Add(ResStringLoader.LoadImage("rights_operator.png"));
            imageList1.Images.Add(ResStringLoader.LoadImage("rights_group.png"));
            imageList1.Images.Add(ResStringLoader.LoadImage("rights_departament.png"));

            ultraListBar1.LargeImageList = imageList1;

            ucEditUser1.Focus();
        }

        /// <summary>
        /// Focus is also requested here, when the edit control itself loads.
        /// </summary>
        private void ucEditUser1_Load(object sender, EventArgs e)
        {
            ucEditUser1.Focus();
        }

		/// <summary>
		/// Subscribed in both constructors; keeps the list bar in step with the administrator
		/// checkbox while editing.
		/// </summary>
		void AdmistratorStatusChanged(bool isAdmin)
		{
			ultraListBar1.Enabled = !isAdmin;
		}

      
    }
}

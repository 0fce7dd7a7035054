/*
 * Loads every user from ArManager into the grid control and handles its context-menu actions to
 * create, edit, block, unblock or delete users. Each change is saved through ArDalc and recorded
 * in DBLogger under the signed-in user's name. Before blocking or deleting, the form counts
 * unblocked admins in the grid's list so that at least one remains. The toolbar state buttons set
 * m_currentFilterState, and UpdateFilterInterface syncs their checked state with it and reapplies
 * the grid filter. The user profile is loaded in Load and saved in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using Dalc.AR;
using DBLoggerLib;
using ErrorsHandling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using NetUIResources;
using UserProfile;

using EnumDescriptors;

using MMiscLib;

using QMCommon;
using QMCommon.BasicControls;

using EventArgs = System.EventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace ArGui
{
    public partial class FormUsersRoles : Form
    {
        /// <summary>
        /// Keyed by user id; AddToChangesTableUsers keeps at most one entry per id, replacing the
        /// earlier state.
        /// </summary>
        private readonly Dictionary<Guid, StateSaver<UserWrapper>> m_ChangeTableUsers = new Dictionary<Guid, StateSaver<UserWrapper>>();
        private readonly Dictionary<Guid, StateSaver<List<Assignment>>> m_ChangeTableUserAssignments = new Dictionary<Guid, StateSaver<List<Assignment>>>();
        /// <summary>
        /// Starts as the enum's default value until a toolbar click sets it; UpdateFilterInterface
        /// checks the tool whose key matches its name.
        /// </summary>
        private UserFilterState m_currentFilterState;

        public FormUsersRoles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Invoked with the selected users after the form has been closed; when null, the matching
        /// menu action does nothing.
        /// </summary>
        public Action<IEnumerable<UserWrapper>> ShowUserRightsAction { get; set; }
        public Action<IEnumerable<UserWrapper>> ShowUserRightChangedAction { get; set; }

	    /// <summary>
	    /// Rebuilds the grid's list from scratch, so rows added or changed locally are replaced by
	    /// what ArManager returns.
	    /// </summary>
	    private void RefreshUsersList()
        {
            try
            {
                ucUserRole1.Users.Clear();
                foreach (UserWrapper user in ArManager.Instance.GetUsers())
                {
                    ucUserRole1.Users.Add(user);
                }

                // Clears the search text and reapplies the current filter to the reloaded rows.
                UpdateFilterInterface();
            }
            catch (Exception ex)
            {
                // On failure the list may be left partly filled, since it was cleared before
                // loading.
                Errors.LogError("DataAccessError", ex.Message, ex);
                MessageBox.Show(this, ResStringLoader.LoadString("DataAccessError"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormUsers_Load(object sender, EventArgs e)
        {
            // Skips data access when the form is hosted by the designer.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            RefreshUsersList();
            // Users are loaded first so the profile and the filter box work against a filled grid.
            UserProfileConfig.Instance.Load(this);
            ucGridFilterBox1.Initialize(ucUserRole1.UltraGrid);

            // Subscribed only after Initialize, so search overrides reach the grid only once the
            // form has loaded.
            ucGridFilterBox1.SearchOverride += UcGridFilterBox1OnSearchOverride;
        }

        private void UcGridFilterBox1OnSearchOverride(object sender, EventArgs<string> eventArgs)
        {
            // The grid receives the search text in lower case.
            ucUserRole1.SearchPattern = eventArgs.Value.ToLower() ?? "";
        }

        private void RemoveUsers(List<UserWrapper> users)
        {
            // Example: the grid holds two unblocked admins; selecting both gives 2 == 2 and
            // deletion is refused, selecting one gives 1 != 2 and deletion goes on. When the grid
            // holds no unblocked admin, both counts are 0 and every deletion is refused.
            var adminsCount = users.Count(userWrapper => userWrapper.IsAdmin && !userWrapper.IsBlocked);
            // Deletion is refused when every active, unblocked admin counted in the grid is in the
            // selection. This counts only the selection's unblocked admins.
            if (adminsCount == CountAdmins())
            {
                MessageBox.Show(this, ResStringLoader.LoadString("FormRoles_LastAdminDeleteError"), ResStringLoader.LoadString("DeleteAssignmentQuestion"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Builds "A, B, " for users A and B; the next line drops the trailing ", " to give "A,
            // B". The caller passes only non-empty lists, so the length is at least 2.
            var userNamesStr = users.Aggregate(string.Empty, (current, userWrapper) => current + userWrapper.Name + ", ");
            userNamesStr = userNamesStr.Substring(0, userNamesStr.Length - 2);

            if (MessageBox.Show(this, string.Format(ResStringLoader.LoadString("FormRoles_DeleteUserQuestion"), userNamesStr), ResStringLoader.LoadString("DeleteAssignmentQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Users are deleted one at a time; if one fails, those before it are already
                    // deleted and gone from the grid, and the rest are skipped.
                    foreach (UserWrapper user in users)
                    {
                        ArDalc.Instance.DeleteUser(user.Id);
                        // IndexOf finds the row by the same wrapper object that the grid passed
                        // in.
                        var index = ucUserRole1.Users.IndexOf(user);
                        ucUserRole1.Users.RemoveAt(index);
                        ucUserRole1.RecalculateShownUserCount();
                        // The log entry is written only after the database delete and the grid
                        // update succeed.
                        DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminDeleteUser, user.Id, user.Name);
                    }
                }
                catch (Exception ex)
                {
                    Errors.LogAndShow("FormUserRoles_DeleteUserError", ex);
                    MessageBox.Show(this, ResStringLoader.LoadString("FormUserRoles_DeleteUserError"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
	    }

        private void BlockUser(UserWrapper _userWrapper)
        {
            // Refuses to block an admin when only one unblocked admin is left in the grid's list.
            if (_userWrapper.IsAdmin && CountAdmins() == 1)
            {
                MessageBox.Show(this, ResStringLoader.LoadString("FormRoles_LastAdminDeleteError"), ResStringLoader.LoadString("DeleteAssignmentQuestion"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The inner User is saved first; the wrapper's flag is set only after SetUser
                // returns, so the grid shows the saved state.
                _userWrapper.User.IsBlocked = true;
                ArDalc.Instance.SetUser(_userWrapper.User);
                _userWrapper.IsBlocked = true;
                var index = ucUserRole1.Users.IndexOf(_userWrapper);
                // ResetItem makes the grid redraw that row; RefreshFilters then reapplies the
                // filter, since the new blocked state may move the row in or out of the current
                // filter.
                ucUserRole1.Users.ResetItem(index);
                RefreshFilters();
                DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminBlockUser, _userWrapper.Id, _userWrapper.Name);
            }
            catch (Exception ex)
            {
                Errors.LogAndShow("FormUserRoles_UpdateUserError", ex);
                MessageBox.Show(this, ResStringLoader.LoadString("FormUserRoles_UpdateUserError"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// No admin check here, because unblocking can only raise the number of unblocked admins.
        /// </summary>
        private void UnblockUser(UserWrapper _userWrapper)
        {
            try
            {
                _userWrapper.User.IsBlocked = false;
                ArDalc.Instance.SetUser(_userWrapper.User);
                _userWrapper.IsBlocked = false;
                var index = ucUserRole1.Users.IndexOf(_userWrapper);
                ucUserRole1.Users.ResetItem(index);
                RefreshFilters();
                DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminUnblockUser, _userWrapper.Id, _userWrapper.Name);
            }
            catch (Exception ex)
            {
                Errors.LogAndShow("FormUserRoles_UpdateUserError", ex);
                MessageBox.Show(this, ResStringLoader.LoadString("FormUserRoles_UpdateUserError"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts over every entry in the grid's Users list; blocked admins are not counted.
        /// </summary>
        private int CountAdmins()
        {
            var adminsCount = 0;
            foreach (UserWrapper user in ucUserRole1.Users)
            {
                if (user.IsAdmin && !user.IsBlocked)
                    adminsCount++;
            }

            return adminsCount;
        }

        /// <summary>
        /// Roles are matched by ID only. Example: old {1, 2}, new {2, 3} logs role 1 as removed and
        /// role 3 as added; role 2 logs nothing.
        /// </summary>
        private void ProcessUserRoleChanging(Guid userId, string userName, List<Role> oldRoles, List<Role> newRoles)
        {
            foreach (Role oldRole in oldRoles)
            {
                if (!newRoles.Exists(r => r.ID == oldRole.ID))
                {
                    DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminRemoveRoleFromUser, userId, userName, oldRole.RoleName);
                }
            }

            foreach (Role newRole in newRoles)
            {
                if (!oldRoles.Exists(r => r.ID == newRole.ID))
                    DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminAddRoleToUser, userId, userName, newRole.RoleName);
            }
        }

        private void EditUser(UserWrapper user, bool _isNew=false)
        {
            try
            {
                if (user != null)
                {
                    // Snapshots taken before the dialog opens, so the later comparisons see the
                    // pre-edit values even if the dialog changes the user in place.
                    var oldUserRoles = user.User.Roles == null ? null : new List<Role>(user.User.Roles);
                    var oldUser = user.User.ShallowCloneThroughMemberwiseClone();
                    var formUserRights = new FormUserRights(user, _isNew, ucUserRole1.Users);
                    formUserRights.ShowDialog(this);

                    // Only an OK result applies changes; from here on, user refers to the dialog's
                    // SelectedUser.
                    if (formUserRights.DialogResult == DialogResult.OK)
                    {
                        user = formUserRights.SelectedUser;

                        List<Assignment> assignments = formUserRights.Assignments;

                        try
                        {
                            // Null role lists on either side count as empty, so a user with no
                            // roles before gets every new role logged as added.
                            ProcessUserRoleChanging(user.Id, user.Name, oldUserRoles ?? new List<Role>(), user.User.Roles == null ? new List<Role>() : user.User.Roles);
                            // SQL texts are collected into one batch and sent to the database only
                            // at ExecuteWithLogger below; the grid and the log entries are updated
                            // before that batch runs.
                            var updateCommands = new System.Text.StringBuilder();
                            updateCommands.AppendLine(ArDalc.Instance.GetSetUserSqlCommandText(user.User));
                            updateCommands.AppendLine(ArDalc.Instance.GetSetUserRoleSqlCommandText(user.User));
                            if (assignments != null && assignments.Count > 0)
                            {
                                foreach (var assignment in assignments)
                                {
                                    if (assignment != null)
                                    {
                                        // Every assignment is tied to the edited user's id before
                                        // its SQL is built.
                                        assignment.UserID = user.Id;
                                        // An assignment with all four collections null becomes a
                                        // delete of that assignment's ID; any other becomes an
                                        // insert-or-update text.
                                        if (assignment.Sources == null && assignment.Operators == null && assignment.Groups == null && assignment.Departaments == null)
                                            updateCommands.AppendLine(ArDalc.Instance.GetDeleteAssignmentSqlCommandText(assignment.ID));
                                        else
                                            updateCommands.AppendLine(ArDalc.Instance.GetSetAssignmentSqlCommandText(assignment));
                                    }
                                }
                            }

                            // Existing users get a refreshed row and a per-field change log; new
                            // users are appended to the grid.
                            if (!_isNew)
                            {
                                var index = ucUserRole1.Users.IndexOf(user);
                                ucUserRole1.Users.ResetItem(index);
                                RefreshFilters();
                                var changes = new List<string>();
                                if (!oldUser.UserName.Equals(user.User.UserName))
                                {
                                    changes.Add(string.Format("{2}: UserName '{0}' => '{1}'", oldUser.UserName, user.User.UserName, oldUser.UserName));
                                }
                                // A null old e-mail is compared as "", so a null-to-empty change
                                // writes no entry.
                                if (!(oldUser.Email ?? "").Equals(user.User.Email))
                                {
                                    changes.Add(string.Format("{2}: E-mail '{0}' => '{1}'", oldUser.Email, user.User.Email, oldUser.UserName));
                                }
                                if (oldUser.Privileges != user.User.Privileges)
                                {
                                    // Here oldPrivileges holds the edited value and newPrivileges
                                    // the snapshot. Example: snapshot 0011, edited 0110; the union
                                    // is 0111, addPermit = 0111 ^ 0011 = 0100 (added) and
                                    // removePermit = 0111 ^ 0110 = 0001 (removed).
                                    var oldPrivileges = user.User.Privileges;
                                    var newPrivileges = oldUser.Privileges;
                                    var addPermit = (oldPrivileges | newPrivileges) ^ newPrivileges;// added privileges
                                    var removePermit = (oldPrivileges | newPrivileges) ^ oldPrivileges;// removed privileges

                                    var addedPrivileges = new List<GlobalPrivileges>();
                                    var removedPrivileges = new List<GlobalPrivileges>();
                                    // Вывод всех значений enum
                                    foreach (GlobalPrivileges privilege in Enum.GetValues(typeof(GlobalPrivileges)))
                                    {
                                        // Each enum value gets a display label: an EnumDescriptors
                                        // resource named Type_Value, then a ResStringLoader string
                                        // by value name, then the raw name.
                                        var enumType = privilege.GetType();
                                        var enumName = privilege.ToString();
                                        var enumValue = Enum.Parse(enumType, enumName);
                                        
                                        var resName = "";
                                        if (enumValue.GetType().Assembly.FullName.Contains("EnumDescriptors"))
                                        {
                                            resName = EnumDescriptors.EnumHelper.GetResourceString(enumType.Name + "_" + enumName);
                                        }

                                        if (string.IsNullOrWhiteSpace(resName))
                                            resName = ResStringLoader.LoadString(enumName);

                                        if (string.IsNullOrWhiteSpace(resName))
                                            resName = enumName;

                                        // A value is reported when all its bits lie in the added
                                        // or removed set; added is checked first, so no value is
                                        // listed under both.
                                        if (addPermit.HasFlag(privilege))
                                        {
                                            changes.Add(string.Format("{1}: Privileges [+] {0}", resName, oldUser.UserName));
                                            addedPrivileges.Add(privilege);
                                        }
                                        else if (removePermit.HasFlag(privilege))
                                        {
                                            changes.Add(string.Format("{1}: Privileges [-] {0}", resName, oldUser.UserName));
                                            removedPrivileges.Add(privilege);
                                        }
                                    }
                                }

                                // Each change writes its own log entry, so one edit can produce
                                // several entries.
                                foreach (var str in changes)
                                {
                                    DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminChangedUser, user.Id, user.Name, str);
                                }
                            }
                            else
                            {
                                ucUserRole1.Users.Add(user);
                                DBLogger.Instance.Write(ArManager.Instance.User.UserName, EventType.UserAction, MessageID.NetUIAdminCreatedUser, user.Id, user.Name);
                            }

                            // All collected SQL texts for the user, their roles and assignments go
                            // to the database here in one call.
                            ArDalc.Instance.ExecuteWithLogger(SL2Module.SecurityManager, ArManager.Instance.User.UserName, userId: user.Id, parameters: updateCommands.ToString());
                        }
                        catch (Exception ex)
                        {
                            // Failures while saving are logged and shown here and do not reach the
                            // outer DataAccessError handler.
                            Errors.LogAndShow("FormUserRoles_UpdateUserError", ex);
                        }
                    }
                }
                else
                {
                    // Reached when no row was selected.
                    Warnings.ShowInformation("SelectRowFirst");
                }
            }
            catch (Exception ex)
            {
                Errors.LogError("DataAccessError", ex.Message, ex);
                MessageBox.Show(this, ResStringLoader.LoadString("DataAccessError"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnNewUser_Click(object sender, EventArgs e)
        {
            // Starts from an empty-named wrapper in new mode; EditUser adds it to the grid only if
            // the dialog returns OK.
            EditUser(new UserWrapper(""), true);
            // Clears the search and reapplies the filter so a newly added row is shown under the
            // current filter.
            UpdateFilterInterface();
        }

        private void AddToChangesTableUsers(Guid _id, EditStates _state, UserWrapper _objectReference)
        {
            // Replaces the stored state for an id already present, so only its latest state is
            // kept.
            if (m_ChangeTableUsers.ContainsKey(_id))
                m_ChangeTableUsers[_id] = new StateSaver<UserWrapper>(_state, _objectReference);
            else
                m_ChangeTableUsers.Add(_id, new StateSaver<UserWrapper>(_state, _objectReference));
        }

        private void FormUsersRoles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the profile Load in FormUsers_Load.
            UserProfileConfig.Instance.Save(this);
        }

        private void ucUserRole1_ActionsWithUsers(UserContextMenuAction action, List<UserWrapper> users)
        {
            // Empty or null selections are ignored.
            if (users != null && users.Count > 0)
            {
                switch (action)
                {
                    // Edit, block and unblock act on the first selected user only; Remove acts on
                    // the whole selection.
                    case UserContextMenuAction.Edit:
                        EditUser(users[0]);
                        break;
                    case UserContextMenuAction.Blocked:
                        BlockUser(users[0]);
                        break;
                    case UserContextMenuAction.Unblocked:
                        UnblockUser(users[0]);
                        break;
                    case UserContextMenuAction.Remove:
                        RemoveUsers(users);
                        break;
                    case UserContextMenuAction.ShowUserRights:
                        if (ShowUserRightsAction != null)
                        {
                            // The form closes before the callback runs, so the callback works with
                            // the users list alone.
                            Close();
                            ShowUserRightsAction(users);
                        }
                        break;

                    case UserContextMenuAction.ShowUserRightChanged:
                        if (ShowUserRightChangedAction != null)
                        {
                            Close();
                            ShowUserRightChangedAction(users);
                        }
                        break;

                    default:
                        // Any action not handled here throws.
                        throw new ArgumentOutOfRangeException("action");
                }
            }
        }

        private void UpdateFilterInterface()
        {
            try
            {
                // Detaches the handler while checking tools, because
                // ultraToolbarsManager1_ToolClick itself calls this method; finally reattaches it
                // even if an exception occurs.
                ultraToolbarsManager1.ToolClick -= ultraToolbarsManager1_ToolClick;

                foreach (var tool in ultraToolbarsManager1.Tools)
                {
                    StateButtonTool stateButtonTool = tool as StateButtonTool;
                    if (stateButtonTool != null)
                    {
                        // A tool is checked only when its key equals the current filter's enum
                        // name; a key with no matching name stays unchecked.
                        stateButtonTool.Checked = stateButtonTool.Key == Enum.GetName(typeof(UserFilterState), m_currentFilterState);
                    }
                }

                // Every filter change or list reload clears the search text.
                ucGridFilterBox1.SearchString = "";
                RefreshFilters();
            }
            finally
            {
                ultraToolbarsManager1.ToolClick += ultraToolbarsManager1_ToolClick;
            }
        }

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys not listed, such as the popup menu itself, leave the filter unchanged but still
            // refresh the interface.
            switch (e.Tool.Key)
            {
                case "All": 
                    m_currentFilterState = UserFilterState.All;
                    break;
                case "Active": 
                    m_currentFilterState = UserFilterState.Active;
                    break;
                case "Unactive": 
                    m_currentFilterState = UserFilterState.Unactive;
                    break;
                case "Locked": 
                    m_currentFilterState = UserFilterState.Locked;
                    break;
                case "Unlocked": 
                    m_currentFilterState = UserFilterState.Unlocked;
                    break;
            }

            UpdateFilterInterface();
        }

        private void RefreshFilters()
        {
            // The grid control does the filtering from the current state.
            ucUserRole1.FilterByButton(m_currentFilterState);
        }
	}
}

/*
 * Lists the roles and lets the user create, edit and delete them. Every stored role is wrapped in
 * a RoleWrapper inside a BindingList that is bound to the list box. New and Edit open
 * FormRoleRights on a wrapper; on OK, SaveRole writes the role and its assignments, then adds or
 * refreshes the wrapper. Deleting asks for confirmation and is refused when no other unblocked
 * administrator would remain. Any successful save or delete makes the form close with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dalc.AR;
using DBLoggerLib;
using EnumDescriptors;
using ErrorsHandling;
using NetUIResources;

namespace ArGui
{
    /// <summary>
    /// The roles: new, edit (name, privileges and assignments in FormRoleRights), delete. The last
    /// administrator is never removed.
    /// </summary>
    public class FormRoles : Form
    {
        private readonly BindingList<RoleWrapper> m_Roles = new BindingList<RoleWrapper>();
        private readonly ListBox lstRoles = new ListBox();
        private readonly Button btnNew = new Button();
        private readonly Button btnEdit = new Button();
        private readonly Button btnDelete = new Button();
        private readonly Button btnClose = new Button();
        /// <summary>
        /// Set by any successful save or delete, and read when the form closes.
        /// </summary>
        private bool m_Changed;

        public FormRoles()
        {
            Text = ResStringLoader.LoadString("FormRoles");
            MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 360);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 90 };
            btnNew.Text = ResStringLoader.LoadString("FormRoles_New");
            btnEdit.Text = ResStringLoader.LoadString("FormRoles_Edit");
            btnDelete.Text = ResStringLoader.LoadString("FormRoles_Delete");
            btnClose.Text = ResStringLoader.LoadString("Close");
            // A new wrapper is created on each click; it reaches the list only if SaveRole
            // succeeds.
            btnNew.Click += (s, e) => EditRole(new RoleWrapper(), true);
            btnEdit.Click += (s, e) => { if (SelectedRole != null) EditRole(SelectedRole, false); };
            btnDelete.Click += (s, e) => { if (SelectedRole != null && ConfirmDelete(SelectedRole)) DeleteRole(SelectedRole); };
            btnClose.Click += (s, e) => Close();
            lstRoles.DoubleClick += (s, e) => { if (SelectedRole != null) EditRole(SelectedRole, false); };
            buttons.Controls.AddRange(new Control[] { btnNew, btnEdit, btnDelete, btnClose });
            lstRoles.Dock = DockStyle.Fill;
            lstRoles.DisplayMember = "Name";
            Controls.Add(lstRoles);
            Controls.Add(buttons);
            // This replaces whatever result closing would give, so the result reports whether
            // anything changed rather than how the form was closed.
            FormClosing += (s, e) => DialogResult = m_Changed ? DialogResult.OK : DialogResult.Cancel;

            foreach (Role role in ArDalc.Instance.GetRoles())
                m_Roles.Add(new RoleWrapper { Role = role });
            lstRoles.DataSource = m_Roles;
        }

        public BindingList<RoleWrapper> Roles
        {
            get { return m_Roles; }
        }

        public RoleWrapper SelectedRole
        {
            get { return lstRoles.SelectedItem as RoleWrapper; }
            set { lstRoles.SelectedItem = value; }
        }

        private void EditRole(RoleWrapper _role, bool _isNew)
        {
            using (var form = new FormRoleRights(_role, _isNew, m_Roles))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    SaveRole(form.SelectedRole, form.Assignments, _isNew);
            }
        }

        /// <summary>
        /// Writes the role and its assignments: an assignment whose resource lists are all null is deleted
        /// </summary>
        public void SaveRole(RoleWrapper _role, List<Assignment> _assignments, bool _isNew)
        {
            try
            {
                ArDalc.Instance.SetRole(_role.Role);
                // A null assignment list counts as none, so only the role is written.
                foreach (Assignment assignment in _assignments ?? new List<Assignment>())
                {
                    // Each assignment is tied to the role's ID before it is written or deleted.
                    assignment.RoleID = _role.Id;
                    if (assignment.Sources == null && assignment.Operators == null && assignment.Groups == null && assignment.Departaments == null)
                        ArDalc.Instance.DeleteAssignment(assignment.ID);
                    else
                        ArDalc.Instance.SetAssignment(assignment);
                }
                // The list changes only after every write has succeeded. ResetItem makes the list
                // box redraw an edited role's new name.
                if (_isNew)
                    m_Roles.Add(_role);
                else
                    m_Roles.ResetItem(m_Roles.IndexOf(_role));
                DBLogger.Instance.Write(ArManager.Instance.User != null ? ArManager.Instance.User.UserName : null, EventType.UserAction,
                                        _isNew ? MessageID.NetUIAdminCreatedRole : MessageID.NetUIAdminChangedRole, _role.Id, _role.Name);
                m_Changed = true;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and neither the list nor the change
                // flag is touched.
                Errors.LogAndShow("DataAccessError", ex);
            }
        }

        private bool ConfirmDelete(RoleWrapper _role)
        {
            return MessageBox.Show(this, string.Format(ResStringLoader.LoadString("FormRoles_DeleteUserQuestion"), _role.Name),
                                   ResStringLoader.LoadString("WarningCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Deletes the role unless that leaves no administrator: an administrator is a user with the
        /// administrator privilege of his own or of one of his other roles
        /// </summary>
        public bool DeleteRole(RoleWrapper _role)
        {
            // Only an administrator role is checked: some unblocked user must still hold the
            // administrator privilege without this role. For example, if the only unblocked
            // administrator gets that privilege solely through this role, the delete is refused.
            // If his own privileges include it, the delete goes ahead.
            if (_role.IsAdmin && !ArDalc.Instance.GetUsers().Any(u => !u.IsBlocked && IsAdministratorWithout(u, _role.Id)))
            {
                Warnings.ShowWarning("FormRoles_LastAdminDeleteError", this);
                return false;
            }
            try
            {
                ArDalc.Instance.DeleteRole(_role.Id);
                // The wrapper leaves the list only after the stored role has been deleted.
                m_Roles.Remove(_role);
                DBLogger.Instance.Write(ArManager.Instance.User != null ? ArManager.Instance.User.UserName : null, EventType.UserAction,
                                        MessageID.NetUIAdminDeleteRole, _role.Id, _role.Name);
                m_Changed = true;
                return true;
            }
            catch (Exception ex)
            {
                Errors.LogAndShow("DataAccessError", ex);
                return false;
            }
        }

        private static bool IsAdministratorWithout(User _user, Guid _roleId)
        {
            // Starts from the user's own global privileges and ORs in those of every role he holds
            // except the one being deleted. For example, with no own privileges, an administrator
            // role A being deleted and a role B without it, the result is false.
            GlobalPrivileges privileges = _user.Privileges;
            foreach (Role role in ArDalc.Instance.GetUserRoles(_user.ID).Where(r => r.ID != _roleId))
                privileges |= role.Privileges;
            return (privileges & GlobalPrivileges.GP_Administrator) != 0;
        }
    }
}

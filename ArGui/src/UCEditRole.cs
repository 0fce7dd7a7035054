/*
 * Edits a single role: a name text box and a UCActions privilege grid whose Rights map onto
 * GlobalPrivileges. Assigning Role fills the controls and switches to edit mode, and reading Role
 * writes them back through MakeOrEditRole. The constructor builds two hide masks, and
 * ActionsChanged swaps between them when the administrator privilege is toggled, then raises
 * OnAdmistratorStatusChanged. ValidateAllFields only marks errors on the name box and returns the
 * result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EnumDescriptors;

namespace ArGui
{
    public partial class UCEditRole : UserControl
    {
        public delegate void AdmistratorStatusChangedDelegate(Boolean isAdmin);

        /// <summary>
        /// Raised only after the administrator bit has been applied to the grid.
        /// </summary>
        public event AdmistratorStatusChangedDelegate OnAdmistratorStatusChanged;
        /// <summary>
        /// Privileges hidden for non-administrator roles; stays zero in design mode.
        /// </summary>
        private Int64 m_CommonHideMask;
        /// <summary>
        /// Every bit except GP_Administrator is set, so an administrator role's hide mask covers
        /// all other privileges.
        /// </summary>
        private Int64 m_AdminHideMask;

        RoleWrapper m_Role = new RoleWrapper();
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RoleWrapper Role
        {
            // Each read syncs the controls into m_Role first. For a new role that builds a new
            // RoleWrapper, so two reads return different instances.
            get
            {
                MakeOrEditRole();
                return m_Role;
            }
            set
            {
                // A null value is stored as is and leaves the controls and isNewRole untouched.
                m_Role = value;
                if (m_Role != null)
                {

                    txtRoleName.Text = m_Role.Name;
                    ucGlobalPriveleges.Rights = (Int64)m_Role.Priveleges;

                    isNewRole = false;
                    ucGlobalPriveleges.HideMask = m_Role.IsAdmin ? m_AdminHideMask : m_CommonHideMask;
                }
            }
        }

        bool isNewRole = true;

        public UCEditRole()
        {
            InitializeComponent();
            isNewRole = true;

            if (!DesignMode)
            {
                m_CommonHideMask = 0;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_DisabledRole;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ChangePassword;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ChangeOwnProfile;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ImportExportConfiguration;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_BackupRestoreConfiguration;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ManageQMsRules;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_QMSessionFromOtherWS;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ServiceAccess;

                // When QM is not reported installed, the session, report and scanner privileges
                // are hidden too.
                if (!Dalc.QM.QMDalc.Instance.IsQMInstalled())
                {
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanViewSessions;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanEditSessions;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanModifyReportTemplates;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanViewReports;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanViewActiveSessions;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanAccessToRegistryScanner;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanAccessToADScanner;
                    m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_CanCreateSessions;

                }

                m_AdminHideMask = ~(Int64)GlobalPrivileges.GP_Administrator;
                ucGlobalPriveleges.Init(typeof(GlobalPrivileges), m_CommonHideMask);
            }

            ucGlobalPriveleges.OnActionsChanged += ActionsChanged;
        }

        public UCEditRole(RoleWrapper _role) : this()
        {
            // Set before the setter runs, so a null role is still treated as an edit.
            isNewRole = false;
            Role = _role;
        }

        public bool ValidateAllFields(BindingList<RoleWrapper> _allRoles, bool _isNew)
        {
            bool isValid = true;

            string roleName = txtRoleName.Text.Trim();
            if (roleName == "")
            {
                errorName.SetError(txtRoleName, NetUIResources.ResStringLoader.LoadString("UCEditRole_EmptyRoleName"));
                isValid = false;
            }
            else
            {
                errorName.SetError(txtRoleName, "");
            }

            // The check ignores case and stops at the first match. When editing, the role's own
            // name is accepted: editing "Admins" and typing "admins" finds "Admins", which equals
            // m_Role.Name lowered, so the error is cleared.
            string lowered = roleName.ToLower();
            foreach (RoleWrapper r in _allRoles)
            {
                if (lowered == r.Name.ToLower())
                {
                    if (_isNew || lowered != m_Role.Name.ToLower())
                    {
                        errorName.SetError(txtRoleName, NetUIResources.ResStringLoader.LoadString("UCEditRole_ExistingRoleName"));
                        isValid = false;
                    }
                    else
                        errorName.SetError(txtRoleName, "");
                    break;
                }
            }

            return isValid;
        }

        void MakeOrEditRole()
        {
            if (isNewRole)
            {
                // Takes the text as typed, without trimming.
                m_Role = new RoleWrapper(txtRoleName.Text);
                m_Role.Priveleges = (GlobalPrivileges)ucGlobalPriveleges.Rights;
            }
            else
            {
                m_Role.Name = txtRoleName.Text;
                m_Role.Priveleges = (GlobalPrivileges)ucGlobalPriveleges.Rights;
            }
        }

        private void UCEditRole_Load(object sender, EventArgs e)
        {
           
        }

        private void ActionsChanged(Int64 mask, Boolean state)
        {
            // Only an exact GP_Administrator change is handled. Turning it on sets m_AdminHideMask
            // and ORs the bit into Rights; turning it off restores m_CommonHideMask and clears the
            // bit.
            if (mask == (Int64)GlobalPrivileges.GP_Administrator)
            {
                // Rights is read before HideMask changes and written back afterwards, so only the
                // administrator bit differs from the value read.
                Int64 rights = ucGlobalPriveleges.Rights;
                ucGlobalPriveleges.HideMask = state ? m_AdminHideMask : m_CommonHideMask;

                if (state)
                    rights |= mask;
                else
                    rights &= ~mask;

                ucGlobalPriveleges.Rights = rights;

                if (OnAdmistratorStatusChanged != null)
                    OnAdmistratorStatusChanged(state);
            }
        }
    }
}

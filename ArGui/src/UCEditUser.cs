/*
 * Edits a single user: name, password with a retyped copy, e-mail, and a UCActions privilege grid
 * mapped onto GlobalPrivileges. Assigning User fills the controls and switches to edit mode, and
 * reading User writes them back through MakeOrEditUser, building a new UserWrapper for a new user.
 * LDAP users, as UserHelper.IsLdapUser reports them, get a looser name pattern, locked name and
 * password boxes, and a password that is never copied back. Toggling the administrator privilege
 * swaps hide masks, and switching it off is refused when no other administrator exists in
 * ArManager's user list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using ArGui.LdapImportUtils;
using EnumDescriptors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ArGui
{
    public partial class UCEditUser : UserControl
    {
        public delegate void AdmistratorStatusChangedDelegate(Boolean isAdmin);

        public event AdmistratorStatusChangedDelegate OnAdmistratorStatusChanged;
        private Int64 m_CommonHideMask;
        private Int64 m_AdminHideMask;

        /// <summary>
        /// A name needs one or more characters, each a Unicode letter, digit, dash, opening or
        /// closing bracket, initial or final quote, connector punctuation, '.', ',' or ':'. The
        /// LDAP pattern below also allows a backslash.
        /// </summary>
        private static Regex m_usernameRegex = new Regex(@"^[\p{L}\p{N}\p{Pd}\p{Ps}\p{Pe}\p{Pi}\p{Pf}\p{Pc}.,:]{1,}$", RegexOptions.Compiled);
        private static Regex m_usernameRegexLdap = new Regex(@"^[\p{L}\p{N}\p{Pd}\p{Ps}\p{Pe}\p{Pi}\p{Pf}\p{Pc}.,:\\]{1,}$", RegexOptions.Compiled);
        UserWrapper m_User = new UserWrapper();
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserWrapper User
        {
            // Each read syncs the controls into m_User first, so the returned wrapper reflects the
            // text boxes, including the e-mail trimmed by ValidateAllFields.
            get
            {
                MakeOrEditUser();
                return m_User;
            }
            set
            {
                m_User = value;
                if (m_User != null)
                {

                    txtUserName.Text = m_User.Name;
                    // Both password boxes get the stored password, so the retyped-password check
                    // passes until either one is edited.
                    txtUserPassword.Text = m_User.Password;
                    txtUserRetypedPassword.Text = m_User.Password;
                    txtEmailAddress.Text = m_User.EmailAddress;
                    ucGlobalPriveleges.Rights = (Int64)m_User.Priveleges;

                    isNewUser = false;
                    ucGlobalPriveleges.HideMask = m_User.IsAdmin ? m_AdminHideMask : m_CommonHideMask;
                }
            }
        }
        /// <summary>
        /// Decides in MakeOrEditUser whether a new wrapper is built; cleared by assigning a
        /// non-null User.
        /// </summary>
        bool isNewUser = true;

        public UCEditUser()
        {
            InitializeComponent();
            isNewUser = true;

            // Both checks must report runtime before the masks are built and the grid is
            // initialised.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                m_CommonHideMask = 0;
                // This is a plain assignment, so the mask starts from Priveleges_DisabledUser and
                // the remaining bits are ORed in.
                m_CommonHideMask = (Int64)GlobalPrivileges.Priveleges_DisabledUser;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ChangePassword;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ChangeOwnProfile;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ImportExportConfiguration;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_BackupRestoreConfiguration;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ManageQMsRules;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_QMSessionFromOtherWS;
                m_CommonHideMask |= (Int64)GlobalPrivileges.Priveleges_ServiceAccess;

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

        public bool ValidateAllFields(BindingList<UserWrapper> _allUsers, bool _isNew)
        {
            bool isValid = true;

            string userName = txtUserName.Text.Trim();

            if (string.IsNullOrEmpty(userName))
            {
                errorName.SetError(txtUserName, NetUIResources.ResStringLoader.LoadString("UCEditUser_EmptyUserName"));
                isValid = false;
            }
            else
            {
                // The pattern is chosen from the stored m_User, not from the typed text, so an
                // LDAP user's name may contain a backslash.
                if (UserHelper.IsLdapUser(m_User.User) && !m_usernameRegexLdap.IsMatch(userName))
                {
                    errorName.SetError(txtUserName, Localization.UCEditUser_txt_incorrectUserNameFormat);
                    isValid = false;
                }
                else if (!UserHelper.IsLdapUser(m_User.User) && !m_usernameRegex.IsMatch(userName))
                {
                    errorName.SetError(txtUserName, Localization.UCEditUser_txt_incorrectUserNameFormat);
                    isValid = false;
                }
            }

            // Duplicate check that ignores case and stops at the first match; when editing,
            // matching the user's own current name is allowed.
            string lowered = userName.ToLower();
            foreach (UserWrapper user in _allUsers)
            {
                if (lowered == user.Name.ToLower())
                {
                    if (_isNew || lowered != m_User.Name.ToLower())
                    {
                        errorName.SetError(txtUserName, NetUIResources.ResStringLoader.LoadString("UCEditUser_ExistingUserName"));
                        isValid = false;
                    }

                    break;
                }
            }

            // The name error is cleared only when nothing above failed, so an earlier empty,
            // format or duplicate error stays shown.
            if (isValid)
            {
                errorName.SetError(txtUserName, "");
            }

            if (txtUserPassword.Text == "")
            {
                errorName.SetError(txtUserPassword, NetUIResources.ResStringLoader.LoadString("UCEditUser_EmptyPassword"));
                isValid = false;
            }
            else
            {
                errorName.SetError(txtUserPassword, "");
            }

            // Compared exactly, without trimming; two empty boxes match here but fail the
            // empty-password check above.
            if (txtUserRetypedPassword.Text != txtUserPassword.Text)
            {
                errorName.SetError(txtUserRetypedPassword, NetUIResources.ResStringLoader.LoadString("UCEditUser_DifferentPasswords"));
                isValid = false;
            }
            else
            {
                errorName.SetError(txtUserRetypedPassword, "");
            }

            // The e-mail is only trimmed in place, not checked, so the User getter later stores
            // the trimmed text.
            if (!string.IsNullOrEmpty(txtEmailAddress.Text))
            {
                txtEmailAddress.Text = txtEmailAddress.Text.Trim();
            }

            return isValid;
        }

        void MakeOrEditUser()
        {
            if (isNewUser)
            {
                m_User = new UserWrapper(txtUserName.Text.Trim());
                m_User.Password = txtUserPassword.Text;
                m_User.EmailAddress = txtEmailAddress.Text;
                m_User.Priveleges = (GlobalPrivileges)ucGlobalPriveleges.Rights;
            }
            else
            {
                m_User.Name = txtUserName.Text.Trim();
                // An LDAP user's boxes hold the "****" placeholder set in UCEditUser_Load, so that
                // user's password is left as stored.
                if (!UserHelper.IsLdapUser(m_User.User))
                {
                    m_User.Password = txtUserPassword.Text;
                }

                m_User.EmailAddress = txtEmailAddress.Text;
                m_User.Priveleges = (GlobalPrivileges)ucGlobalPriveleges.Rights;
            }
        }

        private void UCEditUser_Load(object sender, EventArgs e)
        {
            // Load runs when the control is first shown, so User must already be assigned for an
            // LDAP user's boxes to be locked.
            if (m_User != null && UserHelper.IsLdapUser(m_User.User))
            {
                txtUserName.Enabled = false;
                txtUserPassword.Enabled = false;
                txtUserRetypedPassword.Enabled = false;
                txtUserPassword.Text = @"****";
                txtUserRetypedPassword.Text = @"****";
            }
        }

        private void ActionsChanged(Int64 mask, Boolean state)
        {
            if (mask == (Int64)GlobalPrivileges.GP_Administrator)
            {
                // With no user the id is Guid.Empty, so only administrators with an empty id are
                // excluded from the count.
                Guid userId = m_User != null ? m_User.Id : Guid.Empty;
                var admins = ArManager.Instance.GetUsers().Where(x => x.IsAdmin && x.Id != userId);

                // Example: if this user is the only administrator and the box is unchecked, admins
                // is empty and state is false, so the bit is set back on, the error message is
                // shown, and OnAdmistratorStatusChanged is not raised.
                if (admins.Count() > 0 || state == true) //allow remain one admin in system
                {
                    SetAdminisrativePriveleges(state);
                    if (OnAdmistratorStatusChanged != null)
                        OnAdmistratorStatusChanged(state);
                }
                else
                {
                    SetAdminisrativePriveleges(true);
                    MessageBox.Show(NetUIResources.ResStringLoader.LoadString("FormRoles_LastAdminDeleteError"), NetUIResources.ResStringLoader.LoadString("WarningCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void SetAdminisrativePriveleges(Boolean _active)
        {
            // Rights is read before HideMask is swapped and written back afterwards with only
            // GP_Administrator changed.
            Int64 rights = ucGlobalPriveleges.Rights;
            ucGlobalPriveleges.HideMask = _active ? m_AdminHideMask : m_CommonHideMask;

            if (_active)
                rights |= (Int64)GlobalPrivileges.GP_Administrator;
            else
                rights &= (~(Int64)GlobalPrivileges.GP_Administrator);

            ucGlobalPriveleges.Rights = rights;
        }
    }
}

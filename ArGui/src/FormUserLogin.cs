/*
 * Signs a user in, or, when locking or validating, re-checks the password of a given user. A name
 * containing a backslash is checked against the directory, any other name against the database. A
 * failed check shows a message chosen from ArManager's ErrorType and keeps the dialog open. When
 * the user is fixed, the name box is read-only and the check must return that same user. After OK,
 * User holds the checked user with the typed password.
 */
using System;
using System.Windows.Forms;
using ArGui.Properties;
using Dalc.AR;
using NetUIResources;

namespace ArGui
{
    /// <summary>
    /// Sign-in dialog: a database user by name and password, a directory user as DOMAIN\name. Locking and
    /// validating keep the user given in User and only ask for the password.
    /// </summary>
    public class FormUserLogin : Form
    {
        /// <summary>
        /// Set through WindowsFormRole. Of these values, only LockUser changes behaviour here: it
        /// fixes the user the way validation does.
        /// </summary>
        public enum FormRoles
        {
            frmLogin,
            LockUser,
            frmAdministration
        }

        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly Label lblMessage = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// Set only by the validation constructor. When a User is given, it fixes the name just as
        /// LockUser does.
        /// </summary>
        private readonly bool m_Validate;
        private FormRoles m_Role = FormRoles.frmLogin;
        private User m_User;

        public FormUserLogin()
        {
            Text = ResStringLoader.LoadString("FormUserLogin");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(330, 130);
            var lblUser = new Label { Text = ResStringLoader.LoadString("FormUserLogin_UserName") };
            var lblPassword = new Label { Text = ResStringLoader.LoadString("FormUserLogin_Password") };
            lblUser.SetBounds(10, 13, 100, 18);
            lblPassword.SetBounds(10, 39, 100, 18);
            txtUserName.SetBounds(115, 10, 205, 20);
            txtPassword.SetBounds(115, 36, 205, 20);
            txtPassword.UseSystemPasswordChar = true;
            lblMessage.SetBounds(10, 62, 310, 30);
            lblMessage.ForeColor = System.Drawing.Color.Red;
            btnOK.SetBounds(164, 98, 75, 23);
            btnCancel.SetBounds(245, 98, 75, 23);
            btnOK.Text = ResStringLoader.LoadString("OK");
            btnCancel.Text = ResStringLoader.LoadString("Cancel");
            txtUserName.Name = "txtUserName";
            txtPassword.Name = "txtPassword";
            lblMessage.Name = "lblMessage";
            btnOK.Name = "btnOK";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblUser, lblPassword, txtUserName, txtPassword, lblMessage, btnOK, btnCancel });
        }

        /// <summary>
        /// Validation of the current user (set in User): only the password is asked
        /// </summary>
        public FormUserLogin(bool _validate)
            : this()
        {
            m_Validate = _validate;
        }

        public FormUserLogin(string _userName, string _password)
            : this()
        {
            txtUserName.Text = _userName ?? string.Empty;
            // Both fields are only prefilled; the check still runs when OK is pressed.
            txtPassword.Text = _password ?? string.Empty;
        }

        /// <summary>
        /// The user to lock / validate, and after OK the signed-in user, its Password as typed
        /// </summary>
        public User User
        {
            get { return m_User; }
            set
            {
                m_User = value;
                if (value != null)
                    txtUserName.Text = value.UserName;
                // Both setters call this, so the read-only state is correct whichever of User and
                // WindowsFormRole is set first.
                UpdateUserNameState();
            }
        }

        public FormRoles WindowsFormRole
        {
            get { return m_Role; }
            set
            {
                m_Role = value;
                UpdateUserNameState();
            }
        }

        private bool IsUserFixed
        {
            // The user is fixed only when one was given and the dialog validates or locks. For
            // example, frmLogin with a User set only prefills the name, which stays editable.
            get { return m_User != null && (m_Validate || m_Role == FormRoles.LockUser); }
        }

        private void UpdateUserNameState()
        {
            txtUserName.ReadOnly = IsUserFixed;
            if (IsUserFixed)
                ActiveControl = txtPassword;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed, but the password is used exactly as typed.
            string userName = txtUserName.Text.Trim();
            string password = txtPassword.Text;
            User user = userName.Contains("\\") ? ArManager.Instance.CheckUserFromLdap(userName, password)
                                                : ArManager.Instance.CheckUserFromDb(userName, password);
            if (user == null)
            {
                switch (ArManager.Instance.ErrorType)
                {
                    case ArManager.LoginErrorType.InvalidDomain:
                        lblMessage.Text = string.Format(Resources.FormUserLogin_InvalidDomainName, userName.Split('\\')[0]);
                        break;
                    case ArManager.LoginErrorType.UserHasNoRoles:
                        lblMessage.Text = string.Format(Resources.FormUserLogin_RightlessUser, userName);
                        break;
                    default:
                        lblMessage.Text = string.Format(Resources.FormUserLogin_InvalidUser, userName);
                        break;
                }
                // The password is selected so it can be retyped at once.
                txtPassword.SelectAll();
                return;
            }
            // In fixed mode, a different user, compared by ID, is refused and m_User keeps the
            // original.
            if (IsUserFixed && user.ID != m_User.ID)
            {
                lblMessage.Text = string.Format(Resources.FormUserLogin_WrongDomain, userName, m_User.UserName);
                return;
            }
            // The typed password is set on the returned user object, and m_User is replaced, so
            // after OK User is the checked user rather than the one passed in.
            user.Password = password;
            m_User = user;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

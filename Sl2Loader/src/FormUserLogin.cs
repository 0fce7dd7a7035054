using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using DataService;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Sl2Loader.Properties;

namespace Sl2Loader
{
    /// <summary>
    /// The launcher's login dialog: the DataService profile to connect to, the login method
    /// (program user, Windows user, domain user by LDAP), the user name and the password. It checks
    /// nothing against the database; the console started with these values signs in and reports
    /// the result by its exit code.
    /// </summary>
    public class FormUserLogin : Form
    {
        private readonly UltraComboEditor m_comboProfiles = new UltraComboEditor();
        private readonly RadioButton m_radioProgramUser = new RadioButton();
        private readonly RadioButton m_radioWindowsUser = new RadioButton();
        private readonly RadioButton m_radioLdapUser = new RadioButton();
        private readonly TextBox m_textUserName = new TextBox();
        private readonly TextBox m_textPassword = new TextBox { UseSystemPasswordChar = true };
        private List<ConnectionItem> m_connectionProfiles = new List<ConnectionItem>();

        public FormUserLogin()
        {
            Text = Resources.LoginTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 230);

            AddRow(Resources.DataServiceLabel, m_comboProfiles, 12);
            m_radioProgramUser.Text = Resources.ProgramUser;
            m_radioWindowsUser.Text = Resources.WindowsUser;
            m_radioLdapUser.Text = Resources.LdapUser;
            var top = 44;
            foreach (var radio in new[] { m_radioProgramUser, m_radioWindowsUser, m_radioLdapUser })
            {
                radio.SetBounds(100, top, 230, 22);
                radio.CheckedChanged += radio_CheckedChanged;
                Controls.Add(radio);
                top += 24;
            }
            AddRow(Resources.UserNameLabel, m_textUserName, 122);
            AddRow(Resources.PasswordLabel, m_textPassword, 152);

            var buttonOk = new Button { Text = Resources.ButtonOk };
            buttonOk.SetBounds(164, 192, 80, 25);
            buttonOk.Click += buttonOk_Click;
            var buttonCancel = new Button { Text = Resources.ButtonCancel, DialogResult = DialogResult.Cancel };
            buttonCancel.SetBounds(250, 192, 80, 25);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            m_radioProgramUser.Checked = true;
        }

        private void AddRow(string _caption, Control _control, int _top)
        {
            var label = new Label { Text = _caption, TextAlign = ContentAlignment.MiddleLeft };
            label.SetBounds(12, _top, 86, 22);
            _control.SetBounds(100, _top, 230, 22);
            Controls.Add(label);
            Controls.Add(_control);
        }

        #region Properties
        /// <summary>
        /// Empty for a Windows login: the console then signs in the account it runs under.
        /// </summary>
        public string UserName
        {
            get { return UseWindowsAuthentication ? string.Empty : m_textUserName.Text.Trim(); }
            set { m_textUserName.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The password as typed; the launcher passes it on encrypted (ProgramParameters).
        /// </summary>
        public string Password
        {
            get { return m_textPassword.Enabled ? m_textPassword.Text : string.Empty; }
        }

        /// <summary>Name offered when the user switches to the program user login.</summary>
        public string LastSmartLoggerUserName { get; set; }

        /// <summary>Name offered when the user switches to the LDAP login.</summary>
        public string LastLdapUserName { get; set; }

        public List<ConnectionItem> ConnectionProfiles
        {
            get { return m_connectionProfiles; }
            set
            {
                m_connectionProfiles = value ?? new List<ConnectionItem>();
                m_comboProfiles.Items.Clear();
                foreach (var profile in m_connectionProfiles)
                    m_comboProfiles.Items.Add(new ValueListItem(profile, profile.Name));
            }
        }

        /// <summary>
        /// The chosen profile; a host typed that is not in the list becomes a new profile.
        /// </summary>
        public ConnectionItem SelectedProfile
        {
            get
            {
                var name = m_comboProfiles.Text.Trim();
                return m_connectionProfiles.FirstOrDefault(x => x.Name == name) ?? new ConnectionItem(name, true);
            }
            set
            {
                m_comboProfiles.SelectedItem = value == null ? null : m_comboProfiles.Items.FirstOrDefault(x => ((ConnectionItem)x.DataValue).Name == value.Name);
                m_comboProfiles.Text = value == null ? string.Empty : value.Name;
            }
        }

        public bool SelectedProfileEnabled
        {
            get { return m_comboProfiles.Enabled; }
            set { m_comboProfiles.Enabled = value; }
        }

        public bool UseWindowsAuthentication
        {
            get { return m_radioWindowsUser.Checked; }
        }

        /// <summary>
        /// Windows login is an LDAP login of the current Windows account.
        /// </summary>
        public bool UseLdapAuthentication
        {
            get { return m_radioWindowsUser.Checked || m_radioLdapUser.Checked; }
        }
        #endregion

        public void SetAuthenticationMethod(bool _useWindowsAuthentication, bool _useLdapAuthentication)
        {
            if (_useWindowsAuthentication)
                m_radioWindowsUser.Checked = true;
            else if (_useLdapAuthentication)
                m_radioLdapUser.Checked = true;
            else
                m_radioProgramUser.Checked = true;
        }

        /// <summary>
        /// Windows login shows the current account and takes no password; a switch the user makes offers
        /// the name last used with that method.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
                return;
            var windows = m_radioWindowsUser.Checked;
            m_textUserName.Enabled = !windows;
            m_textPassword.Enabled = !windows;
            if (windows)
                UserName = WindowsIdentity.GetCurrent().Name;
            else if (Visible)
                UserName = m_radioLdapUser.Checked ? LastLdapUserName : LastSmartLoggerUserName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!m_comboProfiles.CheckInput(Resources.SelectDataService))
                return;
            if (!UseWindowsAuthentication && !m_textUserName.CheckInput(Resources.EnterUserName))
                return;
            DialogResult = DialogResult.OK;
        }
    }
}

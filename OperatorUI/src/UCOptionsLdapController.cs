/*
 * Connects a UCOptionsLdapModel to a UCOptionsLdap view: each view event becomes one model call,
 * after which the model's LdapOptions and CurrentLdapServer are pushed back into the view. The
 * model is fixed at construction, while the view is attached and detached through View. Every
 * refresh goes through m_view, so View must be assigned before Load, Save or any event runs.
 */
using System;
using System.Windows.Forms;
using RALMEFEN.SmartLogger2.LDAP_Provider;

namespace OperatorUI
{
    public class UCOptionsLdapController
    {
        private UCOptionsLdapModel m_model;
        private UCOptionsLdap m_view;

        public UCOptionsLdapController(UCOptionsLdapModel _model)
        {
            if (null == _model)
            {
                throw new ArgumentNullException("_model");
            }
            m_model = _model;
        }

        public UCOptionsLdap View
        {
            get { return m_view; }
            set
            {
                // Handlers are detached only when the view is cleared; removing a freshly created
                // delegate works because delegates compare equal when they refer to the same
                // method on the same target.
                if (null == value && null != m_view)
                {
                    m_view.OnAddLdapServer -= new System.EventHandler(OnAddLdapServer); 
                    m_view.OnDeleteLdapServer -= new System.EventHandler(OnDeleteLdapServer);
                    m_view.OnSelectedLdapServerChanged -= new System.EventHandler<SelectedLdapServerChangedEventArgs>(OnSelectedLdapServerChanged);
                    m_view.OnDomainNameValueChanged -= new System.EventHandler<DomainNameChangedEventArgs>(OnDomainNameValueChanged);
                    m_view.OnTestLdapServer -= new System.EventHandler(OnTestLdapServer);
                }
                m_view = value;
                if (null != m_view)
                {
                    m_view.OnAddLdapServer += new EventHandler(OnAddLdapServer);
                    m_view.OnDeleteLdapServer += new EventHandler(OnDeleteLdapServer);
                    m_view.OnSelectedLdapServerChanged += new EventHandler<SelectedLdapServerChangedEventArgs>(OnSelectedLdapServerChanged);
                    m_view.OnDomainNameValueChanged += new EventHandler<DomainNameChangedEventArgs>(OnDomainNameValueChanged);
                    m_view.OnTestLdapServer += new EventHandler(OnTestLdapServer);
                }
            }
        }

        /// <summary>
        /// Save and Load both refresh afterwards, so the view shows whatever list and index the
        /// model holds after the operation.
        /// </summary>
        public void Save()
        {
            m_model.Save();
            UpdateView();
        }

        public void Load()
        {
            m_model.Load();
            UpdateView();
        }

        private void OnDomainNameValueChanged(object sender, DomainNameChangedEventArgs e)
        {
            DirectoryServiceSettings[] settings = m_model.LdapOptions;
            int index = m_model.CurrentLdapServer;
            // This handler is reached only from a grid edit, and the grid shows an object only
            // when the view got an index other than -1, so index points at the entry just renamed.
            DirectoryServiceSettings currentLdapService = settings[index];
            for (int i = 0; i < settings.Length; i++)
            {
                DirectoryServiceSettings service = settings[i];
                // The comparison ignores case and skips the entry itself. For example, with
                // entries corp.local and lab.local, renaming the second to CORP.LOCAL matches
                // entry 0, the user is warned, and lab.local is written back.
                if (i != index && (0 == string.Compare(service.DomainName, e.NewValue, true)))
                {
                    m_view.ShowMessageBox(Localization.UCOptionsLdap_error_IncorrectDomainName, 
                        Localization.UCOptionsLdap_error_DomainNameMustBeUnique,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    currentLdapService.DomainName = e.OldValue;
                    break;
                }
            }            
            // Refreshes whether or not the name was reverted, so the list text and the grid both
            // show the stored name.
            UpdateView();
        }

        private void OnAddLdapServer(object sender, EventArgs e)
        {
            m_model.AddLdapServer();
            UpdateView();
        }

        private void OnDeleteLdapServer(object sender, EventArgs e)
        {
            // The model is changed only when the user answers Yes.
            if (DialogResult.Yes == m_view.ShowMessageBox(Localization.UCOptionsLdap_dlg_DeleteDomain_Title,
                Localization.UCOptionsLdap_dlg_DeleteDomain_Text, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question))
            {
                m_model.DeleteLdapServer();
                UpdateView();
            }
        }

        private void OnSelectedLdapServerChanged(object sender, SelectedLdapServerChangedEventArgs e)
        {
            m_model.CurrentLdapServer = e.Index;
            UpdateView();
        }

        private void OnTestLdapServer(object sender, EventArgs e)
        {
            // Any exception from CheckConnection counts as a failed test; its Message is inserted
            // into the localized failure text and nothing is rethrown.
            try
            {
                m_model.CheckConnection();
                m_view.ShowMessageBox(Localization.UCOptionsLdap_info_TestConnectionLDAPSuccessfulTitle,
                    Localization.UCOptionsLdap_info_TestConnectionLDAPSuccessful, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk);
            }
            catch(Exception exception)
            {
                m_view.ShowMessageBox(Localization.UCOptionsLdap_error_TestConnectionLDAPFailedTitle,
                    string.Format(Localization.UCOptionsLdap_error_TestConnectionLDAPFailed, exception.Message),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        private void UpdateView()
        {
            // The view is rebuilt from the model's current array and index, not from what the view
            // last showed.
            DirectoryServiceSettings[] settings = m_model.LdapOptions;
            int index = m_model.CurrentLdapServer;
            m_view.UpdateView(settings, index);            
        }
    }
}

/*
 * Defines a user control that lists LDAP domain settings beside a property grid for the selected
 * entry, with Add, Delete and Test Connection buttons. The control makes no decisions itself:
 * clicks, list selection changes and DomainName edits are only re-raised as public events, and
 * handlers push fresh state back through UpdateView. UpdateView and ShowMessageBox can be called
 * from any thread because both first move onto the control's thread. The m_updatingInProgress flag
 * links the two directions by muting selection events while UpdateView rebuilds the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RALMEFEN.SmartLogger2.LDAP_Provider;

namespace OperatorUI
{
    /// <summary>
    /// Класс событий
    /// </summary>
    public class SelectedLdapServerChangedEventArgs: EventArgs
    {
        /// <summary>
        /// Идекс установленного сервера
        /// </summary>
        public int Index { get; set; }
    }
    
    /// <summary>
    /// Carries a DomainName edit from the property grid as the raw strings the grid reported, so
    /// OldValue is what a handler can restore if it rejects the new name.
    /// </summary>
    public class DomainNameChangedEventArgs: EventArgs
    {
        public string NewValue { get; set; }

        public string OldValue { get; set; }
    }
   
    /// <summary>
    /// Класс ползовательского элемента диалога опций LDAP
    /// </summary>
    public partial class UCOptionsLdap : UserControl
    {
        /// <summary>
        /// Used twice: as the list box DisplayMember, so each entry shows its DomainName, and as
        /// the only property name whose grid edits are forwarded.
        /// </summary>
        private const string DISPLAY_PROPERTY_NAME = "DomainName";
        /// <summary>
        /// Событие вызыватся в тот момент когда нажали в грани кнопку ADD 
        /// Доступ открытый.
        /// </summary>
        public event EventHandler OnAddLdapServer;
        /// <summary>
        /// Событие вызыватся в тот момент когда нажали в грани кнопку DELETE 
        /// Доступ открытый.
        /// </summary>
        public event EventHandler OnDeleteLdapServer;
        /// <summary>
        /// Событие вызыватся в тот момент когда установили новый LDAP сервис
        /// </summary>
        public event EventHandler<SelectedLdapServerChangedEventArgs> OnSelectedLdapServerChanged;
        /// <summary>
        /// Событие вызыватся в тот момент когда изменили имя домена
        /// </summary>
        public event EventHandler<DomainNameChangedEventArgs> OnDomainNameValueChanged;
        /// <summary>
        /// Событие вызыватся в тот момент когда нажали в грани кнопку TEST CONNECTION
        /// Доступ открытый.
        /// </summary>
        public event EventHandler OnTestLdapServer;

        /// <summary>
        /// True only while UpdateView rebinds the list. Assigning DataSource and SelectedIndex
        /// raises SelectedIndexChanged, and without this guard that would be reported as a user
        /// choice, so a handler that calls UpdateView would re-enter it.
        /// </summary>
        private bool m_updatingInProgress;

        private delegate DialogResult ShowMessageBoxDelegate(string _messageBoxTitle, string _messageBoxText,
            MessageBoxButtons _messageBoxButtons, MessageBoxIcon _messageBoxIcon);

        /// <summary>
        /// Shows a modal message box owned by this control and returns the button pressed; Invoke
        /// blocks the calling thread until the UI thread has run this same method, so callers on
        /// worker threads still get the result.
        /// </summary>
        public DialogResult ShowMessageBox(string _messageBoxTitle, string _messageBoxText,
            MessageBoxButtons _messageBoxButtons, MessageBoxIcon _messageBoxIcon)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowMessageBoxDelegate(ShowMessageBox),
                    new object[] { _messageBoxTitle, _messageBoxText, _messageBoxButtons, _messageBoxIcon });
            }
            return MessageBox.Show(this, _messageBoxText, _messageBoxTitle, _messageBoxButtons,
                _messageBoxIcon);
        }

        private delegate void UpdateViewDelegate(DirectoryServiceSettings[] _ldapOptions, int _currentLdapSetting);

        /// <summary>
        /// Rebinds the list to _ldapOptions and selects _currentLdapSetting, where -1 means no
        /// selection. For example, with three entries and index 1 the second entry is selected, the
        /// grid shows it, and Delete and Test Connection are enabled; with -1 the grid is emptied
        /// and only Add stays enabled.
        /// </summary>
        public void UpdateView(DirectoryServiceSettings[] _ldapOptions, int _currentLdapSetting)
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateViewDelegate(UpdateView), new object[] { _ldapOptions, _currentLdapSetting });
                return ;
            }
        
            try
            {
                m_updatingInProgress = true;
                SuspendLayout();
                listBoxServers.DisplayMember = DISPLAY_PROPERTY_NAME;
                listBoxServers.DataSource = _ldapOptions;
                if (-1 == _currentLdapSetting) //если ни одного сервиса не установлено
                {
                    listBoxServers.SelectedIndex = -1;
                    propertyGridSettings.SelectedObject = null;
                }
                else
                {
                    listBoxServers.SelectedIndex = _currentLdapSetting;
                    // The grid is given a PropertyGridUtils.PropDispNameWrapper built over the
                    // selected element rather than the element itself.
                    PropertyGridUtils.PropDispNameWrapper objLdapServer = new PropertyGridUtils.PropDispNameWrapper(_ldapOptions[_currentLdapSetting]);
                    propertyGridSettings.SelectedObject = objLdapServer;
                }

                btnAdd.Enabled = true;
                btnDelete.Enabled = !(-1 == _currentLdapSetting);
                btnTestConnection.Enabled = !(-1 == _currentLdapSetting);
            }
            finally
            {
                // Runs even if binding throws, so layout always resumes and the flag is cleared;
                // if the flag stayed set, every later list selection would be dropped.
                ResumeLayout();
                m_updatingInProgress = false;
            }
        }

        #region Для работы интерфейса

        public UCOptionsLdap()
        {
            InitializeComponent();
        }

        private void listBoxServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes caused by UpdateView itself, so only user clicks reach
            // subscribers, with SelectedIndex as the new index.
            if (m_updatingInProgress) return;
            if (OnSelectedLdapServerChanged != null)
            {
                OnSelectedLdapServerChanged(this, new SelectedLdapServerChangedEventArgs
                {
                    Index = listBoxServers.SelectedIndex
                });
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (OnAddLdapServer != null)
            {
                OnAddLdapServer(this, EventArgs.Empty);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
           if (OnDeleteLdapServer != null)
            {
                OnDeleteLdapServer(this, EventArgs.Empty);
            }
        }

        private void propertyGridSettings_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Only DomainName edits raise an event; changes to any other property stay in the
            // grid's object without notification.
            if (e.ChangedItem.PropertyDescriptor.Name == DISPLAY_PROPERTY_NAME)
            {
                if (OnDomainNameValueChanged != null)
                {
                    OnDomainNameValueChanged(this, new DomainNameChangedEventArgs
                    {
                        NewValue = (string)e.ChangedItem.Value,
                        OldValue = (string)e.OldValue
                    });
                }
            }
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            if (OnTestLdapServer != null)
            {
                OnTestLdapServer(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}

/*
 * Shows the wizard page where the LDAP URL for an import is entered and checked. The constructor
 * loads the saved import settings from the user profile. ShowPage fills the URL box on a
 * ThreadClass delegate, using those settings or, when they hold no URL, the computer's Active
 * Directory domain. CheckInput tests the URL with one user search and one group search. Apply
 * stores the URL and the domain derived from it in the shared ValuesTable under "settings", and it
 * first resets the user and group lists when the URL has changed or no settings exist yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;

using RALMEFEN.Utils;
using NetUtils;


namespace ArGui
{
    public partial class UCLdapSettings : UserControl, PageInterface
    {
        #region PageInterface Members
        /// <summary>
        /// Shared wizard state; Apply writes the entries that later pages, including the import
        /// report page, read.
        /// </summary>
        private Hashtable m_ValuesTable = null;
        public Hashtable ValuesTable
        {
            get { return this.m_ValuesTable; }
            set { this.m_ValuesTable = value; }
        }

        public event NetUtils.OnBusyHandler OnBusyEvent;
        public event NetUtils.OnIdleHandler OnIdleEvent;

        #endregion

        /// <summary>
        /// Replaced in the constructor by the settings loaded from the profile; Apply changes this
        /// same object and places it in ValuesTable.
        /// </summary>
        private LdapImportSettings m_LdapImportSettings = new LdapImportSettings();

        public UCLdapSettings()
        {
            InitializeComponent();

            // This is the key UCLdapImportReport.Apply saves under, so the URL from the last
            // committed import is offered again.
            m_LdapImportSettings = LdapImportSettings.Deserialize(UserProfile.UserProfileConfig.Instance.Load("ArGui.LdapImportSettings"));
        }

        /// <summary>
        /// Queues the delegate on the control's thread with BeginInvoke and returns without
        /// waiting; ShowPage's delegate uses it to change controls.
        /// </summary>
        private void FormThreadInvoke(MethodInvoker del)
        {
            BeginInvoke(del);
        }

        private void InitLdapUrl()
        {
            // An empty stored URL falls back to the directory path of the domain the computer
            // belongs to; GetComputerDomain throws if there is none, and ShowPage catches that.
            if ("" == m_LdapImportSettings.LdapUrl)
            {
                Domain domain = Domain.GetComputerDomain();
                Log.Instance.Debug("set domain URL: " + domain.GetDirectoryEntry().Path);
                FormThreadInvoke(delegate()
                {
                    utxteditLdapUrl.Text = domain.GetDirectoryEntry().Path;
                });
            }
            else
            {
                Log.Instance.Debug("set cfg URL: " + m_LdapImportSettings.LdapUrl);
                FormThreadInvoke(delegate()
                {
                    utxteditLdapUrl.Text = m_LdapImportSettings.LdapUrl;
                });
            }
        }

        public void ShowPage()
        {
            Visible = true;

            // The page is disabled and shows a wait cursor while the URL lookup runs inside this
            // delegate.
            new ThreadClass(delegate()
            {
                // The current cursor is captured here so that it can be restored after the lookup.
                Cursor cursor = this.Cursor;

                FormThreadInvoke(delegate() { OnBusy(); });

                FormThreadInvoke(delegate() { Enabled = false; });
                FormThreadInvoke(delegate() { Cursor = Cursors.WaitCursor; });

                try
                {
                    InitLdapUrl();
                }
                catch (System.Exception eInitLdapUrl)
                {
                    // Lookup failures are logged and shown, and execution continues to the restore
                    // steps below.
                    ErrorsHandling.Errors.LogError(NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), eInitLdapUrl.Message, eInitLdapUrl);
                    MessageBox.Show(this, eInitLdapUrl.Message, NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // These restore steps run whether or not InitLdapUrl failed, and they are queued
                // after the busy steps, in mirror order.
                FormThreadInvoke(delegate() { Cursor = cursor; });

                FormThreadInvoke(delegate() { Enabled = true; });

                FormThreadInvoke(delegate() { OnIdle(); });
            }).Start();
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            return true;
        }

        /// <summary>
        /// Returns true only if the bind and both searches run without throwing; null credentials
        /// bind with the current user's context. FindOne results are ignored, so a directory with
        /// no matches still passes.
        /// </summary>
        public bool CheckInput()
        {
            try
            {
                using (DirectoryEntry de = new DirectoryEntry(utxteditLdapUrl.Text, null, null, AuthenticationTypes.FastBind))
                {
                    DirectorySearcher searcher = new DirectorySearcher(de);
                    searcher.PageSize = LdapImportSettings.SearcherPageSize;
                    searcher.Filter = "(&(objectClass=user)(objectCategory=person))";
                    searcher.FindOne();
                    searcher.Filter = "(&(objectClass=group)(objectCategory=Group))";
                    searcher.FindOne();
                    searcher.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorsHandling.Errors.LogError(NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), e.Message, e);
                MessageBox.Show(this, e.Message, NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        internal string getDomain(string url)
        {
            try
            {
                string strUrl = url.Trim();
                int posDC = strUrl.ToUpper().IndexOf("DC=", 0);
                if (posDC >= 0 && posDC < strUrl.Length)
                {
                    int posEnd = strUrl.ToUpper().IndexOf(",DC=", posDC + 3);
                    if (posEnd > (posDC + 3))
                    {
                        return strUrl.Substring(posDC + 3, posEnd - (posDC + 3));
                    }
                    else
                    {
                        return strUrl.Substring(posDC + 3);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors such as a null url are reported here, and "" is returned.
                ErrorsHandling.Errors.LogAndShow(NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), e.Message);
            }
            return "";
        }

        public void Apply()
        {
            // The entry's Path is what is compared with the stored URL and saved back.
            DirectoryEntry de = new DirectoryEntry(utxteditLdapUrl.Text);
            // When the URL changes, or on the first Apply, the lists are replaced with empty ones,
            // so users and groups read from another directory are not carried into this import.
            if (m_LdapImportSettings.LdapUrl != de.Path || !ValuesTable.ContainsKey("settings"))
            {
                ValuesTable["users"] = new BindingList<ArGui.LdapImportUtils.LdapUserWrapper>();
                ValuesTable["ldap_users"] = new BindingList<ArGui.LdapImportUtils.LdapUserWrapper>();
                ValuesTable["all_users"] = new List<ArGui.LdapImportUtils.LdapUserWrapper>();
                ValuesTable["groups"] = new BindingList<ArGui.LdapImportUtils.LdapGroupWrapper>();
                ValuesTable["ldap_groups"] = new BindingList<ArGui.LdapImportUtils.LdapGroupWrapper>();
            }
            m_LdapImportSettings.LdapUrl = de.Path;
            // The report page passes this domain to the commit.
            m_LdapImportSettings.Domain = getDomain(m_LdapImportSettings.LdapUrl);
            ValuesTable["settings"] = m_LdapImportSettings;
            Log.Instance.Information("Ldap import from: " + m_LdapImportSettings.LdapUrl);
        }

        public void OnBusy()
        {
            if (OnBusyEvent != null)
                OnBusyEvent();
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }

    }
}

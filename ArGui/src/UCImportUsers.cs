/*
 * Wizard page for picking directory users to import. It shares data only through ValuesTable:
 * "settings" is read in NeedToShow, and "users" and "ldap_users" are read in ShowPage and written
 * back in Apply. "all_users" collects every user read from the directory. The directory is read
 * only while both lists are empty, so returning to the page keeps earlier choices. The arrow
 * buttons move rows between the two grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Security.Principal;
using System.Windows.Forms;
using ArGui.LdapImportUtils;
using Infragistics.Win.UltraWinGrid;
using NetUtils;

namespace ArGui
{
    /// <summary>
    /// LDAP import wizard page: the directory's users (left) and the users chosen for import (right)
    /// </summary>
    public class UCImportUsers : UserControl, PageInterface
    {
        private readonly UltraGrid ultraGridLdapUsers = new UltraGrid();
        private readonly UltraGrid ultraGridNewUsers = new UltraGrid();
        private readonly Button btnAdd = new Button();
        private readonly Button btnRemove = new Button();

        /// <summary>
        /// Replaced from ValuesTable in NeedToShow. ReadLdapUsers takes the directory URL from it,
        /// so NeedToShow must have run first.
        /// </summary>
        private LdapImportSettings m_LdapImportSettings = new LdapImportSettings();
        /// <summary>
        /// Replaced in ShowPage by the lists in ValuesTable, so the table must hold both lists
        /// before the page is shown.
        /// </summary>
        private BindingList<LdapUserWrapper> m_lstLdapUsers = new BindingList<LdapUserWrapper>();
        private BindingList<LdapUserWrapper> m_lstNewUsers = new BindingList<LdapUserWrapper>();

        public System.Collections.Hashtable ValuesTable { get; set; }

        #region PageInterface Members
        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;
        #endregion

        public UCImportUsers()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1 };
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50));
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            btnAdd.Text = ">>";
            btnRemove.Text = "<<";
            btnAdd.Click += (s, e) => UltraGridUtils.MoveRows(ultraGridLdapUsers, ultraGridNewUsers);
            btnRemove.Click += (s, e) => UltraGridUtils.MoveRows(ultraGridNewUsers, ultraGridLdapUsers);
            buttons.Controls.Add(btnAdd);
            buttons.Controls.Add(btnRemove);
            ultraGridLdapUsers.Dock = ultraGridNewUsers.Dock = DockStyle.Fill;
            table.Controls.Add(ultraGridLdapUsers, 0, 0);
            table.Controls.Add(buttons, 1, 0);
            table.Controls.Add(ultraGridNewUsers, 2, 0);
            Controls.Add(table);
        }

        /// <summary>
        /// A user from a directory entry, the password made from its SID; null for an entry without name or SID
        /// </summary>
        public static LdapUserWrapper mkUserFromLdapDirEnt(DirectoryEntry de)
        {
            try
            {
                // An entry without a name returns null. Any exception, such as a missing SID, also
                // yields null, so callers only test for null.
                if (de.Properties[LdapImportSettings.PropNameUser].Value != null && de.Properties[LdapImportSettings.PropNameUser][0] != null)
                {
                    var wrapper = new LdapUserWrapper();
                    wrapper.User.UserName = de.Properties[LdapImportSettings.PropNameUser][0].ToString();
                    // The SID is read from offset 0 of the byte array, and the password is derived
                    // from the SID's string form.
                    SecurityIdentifier sid = new SecurityIdentifier((byte[])de.Properties[LdapImportSettings.PropSid][0], 0);
                    wrapper.User.Password = UserHelper.MakePassword(sid.ToString());
                    return wrapper;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private void ReadLdapUsers()
        {
            // Each user read goes into "all_users" as well as into the left list, so that entry
            // must already hold a list.
            var all = (List<LdapUserWrapper>)ValuesTable["all_users"];
            using (DirectorySearcher searcher = new DirectorySearcher(m_LdapImportSettings.LdapUrl))
            {
                // A page size makes the searcher fetch results in pages, so more entries than one
                // reply allows are still read.
                searcher.PageSize = LdapImportSettings.SearcherPageSize;
                // The person category keeps out computer accounts, which are also of class user.
                searcher.Filter = "(&(objectClass=user)(objectCategory=person))";
                foreach (SearchResult r in searcher.FindAll())
                {
                    LdapUserWrapper user = mkUserFromLdapDirEnt(r.GetDirectoryEntry());
                    if (user == null)
                        continue;
                    all.Add(user);
                    m_lstLdapUsers.Add(user);
                }
            }
        }

        #region PageInterface
        public void ShowPage()
        {
            Visible = true;
            m_lstNewUsers = (BindingList<LdapUserWrapper>)ValuesTable["users"];
            m_lstLdapUsers = (BindingList<LdapUserWrapper>)ValuesTable["ldap_users"];
            // The directory is read only on the first visit. The busy and idle events wrap the
            // read, and idle is raised even if the read fails.
            if (m_lstLdapUsers.Count == 0 && m_lstNewUsers.Count == 0)
            {
                OnBusy();
                try
                {
                    ReadLdapUsers();
                }
                catch (Exception ex)
                {
                    // A failed read is only logged; the grids show whatever was read before the
                    // failure.
                    ErrorsHandling.Errors.LogError(NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), ex.Message, ex);
                }
                finally
                {
                    OnIdle();
                }
            }
            ultraGridLdapUsers.DataSource = m_lstLdapUsers;
            ultraGridNewUsers.DataSource = m_lstNewUsers;
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            m_LdapImportSettings = ValuesTable["settings"] as LdapImportSettings;
            return true;
        }

        public bool CheckInput()
        {
            return true;
        }

        public void Apply()
        {
            // The same list objects are written back, so the next ShowPage finds the user's
            // choices.
            ValuesTable["users"] = m_lstNewUsers;
            ValuesTable["ldap_users"] = m_lstLdapUsers;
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
        #endregion
    }
}

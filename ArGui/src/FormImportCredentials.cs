/*
 * A dialog that searches an LDAP directory for users or for groups and imports the chosen entries
 * into the application's user and role store. One BackgroundWorker runs three jobs in turn:
 * filling the LDAP URL on load, searching, and importing. Each job attaches its handlers just
 * before RunWorkerAsync and detaches them in its completed handler. The worker talks to the UI
 * only through BeginInvoke. Search results fill the left grid, Add and Remove move rows between
 * the grids, and Import writes the right grid's users or groups through ArDalc. The search
 * settings are loaded in the constructor and saved to the user profile when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;

using Infragistics.Win.UltraWinGrid;

using NetUtils;
using NetUIResources;

using ErrorsHandling;
using RALMEFEN.Utils;

using UserProfile;
using Dalc.AR;
using ArGui.LdapImportUtils;

namespace ArGui
{
    public partial class FormImportCredentials: Form
    {        
        /// <summary>
        /// Holds the last search's URL, filter text, users-or-groups mode and derived domain. It is
        /// replaced in the constructor by the profile copy and compared in ProcessSearchRun to skip
        /// repeated searches.
        /// </summary>
        private LdapImportSettings m_LdapImportSettings = new LdapImportSettings();

        /// <summary>
        /// Guards additions to m_lstAllImportUsers made on the worker thread in ReadLdapUsers.
        /// </summary>
        private object m_lockImportObjects = new object();
        /// <summary>
        /// The m_lstAll lists back the left (search result) grid and the m_lstNew lists back the
        /// right (to import) grid; only the pair matching the current mode is bound at a time.
        /// </summary>
        private BindingList<ImportUser> m_lstAllImportUsers = new BindingList<ImportUser>();
        private BindingList<ImportUser> m_lstNewImportUsers = new BindingList<ImportUser>();

        /// <summary>
        /// Group counterparts of the user lists; each ImportGroup carries the flattened users found
        /// under it.
        /// </summary>
        private BindingList<ImportGroup> m_lstAllImportGroups = new BindingList<ImportGroup>();
        private BindingList<ImportGroup> m_lstNewImportGroups = new BindingList<ImportGroup>();

        // Entries already walked while flattening the current group; used by the worker only.
        private HashSet<Guid> m_visitedGroupEntries = new HashSet<Guid>();


        /// <summary>
        /// Restores the saved search mode and filter text; the URL box is filled later by the
        /// worker started from the Load handler.
        /// </summary>
        public FormImportCredentials()
        {
            InitializeComponent();
            // The saved settings are read from the user profile under the same key that
            // FormImportCredentionals_FormClosing writes.
            m_LdapImportSettings = LdapImportSettings.Deserialize(UserProfileConfig.Instance.Load("ArGui.LdapImportSettings"));
            rbUsers.Checked = !m_LdapImportSettings.UserSearchGroups;
            rbGroups.Checked = m_LdapImportSettings.UserSearchGroups;
            tbFilter.Text = m_LdapImportSettings.UserSearchString;
        }

        /// <summary>
        /// Shared InitializeLayout handler for both grids. It styles a layout only when it has more
        /// than one band. A GroupName column in band 0 selects the group layout; otherwise a Name
        /// column in band 0 selects the user layout.
        /// </summary>
        private void ultraGridLdapUsers_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e.Layout.Bands.Count > 1 && e.Layout.Bands[0].Columns.Count >0)//binding groups to users
            {
                if (e.Layout.Bands[0].Columns.Exists("GroupName"))
                {
                    UltraGridColumn c;
                    int r = 0;
                    c = e.Layout.Bands[0].Columns["GroupName"];
                    // The key column gets a localized caption, is centered, moved to the first
                    // position, shown, 200 wide and marked as sorted ascending.
                    c.Header.Caption = ResStringLoader.LoadString("UCImportGroups_GroupName");
                    c.Header.Tag = c.Header.Caption;
                    c.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                    c.Header.VisiblePosition = r++;
                    c.Hidden = false;
                    c.Width = 200;
                    c.SortIndicator = SortIndicator.Ascending;

                    // In group mode band 1 holds each group's users; its Name column is styled the
                    // same way as the group column.
                    if (e.Layout.Bands.Count > 1 && e.Layout.Bands[1].Columns.Count > 0 && e.Layout.Bands[1].Columns.Exists("Name"))
                    {
                        c = null;
                        r = 0;
                        c = e.Layout.Bands[1].Columns["Name"];
                        c.Header.Caption = ResStringLoader.LoadString("UCUserRole_Name");
                        c.Header.Tag = c.Header.Caption;
                        c.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                        c.Header.VisiblePosition = r++;
                        c.Hidden = false;
                        c.Width = 200;
                        c.SortIndicator = SortIndicator.Ascending;

                    }

                    UltraGridUtils.SetCommonLayoutSelected(e.Layout);

                    e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;

                    // Enables the grid helper's lookup on the group name column, so typing targets
                    // group names.
                    UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[]{"GroupName"}, false);
                    //Fix colors
                    if (e.Layout.Bands.Count>1)
                    {
                        // The child band's selected and unselected rows get the same default
                        // colors, so the user rows under a group never look selected.
                        e.Layout.Bands[1].Override.SelectedRowAppearance.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        e.Layout.Bands[1].Override.SelectedRowAppearance.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                        e.Layout.Bands[1].Override.CellAppearance.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        e.Layout.Bands[1].Override.CellAppearance.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                     }
                }
                else if (e.Layout.Bands[0].Columns.Exists("Name"))
                {
                    UltraGridColumn c;
                    int r = 0;
                    c = e.Layout.Bands[0].Columns["Name"];
                    c.Header.Caption = ResStringLoader.LoadString("UCUserRole_Name");
                    c.Header.Tag = c.Header.Caption;
                    c.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                    c.Header.VisiblePosition = r++;
                    c.Hidden = false;
                    c.Width = 200;
                    c.SortIndicator = SortIndicator.Ascending;

                    UltraGridUtils.SetCommonLayoutSelected(e.Layout);

                    e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;

                    // In user mode the lookup works on the Name column instead.
                    UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[]{"Name"}, false);
                }
            }
        }

        #region LDAP Init

        /// <summary>
        /// Queues the delegate on the UI thread and returns at once. Delegates posted from one
        /// thread run in the order they were posted, so the worker's UI updates may still be
        /// pending after DoWork has returned.
        /// </summary>
        private void FormThreadInvoke(MethodInvoker del)
        {
            this.BeginInvoke(del);
        }

        /// <summary>
        /// Locks the inputs and grids while a job runs. Cancel is visible only while busy and
        /// Import only while idle. UpdateImportButton then sets Import's enabled state from the
        /// right grid's row count.
        /// </summary>
        private void OnBusy(bool busy)
        {
            btnCancel.Visible= busy;
            tbFilter.Enabled = !busy;
            tbLdapUrl.Enabled = !busy;
            btnSearch.Enabled= !busy;
            rbUsers.Enabled= !busy;
            rbGroups.Enabled = !busy;
            btnImport.Visible = !busy;
            panel4.Enabled = !busy;
            UpdateImportButton();
        }

        /// <summary>
        /// Runs on the worker thread. It shows the stored URL, or the path of the computer's domain
        /// when none is stored, and changes only the text box. m_LdapImportSettings.LdapUrl is
        /// changed only by the next search. Any exception from the domain lookup reaches
        /// ProcessInitLdapUrlCompleted as e.Error.
        /// </summary>
        private void InitLdapUrlConnection()
        {
            

            if (string.IsNullOrWhiteSpace(m_LdapImportSettings.LdapUrl))
            {
                var dom = Domain.GetComputerDomain();
                Log.Instance.Debug("set domain URL: " + dom.GetDirectoryEntry().Path);
                FormThreadInvoke(() =>
                {
                    tbLdapUrl.Text = dom.GetDirectoryEntry().Path;
                });
            }
            else
            {
                Log.Instance.Debug("set cfg URL: " + m_LdapImportSettings.LdapUrl);
                FormThreadInvoke(() =>
                {
                    tbLdapUrl.Text = m_LdapImportSettings.LdapUrl;
                });
            }
        }

        /// <summary>
        /// Called only from the Load handler, before any other job can start, so it does not check
        /// IsBusy.
        /// </summary>
        private void ProcessInitLdapUrlRun()
        {
            bgWorker.DoWork += ProcessInitLdapUrlDoWork;
            bgWorker.RunWorkerCompleted += ProcessInitLdapUrlCompleted;
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Worker body for the URL initialisation. Cancel is shown but disabled, because this step
        /// has no cancellation points. The finally block queues the restore steps even when
        /// InitLdapUrlConnection throws.
        /// </summary>
        private void ProcessInitLdapUrlDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = ((BackgroundWorker)sender);            

            // The cursor to restore after the job is read here, before the job starts.
            Cursor curCursor = this.Cursor;
            FormThreadInvoke(() =>
                {
                    OnBusy(true);
                });
            FormThreadInvoke(() =>
            {
                this.Cursor = Cursors.WaitCursor;
            });
            FormThreadInvoke(() =>
            {
                picbProcessImage.Image = Images.loading51;
            });
            FormThreadInvoke(() =>
            {
                lbProgressText.Text = FormImportStrings.ProcessConnectionFormat;
            });
            FormThreadInvoke(() =>
            {
                panelProgress.Visible = true;
            });
            FormThreadInvoke(() =>
            {
                btnCancel.Enabled=false;
            });
            try
            {
                InitLdapUrlConnection();
            }
            finally
            {
                FormThreadInvoke(() =>
                {
                    this.Cursor = curCursor;
                });
                FormThreadInvoke(() =>
                {
                    OnBusy(false);
                });

                FormThreadInvoke(() =>
                {
                    panelProgress.Visible = false;
                });
                FormThreadInvoke(() =>
                {
                    picbProcessImage.Image = null;
                });
                FormThreadInvoke(()=>
                {
                    lbProgressText.Text = "";
                });
                FormThreadInvoke(() =>
                {
                    btnCancel.Enabled = true;
                });
                // Allowed because the designer sets WorkerReportsProgress; no ProgressChanged
                // handler is attached for this job.
                worker.ReportProgress(100);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Detaching first frees the shared worker for the search and import
        /// jobs. An error is logged and shown, and a cancelled run is silently ignored.
        /// </summary>
        private void ProcessInitLdapUrlCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgWorker.DoWork -= ProcessInitLdapUrlDoWork;
            bgWorker.RunWorkerCompleted -= ProcessInitLdapUrlCompleted;

             if (!e.Cancelled && e.Error != null)
             {
                 Errors.LogError(Text, e.Error.Message, e.Error);

                 MessageBox.Show(this,  e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
             }             
        }
        #endregion

        #region LDAP Process

        /// <summary>
        /// Opens the entry at the URL saved by the last search, not the current text box value;
        /// callers dispose it.
        /// </summary>
        private DirectoryEntry InitDirEntry()
        {
            DirectoryEntry dirReader = new DirectoryEntry(m_LdapImportSettings.LdapUrl);

            return dirReader;
        }

        /// <summary>
        /// Escapes the LDAP filter special characters as backslash plus two hex digits, so user
        /// text cannot change the filter's structure. For example "a*(b)" becomes "a\2a\28b\29".
        /// Null and empty strings are returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds an ImportUser from an entry that has both the user-name property and a binary
        /// SID. It returns null when the name is missing or when anything throws, including a
        /// missing or malformed SID, so callers only test for null.
        /// </summary>
        private static ImportUser mkImportUserFromLdapDirEnt(DirectoryEntry de)
        {
            try
            {
                if (de.Properties[LdapImportSettings.PropNameUser].Value != null &&
                    de.Properties[LdapImportSettings.PropNameUser][0] != null)
                {
                    ImportUser importUser = new ImportUser();

                    User propUser = new User();
                    // An empty role list is created here so makeUserAndRoles can add group roles
                    // without a null check on freshly read users.
                    propUser.Roles = new List<Role>();
                    propUser.UserName = de.Properties[LdapImportSettings.PropNameUser][0].ToString();

                    byte[] objSid = (byte[])de.Properties[LdapImportSettings.PropSid][0];
                    // Parses the binary SID from offset 0. Its string form, such as S-1-5-21-...,
                    // is what UserHelper.MakePassword receives.
                    SecurityIdentifier sid = new SecurityIdentifier(objSid, 0);
                    propUser.Password = UserHelper.MakePassword(sid.ToString());
                    importUser.User = propUser;
                    return importUser;
                }
            }
            catch (Exception)
            {

            }
            return null;
        }



        /// <summary>
        /// Runs on the worker thread and adds every matching person entry to m_lstAllImportUsers.
        /// It stops early on cancellation. The finally block reports progress on every exit path,
        /// including the early returns.
        /// </summary>
        private void ReadLdapUsers()
        {
            try
            {
                if (bgWorker.CancellationPending)
                {
                    return;
                }

                // With search text "smi" the filter becomes
                // (&(objectClass=user)(objectCategory=person)(|(N=smi*)(sn=smi*)(givenName=smi*)(cn=smi*)(mail=smi*))),
                // where N is PropNameUser; blank text leaves only the class and category terms.
                string filter = string.Format("(&(objectClass=user)(objectCategory=person){0})", (!string.IsNullOrWhiteSpace(m_LdapImportSettings.UserSearchString)) ?
                    string.Format("(|({0}={1}*)(sn={1}*)(givenName={1}*)(cn={1}*)(mail={1}*))",
                    LdapImportSettings.PropNameUser,
                    EscapeLdapFilterValue(m_LdapImportSettings.UserSearchString))
                    : "");
                using (DirectoryEntry root = InitDirEntry())
                {
                    using (DirectorySearcher searcher = new DirectorySearcher(root))
                    {
                        // Paging lets the search go past the server's size limit, and results come
                        // back sorted by the user-name property.
                        searcher.PageSize =LdapImportSettings.SearcherPageSize;
                        searcher.Filter = filter;
                        searcher.Sort = new SortOption(LdapImportSettings.PropNameUser, System.DirectoryServices.SortDirection.Ascending);
                        searcher.Asynchronous = true;
                        foreach (SearchResult r in searcher.FindAll())
                        {
                            if (bgWorker.CancellationPending)
                            {
                                return;
                            }
                            DirectoryEntry de = r.GetDirectoryEntry();
                            {
                                // Shows the path of each entry as it is read, so the user sees
                                // progress during long searches.
                                ProcessSearchSetText(de.Path);
                                ImportUser importUser = mkImportUserFromLdapDirEnt(de);
                                if (importUser != null)
                                {
                                    lock (m_lockImportObjects)
                                    {
                                        m_lstAllImportUsers.Add(importUser);
                                    }
                                }
                            }
                        }
                    }
                }
            }

             
            finally
            {
                bgWorker.ReportProgress(100);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Clearing the lists here is possible because ProcessSearchRun
        /// has already unbound both grids through ResetGrid. The grids are rebound on the UI thread
        /// only after reading ends, so they pick up the complete lists.
        /// </summary>
        private void RefreshLdapUsers()
        {   
            m_lstNewImportUsers.Clear();
            m_lstAllImportUsers.Clear();

            ReadLdapUsers();
       
            ProcessSearchSetText(FormImportStrings.ProcessReadData);

            ProcessSearchSetText(FormImportStrings.ProcessListData);
            FormThreadInvoke(() =>
            {
                ResetGrid(ultraGridLdapUsers);
                ultraGridLdapUsers.DataSource = m_lstAllImportUsers; 
                              
            });

            FormThreadInvoke(() =>
            {
                ResetGrid(ultraGridNewUsers);
                ultraGridNewUsers.DataSource = m_lstNewImportUsers;
                
            });
        }



        /// <summary>
        /// Recursively collects the users under a group into lstUsers and returns the same list.
        /// Before expanding an entry it records the entry's Guid in m_visitedGroupEntries, so a
        /// group reached again through a cycle or a second path is not expanded twice. Exceptions
        /// while expanding a member are swallowed. After the expansion attempt, the member itself
        /// is still offered to mkImportUserFromLdapDirEnt.
        /// </summary>
        private BindingList<ImportUser> fillGroupMember(DirectoryEntry de, BindingList<ImportUser> lstUsers)
        {            
            if (!m_visitedGroupEntries.Add(de.Guid))
            {
                return lstUsers;
            }
            // The ADSI Members method returns the group's members as an enumerable of native
            // objects, each of which is wrapped in a DirectoryEntry below.
            object members = de.Invoke("Members", null);

            foreach (object groupMember in (System.Collections.IEnumerable)members)
            {
                if (bgWorker.CancellationPending)
                {
                    break;
                }
                using (DirectoryEntry member = new DirectoryEntry(groupMember))
                {
                    ProcessSearchSetText(member.Path);
                    try
                    {
                        if (de.Guid.Equals(member.Guid))
                        {
                            // this member is in fact the parent (which is back linked)
                            // we skip it because it would cause an endless loop
                            Log.Instance.Error("Wrong reference! Found member {0} of {1} (will be skip)",
                                member.Name,de.Name);
                        }
                        else
                        {
                            fillGroupMember(member, lstUsers);
                        }
                    }
                    catch (Exception)
                    {                        
                    }

                    ImportUser importUser = mkImportUserFromLdapDirEnt(member);

                    // Contains relies on ImportUser's own equality. A user reached through several
                    // nested groups is kept only once per top-level group.
                    if ( importUser != null && !lstUsers.Contains(importUser))
                        {
                            lstUsers.Add(importUser);
                        }
                }
            }
            return lstUsers;
        }

        /// <summary>
        /// Runs on the worker thread and builds one ImportGroup per matching group entry, each with
        /// its flattened users. It returns as soon as cancellation is seen, leaving the groups read
        /// so far in the list.
        /// </summary>
        private void ReadLdapGroups()
        {
              
            
            // With search text "adm" the filter becomes
            // (&(objectClass=group)(objectCategory=Group)(|(cn=adm*)(mail=adm*))); blank text
            // matches every group.
            string filter = string.Format("(&(objectClass=group)(objectCategory=Group){0})", (!string.IsNullOrWhiteSpace(m_LdapImportSettings.UserSearchString)) ?
                string.Format("(|(cn={0}*)(mail={0}*))",
                EscapeLdapFilterValue(m_LdapImportSettings.UserSearchString))
                : "");
            using (DirectorySearcher searcher = new DirectorySearcher(m_LdapImportSettings.LdapUrl))
            {
                searcher.PageSize = LdapImportSettings.SearcherPageSize;
                searcher.Filter = filter;
                searcher.Sort = new SortOption(LdapImportSettings.PropNameUser, System.DirectoryServices.SortDirection.Ascending);
                searcher.Asynchronous = true;
                using(SearchResultCollection results = searcher.FindAll())
                foreach (SearchResult r in results)
                {
                    if (bgWorker.CancellationPending)
                    {
                        return;
                    }
                    using (DirectoryEntry de = r.GetDirectoryEntry())
                    {
                        ProcessSearchSetText(de.Path);
                        if (de.Properties[LdapImportSettings.PropNameUser].Value != null &&
                            de.Properties[LdapImportSettings.PropNameUser][0] != null) 
                        {
                            ImportGroup importGroup = new ImportGroup();

                            importGroup.SetGroupName(de.Properties[LdapImportSettings.PropNameUser][0].ToString());
                            // The visited set is cleared for each top-level group, so a user who
                            // belongs to two groups is listed under both.
                            m_visitedGroupEntries.Clear();
                            importGroup.Users = fillGroupMember(de, importGroup.Users);
                            m_lstAllImportGroups.Add(importGroup);                       
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Group-mode counterpart of RefreshLdapUsers, with the same clear, read and then rebind
        /// order.
        /// </summary>
        private void RefreshLdapGroups()
        {
            m_lstNewImportGroups.Clear();
            m_lstAllImportGroups.Clear();
        
            ReadLdapGroups();
            
            ProcessSearchSetText(FormImportStrings.ProcessReadData);

            ProcessSearchSetText(FormImportStrings.ProcessListData);
            FormThreadInvoke(() =>
            {
                ResetGrid(ultraGridLdapUsers);                
                ultraGridLdapUsers.DataSource = m_lstAllImportGroups;
            });

            FormThreadInvoke(() =>
            {
                ResetGrid(ultraGridNewUsers);                
                ultraGridNewUsers.DataSource = m_lstNewImportGroups;
            });
        }

        internal string getDomain(string url)
        {
            // try to get domain name
            try
            {
                string s = url.Trim();
                int idxDC = s.ToUpper().IndexOf("DC=",0);
                if (idxDC >= 0 && idxDC < s.Length)
                {
                    int idDCEnd = s.ToUpper().IndexOf(",DC=",idxDC + 3);
                    if (idDCEnd > idxDC + 3)
                    {
                        return s.Substring(idxDC + 3, idDCEnd - (idxDC + 3));
                    }
                    else
                    {
                        return s.Substring(idxDC + 3);
                    }
                }
            }
            catch (Exception ex) 
            {
                // Errors such as a null URL are logged and shown, and the method then falls
                // through to return an empty domain.
                Errors.LogAndShow(
                    ResStringLoader.LoadString("Import_from_LDAP_info"), ex.Message);
            }
               
            // An empty result means no domain prefix is added to user names in makeUserAndRoles.
            return "";
        }

        #endregion

        /// <summary>
        /// Safe to call from either thread, because the label is always updated through
        /// FormThreadInvoke.
        /// </summary>
        private void ProcessSearchSetText(string text)
        {            
            FormThreadInvoke(() =>
                {
                    lbProgressText.Text = string.Format(FormImportStrings.ProcessSearchFormat, text);
                });            
        }

        /// <summary>
        /// Worker body for a search. It uses the mode saved in ProcessSearchRun rather than reading
        /// the radio buttons, which belong to the UI thread. Exceptions are left to propagate, so
        /// they arrive as e.Error in ProcessSearchCompleted.
        /// </summary>
        private void ProcessSearchDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = ((BackgroundWorker)sender);

            Cursor curCursor = this.Cursor;
            FormThreadInvoke(() =>
            {
                OnBusy(true);
            });
            FormThreadInvoke(() =>
            {
                picbProcessImage.Image = Images.loading51;
            });
            FormThreadInvoke(() =>
            {                
                panelProgress.Visible = true;
            });
            try
            {
                if (!m_LdapImportSettings.UserSearchGroups)
                {
                    RefreshLdapUsers();
                }
                else
                {
                    RefreshLdapGroups();
                }
                
                if (bgWorker.CancellationPending)
                {
                    // Setting e.Cancel makes RunWorkerCompleted report Cancelled, which selects
                    // the "canceled" status text.
                    e.Cancel = true;
                }
            }            
             finally
             {                
                FormThreadInvoke(() =>
                    {
                        OnBusy(false);
                    });
                FormThreadInvoke(() =>
                {
                    picbProcessImage.Image = null;
                });
                worker.ReportProgress(100);
            }
        }        

        private void ProcessSearchChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        
        /// <summary>
        /// Runs on the UI thread. The three handlers are detached first so the shared worker can
        /// take the next job. The status line then reports cancellation, error or success.
        /// </summary>
        private void ProcessSearchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgWorker.DoWork -= ProcessSearchDoWork;
            bgWorker.RunWorkerCompleted -= ProcessSearchCompleted;
            bgWorker.ProgressChanged -= ProcessSearchChanged;
            
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    ProcessSearchSetText(string.Format( FormImportStrings.ProcessError, e.Error.Message));

                    Errors.LogError(Text, e.Error.Message, e.Error);
                    MessageBox.Show(this,  e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    ProcessSearchSetText(FormImportStrings.ProcessSucceeded);
                }
            }
            else
            {
                ProcessSearchSetText(FormImportStrings.ProcessCanceled);
            }
        }        

        /// <summary>
        /// Unbinds the grid and rebuilds its layout for the current mode. Both modes make the grid
        /// read-only with row selection. Group mode adds expansion indicators and does not force
        /// SingleBand, so each group's users can appear as child rows. The Import button is updated
        /// because an unbound right grid has no rows.
        /// </summary>
        private void ResetGrid(UltraGrid grid)
        {
            grid.DataSource = null;
            grid.ResetDisplayLayout();
            if (!m_LdapImportSettings.UserSearchGroups)
            {
                grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
                grid.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
                grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
                grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
                grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
                grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
                grid.DisplayLayout.TabNavigation = TabNavigation.NextControl;
                grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            }
            else
            {
                grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
                grid.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
                grid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
                grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
                grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
                grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
                grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
                grid.DisplayLayout.TabNavigation = TabNavigation.NextControl;            
            }
            UpdateImportButton();
        }

        /// <summary>
        /// Runs on the UI thread. It captures and trims the inputs before the worker starts. If the
        /// text, URL and mode all equal the previous search it does nothing, so pressing Search
        /// twice keeps the current results. While the worker is busy the click is ignored and the
        /// settings are left unchanged.
        /// </summary>
        private void ProcessSearchRun()
        {
            string cStr = (string.IsNullOrWhiteSpace(tbFilter.Text)) ? "" : tbFilter.Text.Trim();
            // Both radio checks are read, so groups mode needs rbGroups checked and rbUsers
            // unchecked.
            bool cGroups = rbGroups.Checked && !rbUsers.Checked;
            string cUrl = (string.IsNullOrWhiteSpace(tbLdapUrl.Text)) ? "" : tbLdapUrl.Text.Trim();

            // The null test means the first search after loading settings with no saved text
            // always runs.
            if (m_LdapImportSettings.UserSearchString != null &&
               string.Compare(m_LdapImportSettings.UserSearchString, cStr, false) == 0 &&
                string.Compare(m_LdapImportSettings.LdapUrl, cUrl, false) == 0 &&
                m_LdapImportSettings.UserSearchGroups == cGroups)
            {
                return;
            }

            if (!bgWorker.IsBusy)
            {
                m_LdapImportSettings.UserSearchString = cStr;
                m_LdapImportSettings.UserSearchGroups = cGroups;
                m_LdapImportSettings.LdapUrl = cUrl;

                // The domain is derived here, once per search, and later prefixes imported user
                // names.
                m_LdapImportSettings.Domain = getDomain(m_LdapImportSettings.LdapUrl);

                ProcessSearchSetText(FormImportStrings.ProcessInitialize);

                // Unbinding both grids before starting the worker keeps the bound lists from being
                // changed under a live grid while the worker clears and refills them.
                ResetGrid(ultraGridLdapUsers);
                ResetGrid(ultraGridNewUsers);

                bgWorker.DoWork += ProcessSearchDoWork;
                bgWorker.RunWorkerCompleted += ProcessSearchCompleted;
                bgWorker.ProgressChanged += ProcessSearchChanged;
                bgWorker.RunWorkerAsync();
            }
        }
        #region LDAP Import
        private void ProcessImportSetText(string text)
        {
            FormThreadInvoke(() =>
            {
                lbProgressText.Text = string.Format(FormImportStrings.ProcessImportFormat, text);
            });
        }
        /// <summary>
        /// Merges the chosen users and the users of the chosen groups into one list without
        /// duplicates, using User's own equality. It also makes one Role per group. User objects
        /// are changed in place: names get the domain prefix and group roles are added. The same
        /// objects are shown in the grids, so those rows change too.
        /// </summary>
        private UsersAndRoles makeUserAndRoles(BindingList<ImportUser> users, BindingList<ImportGroup> groups, string domain)
        {
            List<User> lstUsers = new List<User>();
            List<Role> lstRoles = new List<Role>();
            foreach (ImportUser usr in users)
            {
                if (bgWorker.CancellationPending)
                {
                    break;
                }
                if (!lstUsers.Contains(usr.User))
                {
                    // fix for old interface Domain\\uname
                    lstUsers.Add(usr.User);
                    // A name is prefixed only when a domain is known and the name has no backslash
                    // or slash. The domain is joined with a backslash to the user's ToString()
                    // text, so a name that already holds a domain part is left alone.
                    if (!string.IsNullOrWhiteSpace(domain) && !string.IsNullOrWhiteSpace(usr.User.UserName) &&
                        usr.User.UserName.IndexOfAny("\\/".ToCharArray()) == -1)
                    {
                        usr.User.UserName = string.Format("{0}\\{1}", domain, usr.User.ToString());
                    }
                    ProcessImportSetText(usr.User.UserName);
                }
            }

            foreach (ImportGroup grp in groups)
            {
                if (bgWorker.CancellationPending)
                {
                    break;
                }
                var newrole = new Role();
                newrole.RoleName = grp.GroupName;
                lstRoles.Add(newrole);
                ProcessImportSetText(grp.GroupName);
                foreach (ImportUser usr in grp.Users)
                {
                    if (bgWorker.CancellationPending)
                    {
                        break;
                    }
                    // A user met again in a later group is not re-added or re-prefixed, but still
                    // collects that group's role below.
                    if (!lstUsers.Contains(usr.User))
                    {
                        // fix for old interface Domain\\uname
                        lstUsers.Add(usr.User);
                        if (!string.IsNullOrWhiteSpace(domain) && !string.IsNullOrWhiteSpace(usr.User.UserName) &&
                        usr.User.UserName.IndexOfAny("\\/".ToCharArray()) == -1)
                        {
                            usr.User.UserName = string.Format("{0}\\{1}", domain, usr.User.ToString());
                        }
                        ProcessImportSetText(usr.User.UserName);
                    }
                    if (usr.User.Roles==null)
                    {
                        usr.User.Roles = new List<Role>();
                    }
                    // Contains relies on Role's equality; a fresh Role is created for each group,
                    // so this only skips a repeat within one group.
                    if (!usr.User.Roles.Contains(newrole))
                    {
                        usr.User.Roles.Add(newrole);
                    }
                }
            }

            return new UsersAndRoles(lstUsers, lstRoles);
        }

        /// <summary>
        /// Runs on the worker thread. Roles are written before users, so the roles exist when
        /// SetUserRole links each new user to them. Existing roles and users are matched by exact
        /// name against one snapshot read before each loop. A user already in the store is skipped
        /// completely, including its roles. Cancellation stops a loop, but records already written
        /// remain.
        /// </summary>
        private void Import2DB()
        {
            ProcessImportSetText(FormImportStrings.ProcessInitialize);
            ProcessImportSetText(FormImportStrings.ProcessReadData);

            UsersAndRoles usersAndRoles = makeUserAndRoles(m_lstNewImportUsers, m_lstNewImportGroups, m_LdapImportSettings.Domain);

            ProcessImportSetText(FormImportStrings.ProcessListData);          

            List<Role> dbRolesList = ArDalc.Instance.GetRoles();
            
            foreach (Role newRole in usersAndRoles.roles)
            {
                if (bgWorker.CancellationPending)
                {
                    break;
                }
                if (dbRolesList.Find(dbRole => (dbRole.RoleName == newRole.RoleName)) == null)
                {
                    ProcessImportSetText(newRole.RoleName);
                    ArDalc.Instance.SetRole(newRole);
                }
            }


            List<User> dbUsersList = ArDalc.Instance.GetUsers();
            
            foreach (User newUsr in usersAndRoles.users)
            {
                if (bgWorker.CancellationPending)
                {
                    break;
                }
                if (dbUsersList.Find(dbUsr => (dbUsr.UserName == newUsr.UserName)) == null)
                {
                    ProcessImportSetText(newUsr.UserName);
                    ArDalc.Instance.SetUser(newUsr);
                    ArDalc.Instance.SetUserRole(newUsr);
                }
            }
        }



        /// <summary>
        /// Worker body for the import. It has the same busy, progress and cancellation handling as
        /// ProcessSearchDoWork, and exceptions from the data layer arrive as e.Error.
        /// </summary>
        private void ProcessImportDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = ((BackgroundWorker)sender);

            Cursor curCursor = this.Cursor;
            FormThreadInvoke(() =>
            {
                OnBusy(true);
            });
            FormThreadInvoke(() =>
            {
                picbProcessImage.Image = Images.loading51;
            });
            FormThreadInvoke(() =>
            {
                panelProgress.Visible = true;
            });
            try
            {
                Import2DB();
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            finally
            {
                FormThreadInvoke(() =>
                {
                    OnBusy(false);
                });
                FormThreadInvoke(() =>
                {
                    picbProcessImage.Image = null;
                });
                worker.ReportProgress(100);
            }
        }

        private void ProcessImportChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// On success the to-import lists are cleared; they are bound to the right grid, which
        /// empties, and UpdateImportButton then disables Import. On error or cancellation the lists
        /// are kept, so the import can be retried.
        /// </summary>
        private void ProcessImportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgWorker.DoWork -= ProcessImportDoWork;
            bgWorker.RunWorkerCompleted -= ProcessImportCompleted;
            bgWorker.ProgressChanged -= ProcessImportChanged;

            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    ProcessImportSetText(string.Format(FormImportStrings.ProcessError, e.Error.Message));

                    Errors.LogError(Text, e.Error.Message, e.Error);
                    MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    m_lstNewImportGroups.Clear();
                    m_lstNewImportUsers.Clear();
                    UpdateImportButton();
                    ProcessImportSetText(FormImportStrings.ProcessSucceeded);
                }
            }
            else
            {
                ProcessImportSetText(FormImportStrings.ProcessCanceled);
            }
        }

        /// <summary>
        /// A click while another job runs is ignored, so only one job ever uses the shared worker's
        /// handlers.
        /// </summary>
        private void ProcessImportRun()
        {
            if (!bgWorker.IsBusy)
            {
                bgWorker.DoWork += ProcessImportDoWork;
                bgWorker.RunWorkerCompleted += ProcessImportCompleted;
                bgWorker.ProgressChanged += ProcessImportChanged;
                bgWorker.RunWorkerAsync();
            }
        }
        #endregion

        private void FormImportCredentionals_Load(object sender, EventArgs e)
        {
            UpdateImportButton();
            ProcessInitLdapUrlRun();
        }

        /// <summary>
        /// While a job runs the user must confirm closing. Yes requests cancellation, saves the
        /// settings and disables the form. It then pumps messages until the worker stops, so the
        /// completed handler and the queued UI updates run before the form goes away. No keeps the
        /// form open. When idle the settings are saved directly.
        /// </summary>
        private void FormImportCredentionals_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgWorker.IsBusy)
            {
                if (DialogResult.Yes == MessageBox.Show(this,FormImportStrings.ProcessCancelRequest,
                    Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question))
                {
                    bgWorker.CancelAsync();
                    UserProfileConfig.Instance.Save("ArGui.LdapImportSettings",
                        LdapImportSettings.Serialize(m_LdapImportSettings));
                    Enabled = false;
                    
                    while (bgWorker.IsBusy)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(5);
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                UserProfileConfig.Instance.Save("ArGui.LdapImportSettings",
                    LdapImportSettings.Serialize(m_LdapImportSettings));
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            ProcessSearchRun();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bgWorker.CancelAsync();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            ProcessImportRun();
        }

        /// <summary>
        /// Import is enabled only while the right grid has at least one row.
        /// </summary>
        private void UpdateImportButton()
        {       
            btnImport.Enabled = ultraGridNewUsers.Rows.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {         

            // Moves the selected result rows into the import grid; the Import state is recomputed
            // afterwards because the row count changed.
            UltraGridUtils.MoveRows(ultraGridLdapUsers, ultraGridNewUsers);
            UpdateImportButton();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            UltraGridUtils.MoveRows(ultraGridNewUsers,ultraGridLdapUsers);
            UpdateImportButton();
        }       
    }
}

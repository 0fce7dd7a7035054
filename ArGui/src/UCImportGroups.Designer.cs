using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ArGui.LdapImportUtils;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using NetUtils;

namespace ArGui
{
	public class UCImportGroups : UserControl, PageInterface
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridNewGroups;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridLdapGroups;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraLabel ulblDomainGroups;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraLabel ulblNewGroups;
        private UCBottomBorderedBar ucBottomBorderedBar1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelMemberStatus;
        private System.Windows.Forms.Label labelGroupStatus;

        private System.Collections.Hashtable m_ValuesTable;
        public System.Collections.Hashtable ValuesTable
        {
            get { return this.m_ValuesTable; }
            set { this.m_ValuesTable = value; }
        }

        #region PageInterface Members
        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;
        #endregion

        #region Declarations

        private LdapImportSettings m_LdapImportSettings = new LdapImportSettings();
        private BindingList<LdapGroupWrapper> m_lstLdapGroups = new BindingList<LdapGroupWrapper>();
        private BindingList<LdapGroupWrapper> m_lstNewGroups = new BindingList<LdapGroupWrapper>();

        private List<LdapUserWrapper> m_lstAllUsers = new List<LdapUserWrapper>();
        #endregion

        public UCImportGroups()
        {
            InitializeComponent();
        }

        #region LDAP


        private BindingList<LdapUserWrapper> fillMembers(System.DirectoryServices.DirectoryEntry de,
                                                         BindingList<LdapUserWrapper> lstUsers,
                                                         bool recursively=false, string pathParentGuid="")
		{
            if(m_FillMemberStart!=null)
                m_FillMemberStart(this, new FillMemberEventArgs( de.Name));

            var members = de.Invoke("Members", null);
            foreach (var member in (System.Collections.IEnumerable)members)
            {
                using (var entry = new System.DirectoryServices.DirectoryEntry(member))
                {
                    try
                    {
                        if (pathParentGuid.IndexOf(entry.Guid.ToString(), StringComparison.Ordinal) < 0)
                        {
                            if (recursively)
                            {
                                pathParentGuid = pathParentGuid + "/" + entry.Guid;
                                fillMembers(entry, lstUsers, recursively, pathParentGuid);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        
                    }

                    var groupUser = UCImportUsers.mkUserFromLdapDirEnt(entry);

                    if (groupUser == null)
                        continue;

                    var lGroupUser = m_lstAllUsers.Find((uwLst) => groupUser.User.Password == uwLst.User.Password);

                    if (lGroupUser == null) continue; //пользователь в группе, но не в списке выбранных пользователей
                    if (!lstUsers.Contains(lGroupUser))
                        lstUsers.Add(lGroupUser);
                }
            }

            if(m_FillMemberFinish!=null)
                m_FillMemberFinish(this, new FillMemberEventArgs(de.Name));

            return lstUsers;
            
        }

        private void ReadLdapGroups()
        {
            try
            {
                using (var de = new System.DirectoryServices.DirectoryEntry(m_LdapImportSettings.LdapUrl))
                {
                    using (var srch = new System.DirectoryServices.DirectorySearcher(de)
                        {
                            PageSize = LdapImportSettings.SearcherPageSize,
                            Filter = "(&(objectClass=group)(objectCategory=Group))",
                            Sort = new System.DirectoryServices.SortOption(LdapImportSettings.PropNameUser,
                                                                        System.DirectoryServices.SortDirection.Ascending),
                        })
                    {

                        var collection = srch.FindAll();
                        var cnt = collection.Count;
                        var i = 0;
                        foreach (System.DirectoryServices.SearchResult result in collection)
                        {
                            using (var entry = result.GetDirectoryEntry())
                            {
                                var percentProgress = Convert.ToInt16(100.0/cnt*++i);
                                if(m_readGroupStart!=null)
                                    m_readGroupStart(this,
                                        new ReadGroupEventArgs(entry.Name + "[" + i + ":" + cnt + "]", percentProgress));

                                if (entry.Properties[LdapImportSettings.PropNameUser].Value != null && entry.Properties[LdapImportSettings.PropNameUser][0] != null)
                                {
                                    var ldapGroupWrapper = new LdapGroupWrapper()
                                        {
                                            GroupName = entry.Properties[LdapImportSettings.PropNameUser][0].ToString(),
                                        };

                                    ldapGroupWrapper.Users = fillMembers(entry,
                                                                         ldapGroupWrapper.Users, true);

                                    m_lstLdapGroups.Add(ldapGroupWrapper);

                                    if (m_fillMemberWorker != null && m_fillMemberWorker.CancellationPending)
                                        break;
                                }
                                
                                if(m_readGroupFinish!=null)
                                    m_readGroupFinish(this,
                                        new ReadGroupEventArgs(entry.Name + "[" + i + ":" + cnt + "]", percentProgress));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorsHandling.Errors.LogError(NetUIResources.ResStringLoader.LoadString("Import_from_LDAP_info"), ex.Message, ex);
            }
        }

        private class FillMemberEventArgs : EventArgs
        {
            public readonly string MemberName;
            public readonly Exception Exception;

            public FillMemberEventArgs(string memberName, Exception exception=null)
            {
                MemberName = memberName;
                Exception = exception;
            }
            
        }
        private EventHandler<FillMemberEventArgs> m_FillMemberStart;
        private EventHandler<FillMemberEventArgs> m_FillMemberFinish;

        private class ReadGroupEventArgs : EventArgs
        {
            public readonly string GroupName;
            public readonly int PercentProgress;

            public ReadGroupEventArgs(string groupName, int percentProgress)
            {
                GroupName = groupName;
                PercentProgress = percentProgress;
            }

        }
        private EventHandler<ReadGroupEventArgs> m_readGroupStart;
        private EventHandler<ReadGroupEventArgs> m_readGroupFinish;
        private System.ComponentModel.BackgroundWorker m_fillMemberWorker;

        public void RefreshLdapGroups(bool setDataSources)
        {
            m_lstNewGroups = ValuesTable["groups"] as BindingList<LdapGroupWrapper>;
            m_lstLdapGroups = ValuesTable["ldap_groups"] as BindingList<LdapGroupWrapper>;
            if (m_lstLdapGroups != null && m_lstLdapGroups.Count == 0)
                ReadLdapGroups();
            if (setDataSources)
            {
                ultraGridLdapGroups.DataSource = m_lstLdapGroups;
                ultraGridNewGroups.DataSource = m_lstNewGroups;
            }
        }

        #endregion

        #region PageInterface

        public void ShowPage()
        {
            Visible = true;
            ultraGridLdapGroups.DataSource = null;
            ultraGridNewGroups.DataSource = null;
            
            if (m_fillMemberWorker != null)
            {
                m_fillMemberWorker.CancelAsync();
                while (m_fillMemberWorker.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                m_fillMemberWorker.Dispose();
                m_fillMemberWorker = null;
            }
            
            m_fillMemberWorker = new System.ComponentModel.BackgroundWorker()
                                {
                                    WorkerReportsProgress = true,
                                    WorkerSupportsCancellation = true,

                                };
            m_fillMemberWorker.DoWork += (s, e) =>
                {
                    m_readGroupStart += (sender, args) => m_fillMemberWorker.ReportProgress(args.PercentProgress, args.GroupName);
                    m_FillMemberStart += (sender, args) =>
                                         {
                                             var msg = args.MemberName;
                                             if (args.Exception != null)
                                                 msg += "(" + args.Exception.Message + ")";
                                             m_fillMemberWorker.ReportProgress(-1, msg);
                                         };
                    RefreshLdapGroups(false);
                    if (m_fillMemberWorker != null && m_fillMemberWorker.CancellationPending)
                        e.Cancel = true;
                };
            m_fillMemberWorker.RunWorkerCompleted += (s, e) =>
                {
                    labelGroupStatus.Text = "";
                    labelMemberStatus.Text = "";
                    OnIdle();
                    m_lstNewGroups = ValuesTable["groups"] as BindingList<LdapGroupWrapper>;
                    m_lstLdapGroups = ValuesTable["ldap_groups"] as BindingList<LdapGroupWrapper>;
                    
                    if (e.Cancelled)
                    {
                        if (m_lstNewGroups != null)
                            m_lstNewGroups.Clear();
                        if (m_lstLdapGroups != null)
                            m_lstLdapGroups.Clear();
                        return;
                    }

                    ultraGridLdapGroups.DataSource = m_lstLdapGroups;
                    ultraGridNewGroups.DataSource = m_lstNewGroups;
                };
            m_fillMemberWorker.ProgressChanged += (s, e) =>
                {
                    if (e.ProgressPercentage >= 0)
                    {
                        labelGroupStatus.Text = e.ProgressPercentage+"% ("+e.UserState+")";
                    }
                    else
                        labelMemberStatus.Text = " "+e.UserState+"...";
                };
            m_fillMemberWorker.RunWorkerAsync();
            OnBusy();
        }

        public void HidePage()
        {
            if (m_fillMemberWorker != null)
            {
                m_fillMemberWorker.CancelAsync();
            }
            Visible = false;
        }

        public bool NeedToShow()
        {

            m_LdapImportSettings = m_ValuesTable["settings"] as LdapImportSettings;
            m_lstAllUsers = m_ValuesTable["all_users"] as List<LdapUserWrapper>;

            return true;
        }

        public bool CheckInput()
        {
            return true;
        }

        public void Apply()
        {
            ValuesTable["groups"] = m_lstNewGroups;
            ValuesTable["ldap_groups"] = m_lstLdapGroups;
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

        #region Grid
        
        private void ultraGridLdapGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                UltraGridColumn column;
                int intvis = 0;

                column = e.Layout.Bands[0].Columns["GroupName"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCImportGroups_GroupName");
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.VisiblePosition = intvis++;
                column.Hidden = false;
                column.Width = 100;
                column.SortIndicator = SortIndicator.None;

            }

            if (e.Layout.Bands[1].Columns.Count > 0)
            {
                UltraGridColumn column;
                int intvis = 0;

                column = e.Layout.Bands[1].Columns["Name"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCUserRole_Name");
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.VisiblePosition = intvis++;
                column.Hidden = false;
                column.Width = 100;
                column.SortIndicator = SortIndicator.None;

            }
            UltraGridUtils.SetCommonLayoutSelected(e.Layout);

            e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;

            UltraGridUtils.InitIntelesence((UltraGrid)sender,
                new[] { "GroupName" },
                false);

            e.Layout.Bands[1].Override.SelectedRowAppearance.BackColor = Control.DefaultBackColor;
            e.Layout.Bands[1].Override.SelectedRowAppearance.ForeColor = Control.DefaultForeColor;
            e.Layout.Bands[1].Override.CellAppearance.BackColor = Control.DefaultBackColor;
            e.Layout.Bands[1].Override.CellAppearance.ForeColor = Control.DefaultForeColor;
        }

        #endregion

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridUtils.MoveRows(ultraGridLdapGroups, ultraGridNewGroups);
            }
            catch (Exception)
            {
                
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridUtils.MoveRows(ultraGridNewGroups, ultraGridLdapGroups);
            }
            catch (Exception)
            { }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCImportGroups));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.ultraGridNewGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGridLdapGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ulblDomainGroups = new Infragistics.Win.Misc.UltraLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ulblNewGroups = new Infragistics.Win.Misc.UltraLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelMemberStatus = new System.Windows.Forms.Label();
            this.labelGroupStatus = new System.Windows.Forms.Label();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridNewGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLdapGroups)).BeginInit();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Name = "panel1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // ultraGridNewGroups
            // 
            this.ultraGridNewGroups.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridNewGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridNewGroups.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridNewGroups.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridNewGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridNewGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridNewGroups.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridNewGroups.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            this.ultraGridNewGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridNewGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridNewGroups.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridNewGroups.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridNewGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridNewGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridNewGroups.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            resources.ApplyResources(this.ultraGridNewGroups, "ultraGridNewGroups");
            this.ultraGridNewGroups.Name = "ultraGridNewGroups";
            this.ultraGridNewGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridLdapGroups_InitializeLayout);
            // 
            // ultraGridLdapGroups
            // 
            this.ultraGridLdapGroups.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridLdapGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridLdapGroups.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridLdapGroups.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridLdapGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridLdapGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridLdapGroups.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridLdapGroups.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            this.ultraGridLdapGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridLdapGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridLdapGroups.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridLdapGroups.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridLdapGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridLdapGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridLdapGroups.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            resources.ApplyResources(this.ultraGridLdapGroups, "ultraGridLdapGroups");
            this.ultraGridLdapGroups.Name = "ultraGridLdapGroups";
            this.ultraGridLdapGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridLdapGroups_InitializeLayout);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.ultraGridLdapGroups);
            this.panel2.Controls.Add(this.ulblDomainGroups);
            this.panel2.Name = "panel2";
            // 
            // ulblDomainGroups
            // 
            resources.ApplyResources(this.ulblDomainGroups, "ulblDomainGroups");
            this.ulblDomainGroups.Name = "ulblDomainGroups";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.ultraGridNewGroups);
            this.panel3.Controls.Add(this.ulblNewGroups);
            this.panel3.Name = "panel3";
            // 
            // ulblNewGroups
            // 
            resources.ApplyResources(this.ulblNewGroups, "ulblNewGroups");
            this.ulblNewGroups.Name = "ulblNewGroups";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.labelMemberStatus);
            this.panel5.Controls.Add(this.labelGroupStatus);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // labelMemberStatus
            // 
            resources.ApplyResources(this.labelMemberStatus, "labelMemberStatus");
            this.labelMemberStatus.Name = "labelMemberStatus";
            // 
            // labelGroupStatus
            // 
            resources.ApplyResources(this.labelGroupStatus, "labelGroupStatus");
            this.labelGroupStatus.Name = "labelGroupStatus";
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // UCImportGroups
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.MinimumSize = new System.Drawing.Size(410, 347);
            this.Name = "UCImportGroups";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridNewGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLdapGroups)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Shows the last page of the LDAP import wizard: a read-only text listing the users and groups
 * chosen for import, then commits them. ShowPage builds that text from the "users" and "groups"
 * lists that earlier pages placed in the shared ValuesTable. Apply saves the "settings" entry to
 * the user profile and commits the lists on a BackgroundWorker. It keeps the caller waiting,
 * pumping messages, until the work ends or the parent form closes, and it raises OnBusyEvent and
 * OnIdleEvent around the work.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ArGui.LdapImportUtils;
using NetUtils;
using Infragistics.Win.UltraActivityIndicator;
using UserProfile;

namespace ArGui
{
    public partial class UCLdapImportReport : UserControl, PageInterface
    {
        #region PageInterface Members
        /// <summary>
        /// Shared wizard state, set by the host; makeSummary and Apply expect "users" and "groups"
        /// entries of the BindingList types used below, and Apply also expects "settings".
        /// </summary>
        private Hashtable m_ValuesTable = null;
        public Hashtable ValuesTable
        {
            get { return this.m_ValuesTable; }
            set { this.m_ValuesTable = value; }
        }

        public event NetUtils.OnBusyHandler OnBusyEvent;
        public event NetUtils.OnIdleHandler OnIdleEvent;

        public UCLdapImportReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds an indented listing of the import. For example, user "alice" plus group "staff"
        /// holding "bob" gives the users header, "    alice", a blank line, the groups header, "
        /// staff" and "        bob". When both lists are empty, nothing is appended, so a single
        /// "nothing to do" line is returned instead.
        /// </summary>
        private string makeSummary()
        {
            BindingList<LdapUserWrapper> lstNewUsers = m_ValuesTable["users"] as BindingList<LdapUserWrapper>;
            BindingList<LdapGroupWrapper> lstNewGroups = m_ValuesTable["groups"] as BindingList<LdapGroupWrapper>;

            StringBuilder buf = new StringBuilder();
            if (lstNewUsers.Count > 0)
            {
                buf.AppendFormat("{0}\r\n", NetUIResources.ResStringLoader.LoadString("UCLdapImportSummary_Users"));
                foreach (LdapUserWrapper user in lstNewUsers)
                {
                    buf.AppendFormat("    {0}\r\n", user.User.UserName);
                }
            }
            if (lstNewGroups.Count > 0)
            {
                // The blank line separates the group section from the user section above it.
                buf.AppendFormat("\r\n");
                buf.AppendFormat("{0}\r\n", NetUIResources.ResStringLoader.LoadString("UCLdapImportSummary_Groups"));
                foreach (LdapGroupWrapper group in lstNewGroups)
                {
                    buf.AppendFormat("    {0}\r\n", group.GroupName);
                    foreach (LdapUserWrapper user in group.Users)
                    {
                        buf.AppendFormat("        {0}\r\n", user.User.UserName);
                    }
                }
            }

            string output = buf.ToString();
            // A non-empty buffer means at least one list had items.
            if (output.Length > 0) return output;

            buf.AppendFormat("  {0}\r\n", NetUIResources.ResStringLoader.LoadString("UCLdapImportSummary_NothingToDo"));
            return buf.ToString();
        }

        public void ShowPage()
        {
            Visible = true;
            tbSummary.Text = makeSummary();
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            return true;
        }

        public bool CheckInput()
        {
            return true;
        }

        public void Apply()
        {
            BindingList<LdapUserWrapper> lstNewUsers = m_ValuesTable["users"] as BindingList<LdapUserWrapper>;
            BindingList<LdapGroupWrapper> lstNewGroups = m_ValuesTable["groups"] as BindingList<LdapGroupWrapper>;
            LdapImportSettings settings = m_ValuesTable["settings"] as LdapImportSettings;

            // Set either by the worker's completion handler or by the parent form closing; the
            // wait loop below stops on whichever happens first.
            bool completed = false;
            if (ParentForm != null)
            {
                ParentForm.Closed += delegate(object sender, EventArgs args)
                {
                    completed = true;
                };
            }

            BackgroundWorker task = new BackgroundWorker();
            task.WorkerSupportsCancellation = true;
            // Runs on the worker thread. It saves the settings under the same profile key that
            // UCLdapSettings loads in its constructor, then commits users and groups for the
            // domain that UCLdapSettings.Apply derived from the URL.
            task.DoWork += delegate(object sender, DoWorkEventArgs args)
            {
                UserProfileConfig.Instance.Save("ArGui.LdapImportSettings", LdapImportSettings.Serialize( settings ));
                ImportResultCommiter.Commit(lstNewUsers, lstNewGroups, settings.Domain);
            };
            // An exception thrown in DoWork arrives here in args.Error and is shown in a message
            // box, so it does not propagate out of Apply.
            task.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs args)
            {
                OnIdle();
                if (args.Error != null)
                {
                    MessageBox.Show(this, args.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                completed = true;
            };
            OnBusy();
            task.RunWorkerAsync();

            // A temporary label and activity indicator are docked at the bottom of panel1 while
            // the save runs.
            Label label = new Label();
            label.Text = ArGui.Properties.Resources.LdapImportSaving;
            label.Dock = DockStyle.Bottom;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            UltraActivityIndicator indicator = new UltraActivityIndicator();
            indicator.AnimationEnabled = true;
            indicator.Dock = DockStyle.Bottom;
            panel1.Controls.Add(label);
            panel1.Controls.Add(indicator);

            // Apply returns only once the loop ends, but DoEvents keeps messages flowing so that
            // the indicator animates and the completion handler and the Closed handler can run;
            // the 1 ms sleep yields between passes.
            while (completed == false)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }

            // The progress controls are removed so that the summary panel returns to its earlier
            // contents.
            panel1.Controls.Remove(indicator);
            panel1.Controls.Remove(label);
        }

        /// <summary>
        /// Called by Apply before the worker starts; OnIdle is called from the completion handler.
        /// </summary>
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

/*
 * Loads the start page settings from UserProfileConfig.Instance.StartPageOptions into the controls
 * and writes them back when the hosting form closes with DialogResult.OK. Load attaches to the
 * parent form's Closing event, so the control must already sit on a form when it loads. Changes to
 * start page visibility and to the feed source are logged as user actions before they are stored,
 * then the whole profile is saved.
 */
#region Using Directives

using System.Windows.Forms;
using System;
using System.ComponentModel;
using UserProfile;
using DomainModel;
using CallsFilterLib;
using EnumDescriptors;

#endregion

namespace OperatorUI
{
    public partial class UCStartPageOptions : UserControl
    {
        public UCStartPageOptions()
        {
            InitializeComponent();
        }

        #region Events
        private void UCStartPageOptions_Load(object sender, EventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // FindForm returns null when the control has no parent form, and the next line would
            // then throw.
            var form = FindForm();

            form.Closing += (Form_Closing);

            #region Backup

            chkIsStartPageVisible.Checked = UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible;
            txtRssUri.Text = UserProfileConfig.Instance.StartPageOptions.RssUri ?? string.Empty;
			// Setting Checked to true raises CheckedChanged, which disables the URI box; the
			// default state of false needs no handler because the box starts enabled.
			chkUseDefaultRss.Checked = UserProfileConfig.Instance.StartPageOptions.IsDefaultRss;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for stored values outside
            // 3–25 items or 3–10000 minutes.
            numRssMaxCount.Value = UserProfileConfig.Instance.StartPageOptions.RssMaxCount;
            numUpdatePeriod.Value = UserProfileConfig.Instance.StartPageOptions.UpdatePeriod;
			// The feed and SMTP groups can be edited only by administrators.
			groupBox2.Enabled = ArGui.ArManager.Instance.IsAdministrator;
			groupBox3.Enabled = ArGui.ArManager.Instance.IsAdministrator;
            #endregion Backup
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            var form = sender as Form;
            // Any other result leaves the profile untouched.
            if (form.DialogResult == DialogResult.OK)
            {
                #region Save

                if (UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible != chkIsStartPageVisible.Checked)
                {
                    DbLoggerAssistant.Write(EventType.UserAction, chkIsStartPageVisible.Checked ? MessageID.NetUIOptionsStartPageEnabled : MessageID.NetUIOptionsStartPageDisabled);
                    UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible = chkIsStartPageVisible.Checked;                    
                }
				if (!txtRssUri.Text.Equals(UserProfileConfig.Instance.StartPageOptions.RssUri ?? string.Empty))
				{
						if (!chkUseDefaultRss.Checked)
						{
							// The log entry gets the old URI, or "?" when blank, and the new one,
							// or "Default" when blank, but only while the default feed is off; the
							// URI is stored either way.
							DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIOptionsRssUriChange, string.IsNullOrWhiteSpace(UserProfileConfig.Instance.StartPageOptions.RssUri) ? "?" : UserProfileConfig.Instance.StartPageOptions.RssUri, string.IsNullOrWhiteSpace(txtRssUri.Text) ? "Default" : txtRssUri.Text);
						}
					UserProfileConfig.Instance.StartPageOptions.RssUri = txtRssUri.Text;
				}
				if (UserProfileConfig.Instance.StartPageOptions.IsDefaultRss != chkUseDefaultRss.Checked)
				{
					// Turning the default off logs "Default" as the old source and the typed URI,
					// or "?", as the new one; turning it on logs the reverse.
					if (!chkUseDefaultRss.Checked)
					{
						DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIOptionsRssUriChange, "Default", string.IsNullOrWhiteSpace(txtRssUri.Text) ? "?" : txtRssUri.Text);
					}
					else
					{
						DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIOptionsRssUriChange, UserProfileConfig.Instance.StartPageOptions.RssUri ?? "?", "Default");
					}
					UserProfileConfig.Instance.StartPageOptions.IsDefaultRss = chkUseDefaultRss.Checked;
				}

                // The counts are written without a change check, and Save persists every change
                // made above.
                UserProfileConfig.Instance.StartPageOptions.RssMaxCount = (int) numRssMaxCount.Value;
                UserProfileConfig.Instance.StartPageOptions.UpdatePeriod = (int) numUpdatePeriod.Value;
                UserProfileConfig.Instance.Save();
				#endregion Save
            }
        }
        #endregion Events

        #region Help Methods
        private void chIsRequiresAuthorization_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableCredentials(chIsRequiresAuthorization.Checked);
        }

        /// <summary>
        /// Turning authorization off also clears the user name and password.
        /// </summary>
        private void EnableDisableCredentials(bool _AreCredentialsEnabled)
        {
            if (_AreCredentialsEnabled)
            {
                gbAuth.Enabled = true;                
                return;
            }

            gbAuth.Enabled = false;
            txtUserName.Text = "";
            txtPassword.Text = "";
        }

		private void chkUseDefaultRss_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableDefaultRss(chkUseDefaultRss.Checked);
		}

		/// <summary>
		/// With the default feed on, the URI box is disabled but keeps its text, which is still
		/// compared and saved on OK.
		/// </summary>
		private void EnableDisableDefaultRss(bool _IsDefaultRssEnabled)
		{
			if (_IsDefaultRssEnabled)
			{
				txtRssUri.Enabled = false;
				return;
			}

			txtRssUri.Enabled = true;
		}

        #endregion Help Methods
    }
}

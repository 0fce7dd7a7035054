/*
 * Keeps the main window's saved layout consistent with the running build and applies the user's
 * access rights to toolbars, tabs and panes. On load, the stored version, edition and UI language
 * are compared with the current ones. The dock and toolbar layout is restored only if all three
 * match; otherwise the profile file is wiped. The current values are then written back, and the
 * rest of startup waits for the application's first idle moment. Toolbar handlers open the
 * settings, keyword-cleanup and options dialogs and push their results to every calls table, the
 * channel tree and the player. RightsChanged recomputes tool and tab states from the
 * access-restriction manager, then rebuilds the channel tree and refreshes the active view on the
 * UI thread. A shared flag, dontProcessAccessRestrictionEvents, lets
 * SetupAccessRestrictionStateButton change the restriction button without its handler reacting.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalc;
using Dalc.QM;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;

using Infragistics.Win.UltraWinToolbars;
using NetUIResources;
using OperatorUI.ChanneList;
using PlayerGUI;
using QMCommon;
using QMControlsWindowsFormsAdapter.Helpers;
using QMUI;
using RALMEFEN.Utils;
using UserProfile;
using ArGui;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using CallsFilterLib;
using MMiscLib;
using OperatorUI.OperatorList;
#endregion

namespace OperatorUI
{
    public partial class NetUIForm : Form
    {
        #region Main window event handlers

        /// <summary>
        /// Runs once when the form loads. It validates the saved profile, restores or clears the
        /// layout, records the current build identity, configures the player and VIP list,
        /// reselects the saved side tab, and hands the remaining startup to the idle handler.
        /// </summary>
        private void NetUIForm_Load(object sender, EventArgs e)
        {
            // Необходимо убедиться, что форма не инициализируется в design-mode (дизайнер ругается на конфигурационный файл)
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            // Starts as true; any one of the three checks below (version, edition, language) can
            // clear it, and a single mismatch is enough to discard the saved layout.
            bool verconfigMatched = true;
            string strClientVersion = UserProfileConfig.Instance.Load("ClientVersion") ?? string.Empty;
            string strCurrentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // An empty stored version, for example on first run or after the profile was wiped,
            // counts as a mismatch just like a different version string; the comparison ignores
            // case.
            if (string.IsNullOrWhiteSpace(strClientVersion) || !strClientVersion.Equals(strCurrentVersion,
                                                                                        StringComparison.
                                                                                            InvariantCultureIgnoreCase))
            {
                verconfigMatched = false;
                Log.Instance.Debug("[Operator.Config] Version mismatch - {0}(current) vs {1}(config)", strCurrentVersion,
                                   string.IsNullOrWhiteSpace(strClientVersion) ? "Unknown" : strClientVersion);
            }

            // The stored edition flag is compared with m_fullVersion, so switching between the
            // Full and Lite builds also invalidates the saved layout.
            bool savedFullVersion = UserProfileConfig.Instance.LoadBoolean("ClientIsFullVersion");
            
            if (savedFullVersion != m_fullVersion)
            {
                verconfigMatched = false;
                Log.Instance.Debug("[Operator.Config] Version type mismatch - {0}(current) vs {1}(config)",
                                   m_fullVersion ? "Full" : "Lite", savedFullVersion ? "Full" : "Lite");
            }

            string strClientLanguage = UserProfileConfig.Instance.Load("ClientLanguage") ?? string.Empty;
            // The two-letter code of the current UI culture, for example "ru". A stored "en" or an
            // empty stored value does not match it and triggers a reset.
            string strCurrentLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (!strClientLanguage.Equals(strCurrentLanguage, StringComparison.InvariantCultureIgnoreCase))
            {
                verconfigMatched = false;
                Log.Instance.Debug("[Operator.Config] Language mismatch - {0}(current) vs {1}(config)",
                                   strCurrentLanguage, strClientLanguage);
            }

            // This is read before the profile may be cleared below, so it holds the previous
            // session's value even when the file is then removed.
            m_playerVisible = UserProfileConfig.Instance.LoadBoolean("m_playerVisible");

            if (verconfigMatched)
            {
                Log.Instance.Debug("[Operator.Config] Loading operator config...");
                // The dock and toolbar layouts are restored under the "NetUI" key only when
                // version, edition and language all match.
                UserProfileConfig.Instance.Load(ultraDockManager1, "NetUI");
                UserProfileConfig.Instance.Load(ultraToolbarsManager1, "NetUI");
            }
            else
            {
                // Если раскладка не соответствует - затираем.
                Log.Instance.Debug("[Operator.Config] Removing config due to it's inconsistency...");
                // A failed removal is only logged as a warning; loading carries on with the
                // in-memory profile.
                if (UserProfileConfig.Instance.ClearAndRemoveFile())
                {
                    Log.Instance.Information("[Operator.Config] Config file(s) successfully removed");
                }
                else
                {
                    Log.Instance.Warning("[Operator.Config] Could not remove config file(s) !");
                }
            }

            // The current identity is saved after either branch, so the next start compares
            // against this run; Save() then persists these three values.
            UserProfileConfig.Instance.SaveBoolean("ClientIsFullVersion", m_fullVersion);
            UserProfileConfig.Instance.Save("ClientVersion", strCurrentVersion);
            UserProfileConfig.Instance.Save("ClientLanguage", strCurrentLanguage);
            UserProfileConfig.Instance.Save();

            // The player takes its recording-access protocol, host and SSL setting from the shared
            // RecordingAccess instance.
            ucPlayer1.IsFileAccessProtocol = RecordingAccess.Instance.IsFileAccessProtocol;
            ucPlayer1.RecordingAccessHost = RecordingAccess.Instance.RecordingAccessHost;
            ucPlayer1.RecordingAccessBySsl = RecordingAccess.Instance.RecordingAccessBySsl;

            VIPCommon.VIPList.Instance.StartAutoUpdate(60000);

            UltraTab tb = null;
            // If no side tab key equals the stored key, for example because the profile was just
            // cleared, the tab selection is left as the designer set it.
            string activeTabKey = UserProfileConfig.Instance.Load("ActiveUltraTabControlSbKey");
            foreach (UltraTab item in ultraTabControlSb.Tabs)
            {
                if (item.Key == activeTabKey)
                {
                    tb = item;
                    ultraTabControlSb.ActiveTab = tb;
                    ultraTabControlSb.SelectedTab = tb;
                    break;
                }
            }

            // The remaining startup runs from StartupApplicationOnIdle when the message loop first
            // goes idle, after the form has finished loading.
            Application.Idle += StartupApplicationOnIdle;
        }

        #endregion

        #region Toolbar handlers

        /// <summary>
        /// Выводит диалог каталогов путей сохранения/открытия файлов
        /// </summary>
        private void OnApplicationSettings()
        {
            FormApplicationSettings form = new FormApplicationSettings();
            form.ShowDialog(this);
        }

        /// <summary>
        /// Opens the keyword-cleanup dialog with the active table's filter and all filter presets.
        /// If the user confirms, the active table is refreshed.
        /// </summary>
        private void OnCleanKeywords()
        {
            CallsFilterState filterOption = null;
            // Both dates default to now and are replaced only when there is an active calls table
            // with auto-refresh off. In that case the table's calendar range is used instead.
            DateTime dateTo = DateTime.Now;
            DateTime dateFrom = DateTime.Now;

            var tab = ActiveCallsTable;
            if (tab != null)
            {
                filterOption = tab.Options.Filter;
                if (!tab.AutoRefreshEnabled)
                {
                    dateFrom = tab.Calendar_DateFrom();
                    dateTo = tab.Calendar_DateTo();    
                }
            }

            var frm = new FormClearKeywords
            {
                CurrentCallFilter = filterOption,
                DateFrom = dateFrom,
                DateTo = dateTo,
                FilterPresets = m_filterPresetManager.GetFilterPresets()
            };

            // There is nothing to refresh when no calls table was active, even if the dialog
            // returned OK.
            if (frm.ShowDialog() == DialogResult.OK && tab != null)
            {
                tab.OnRefresh();
            }
        }

        /// <summary>
        /// Shows the options dialog. On OK it saves the call labels, keeping any deleted label that
        /// calls still use unless the user agrees to remove it, then pushes the labels, options,
        /// journal size, audio devices, start page and player colours to the UI.
        /// </summary>
        private void OnOptions()
        {
            FormOptions frmOptions = new FormOptions();
            frmOptions.FullVersion = m_fullVersion;
            frmOptions.CallLabels = Dalc.CallLabelDALC.Instance.GetLabels();

            if (frmOptions.ShowDialog(this) == DialogResult.OK)
            {
                // This list is what gets saved; it starts as the dialog's labels and used labels
                // are added back to it below.
                List<Dalc.CallLabel> labelToUpdate = frmOptions.CallLabels.ToList();
                var labelsFromDb = Dalc.CallLabelDALC.Instance.GetLabels();
                // These are the labels in the database whose ID is absent from the dialog's list,
                // that is, the ones the user deleted. For example, database IDs {1,2,3} and dialog
                // IDs {1,3} give {2}.
                var proposedForRemoval = labelsFromDb.ExceptBy(frmOptions.CallLabels, _ => _.ID).ToList();

                foreach (var label in proposedForRemoval)
                {
                    // This filter matches calls tagged with the label's ID, so the query below can
                    // tell whether the label is in use.
                    var filterState = new CallsFilterState {CallLabel = new FilterText {Enabled = true, Text = label.ID.ToString()} };
                    // The XML arguments ask for the top row only, over a fixed wide date range
                    // plus the label filter values, so the query answers only whether any call at
                    // all carries the label.
                    string strConformity = "<Args>\r\n<row\r\n\tTop=\"1\"\r\n" +
                                                    String.Format("DateFrom = \"{0}\" DateTill = \"{1}\"",
                                                                                   "19800101 00:00:00",
                                                                                   "20800101 00:00:00") +
                                                    filterState.ToXmlValues() + 
                                                    "\r\n/>\r\n</Args>";

                    bool isColorUsed = Dalc.CallDALC.Instance.GetCallsWithXmlFilterEx(1, strConformity).Any();
                    // A used label is kept, by adding it back to the list, unless the user answers
                    // Yes. Unused labels are dropped without asking.
                    if (isColorUsed && MessageBox.Show(string.Format(Localization.NetUIForm_warningRemoveUsedColoredLabel, label.LocalizedName),
                                      ResStringLoader.LoadString("Warning"),
                                      MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        labelToUpdate.Add(label);
                    }
                }

                // The labels are saved from the list built above.
                Dalc.CallLabelDALC.Instance.UpdateLabels(labelToUpdate.ToArray());

                // The labels are read back from the database so that every calls table and the
                // channel tree get the same stored array.
                Dalc.CallLabel[] labels = Dalc.CallLabelDALC.Instance.GetLabels();

                foreach (var ctab in CallsTables)
                {
                    ctab.CallLabels = labels;
                }

                trwChannels.ColorLabels = labels;

                UserProfileConfig.Instance.Options = frmOptions._Options;

                UCCallsTable ut = ActiveCallsTable;
                if (ut != null)
                    ut.OnRefresh();

                // The option is stored in thousands; for example, a value of 5 gives a journal
                // limit of 5000 records.
                ucLogTable1.MaxCount = UserProfileConfig.Instance.Options.MaxJournalRecordsCountThousands * 1000;

                // The player's output devices follow the wave-device selection made in the dialog.
                ucPlayer1.WavDevices = frmOptions._Options.WavDevsOutput.SelWavDevs;


                // When the start page is enabled, its RSS count, address and update period are
                // re-applied. The page reloads at once only if it is the control currently shown.
                if (UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible)
                {
                    ultraTabControlCalls.Tabs["StartPage"].Visible = true;
                    ucStartPage.RssMaxCount = UserProfileConfig.Instance.StartPageOptions.RssMaxCount;
                    ucStartPage.RssUri = GetStartPageRssUri();
                    ucStartPage.UpdatePeriod = UserProfileConfig.Instance.StartPageOptions.UpdatePeriod;
                    var activeControl = GetActiveControl() as UCStartPage;
                    if (activeControl != null)
                    {
                        activeControl.UpdatePage();
                    }
                }
                else
                {
                    ultraTabControlCalls.Tabs["StartPage"].Visible = false;
                }

                // the page reads the stored colours in its Load (when first shown): a page never shown has none to save
                if (frmOptions.ucPlayerLabelsColors.Colors.Length > 0)
                    SavePlayerLabelColors(frmOptions.ucPlayerLabelsColors.Colors);
            }
        }

        /// <summary>
        /// Parses a text message. The first line is the command id, and each following line is
        /// "guid;timestamp". For example, "1" followed by one valid pair gives cmdid 1 and one
        /// dictionary entry.
        /// </summary>
        private Dictionary<Guid, long> Pars_VDCommand1(string message, out int cmdid)
        {
            // If the message is readable, int.TryParse always overwrites this value, with 0 on
            // failure; -1 remains only when an exception is thrown first, for example on a null
            // message.
            cmdid = -1;

            Dictionary<Guid, long> result = new Dictionary<Guid, long>();

            try
            {
                using (StringReader sr = new StringReader(message))
                {
                    //001
                    string line = sr.ReadLine();
                    int.TryParse(line, out cmdid);

                    //;id;timestamp 
                    line = sr.ReadLine();

                    // Parsing stops at the first empty or whitespace line or at the end of the
                    // text; any lines after a blank line are ignored.
                    while (!string.IsNullOrWhiteSpace(line))
                    {
                        Guid vid;
                        long timestamp;

                        string[] fields = line.Split(";".ToCharArray());
                        // Lines without exactly two fields, or with an invalid GUID or number, are
                        // skipped silently.
                        if (fields != null && fields.Length == 2 &&
                            Guid.TryParse(fields[0], out vid) &&
                            long.TryParse(fields[1], out timestamp))
                        {
                            // For a repeated GUID, the first timestamp wins.
                            if (!result.ContainsKey(vid)) result.Add(vid, timestamp);
                        }

                        line = sr.ReadLine();
                    }
                }
            }
            catch (Exception) 
            {
                // Any exception during parsing makes the whole result null rather than partial.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Handles a click on the access-restriction toggle by turning restriction on or off
        /// according to the button's new Checked state, then reloads the filter preset list.
        /// </summary>
        private void ProcessAccessRestrictionEnabled(ToolClickEventArgs e)
        {
            // The flag is set while SetupAccessRestrictionStateButton changes Checked from code,
            // so that change is not treated as a user action.
            if (dontProcessAccessRestrictionEvents)
            {
                return;
            }

            var accessRestrictionTool = (StateButtonTool)e.Tool;

            bool accessRestrictionEnabled = accessRestrictionTool.Checked;

            if (accessRestrictionEnabled)
            {
                EnableAccessRestriction(accessRestrictionTool);
            }
            else
            {
                DisableAccessRestriction(accessRestrictionTool);
            }

            // The preset list is refreshed after either branch.
            m_filterPresetManager.UpdateList(true);
        }


        /// <summary>
        /// Returns true only when access restriction is on, the user is an administrator, and a
        /// machine-wide registry key holds a value named "recordingwarning" in any letter case. If
        /// the key is missing, it returns false.
        /// </summary>
        private bool RecordingWarningExist()
        {
            if (ArManager.Instance.AccessRestrictionEnabled && ArManager.Instance.IsAdministrator)
            {
                var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Example Vendor\SmartLogger2\");
                if (regKey == null)
                    return false;
                var valueNames = regKey.GetValueNames();
                return valueNames.Any(valueName => valueName.ToLower() == "recordingwarning");
            }
            return false;
        }

        /// <summary>
        /// Re-applies the current user's rights to every right-dependent tool, tab and pane,
        /// updates the window title, and then on the UI thread resets monitoring, the player, the
        /// channel tree and the active view.
        /// </summary>
        private void RightsChanged()
        {
            if (ArManager.Instance.User != null)
            {
                if (ArManager.Instance.User.IsBlocked || !ArManager.Instance.User.IsActual)
                {
                    Log.Instance.Error("User {0} is blocked or not Actual!!! Close Application.", ArManager.Instance.User.UserName);
                    // Application.Exit only asks the message loops to close, so the rest of this
                    // method still runs for the blocked user.
                    Application.Exit();
                }
            }
            ToolBase tb;
            bool isAdmin = ArManager.Instance.IsAdministrator;
            // The QM installation and master-location checks are read once here and reused by the
            // QM-related tools and tabs below.
            bool isQmInstalled = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.IsQMInstalled();
            bool isQmMaster = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.IsQMMasterLocation();
            bool isFtrInstalled = SRSvcShared.SRDalc.IsFTRInstalled;

            tb = ultraToolbarsManager1.Tools["AccessRestrictionEnabled"];
            // Access restriction can be toggled only by an administrator and only when recordings
            // are accessed through the file-access protocol.
            tb.SharedProps.Enabled = isAdmin && RecordingAccess.Instance.IsFileAccessProtocol;

            tb = ultraToolbarsManager1.Tools["References"];
            tb.SharedProps.Enabled = isAdmin;

            tb = ultraToolbarsManager1.Tools["LDAPAssociate"];
            tb.SharedProps.Enabled = isAdmin;
            tb.SharedProps.Visible = true;

            tb = ultraToolbarsManager1.Tools["Operators"];
            tb.SharedProps.Enabled = isAdmin || ArManager.Instance.CanOperatorsEdit;

            tb = ultraToolbarsManager1.Tools["Applications"];
            tb.SharedProps.Enabled = isAdmin;

            tb = ultraToolbarsManager1.Tools["ManagePhoneList"];
            tb.SharedProps.Enabled = isAdmin;

            tb = ultraToolbarsManager1.Tools["BWLists"];
            tb.SharedProps.Enabled = isAdmin;


            // From here on, isAdmin is reassigned several times to different right combinations.
            // Each tool uses the most recent assignment above it, not administrator status.
            isAdmin = ArManager.Instance.AccessRestrictionEnabled;
            tb = ultraToolbarsManager1.Tools["AdministratorRights"];
            tb.SharedProps.Enabled = isAdmin;

            // security
            isAdmin = ArManager.Instance.AccessRestrictionEnabled && ArManager.Instance.IsAdministrator;
            tb = ultraToolbarsManager1.Tools["ArDepartaments"];
            tb.SharedProps.Enabled = isAdmin;
            // ShowInCustomizer follows the same condition, so a tool the user cannot use is also
            // hidden from toolbar customization.
            tb.SharedProps.ShowInCustomizer = isAdmin;

            isAdmin = ArManager.Instance.AccessRestrictionEnabled && (ArManager.Instance.IsAdministrator || ArManager.Instance.IsSecurityAdministrator);
            tb = ultraToolbarsManager1.Tools["ArUsers"];
            tb.SharedProps.Enabled = isAdmin;
            tb.SharedProps.ShowInCustomizer = isAdmin;

            tb = ultraToolbarsManager1.Tools["ArRoles"];
            tb.SharedProps.Enabled = isAdmin;
            tb.SharedProps.ShowInCustomizer = isAdmin;

            var tbs = ultraToolbarsManager1.Toolbars["Security"];
            tbs.ShowInToolbarList = isAdmin;

            isAdmin = ArManager.Instance.AccessRestrictionEnabled && (ArManager.Instance.CanCreateQMTask || ArManager.Instance.CanDeleteQMTask);

            tb = ultraToolbarsManager1.Tools["QMAnalyzerTasks"];
            // A single chained assignment makes the tool enabled and visible together, only when
            // QM is installed and the user can create or delete QM tasks.
            tb.SharedProps.Enabled = tb.SharedProps.Visible = (isAdmin && isQmInstalled);

            tb = ultraToolbarsManager1.Tools["CleanKeywords"];
            tb.SharedProps.Enabled = ArManager.Instance.CanCleanKeywords;

            isAdmin = ArManager.Instance.AccessRestrictionEnabled && ArManager.Instance.CanViewQMStatistic;

            tb = ultraToolbarsManager1.Tools["CreateReport"];
            tb.SharedProps.Visible = false;
            tb.SharedProps.Enabled = false;

            tb = ultraToolbarsManager1.Tools["ShowEventLog"];
            tb.SharedProps.Enabled = (ArManager.Instance.IsAdministrator || ArManager.Instance.IsSecurityAdministrator
                                      || ArManager.Instance.CanShowEventLog) && Program.DBLoggerEnabled;
            // The event log tab needs the right, an enabled database logger and the user's saved
            // preference to show the tab; the toolbar tool needs only the first two.
            ultraTabControlCalls.Tabs["EventLog"].Visible = (ArManager.Instance.IsAdministrator || ArManager.Instance.IsSecurityAdministrator
                                                             || ArManager.Instance.CanShowEventLog) && Program.DBLoggerEnabled && UserProfileConfig.Instance.IsEventLogVisible;

            tb = ultraToolbarsManager1.Tools["ShowOperatorAnalytic"];
            tb.SharedProps.Enabled = true;
            ultraTabControlCalls.Tabs["OperatorAnalytic"].Visible = true;

            // Here isAdmin means holding any of the four QM template rights; the QMEditor tab
            // below still uses this value.
            isAdmin = ArManager.Instance.CanDeleteQMTemplate || 
                        ArManager.Instance.CanPublishQMTemplate || 
                        ArManager.Instance.CanViewQMTemplateTask || 
                        ArManager.Instance.CanEditQMTemplateTask;
           
            tb = ultraToolbarsManager1.Tools["ShowQMTemplates"];
            // The tool is hidden if restriction is off, QM is missing or no template right is
            // held. Otherwise its visibility equals whether this is the QM master location.
            tb.SharedProps.Visible = !ArManager.Instance.AccessRestrictionEnabled ||
                                     !isQmInstalled ||
                                     !isAdmin ? 
                                     false : isQmMaster;

            tb = ultraToolbarsManager1.Tools["ShowVipsEditor"];
            tb.SharedProps.Visible = ArManager.Instance.CanWorkWithVipList;
            ultraTabControlCalls.Tabs["VIPEditor"].Visible = ArManager.Instance.CanWorkWithVipList && UserProfileConfig.Instance.IsVipEditorVisible;

            // The VIP editor is refreshed only once, the first time it is both visible and the
            // active tab; m_vipEditorInitialized prevents later repeats.
            if (!m_vipEditorInitialized && ultraTabControlCalls.Tabs["VIPEditor"].Visible && ultraTabControlCalls.ActiveTab is UltraTabVipEditor)
            {
                UltraTabVipEditor uc = ultraTabControlCalls.ActiveTab as UltraTabVipEditor;
                uc.Refresh();
                m_vipEditorInitialized = true;
            }

            tb = ultraToolbarsManager1.Tools["ShowOperatorsVideo"];
            tb.SharedProps.Visible = ArManager.Instance.CanWorkWithOperatorsVideo;
            ultraTabControlCalls.Tabs["OperatorsVideo"].Visible = ArManager.Instance.CanWorkWithOperatorsVideo && UserProfileConfig.Instance.IsOperatorsVideoVisible;

            // The same one-time refresh applies to the operators video tab, tracked by
            // m_operatorsVideoInitialized.
            if (!m_operatorsVideoInitialized && ultraTabControlCalls.Tabs["OperatorsVideo"].Visible && ultraTabControlCalls.ActiveTab is UltraTabOperatorsVideo)
            {
                UltraTabOperatorsVideo uc = ultraTabControlCalls.ActiveTab as UltraTabOperatorsVideo;
                uc.Refresh();
                m_operatorsVideoInitialized = true;
            }

            // This follows the same rule as ShowQMTemplates, with the user's saved QM editor
            // visibility preference added.
            ultraTabControlCalls.Tabs["QMEditor"].Visible = !ArManager.Instance.AccessRestrictionEnabled ||
                                                            !isQmInstalled ||
                                                            !isAdmin ||
                                                            !UserProfileConfig.Instance.IsQMEditorVisible ? 
                                                            false : isQmMaster;

            tb = ultraToolbarsManager1.Tools["ShowReports"];
            // Reports are offered only under access restriction, with browse rights, and when at
            // least one report exists.
            tb.SharedProps.Visible = ArManager.Instance.AccessRestrictionEnabled && ArManager.Instance.CanBrowseReports && ReportsBrowserPlugin.UltraTabReportsBrowser.ReportsCount() > 0;

            ultraToolbarsManager1.Tools["ShowKaraoke"].SharedProps.Visible = isFtrInstalled;
            if (!isFtrInstalled)
            {
                // Without the FTR component, the karaoke pane is closed as well as having its tool
                // hidden.
                ultraDockManager1.ControlPanes["Karaoke"].Close();
            }

            string[] disableToolKeys = { 
                "RefreshStationsChannelsList", 
                "SbBringActiveOnTop", 
                "ActivateStationGroupMode", 
                "GroupExpandAll", 
                "GroupCollapseAll",
                "ManagePhoneList",
                "ChannelsTabEnabled",
                "SbChannelsGroupMode"
            };

            // Keys missing from the toolbar are skipped. Each remaining tool's Enabled, Visible
            // and ShowInCustomizer are all set to its current Enabled AND m_fullVersion. For
            // example, ManagePhoneList, which was enabled above only for administrators, stays
            // visible in the Full version only for them and is hidden in Lite.
            foreach (string toolKey in disableToolKeys.Where(toolKey => ultraToolbarsManager1.Tools.Exists(toolKey)))
            {
                ultraToolbarsManager1.Tools[toolKey].SharedProps.Enabled
                    = ultraToolbarsManager1.Tools[toolKey].SharedProps.Visible
                    = ultraToolbarsManager1.Tools[toolKey].SharedProps.ShowInCustomizer
                    = ultraToolbarsManager1.Tools[toolKey].SharedProps.Enabled && m_fullVersion;
            }
           
            ultraToolbarsManager1.Tools["Restart"].SharedProps.Enabled = ArManager.Instance.AccessRestrictionEnabled;

            foreach (UltraTab sbTab in ultraTabControlSb.Tabs)
            {
                // Side panel tabs can never be closed by the user.
                sbTab.AllowClosing = Infragistics.Win.DefaultableBoolean.False;
            }

            // The window title is the localized base title, followed by " - " and the user name
            // when a user is logged in.
            this.InvokeSafe(() => Text = ArManager.Instance.User != null
                ? string.Format("{0} - {1}", localResources.GetString("$this.Text"), ArManager.Instance.User.UserName)
                : localResources.GetString("$this.Text"));

            // UI-thread block. It stops channel monitoring in the Full version, stops the player,
            // rebuilds the channel tree, refreshes the active table or log, and passes QM rights
            // and the user name to the QM editor tab.
            this.InvokeSafe(() =>
            {
                // kill channel
                if (m_channelManager != null && m_fullVersion)
                {
                    m_channelManager.StopMonitoring();
                    ucOperatorList1.DisableMonitoring();
                }
                StopClosePlayer();

                // Первоначальная инициализация списка каналов
                {
                    // Посылаем имитацию щелчка по кнопке "Обновить"
                    // так как при изменении прав доступа все дерево каналов инициализируется заново
                    var tool = ultraToolbarsManager1.Tools["RefreshStationsChannelsList"];
                    // A click on the refresh tool is simulated because the whole channel tree must
                    // be rebuilt for the new rights.
                    ultraToolbarsManager1_ToolClick(ultraToolbarsManager1, new ToolClickEventArgs(tool, null));
                }

                // Обновляем активную вкладку
                var activeControl = GetActiveControl();
                if (activeControl is UCCallsTable)
                {
                    UCCallsTable t = activeControl as UCCallsTable;
                    t.OnRefresh();
                }
                else if (activeControl is UCLogTable)
                {
                    Log.Instance.Information("UCLOG GetActiveControl");
                    UCLogTable t = GetActiveControl() as UCLogTable;
                    t.OnRefresh();
                }
                UltraTabQMEditor tabQM = ultraTabControlCalls.Tabs.OfType<UltraTabQMEditor>().FirstOrDefault();
                // The flags are combined; for example, the publish and delete rights without edit
                // give Publish | Delete.
                var rights = QMRights.None;
                if (tabQM != null)
                {
                    if (ArManager.Instance.CanPublishQMTemplate)
                        rights |= QMRights.Publish;
                    if (ArManager.Instance.CanEditQMTemplateTask)
                        rights |= QMRights.Edit;
                    if (ArManager.Instance.CanDeleteQMTemplate)
                        rights |= QMRights.Delete;
                    tabQM.UserRights = rights;
                }
                // The task viewer in every calls table depends on QM being installed and on the
                // right to view QM template tasks.
                var isTaskViewerEnabled = isQmInstalled && ArManager.Instance.CanViewQMTemplateTask;
                foreach (var tab in CallsTables)
                {
                    tab.TaskViewerEnabled = isTaskViewerEnabled;
                }
                
                // The name falls back to the Windows-authorized user and stays null if neither
                // user exists. It is applied only when a QM editor tab exists.
                string userName = null;
                if (ArManager.Instance.User != null)
                {
                    userName = ArManager.Instance.User.UserName;
                }
                else if (ArManager.Instance.WindowsAuthorizationUser != null)
                {
                    userName = ArManager.Instance.WindowsAuthorizationUser.UserName;
                }
                if (tabQM != null)
                {
                    tabQM.UserName = userName;
                }
            });
        }

        #endregion
        #region Additional functions

        /// <summary>
        /// Сохранить цвета меток для плеера
        /// </summary>
        private void SavePlayerLabelColors(Color[] _colors)
        {
            for (int i = 0; i < _colors.Length; i++)
            {
                PlayerLabelHelper.PlayerLabelColors[i] = _colors[i];
            }
            try
            {
            // Each colour is stored as its 32-bit ARGB value so it can be serialized and rebuilt
            // exactly.
            int[] serializedColors = _colors.Select(c => c.ToArgb()).ToArray();
            string strPlayerLabelcolors = RALMEFEN.Utils.XmlTools.Serialize(serializedColors);
            ConstantsDalc.SetConstant("NetUI.PlayerColors", strPlayerLabelcolors);
        }
            catch(Exception ex)
        {
                // A storage or serialization failure is only logged, and the in-memory colours set
                // above stay in effect.
                Log.Instance.Exception(ex).Error("NetUIForm.SavePlayerLabelColors");
            }
        }


        /// <summary>
        /// Syncs a pane's toolbar toggle with whether the pane is open. For example, a closed
        /// "Player" pane unchecks PlayerTabEnabled. Unknown keys, missing panes or tools that are
        /// not state buttons leave everything unchanged.
        /// </summary>
        private void SetPanelMenuButtonState(string _panelKey)
        {
            string toolKey = null;
            switch (_panelKey)
            {
                case "Sb":
                    toolKey = "ChannelsTabEnabled";
                    break;
                case "Db":
                    toolKey = "DbTabEnabled";
                    break;
                case "Player":
                    toolKey = "PlayerTabEnabled";
                    break;
                case "Karaoke":
                    toolKey = "ShowKaraoke";
                    break;
            }

            if (!string.IsNullOrEmpty(toolKey))
            {
                DockableControlPane pane = null;
                StateButtonTool tool = null;

                if (ultraDockManager1.ControlPanes.Exists(_panelKey))
                {
                    pane = ultraDockManager1.ControlPanes[_panelKey];
                }

                if (ultraToolbarsManager1.Tools.Exists(toolKey))
                {
                    tool = ultraToolbarsManager1.Tools[toolKey] as StateButtonTool;
                }

                if (pane != null && tool != null)
                {
                    tool.Checked = !pane.Closed;
                }
            }
        }

        private void SetupAccessRestrictionStateButton(StateButtonTool restriction)
        {
            // The flag is raised around the programmatic Checked change so
            // ProcessAccessRestrictionEnabled returns at once instead of enabling or disabling
            // restriction again.
            dontProcessAccessRestrictionEvents = true;
            restriction.Checked = ArManager.Instance.AccessRestrictionEnabled;
            dontProcessAccessRestrictionEvents = false;
            Log.Instance.Debug("NetUIForm.SetupAccessRestrictionStateButton():  complete");
        }
       #endregion
    }
}

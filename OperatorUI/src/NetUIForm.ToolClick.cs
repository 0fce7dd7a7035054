/*
 * Dispatches clicks from the main form's Infragistics toolbars manager by switching on the clicked
 * tool's key and forwarding each one to the form's dock panes, tab pages, player, channel tree,
 * call tables or a modal dialog. State-button tools pass their Checked value on: panes are shown
 * or closed, tab visibility is stored in the shared UserProfileConfig singleton, and grouping or
 * card modes are switched. Administrative entries are gated through the ArManager singleton, which
 * checks whether access restriction is on and which role the current user holds, before any dialog
 * opens. Filter presets go through m_filterPresetManager. An exception that escapes any branch is
 * logged and shown to the user by the single outer catch.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

using ArGui;
using Dalc;
using Dalc.QM;
using EnumDescriptors;
using ErrorsHandling;
using MediaUtils;
using NetUIResources;
using QMCommon;
using QMUI;
using ScoreCardUI;

using DomainModel;
using System.Threading;
using CallsFilterLib;
using PropertyGridUtils;
using Bubblebreaker;

namespace OperatorUI
{
    /// <summary>
    /// Основная форма User Interface приложения SmartLogger
    /// </summary>
    public partial class NetUIForm : Form
    {
        /// <summary>
        /// Runs for a tool click on the main toolbars manager and reads only e.Tool: its Key picks
        /// the branch, and state tools are cast to StateButtonTool to read Checked. No code follows
        /// the switch, so an early return and a break both end the handler in the same way.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Covers the whole dispatch so that a failure in any branch is reported through
            // Errors.LogAndShow under the user-interface module and does not escape the event
            // handler. This includes failed casts, missing panes or tabs, and dialog errors.
            try
            {
                // Keys are compared exactly and with case sensitivity. A key that matches no case
                // falls through to the default branch, where only filter preset keys have any
                // effect.
                switch (e.Tool.Key)
                {
                    case "AccessRestrictionEnabled":
                        // Access restriction is processed first, so the recording-warning button
                        // is added only after that state has been updated.
                        ProcessAccessRestrictionEnabled(e);
                        
                        // The recording-warning tool is added only when a warning exists. If
                        // adding it fails, the failure is ignored and the click still completes.
                        if (RecordingWarningExist())
                        {
                            try {   
                                AddRecordingWarningButtonTool();
                            } catch(Exception){//свойство в ToolBase.InstanceProps не найдено
                             
                            }
                        }
                        break;

                    case "ApplicationSettings":
                        OnApplicationSettings();
                        break;
                    // Refresh runs in two stages. First the call labels are reloaded and given to
                    // every calls table and to the channel tree. Then only the view in the active
                    // tab is refreshed.
                    case "UltraToolbarCallsMainExt_Refresh":
                        {
                            try
                            {
                                // The labels are fetched once, and the same array is shared by all
                                // the tables and the tree, so they all show the same label set.
                                CallLabel[] labels = CallLabelDALC.Instance.GetLabels();
                                foreach (var table in CallsTables)
                                {
                                    table.CallLabels = labels;
                                }
                                trwChannels.ColorLabels = labels;
                            }
                            #region Exception Handling
                            catch (Exception ex)
                            {
                                // A failure to load labels is only logged. The active view below
                                // is refreshed anyway, using the labels it already had.
                                RALMEFEN.Utils.Log.Instance.Exception(ex).Error("Exception occured");
                            }
                            #endregion

                            // The tab types are tested in a fixed order: QM editor, VIP editor,
                            // analytics, operators video. Only when the active tab is none of
                            // these does the active control decide what gets refreshed.
                            var tab = GetActiveTab();

                            if (tab is UltraTabQMEditor)
                            {
                                var activeTab = tab as UltraTabQMEditor;
                                activeTab.Refresh();
                            }
                            else
                                if (tab is UltraTabVipEditor)
                                {
                                    var activeTab = tab as UltraTabVipEditor;
                                    activeTab.Refresh();
                                }
                                else
                                    if (tab is UltraTabAnalytics)
                                    {
                                        var activeTab = tab as UltraTabAnalytics;
                                        activeTab.Refresh();
                                    }
                                    else
                                        if (tab is UltraTabOperatorsVideo)
                                        {
                                            var video = tab as UltraTabOperatorsVideo;
                                            video.Refresh();
                                            // The operators video tab needs both calls: Refresh
                                            // first, then Reload.
                                            video.Reload();
                                        }
                                        else
                                        {
                                            // Only a calls table or a log table is refreshed here.
                                            // Any other active control gets the new labels from
                                            // the first stage but no further refresh.
                                            var ctrl = GetActiveControl();
                                            if (ctrl is UCCallsTable)
                                            {
                                                var callsTable = ctrl as UCCallsTable;
                                                callsTable.OnRefresh();
                                            }
                                            else
                                                if (ctrl is UCLogTable)
                                                {
                                                    var logCtrl = GetActiveControl() as UCLogTable;
                                                    logCtrl.OnRefresh();
                                                }
                                        }
                            break;
                        }
                    // This is the toolbar filter button. The menu entry FilterListMenu below does
                    // the same thing: it opens the filter on the active calls table.
                    case "UltraToolbarCallsMainExt_Filter":
                        UCCallsTable filterTable = GetActiveControl() as UCCallsTable;
                        // Показываем фильтры только для таблицы звонков
                        if (filterTable == null)
                            break;
                        filterTable.OnFilter();
                        // The filter button image is updated after the filter dialog has run, so
                        // the button reflects whether a filter is now active.
                        UpdateFilterImage();
                        break;

                    case "FindRecording":
                        // This uses the ActiveCallsTable property rather than GetActiveControl.
                        // When it returns null, the click does nothing.
                        var currentTable = ActiveCallsTable;
                        if (currentTable == null)
                            break;

                        currentTable.OnFindRecording();

                        break;

                    // The main and AU toolbars each have their own Cards button, and both behave
                    // the same way. The button's checked state switches card display on the active
                    // calls table.
                    case "UltraToolbarCallsMainExt_Cards":
                        {
                            // The direct cast assumes this key always belongs to a
                            // StateButtonTool. Any other tool type would raise an exception, which
                            // the outer catch reports.
                            StateButtonTool tool = (StateButtonTool)e.Tool;
                            // Показываем карточки только для таблицы звонков
                            UCCallsTable callsTable = ActiveCallsTable;
                            if (callsTable == null) break;
                            callsTable.OnCards(tool.Checked);
                            break;
                        }

                    case "UltraToolbarCallsAUExt_Cards":
                        {
                            StateButtonTool tool = (StateButtonTool)e.Tool;
                            // Показываем карточки только для таблицы звонков
                            UCCallsTable callsTable = ActiveCallsTable;
                            if (callsTable == null) break;
                            callsTable.OnCards(tool.Checked);
                            break;
                        }

                    // Auto-update follows the toggle state and applies only to the active calls
                    // table. If no calls table is active, the click is ignored.
                    case "UltraToolbarCallsAUExt_AutoUpdate":
                        {
                            StateButtonTool tool = (StateButtonTool)e.Tool;
                            // Автообновление только для таблицы звонков
                            UCCallsTable callsTable = ActiveCallsTable;
                            if (callsTable == null) break;
                            callsTable.OnAutoUpdate(tool.Checked);
                            break;
                        }

                    // Only the player control is hidden here. The Player dock pane is handled
                    // separately under PlayerTabEnabled.
                    case "HidePlayerWindow":
                        ucPlayer1.Hide();
                        break;

                    // Реализовать обновление списков станций, каналов и операторов в qm-базе по кнопке "F5"
                    // Использую для этого кнопку обновления списка станций да станциями/каналами и кнопку обновления списка операторов
                    case "RefreshStationsChannelsList":
                        trwChannels.OnRefresh();
                        ucOperatorList1.OnRefresh();
                        break;

                    // The toggle's checked state is copied directly into the channel tree's option
                    // that brings the active item to the top.
                    case "SbBringActiveOnTop":
                        trwChannels.BringActiveOnTop = (e.Tool as StateButtonTool).Checked;
                        break;

                    // Administrator rights can be requested only when access restriction is
                    // enabled. Otherwise a warning is shown and nothing else happens.
                    case "AdministratorRights":
                       if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        else if (!ArManager.Instance.Lock(false, this))
                        {
                            // When ArManager.Lock(false, this) returns false, the main form closes
                            // rather than staying open with the current rights.
                            Close();
                        }
                        break;
                    case "Exit":
                        Close();
                        break;

                    case "Restart":
                        // The restart flag must be set before Close, because Close runs the form's
                        // closing sequence, and the flag has to be true by then.
                        RestartSystem = true;
                        Close();
                        break;

                    case "AboutProgram":
                        Program.DisplayAboutWindow(this);
                        break;

                    // Each pane toggle maps a checked tool to Show and an unchecked tool to Close
                    // on the dock pane with the given key: Sb here, then Db, Player and Karaoke
                    // below. A missing pane key would make the cast yield null, and the outer
                    // catch would report the resulting failure.
                    case "ChannelsTabEnabled":
                        if ((e.Tool as StateButtonTool).Checked)
                            (ultraDockManager1.ControlPanes["Sb"]as DockablePaneBase).Show();
                        else
                            (ultraDockManager1.ControlPanes["Sb"] as DockablePaneBase).Close();
                        break;

                    case "DbTabEnabled":
                        if ((e.Tool as StateButtonTool).Checked)
                            (ultraDockManager1.ControlPanes["Db"] as DockablePaneBase).Show();
                        else
                            (ultraDockManager1.ControlPanes["Db"] as DockablePaneBase).Close();
                        break;

                    case "PlayerTabEnabled":
                        if ((e.Tool as StateButtonTool).Checked)
                            (ultraDockManager1.ControlPanes["Player"] as DockablePaneBase).Show();
                        else
                            (ultraDockManager1.ControlPanes["Player"] as DockablePaneBase).Close();
                        break;

                    // Player Menu
                    case "PlayerPlayPause":
                        // The player menu entries only forward to the matching methods on the
                        // player control. No state is kept here.
                        ucPlayer1.OnPlay();
                        break;
                    case "PlayerStop":
                        ucPlayer1.OnStop();
                        break;
                    case "PlayerNext":
                        ucPlayer1.OnNext();
                        break;
                    case "PlayerPrevious":
                        ucPlayer1.OnPrevious();
                        break;
                    case "PlayerSettings":
                        ucPlayer1.OnSettings();
                        break;
                    // Help Menu
                    case "ShowHelp":
                        Program.DisplayManual();
                        break;
                    case "EventViewer":
                        try
                        {
                            // The system event viewer is started by its program name. If the
                            // process cannot be started, a localized error message is shown
                            // instead of the generic error report.
                            System.Diagnostics.Process.Start("eventvwr");
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(ResStringLoader.LoadString("ShowEventViewerFailed"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;

                    // Settings Menu
                    case "Options":
                        OnOptions();
                        break;

                    // The administrator check applies only when access restriction is enabled.
                    // With restriction off, any user can open the phone list editor.
                    case "ManagePhoneList":
                        if (ArManager.Instance.AccessRestrictionEnabled && !ArManager.Instance.IsAdministrator)
                        {
                            Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                            return;
                        }
                        try
                        {
                            var wnd = new FormSourcesEditor();
                            // A confirmation warning is shown only when the editor closes with OK.
                            // Errors from creating or saving in the editor are logged and shown
                            // under their own resource key.
                            if (wnd.ShowDialog() == DialogResult.OK)
                            {
                                Warnings.ShowWarning("NetUIFormFormPhoneListManagerChanged", this);
                            }
                        }
                        catch (Exception ex)
                        {
                            Errors.LogAndShow("FormPhoneListManagerSaveError", ex);
                        }
                        break;

                    // This has the same gate as ManagePhoneList, but a denial is shown through a
                    // localized MessageBox rather than through Warnings.
                    case "BWLists":
                        if (ArManager.Instance.AccessRestrictionEnabled && !ArManager.Instance.IsAdministrator)
                        {
                            MessageBox.Show(ResStringLoader.LoadString("NetUIFormUserShouldBeAdministrator"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        BWListEx bw = new BWListEx();
                        bw.ShowDialog(this);
                        break;

                    case "Operators":
                        // Besides administrators, a user with CanOperatorsEdit may open the
                        // operator groups dialog. With access restriction off, the dialog always
                        // opens.
                        if (ArManager.Instance.AccessRestrictionEnabled && !ArManager.Instance.IsAdministrator && !ArManager.Instance.CanOperatorsEdit)
                        {
                            MessageBox.Show(ResStringLoader.LoadString("NetUIFormUserShouldBeAdministrator"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Открыть окно OperatorGroup
                        FormOperatorGroup operatorGroupForm = new FormOperatorGroup();
                        // Whatever the dialog returns, the handler ends here. Neither the OK path
                        // nor the other paths does any further work in this method.
                        if (operatorGroupForm.ShowDialog(this) != DialogResult.OK)
                            return;
                        break;

                    // The application groups dialog uses the same administrator gate as the black
                    // and white lists, and the dialog result has no effect either way.
                    case "Applications":
                        if (ArManager.Instance.AccessRestrictionEnabled && !ArManager.Instance.IsAdministrator)
                        {
                            MessageBox.Show(ResStringLoader.LoadString("NetUIFormUserShouldBeAdministrator"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        FormApplicationGroup applicationGroupForm = new FormApplicationGroup();
                        if (applicationGroupForm.ShowDialog(this) != DialogResult.OK)
                            return;
                        break;

                    // The toggle switches the channel tree between grouping by group and the
                    // default layout. The next case does the same for grouping by station.
                    case "SbActivateGroupMode":
                        {
                            var stb = (StateButtonTool)e.Tool;
                            trwChannels.GroupByGroup = stb.Checked;
                            break;
                        }
                    case "SbActivateStationGroupMode":
                        {
                            var stb = (StateButtonTool)e.Tool;
                            trwChannels.GroupByStation = stb.Checked;
                            break;
                        }
                    // Expand all and collapse all act only on the channel tree, not on the
                    // operator list.
                    case "GroupExpandAll":
                        trwChannels.ExpandAll();
                        break;

                    case "SwitchUser":
                        SwitchUser();
                        break;

                    case "GroupCollapseAll":
                        trwChannels.CollapseAll();
                        break;

                    // The tab toggles that follow share one order of steps. The profile flag is
                    // stored first. Then AfterToolManagerTabsClick receives the negated Checked
                    // value and the tab key. Last, the tab's Visible property is set.
                    case "ShowStartPage":
                        {
                                var tool = (StateButtonTool)e.Tool;
                                var eventTyp = EventType.Info;
                                // Only the start page toggle writes an info event to the database
                                // log. The message ID depends on whether the page is being enabled
                                // or disabled.
                                var eventMessageId = tool.Checked ? MessageID.NetUIOptionsStartPageEnabled : MessageID.NetUIOptionsStartPageDisabled;
								DbLoggerAssistant.Write(eventTyp, eventMessageId);
                                UserProfile.UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible = tool.Checked;
                                var tab = ultraTabControlCalls.Tabs["StartPage"];

                                // AfterToolManagerTabsClick is called while the tab still has its
                                // old visibility. Its first argument is true when the page is
                                // being turned off.
                                AfterToolManagerTabsClick(!tool.Checked, tab.Key);

                                if (UserProfile.UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible)
                                {
                                    tab.Visible = true;
                                    // The start page content is refreshed only if the start page
                                    // is the active control after it has been made visible.
                                    // Otherwise it is left until later.
                                    var startPage = GetActiveControl() as UCStartPage;
                                    if (startPage != null)
                                        startPage.UpdatePage();
                                }
                                else
                                {
                                    tab.Visible = false;
                                }
                                break;
                            }
                    // The Dashboard, EventLog, VIPEditor and ReportsBrowser toggles follow the
                    // same pattern. Each tab's visibility is read back from the profile flag that
                    // was just written, so the stored setting and the visible state stay in step.
                    case "ShowDashboard":
                        {
                            var toolShowDashBoard = (StateButtonTool)e.Tool;
                            UserProfile.UserProfileConfig.Instance.IsDashboardVisible = toolShowDashBoard.Checked;
                            var tab = ultraTabControlCalls.Tabs["Dashboard"];

                            AfterToolManagerTabsClick(!toolShowDashBoard.Checked, tab.Key);
                            
                            tab.Visible = UserProfile.UserProfileConfig.Instance.IsDashboardVisible;
                            break;
                        }
                    case "ShowEventLog":
                        {
                            var toolShowEventLog = (StateButtonTool)e.Tool;
                            UserProfile.UserProfileConfig.Instance.IsEventLogVisible = toolShowEventLog.Checked;
                            var tab = ultraTabControlCalls.Tabs["EventLog"];

                            AfterToolManagerTabsClick(!toolShowEventLog.Checked, tab.Key);
                            
                            tab.Visible = UserProfile.UserProfileConfig.Instance.IsEventLogVisible;
                            break;
                        }

                    // The Karaoke pane is toggled like the other panes, but its profile setting is
                    // not stored here.
                    case "ShowKaraoke":
                        if ((e.Tool as StateButtonTool).Checked)
                            ((DockablePaneBase)ultraDockManager1.ControlPanes["Karaoke"]).Show();
                        else                   
                            (ultraDockManager1.ControlPanes["Karaoke"] as DockablePaneBase).Close();
                        break;

                    case "ShowQMTemplates":
                        {
                            var toolShowQMTemplates = (StateButtonTool)e.Tool;
                            var config = UserProfile.UserProfileConfig.Instance;
                            // The QM editor becomes visible only when the tool is checked and this
                            // location is the QM master. For example, a checked tool at a
                            // non-master location stores false and hides the tab.
                            var isQMEditorVisible = toolShowQMTemplates.Checked ? QMDalc.Instance.IsQMMasterLocation() : false;
                            config.IsQMEditorVisible = isQMEditorVisible;
                            var tab = ultraTabControlCalls.Tabs["QMEditor"];

                            // This call receives the negated Checked value, not the final
                            // visibility. At a non-master location, checking the tool therefore
                            // passes false even though the tab stays hidden.
                            AfterToolManagerTabsClick(!toolShowQMTemplates.Checked, tab.Key);
                                                                
                            tab.Visible = UserProfile.UserProfileConfig.Instance.IsQMEditorVisible;
                            break;
                        }
                    
                    case "ShowVipsEditor":
                        {
                            var toolShowVipsEditor = (StateButtonTool)e.Tool;
                            UserProfile.UserProfileConfig.Instance.IsVipEditorVisible = toolShowVipsEditor.Checked;
                            var tab = ultraTabControlCalls.Tabs["VIPEditor"];
                            AfterToolManagerTabsClick(!toolShowVipsEditor.Checked, tab.Key);
                            
                            tab.Visible = UserProfile.UserProfileConfig.Instance.IsVipEditorVisible;
                            break;
                        }

                    case "ShowOperatorsVideo":
                        {
                            var toolShowOperatorsVideo = (StateButtonTool)e.Tool;
                            UserProfile.UserProfileConfig.Instance.IsOperatorsVideoVisible = toolShowOperatorsVideo.Checked;
                            var tab = ultraTabControlCalls.Tabs["OperatorsVideo"];
                            // Tab visibility is set from the profile before the player is dealt
                            // with, so the test below sees the new state.
                            AfterToolManagerTabsClick(!toolShowOperatorsVideo.Checked, tab.Key);
                            
                            tab.Visible = UserProfile.UserProfileConfig.Instance.IsOperatorsVideoVisible;
                            // The tab is cast directly to the operators video type. When the tab
                            // has just been hidden, its video player is closed as well.
                            var operatorsVideoTab = (UltraTabOperatorsVideo)tab;
                            if (operatorsVideoTab != null && !tab.Visible)
                                operatorsVideoTab.PlayerClose();    // пользователь выключает просмотр видеопотоков - закрываем плеер     
                            break;
                        }
                    case "ShowReports":
                        {
                            var toolShowReports = (StateButtonTool)e.Tool;
                            UserProfile.UserProfileConfig.Instance.IsReportBrowserVisible = toolShowReports.Checked;
                            var tab = ultraTabControlCalls.Tabs["ReportsBrowser"];
                            AfterToolManagerTabsClick(!toolShowReports.Checked, tab.Key);
                            
                            tab.Visible = UserProfile.UserProfileConfig.Instance.IsReportBrowserVisible;
                            break;
                        }
                    // The operator and call analytics toggles only change tab visibility. They
                    // store no profile flag and do not call AfterToolManagerTabsClick.
                    case "ShowOperatorAnalytic":
                        {
                            var toolShowOperatorAnalytic = (StateButtonTool)e.Tool;
                            var tab = ultraTabControlCalls.Tabs["OperatorAnalytic"];
                            tab.Visible = toolShowOperatorAnalytic.Checked;
                            break;
                        }
                    case "ShowCallAnalytic":
                        {
                            var toolShowCallAnalytic = (StateButtonTool)e.Tool;
                            var tab = ultraTabControlCalls.Tabs["CallAnalytic"];
                            tab.Visible = toolShowCallAnalytic.Checked;
                            break;
                        }
                    // The CommonParameters, BlockParameters, Blocks, CardTemplates and ScoreTypes
                    // entries share a two-step gate. First, if access restriction is off, a
                    // warning is shown and the handler returns. Second, if the user is not an
                    // administrator, a warning is shown and the switch breaks. Only after both
                    // checks does the modal manager dialog open.
                    case "CommonParameters":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        else
                        {
                            if (!ArManager.Instance.IsAdministrator)
                            {
                                Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                                break;
                            }

                            // Показать окно работы с параметрами
                            var wndParamManager = new FormGlobalParameterManager();
                            // The dialog is shown without an owner, and its result is not checked.
                            wndParamManager.ShowDialog();
                        }
                        break;

                    case "BlockParameters":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        else
                        {
                            if (!ArManager.Instance.IsAdministrator)
                            {
                                Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                                break;
                            }
                            // Показать окно работы с параметрами блоков
                            var wndBlockManager = new FormParameterManager();

                            wndBlockManager.ShowDialog();
                        }
                        break;

                    case "Blocks":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        else
                        {
                            if (!ArManager.Instance.IsAdministrator)
                            {
                                Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                                break;
                            }

                            // Показать окно работы с блоками
                            var wndBlockManager = new FormBlockManager();
                            wndBlockManager.ShowDialog();
                        }
                        break;
                    case "CardTemplates":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        else
                        {
                            if (!ArManager.Instance.IsAdministrator)
                            {
                                Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                                break;
                            }
                            var wndCardTemplateManager = new FormCardTemplatesHistory();
                            wndCardTemplateManager.ShowDialog();
                        }
                        break;
                    case "ScoreTypes":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        else
                        {
                            if (!ArManager.Instance.IsAdministrator)
                            {
                                Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                                break;
                            }

                            var wndScoreTypeManager = new FormScoreTypeManager();
                            wndScoreTypeManager.ShowDialog();
                        }
                        break;

                    // Supervisor tasks and statistics require access restriction to be enabled but
                    // perform no role check. Any logged-in user can open them.
                    case "Tasks":
                        {
                            if (!ArManager.Instance.AccessRestrictionEnabled)
                            {
                                Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                                return;
                            }

                            var task_list = new FormSupervisorTaskList();
                            task_list.ShowDialog();
                            break;
                        }

                    // User management is open to administrators and security administrators.
                    // Access restriction must be on first.
                    case "ArUsers":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        if (!ArManager.Instance.IsAdministrator && !ArManager.Instance.IsSecurityAdministrator)
                        {
                            Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                            break;
                        }
                        // ShowUsers receives two callbacks. Each takes the selected users,
                        // projects them to their IDs, and opens a report in the reports browser
                        // tab: the first shows the users' current rights, the second shows the
                        // history of their rights changes.
                        ArManager.Instance.ShowUsers(users => ShowReport(() => m_reportsBrowserTab.Activator.ShowUserRights(users.Select(x => x.Id))),
                                                     users => ShowReport(() => m_reportsBrowserTab.Activator.ShowUserRightChanged(users.Select(x => x.Id))));
                        break;

                    // Role management uses the same gate as user management: an administrator or a
                    // security administrator.
                    case "ArRoles":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        if (!ArManager.Instance.IsAdministrator && !ArManager.Instance.IsSecurityAdministrator)
                        {
                            Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                            break;
                        }
                        ArManager.Instance.ShowRoles();
                        break;

                    // LDAP group matching and department management are limited to full
                    // administrators. Being a security administrator is not enough.
                    case "LDAPAssociate":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        if (!ArManager.Instance.IsAdministrator)
                        {
                            Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                            break;
                        }
                        ArManager.Instance.ShowLdapMatchingGroups();
                        break;

                    case "ArDepartaments":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        if (!ArManager.Instance.IsAdministrator)
                        {
                            Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                            break;
                        }

                        ArManager.Instance.ShowDepartaments();
                        break;

                    case "Statistics":
                        {
                            if (!ArManager.Instance.AccessRestrictionEnabled)
                            {
                                Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                                return;
                            }
                            var statisticWizardForm = new ScoreStatistics.FormStatisticsWizard();
                            statisticWizardForm.ShowDialog();
                            break;
                        }

                    // This entry has no access check. A failure to build or show the task history
                    // dialog is logged and reported with a fixed message about being unable to
                    // reach the data service.
                    case "QMAnalyzerTasks":
                        {
                            
                            try
                            {
                                var analyzerTasks = new QMUI.FormTasksHistory();
                                // The active calls table's filter is passed to the dialog only
                                // when both the table and its Options exist. Otherwise the dialog
                                // opens without a filter.
                                if (ActiveCallsTable != null && ActiveCallsTable.Options != null)
                                    analyzerTasks.ActiveFilter = ActiveCallsTable.Options.Filter;
                                analyzerTasks.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                RALMEFEN.Utils.Log.Instance.Exception(ex).Error("Unable to load QM task list");
                                MessageBox.Show("Не возможно подключиться к DataService. Повторите попытку позже.");
                            }
                            break;
                        }
                    case "CleanKeywords":
                        if (!ArManager.Instance.AccessRestrictionEnabled)
                        {
                            Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled", this);
                            return;
                        }
                        // Keyword cleaning requires access restriction to be on and the specific
                        // CanCleanKeywords privilege. Being an administrator alone does not pass
                        // this check.
                        if (!ArManager.Instance.CanCleanKeywords)
                        {
                            Warnings.ShowWarning("NetUIFormUserShouldBeHaveSpetialPriveleges", this);
                            return;
                        }
                        OnCleanKeywords();
                        break;

                    case "BubbleBreaker":
                        var bb = new FormBubbleBreaker();
                        bb.ShowDialog();
                        break;

                    case "FilterListMenu":
                        var tableToFilter = GetActiveControl() as UCCallsTable;
                        // Показываем фильтры только для таблицы звонков
                        if (tableToFilter == null)
                            break;
                        tableToFilter.OnFilter();
                        UpdateFilterImage();
                        break;
                    // This clears the currently selected filter preset through the preset manager.
                    // The filter image is not updated here.
                    case "ClearFilter":
                        m_filterPresetManager.ClearSelected();
                        break;
                    #region Help Menu
                    // The log gathering dialog is modal and owned by the main form.
                    case "ReportError":
                        {
                            var logsGatherer = new FormLogsGatherer();
                            logsGatherer.ShowDialog(this);
                        }
                        break;
                    #endregion
                    // A mail message is started to a fixed feedback address.
                    case "SuggestEnhancement":
                        MailHelper.SendMail("feedback@vendor.example");
                        break;
                    case "DigitalPbxLogger":
                        RunDigitalPbxLogger();
                        break;
                    // This key is matched on purpose so that clicks on the recording-warning
                    // button do nothing, instead of reaching the default branch.
                    case "RecordingWarning":
                        break;

                    // Filter preset menu items have generated keys beginning with filterPreset.
                    // They are acted on only while the filter menu is not being rebuilt, so clicks
                    // raised during the rebuild do not apply a preset.
                    default:
                        {
                            // Если ключ - пресет фильтра и меню фильтров не перестраивается
                            if (e.Tool.Key.StartsWith("filterPreset") && !m_IsBuildingFilterMenu)
                            {
                                // The preset is looked up by the full tool key. A key with no
                                // matching preset is ignored without any message.
                                var preset = m_filterPresetManager.GetFilterPreset(e.Tool.Key);
                                // Применяем найденый фильтр
                                if (preset != null)
                                    m_filterPresetManager.UseFilterPreset(preset);
                            }
                            break;
                        }

                }
            }
            catch (Exception ex)
            {
                // All failures end here, except those already handled inside a branch: the label
                // load, the recording-warning button, the event viewer, the phone list editor and
                // the QM task list.
                Errors.LogAndShow(Errors.Modules.UserInterface, ex);
            }
        }
    }
}

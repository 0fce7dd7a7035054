/*
 * Provides helper routines for the main operator form: building and clearing toolbar tools,
 * toggling access restriction and switching user, wiring the channel manager into the channel
 * tree, the operator list and the monitoring player, loading plugin assemblies into new tabs,
 * updating call records, and shutting down when the form closes. The m_LoadedCallsInPlayer list is
 * shared state that is always locked on itself: the Mark methods replace its contents when calls
 * go into the player, and the Free methods stop the player and empty the list when any listed call
 * is affected. InitializeChannelsInfrastructure fixes the setup order, because the tree data
 * source and monitoring throw if the manager does not exist yet. Closing runs in two stages:
 * NetUIForm_Closing saves the profile and may cancel while an editor is open, then
 * NetUIForm_FormClosed stops the channel tree and disposes the manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Dalc.AR;
using IMClient;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;
using RALMEFEN.Utils;
using Transcr2SL;
using User = ArGui.AuthData.User;
using UserEx = ArGui.AuthData.UserEx;
using DBLoggerLib;
using Dalc;
using Dalc.Score;
using VIPCommon;
using Plugin;
using Dalc.QM;
using SoundBlock;
using NativeWindowsMessagesWrapper;
using EnumDescriptors;
using OperatorUI.ChanneList;
using PlayerGUI;
using System.Threading;
using System.Windows.Forms;
using ChannelManager;
using FilenameSystem;
using Infragistics.Win.Tree;
using Guid = System.Guid;
using TextLabelEventArgs = PlayerGUI.TextLabelEventArgs;
using ArGui;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using OperatorUI.Controls.wpf_TranscrResults;
using ErrorsHandling;

namespace OperatorUI
{
    public partial class NetUIForm : Form
    {
        private void AddRecordingWarningButtonTool()
        {
            // The tool is registered in the manager's root collection under the key
            // RecordingWarning, and an instance is then put into the existing "Access restriction"
            // popup menu; the later lookups by key set SharedProps, so style, image and caption
            // apply to every instance, the menu one included.
            ButtonTool recordingWarningTool = new ButtonTool("RecordingWarning");
            ultraToolbarsManager1.Tools.Add(recordingWarningTool);
            // Nothing here catches failures, so if no PopupMenuTool is keyed "Access restriction",
            // the lookup or the cast throws to the caller.
            PopupMenuTool accessRestiction = (PopupMenuTool)
                ultraToolbarsManager1.Tools["Access restriction"];
            accessRestiction.Tools.AddRange(new ToolBase[] { recordingWarningTool });
            ultraToolbarsManager1.Tools["RecordingWarning"].SharedProps.DisplayStyle = 
                ToolDisplayStyle.ImageOnlyOnToolbars;
            // The small image is a bitmap built from the handle of the system warning icon.
            ultraToolbarsManager1.Tools["RecordingWarning"].SharedProps.AppearancesSmall.Appearance.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Warning.Handle);
            // When the UI culture's LCID is 1049 the caption is the Russian text; any other
            // culture gets the English caption.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID == 1049)
            {
                ultraToolbarsManager1.Tools["RecordingWarning"].SharedProps.Caption = "Предупреждение о записи";
            }
            else
            {
                ultraToolbarsManager1.Tools["RecordingWarning"].SharedProps.Caption = "Recording warning";
            }
            Log.Instance.Debug("NetUIForm.AddRecordingWarningButtonTool(): completed");
        }


        private void Callback(IAsyncResult ar)
        {

        }

        private void ChangeConnectionState(string key, string text)
        {
            // The key picks which status bar panel gets the new text.
            ultraStatusBar1.Panels[key].Text = text;
        }

        //Удаляем всё, что было с предыдущем заходе
        private void ClearFilterPresetToolbar()
        {
            // Matching tools are collected first and removed in a second loop, because removing
            // from the Tools collection while a foreach is enumerating it would break that
            // enumeration; every key starting with "filterPreset" and the "ClearFilter" tool are
            // removed.
            List<ToolBase> toBeRemoved = new List<ToolBase>();
            foreach (ToolBase tool in ultraToolbarsManager1.Tools)
            {
                if (tool.Key.StartsWith("filterPreset"))
                    toBeRemoved.Add(tool);
                if (tool.Key == "ClearFilter")
                    toBeRemoved.Add(tool);
            }
            foreach (ToolBase tool in toBeRemoved)
                ultraToolbarsManager1.Tools.Remove(tool);
            ((PopupMenuTool)ultraToolbarsManager1.Tools["FilterListMenu"]).Tools.Clear();
        }

        private void CloseWordTranscriberIfOpened()
        {
            // Any exception is logged at debug level and swallowed, so form closing goes on even
            // if talking to the transcriber fails.
            try
            {
                // The rest of the method runs only when TransMutexHelper.Open() returns false;
                // when it returns true, nothing is done.
                if (!TransMutexHelper.Open())
                {
                    Log.Instance.Debug(
                        "NetUIForm.CloseWordTranscriberIfOpened() Communicating with Transcriber...");
                    Cursor = Cursors.WaitCursor;
                    // A fresh AutoResetEvent is stored in the wordTransClosedEvent field before
                    // the close request is fired, and the loop below ends early only when this
                    // event is set.
                    wordTransClosedEvent = new AutoResetEvent(false);
                    T2SlService t2SlService = T2SlService.Instance;
                    if (t2SlService != null)
                    { // OK Let's close Word Transcriber
                        t2SlService.FireCloseTranscrEvent("Smart Logger II exit");
                        // Waits in 60 slices of one second each, about one minute at most; between
                        // slices Application.DoEvents lets the form process pending messages, and
                        // the wait cursor is set again after each pump.
                        for (int i = 0; i < 60; i++)
                        { // Lets wait one minunte
                            if (wordTransClosedEvent.WaitOne(1000, false))
                                break;
                            Log.Instance.Debug(
                                "NetUIForm.CloseWordTranscriberIfOpened() Starting DoEvents()...");
                            Application.DoEvents();
                            Cursor = Cursors.WaitCursor;
                        }
                    }
                    // Changed transcriber files are committed whether the event arrived, the
                    // minute ran out, or T2SlService.Instance was null.
                    EditingFileStorage.GetInstance().CommitChangedTranscriberFiles();
                    Cursor = Cursors.Arrow;
                }
            }
            catch (Exception e)
            {
                Log.Instance.Debug("NetUIForm.CloseWordTranscriberIfOpened(): {0}", e);
            }
        }

        /// <summary>
        /// Position scales StartOffest by 1000 and truncates it through the int cast, so 2.3456
        /// becomes 2345. UserId falls back to Guid.Empty when no user is logged in, and Modified is
        /// local time.
        /// </summary>
        private TextLabelData CreateTextLabelData(TextLabelEventArgs e)
        {
            return new TextLabelData
            {
                Id = e.Label.Id,
                CallId = e.CallId,
                StartTime = e.StartTime,
                UserId = (ArManager.Instance.User != null ? ArManager.Instance.User.ID : Guid.Empty),
                Modified = DateTime.Now,
                Description = e.Label.PopupText,
                Position = (int)(e.Label.StartOffest * 1000)
            };
        }

        private void DisableAccessRestriction(StateButtonTool restriction)
        {
            // A non-administrator gets a warning and the button is set up again, with the
            // restriction left as it was.
            if (!ArGui.ArManager.Instance.IsAdministrator)
            {
                ErrorsHandling.Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", this);
                SetupAccessRestrictionStateButton(restriction);
                return;
            }
            ArManager.Instance.SetAccessRestrictionEnabled(false, this);
            // The flag is read back from ArManager after the call, not taken from the requested
            // value, so it follows the manager's real state even if the change did not apply.
            Program.IsAccessRestrictionOff = !ArManager.Instance.AccessRestrictionEnabled;
            SetupAccessRestrictionStateButton(restriction);
        }

        private void EnableAccessRestriction(StateButtonTool restriction)
        {
            // Unlike disabling, enabling the restriction has no administrator check.
            ArManager.Instance.SetAccessRestrictionEnabled(true, this);
            Program.IsAccessRestrictionOff = !ArManager.Instance.AccessRestrictionEnabled;
            SetupAccessRestrictionStateButton(restriction);
        }


        private void SwitchUser()
        {
            // The login dialog is pre-filled with the current user's name and an empty password
            // and runs in the administration role; any result other than OK leaves everything
            // unchanged.
            var formUserLogin = new ArGui.FormUserLogin(ArManager.Instance.User.UserName, string.Empty);
            formUserLogin.User = ArManager.Instance.User;
            formUserLogin.WindowsFormRole = ArGui.FormUserLogin.FormRoles.frmAdministration;
            if (formUserLogin.ShowDialog() != DialogResult.OK)
                return;
            Log.Instance.Information("[Operator] Switchg user '{0}' -> '{1}'", ArManager.Instance.User.UserName,
                formUserLogin.User.UserName);
            if (formUserLogin.User == null || string.IsNullOrWhiteSpace(formUserLogin.User.UserName))
                return;
            // The new credentials go into Program.Parameters with IsPasswordEncrypted false, since
            // the password is taken as entered in the dialog; these values are stored before
            // SwitchUser and stay set even when the switch fails.
            Program.Parameters.User = formUserLogin.User.UserName;
            Program.Parameters.Password = formUserLogin.User.Password;
            Program.Parameters.IsPasswordEncrypted = false;
            if (ArManager.Instance.SwitchUser(formUserLogin.User.ID))
            {
                Log.Instance.Information("[Operator] Successfully switched to user : {0} ({1})",
                    ArManager.Instance.User.UserName, ArManager.Instance.User.Privileges);
            }
            else
                Log.Instance.Warning("[Operator] Could not switch to user '{0}'",
                    formUserLogin.User.UserName);
        }

        private void ExecVDMessage(WindowMessenger.Message msg)
        {
            try
            {
                int callsRequestResult;

                // Only message id 1 is handled, and other ids are ignored. For id 1,
                // Pars_VDCommand1 parses the message text into a map of call Guid to long, and the
                // selection is forwarded only when that map is non-null and non-empty and the
                // result code is exactly 1.
                switch (msg.id)
                {
                    case 1:
                        callsRequestResult = -1;
                        var calls = Pars_VDCommand1(msg.message, out callsRequestResult);
                        if (!(calls != null && (calls.Count) > 0 && callsRequestResult == 1))
                            break;
                        ExternalSelectCallsList(calls);
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so a malformed message cannot break the
                // caller's message handling.
                Log.Instance.Exception(e).Error("Exception occured");
            }
        }

        private void ExternalSelectCallsList(Dictionary<Guid, long> calls2select)
        {
            // Requests are sent only to the active calls table; when none is active, the request
            // is logged as a warning and dropped.
            var tbl = ActiveCallsTable;
            if (tbl != null)
            {
                tbl.ExternalSelectCalls(calls2select);
            }
            else
            {
                Log.Instance.Warning("[NetUI] Received selection request, but UCCallsTable was not active");
            }

        }

        private void FreeIfLoadedCallsInPlayer(Guid call)
        {
            using (new Locker(m_LoadedCallsInPlayer))
            {
                // If the call is among those loaded in the player, the player is stopped and
                // closed directly and the whole list is cleared, not just this call.
                if (m_LoadedCallsInPlayer.Contains(call))
                {
                    ucPlayer1.StopClose();
                    m_LoadedCallsInPlayer.Clear();
                }
            }
        }

        private void FreeIfLoadedCallsInPlayer(IEnumerable<Guid> _calls)
        {
            using (new Locker(m_LoadedCallsInPlayer))
            {
                // Stopping goes through InvokeSafe, and its failures are caught, so the list is
                // cleared even when stopping the player throws.
                if (_calls.Any(callid => m_LoadedCallsInPlayer.Contains(callid)))
                {
                    try
                    {
                        this.InvokeSafe(StopClosePlayer);
                    }
                    catch (Exception e)
                    {
                        Log.Instance.Exception(e).Error("Exception occured");
                    }
                    m_LoadedCallsInPlayer.Clear();
                }
            }
        }

        private Control GetActiveControl()
        {
            Control retVal = null;
            // The active tab is mapped to its control: EventLog gives ucLogTable1, StartPage gives
            // ucStartPage, an UltraTabCalls gives its CallsTable; any other tab, or no active tab,
            // gives null.
            var ultraTab = GetActiveTab();

            if (ultraTab != null)
            {
                if (ultraTab.Key.Equals("EventLog"))
                {
                    retVal = ucLogTable1;
                }
                else if (ultraTab.Key.Equals("StartPage"))
                {
                    retVal = ucStartPage;
                }
                else if (ultraTab is UltraTabCalls)
                {
                    retVal = (ultraTab as UltraTabCalls).CallsTable;
                }
            }
            return retVal;
        }

        private UltraTab GetActiveTab()
        {
            // Searches Tabs.All and returns the first tab whose Active is true, or null when there
            // is none.
            return ultraTabControlCalls.Tabs.All.Cast<UltraTab>().FirstOrDefault(x => x.Active);
        }

        private List<CardTemplate> GetCardTemplates()
        {
            Guid depId = ArManager.Instance.Departament.ID;
            var retVal = new List<CardTemplate>();
            // Only templates whose DateStop is still DateTime.MinValue are kept for the current
            // department.
            foreach (CardTemplate template in ScoreDalc.Instance.GetCardTemplates(depId))
            {
                if (template.DateStop == DateTime.MinValue)
                {
                    retVal.Add(template);
                }
            }
            return retVal;
        }

        private string GetStartPageRssUri()
        {
            // With the default feed, the resource string is joined to the application base
            // directory; Path.Combine returns the second part unchanged if it is already an
            // absolute path.
            if (UserProfile.UserProfileConfig.Instance.StartPageOptions.IsDefaultRss)
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NetUIResources.ResStringLoader.LoadString("Default_RSS_Feed"));
            return UserProfile.UserProfileConfig.Instance.StartPageOptions.RssUri;
        }

        private void InitializeChannelManager()
        {
            // Repeated calls keep the existing manager and do not initialize it again.
            if (m_channelManager != null) return;

            m_channelManager = new Manager();
            m_channelManager.Initialize();
        }

        private void InitializeChannelsInfrastructure()
        {
            // The manager must come first, because the tree data source and monitoring both throw
            // without it; monitoring is set up only when find_noplayer is false and the player's
            // audio device is enabled.
            InitializeChannelManager();
            InitializeTreeDataSource();
            InitializeStatusManager();
            if (!find_noplayer && ucPlayer1.AudioDeviceEnabled)
            {
                InitializeMonitoring();
            }
        }

        private void InitializeMonitoring()
        {
            if (m_channelManager != null)
            {
                m_monitoringChannel = new PlayerMonitor();
                m_monitoringChannel.Monitor = this.m_channelManager.Monitor;
                // Monitoring is bound to the first entry of PlayerWrapperList, which must be a
                // PlayerWrapper for the cast to succeed.
                m_monitoringChannel.Player = (PlayerWrapper)ucPlayer1.PlayerWrapperList[0];
            }
            else
                throw new Exception("NetUIForm.InitializeMonitoring: ChannelManager should be initialized before setting Manager for Monitoring chanel");
        }

        private void InitializeStatusManager()
        {
            // The channel tree gets the status labels in which it shows count, codec, audio
            // container, mode and update details.
            trwChannels.Count = lblChannelsCount;
            trwChannels.Codec = lblChannelCodec;
            trwChannels.AudioContainer = lblChannelAudioContainer;
            trwChannels.Mode = lblChannelMode;
            trwChannels.Update = lblChannelUpdate;
        }

        private void InitializeTreeDataSource()
        {
            if (m_channelManager != null)
            {
                // A single ChannelSource feeds both the channel tree and the operator list; it is
                // started only after both are bound, and then the tree is rebuilt.
                var source = new ChannelSource(m_channelManager);
                trwChannels.DataSource = source;

                ucOperatorList1.DataSource = source;

                source.Start();
                trwChannels.RebuildTree();
            }
            else
                throw new Exception("NetUIForm.InitializeTreeDataSource: ChannelManager should be initialized before setting DataSource for channels list");
            
        }

        private void LoadPlayerLabelColors()
        {
            try
            {
                // The constant holds an XML-serialized int array of ARGB values; each value
                // overwrites the PlayerLabelColors slot at the same index, so a stored [-65536]
                // sets slot 0 to 0xFFFF0000, opaque red. A missing or empty constant leaves the
                // defaults.
                string colors = ConstantsDalc.GetConstant(@"NetUI.PlayerColors");

                if (!string.IsNullOrEmpty(colors))
                {
                    var storedColors = XmlTools.Deserialize<int[]>(colors);
                    for (int i = 0; i < storedColors.Length; i++)
                    {
                        PlayerLabelHelper.PlayerLabelColors[i] = Color.FromArgb(storedColors[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure, such as bad XML or more values than palette slots, the error is
                // logged and any slots already written keep their new colors.
                Log.Instance.Exception(e).Error("NetUIForm.LoadPlayerLabelColors");
            }
        }

        private void LoadPlugin(string pluginFileName)
        {
            Type pluginType = null;
            try
            {
                Log.Instance.Debug("Загружаем плагин '{0}'...", pluginFileName);

                // The first type in the assembly that implements Plugin.IPlugin is used; when
                // there is none, an ApplicationException reports how many types the assembly has.
                var newAssembly = Assembly.LoadFrom(pluginFileName);
                var allTypes = newAssembly.GetTypes();
                var sutableTypes = allTypes.Where(x => x.GetInterface(typeof(Plugin.IPlugin).FullName) != null);
                pluginType = sutableTypes.FirstOrDefault();

                if (pluginType == null)
                    throw new ApplicationException(string.Format("Не найден подходящий класс (UserControl+IOperatorPlugin). Всего классов в сборке: {0}", allTypes.Count()));

                var newTab = new UltraTabPageControl();
                newTab.SuspendLayout();

                // The tab key is "UCPlugin" plus the type name, and users can move the tab but not
                // close it.
                var tab = new UltraTab
                {
                    Key = string.Format("UCPlugin{0}", pluginType.Name),
                    TabPage = newTab,
                    AllowClosing = DefaultableBoolean.False,
                    AllowMoving = DefaultableBoolean.True
                };
                newTab.Name = tab.Key;

                // The plugin is created through its parameterless constructor and cast to
                // UserControl, so the chosen type must derive from UserControl.
                var newPlugin = (UserControl)Activator.CreateInstance(pluginType);
                newPlugin.Dock = DockStyle.Fill;

                tab.Text = ((Plugin.IPlugin)newPlugin).PluginName;

                // A plugin is initialized only when the current user is actual; IOperatorPlugin is
                // checked first, so a type that implements both interfaces gets the info-object
                // form, and the simple form gets the id, the name and whether GP_Administrator is
                // set.
                if (ArManager.Instance.User.IsActual)
                {
                    if (newPlugin is IOperatorPlugin)
                    {
                        var pluginInitializationInfo = new OperatorPluginInitializationInfo(ArManager.Instance.User);

                        var pluginInstance = (IOperatorPlugin)newPlugin;
                        pluginInstance.InitializePlugin(pluginInitializationInfo);
                    }
                    else if (newPlugin is IOperatorPluginSimple)
                    {
                        var pluginInstance = (IOperatorPluginSimple)newPlugin;
                        pluginInstance.InitializePlugin(ArManager.Instance.User.ID,
                                                        ArManager.Instance.User.UserName,
                                                        ArManager.Instance.User.Privileges.HasFlag(
                                                            GlobalPrivileges.GP_Administrator));
                    }
                }

                newTab.Controls.Add(newPlugin);

                this.ultraTabControlCalls.Controls.Add(newTab);
                this.ultraTabControlCalls.Tabs.Add(tab);

                newTab.ResumeLayout();
            }
            catch (Exception ex)
            {
                // For a ReflectionTypeLoadException from GetTypes, each loader exception is logged
                // on its own; either way the error is also written to DBLogger and rethrown to the
                // caller.
                if (ex is ReflectionTypeLoadException)
                {
                    var lexs = ((ReflectionTypeLoadException)ex).LoaderExceptions;
                    lexs.ForEach(lex => Log.Instance.Exception(lex).Error(string.Format("Ошибка лоадера плагинов. файл {0}", pluginFileName)));
                }
                else
                    Log.Instance.Error(string.Format("Не удалось загрузить плагин из файла - {0}", pluginFileName), ex);
                DBLogger.Instance.Write(EventType.Error, ex);
                throw;
            }
        }

        private void MakeFaxDecoded(Guid callID, bool decoded)
        {
            try
            {
                // DateTimeByGuidMap gives the date used to look up the call; the flag is set and
                // the call is written back, and any failure is logged and shown to the user, not
                // rethrown.
                var fromDate = DateTimeByGuidMap.Instance[callID];
                Call call = CallDALC.Instance.GetCall(callID, fromDate);
                call.IsFaxDecoded = decoded;
                CallDALC.Instance.UpdateCall(call);
            }
            catch (Exception e)
            {
                Errors.LogAndShow(Errors.Modules.UI, e);
            }
        }

        private void MakeLabelRequest(Guid callID, out string list)
        {
            // The out value starts empty, so on failure the caller gets an empty string.
            list = string.Empty;

            try
            {
                var fromDate = DateTimeByGuidMap.Instance[callID];
                Call call = CallDALC.Instance.GetCall(callID, fromDate);
                list = call.ToString(new CallConverter());
            }
            catch (Exception ex)
            {
                Errors.LogAndShow(Errors.Modules.UI, ex);
            }
        }

        private void MakeSaveText(Guid callID)
        {
            try
            {

                var fromDate = DateTimeByGuidMap.Instance[callID];
                Call call = CallDALC.Instance.GetCall(callID, fromDate);
                // A call that already has a text file returns early without a database write.
                // Otherwise the flag is saved first and then the active table's row is updated;
                // with no active table, only the database changes.
                if (call.m_HasTextFile) return;
                call.m_HasTextFile = true;

                CallDALC.Instance.UpdateCall(call);
                var table = ActiveCallsTable;
                if (table != null)
                {
                    table.SetRowCallHasTextFile(call, true);
                }
            }
            catch (Exception e)
            {
                Errors.LogAndShow(Errors.Modules.UI, e);
            }
        }

        private void MarkLoadedCallsInPlayer(Guid call)
        {
            // The list is replaced rather than appended to, so it holds only the calls now in the
            // player.
            using (new Locker(m_LoadedCallsInPlayer))
            {
                m_LoadedCallsInPlayer.Clear();
                m_LoadedCallsInPlayer.Add(call);
            }
        }

        private void MarkLoadedCallsInPlayer(IEnumerable<Guid> calls)
        {
            using (new Locker(m_LoadedCallsInPlayer))
            {
                m_LoadedCallsInPlayer.Clear();
                m_LoadedCallsInPlayer.AddRange(calls);
            }
        }

        private void NetUIForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                Log.Instance.Debug("NetUIForm.Closing: Closing started...");
                Cursor = Cursors.WaitCursor;
                
                // The dock pane captions are restored to their original texts before the dock
                // layout is saved below.
                var playerPane = ultraDockManager1.ControlPanes["Player"];
                if (playerPane != null) 
                    playerPane.Text = originalTitle;

                var karaokePane = ultraDockManager1.ControlPanes["Karaoke"];
                if (karaokePane != null) karaokePane.Text = Localization.txt_showKaraoke;

                ClearFilterPresetToolbar();

                UserProfile.UserProfileConfig.Instance.IsDashboardVisible = ultraTabControlCalls.Tabs["Dashboard"].Visible;
                UserProfile.UserProfileConfig.Instance.IsEventLogVisible = ultraTabControlCalls.Tabs["EventLog"].Visible;

                // QMEditor visibility is saved as true only when the tab is visible and QMDalc
                // reports the QM master location.
                UserProfile.UserProfileConfig.Instance.IsQMEditorVisible = ultraTabControlCalls.Tabs["QMEditor"].Visible && QMDalc.Instance.IsQMMasterLocation() ;
                UserProfile.UserProfileConfig.Instance.IsReportBrowserVisible = ultraTabControlCalls.Tabs["ReportsBrowser"].Visible;
                UserProfile.UserProfileConfig.Instance.IsVipEditorVisible = ultraTabControlCalls.Tabs["VIPEditor"].Visible;
                UserProfile.UserProfileConfig.Instance.IsOperatorsVideoVisible = ultraTabControlCalls.Tabs["OperatorsVideo"].Visible;

                UserProfile.UserProfileConfig.Instance.Save(this);
                UserProfile.UserProfileConfig.Instance.Save(ultraToolbarsManager1, "NetUI");
                UserProfile.UserProfileConfig.Instance.Save(ultraDockManager1, "NetUI");

                // Each calls table runs its closing step before the tab control layout and the
                // active tab key are saved.
                foreach (var callsTable in CallsTables)
                {
                    callsTable.OnClosing(true);
                }

                
                UserProfile.UserProfileConfig.Instance.Save(ultraTabControlCalls);
                UserProfile.UserProfileConfig.Instance.ActiveCallsTabKey = ultraTabControlCalls.SelectedTab != null ? ultraTabControlCalls.SelectedTab.Key : String.Empty;
                UserProfile.UserProfileConfig.Instance.Save("ActiveUltraTabControlSbKey", ultraTabControlSb.SelectedTab.Key);
                UserProfile.UserProfileConfig.Instance.SaveBoolean("m_playerVisible", m_playerVisible);

                CloseWordTranscriberIfOpened();

                // While the editor is running, a modal progress form waits for the listener's
                // OnExit; any result other than OK cancels closing, and what was saved above stays
                // saved while the services below keep running.
                if (EditorMessagesWrapper.IsEditorStarted())
                {
                    FormEditorClosingProgress progressForm = new FormEditorClosingProgress();
                    this._FormNetUIListener.OnExit +=
                          new FormNetUIListener.delegateOnExit(progressForm.OnExit);
                    progressForm.ShowDialog(this);
                    if (progressForm.DialogResult != DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Shutdown happens only after the editor check passes: VIP auto-update stops, the
                // IM client disconnects, the listener, player and channels table close, and the
                // SbStationsTable instance is deleted.
                VIPList.Instance.StopAutoUpdate();
                IMClient.IMClient.Instance.Disconnect();

                _FormNetUIListener.Close();
                ucPlayer1.OnClosing();
                ucChannelsTable2.OnClosing();
                SbStationsTable.DeleteInstance();

                Log.Instance.Debug("NetUIForm.Closing: Closed OK.");
            }
            catch (Exception ex)
            {
                // Exceptions are logged but do not set e.Cancel, so the form still closes after a
                // failure here.
                Log.Instance.Exception(ex).Error("NetUIForm.Closing:");
            }
        }

        private void NetUIForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Instance.Debug("NetUIForm.NetUIForm_FormClosed: Start closing form...");

            // Tree layout and sorting are saved while the tree still holds data; the data source
            // is then stopped before the manager it was built on is disposed.
            trwChannels.SaveLayout();
            trwChannels.SaveSorting();

            if (trwChannels.DataSource != null)
            {
                Log.Instance.Debug("NetUIForm.NetUIForm_FormClosed: Stopping channel tree...");
                trwChannels.DataSource.Stop();
            }

            if (m_channelManager != null)
            {
                Log.Instance.Debug("NetUIForm.NetUIForm_FormClosed: Disposing channel manager...");
                m_channelManager.Dispose();
            }

            try
            {
                // The idle commit action is disposed and cleared, and the profile is saved last;
                // failures in this block are only logged.
                if (m_IdleActionCommit != null)
                {
                    m_IdleActionCommit.Dispose();
                    m_IdleActionCommit = null;
                }
                UserProfile.UserProfileConfig.Instance.Save();
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("NetUIForm.NetUIForm_FormClosed error:");
            }

            Log.Instance.Debug("NetUIForm.NetUIForm_FormClosed: Form closed OK.");
        }

        private void NetUIForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape aborts a running refresh in the active calls table; other keys are ignored.
            if (e.KeyCode == Keys.Escape)
            {
                UCCallsTable ctable = ActiveCallsTable;
                if (ctable != null) ctable.AbortRefresh();
            }
        }

        private void NetUIForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
    }
}

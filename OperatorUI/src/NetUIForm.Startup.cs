/*
 * Two UI jobs run on the main operator form here: opening channel settings and doing the deferred
 * startup. ShowSettings checks that the selected channels resolve to one started station and one
 * source type, then passes them to ShowSettingsIp or ShowSettingsSb. After a SoundBlock dialog
 * closes, the codec is reset on gateway channels whose sample rate changed.
 * StartupApplicationOnIdle runs once, on the first idle event, and then connects services and
 * wires listener events. It also builds the tabs from the user profile and access rights, restores
 * the selected tab and queues any pending startup command. The form is made visible in a finally
 * block, so it appears even if startup fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Aga.Controls.Tree;
using ArGui;
using CallsFilterLib;
using CallsFilterLib.ExtGuide;
using ChannelManager;
using Common.Data;
using DataClient;
using Dalc;
using Dalc.AR;
using Dalc.QM;
using DomainModel;
using SourceType = DomainModel.SourceType;
using GatewayGUI;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using IMClient;
using Microsoft.Win32;
using Mixer;
using NetUIResources;
using OperatorUI.ChanneList;
using PlayerGUI;
using RemoteGatewayInterface;
using ChannelState = RemoteGatewayInterface.ChannelState;
using ReportsBrowserPlugin;
using SoundBlock;
using RALMEFEN.Utils;
using Transcr2SL;
using UserProfile;

using System.IO;
using System.Data.SqlClient;

namespace OperatorUI
{
    public partial class NetUIForm : Form
    {
        #region Settings
        /// <summary>
        /// Вызывает панель настроек для канала
        /// </summary>
        private void ShowSettings(List<ScreenChannel> _channels, SourceType _type)
        {
            // A null list does nothing and shows no message.
            if (_channels != null)
            {
                // _station and sourceType are taken from the first resolvable channel, and each
                // later channel is compared against them.
                StationWrapper _station = null;
                SourceType sourceType = default(SourceType);
                //проверка на выбранную станцию и гейтвей
                for (int i = _channels.Count - 1; i >= 0; i--)
                {
                    // The list is walked from the end. Channels that ResolveChannel cannot map to
                    // a source are skipped without a warning.
                    ScreenChannel ch = _channels[i];
                    StationWrapper stationWrapper;
                    DomainModel.Source source = m_channelManager.ResolveChannel(ch.SourceId, out stationWrapper);
                    if (source != null)
                    {
                        // Any resolved channel on a station that is not Started stops the whole
                        // request with a warning.
                        if (stationWrapper.State == WrapperState.Started)
                        {
                            if(_station == null)
                                _station = stationWrapper;
                            else if(_station.Station.Id != stationWrapper.Station.Id)
                            {
                                // Mixing channels of two stations is refused, so each settings
                                // dialog targets a single gateway.
                                MessageBox.Show(ResStringLoader.LoadString("CanShowSettingsForOneStation"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // default(SourceType) serves as the "not set yet" marker, so the first
                            // resolved source decides the type the others must match.
                            if (sourceType == default(SourceType))
                                sourceType = source.Type;
                            else if (sourceType != source.Type)
                            {
                                MessageBox.Show(ResStringLoader.LoadString("CanShowSettingsForOneType"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResStringLoader.LoadString("CanShowSettingsForActiveStation"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }      
                }

                // The dialog is picked from the _type argument, not from the detected sourceType.
                // Types other than OKI and SB open nothing.
                if (_station != null)
                {
                    switch (_type)
                    {
                        case SourceType.OKI: ShowSettingsIp(_station, _channels); break;
                        case SourceType.SB: ShowSettingsSb(_station, _channels); break;
                    }
                }
                else
                {
                    // _station stays null when no channel resolved, so only the failure is logged
                    // with the comma-joined source ids.
                    Log.Instance.Error("NetUIForm.ShowSettings: Failed to find station for ids: {0}", string.Join(",", _channels.Select(x => x.SourceId)));
                }

            }

        }

        /// <summary>
        /// Builds one VoIPChannel per selected channel on the given station and hands the list to
        /// the IP settings dialog.
        /// </summary>
        private void ShowSettingsIp(StationWrapper _station, List<ScreenChannel> _channels)
        {
            if (_channels != null)
            {
                // Channels from other stations are filtered out below, so the list can be shorter
                // than _channels.
                ArrayList ChSettings = new ArrayList(_channels.Count);

                //Выделение выбранных каналов
                foreach (var channel in _channels)
                    if (channel.Station.Id == _station.Station.Id)
                    {
                        // SoundBlock channels are labelled by their card type, while all other
                        // channels use the gateway source name for their id.
                        string sourceName = (channel.Type == SourceType.SB) ? channel.CardType.ToString() : OperatorUI.ChanneList.ChannelsTreeContextMenu.GetGwSourceName(channel.SourceId);
                        // Each entry combines the channel state, the station's remote gateway and
                        // the sample rate with the label.
                        ChSettings.Add(new VoIPChannel(channel.State,
                                                       _station.Gateway.RemoteGateway,
                                                       new ChannelInfo(channel.SampleRate, sourceName)));
                    }
                // The ArrayList is passed to the settings dialog even when no channel matched the
                // station.
                ChannelSettingsManager.ShowIp(ChSettings);
            }
        }

        //Offline settings for SoundBlock
        private void ShowSettingsSb(StationWrapper _station, List<ScreenChannel> _channels)
        {
            // Opens the SoundBlock dialog for the selected channels, then resets the codec on
            // gateway channels whose sample rate changed.
            if (_channels != null)
            {
                ArrayList ChSettings = new ArrayList(_channels.Count);
                // The static change list is cleared before the dialog, so what is read after
                // ShowSb comes only from this session.
                SbChannel.ListSmapleRateChanged.Clear();

                // Registered channels stay registered with the section for the whole using block,
                // which covers both the dialog and the codec reset.
                using (SoundBlockComWrapper.ChannelEventSection section = _station.SoundBlock.CreateEventSection(trwChannels.DataSource, true))
                {
                    // Only SoundBlock channels whose SourceId matches a selected channel are shown
                    // and registered.
                    foreach (SbChannel channel in _station.SoundBlock.GetChannelsForSettings())
                        if (_channels.Any(x => x.SourceId == channel.SourceId))
                        {
                            ChSettings.Add(channel);
                            section.Register(channel);
                        }

                    //Для обработки ресемплера сначала добавляет каналы, а потом задаем параметры
                    ChannelSettingsManager.ShowSb(ChSettings);
                    

                    //вывод сообщения о сбросе кодека
                    try
                    {
                        // The source table is read after the dialog returns, so it reflects the
                        // settings just applied.
                        Dalc.Source[] sources = SourceDALC.Instance.GetSources();
                        // Maps SourceID to Source for SoundBlock channel sources whose ChannelID
                        // is in the changed list. A duplicate SourceID makes Add throw, which
                        // lands in the catch below.
                        Dictionary<Guid, Dalc.Source> src_sb_ch = new Dictionary<Guid, Dalc.Source>();
                        foreach (Dalc.Source src in sources)
                        {
                            // Non-SoundBlock sources are ignored even if their ChannelID appears
                            // in the change list.
                            if (src.SourceType == Dalc.Source.SOURCETYPE.nSbChannel)
                            {
                                if (SbChannel.ListSmapleRateChanged.Contains(src.ChannelID))
                                {
                                    src_sb_ch.Add(src.SourceID, src);
                                }
                            }
                        }

                        // Collects gateway ChannelIds, not SourceIds, because SetChannelsCodec
                        // addresses gateway channels.
                        List<Guid> src_id_list = new List<Guid>();
                        // Every channel state on the station's gateway is checked, not only the
                        // channels selected in the tree.
                        var channelStates = _station.Gateway.RemoteGateway.GetAllState();
                        foreach (var channelState in channelStates)
                        {
                            // A channel is reset only if a codec is set on it (format not Unknown)
                            // and its source is one of the changed sources.
                            if (channelState.ChannelOutputFormat != ChannelState.OutputFormat.Unknown)
                            {
                                // For example, a channel whose format is not Unknown and whose
                                // SourceId is a key of src_sb_ch is added for reset.
                                if (src_sb_ch.ContainsKey(channelState.SourceId))
                                {
                                    // The gateway channel id is stored here, while the dictionary
                                    // lookup above is keyed by source id.
                                    src_id_list.Add(channelState.ChannelId);
                                }
                            }
                        }
                        // With no matching channel, nothing is reset and no message is shown.
                        if (src_id_list.Count > 0)
                        {
                            // Setting OutputFormat.Unknown with an empty string clears the codec
                            // in one call for all collected channels. The warning follows the
                            // reset.
                            _station.Gateway.RemoteGateway.SetChannelsCodec(src_id_list.ToArray(), ChannelState.OutputFormat.Unknown, "");
                            MessageBox.Show(this,
                                ResStringLoader.LoadString("SAWarningRecord_ResetsAudioCodecWarning"),
                                ResStringLoader.LoadString("Warning"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                    catch(Exception ex)
                    {
                        // A failed lookup or reset is only logged. The settings chosen in the
                        // dialog stay applied, and the user gets no codec warning.
                        Log.Instance.Error("NetUIForm.ShowSettingsSb throw exception: {0}", ex);
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Deferred form startup hooked to Application.Idle, so it runs once the message loop is
        /// idle and the form already exists.
        /// </summary>
        private void StartupApplicationOnIdle(object sender, EventArgs eventArgs)
        {
            // Unsubscribing first makes the handler run only once, even if a later step throws.
            Application.Idle -= StartupApplicationOnIdle;
            // An exception at any step ends startup there. The catch logs it, and the finally
            // still shows the form.
            try
            {
                // Each Profile call below marks a named checkpoint for the load timing. The
                // profiler is disposed when the block ends.
                using (TimeProfiler profiler = new TimeProfiler("LoadProfiler"))
                {
                    //Форма регистрации в системе
                    Log.Instance.Debug("NetUIForm_Load::IMClient.Connect");
                    // The IM connection is made first. If it throws, nothing after it is
                    // initialized.
                    IMClient.IMClient.Instance.Connect(null);
                    Log.Instance.Debug("NetUIForm_Load::IMClient.Connect - Succeeded");

                    // The ExtGuide cache is refreshed only after the IM connection has succeeded.
                    profiler.Profile("IMClient.IMClient.Instance.Connect");
                    ExtGuideCache.Instance.Refresh();

                    // Runtime customization is turned off, and the toolbar settings forbid
                    // customizing.
                    ultraToolbarsManager1.RuntimeCustomizationOptions =
                        RuntimeCustomizationOptions.None;
                    ultraToolbarsManager1.ToolbarSettings.AllowCustomize =
                        DefaultableBoolean.False;

                    profiler.Profile("Channels Initialized");

                    //Service Транскрибатора
                    T2SlService t2SlService = T2SlService.Instance;
                    // The transcriber hooks are added only when a service instance exists.
                    if (t2SlService != null)
                    {
                        t2SlService.OnRecordingSaved += t2SlService_OnRecordingSaved;
                        t2SlService.OnRecordingClosed += t2SlService_OnRecordingClosed;
                    }
                    profiler.Profile("Transcriber Initialized");

                    // The Player pane's text is stored before OnTitleChanged is hooked, so it
                    // holds the title as designed.
                    originalTitle = ultraDockManager1.ControlPanes["Player"].Text;
                    ucPlayer1.OnTitleChanged += ucPlayer1_OnTitleChanged;
                    ucPlayer1.OnPrevButtonClick += ucPlayer1_OnPrevButtonClick;
                    ucPlayer1.OnNextButtonClick += ucPlayer1_OnNextButtonClick;
                    profiler.Profile("Player Initialized");

                    // Show followed by Visible = false creates the listener form's window while
                    // keeping it hidden.
                    _FormNetUIListener = new FormNetUIListener();
                    _FormNetUIListener.Show();
                    _FormNetUIListener.Visible = false;
                    profiler.Profile("FormNetUIListener Initialized");

                    profiler.Profile("ucCallsTables Initialized");

                    //Пытаемся найти плеер
                    Log.Instance.Debug("NetUIForm_Load::FindPlayer's");
                    // find_noplayer becomes true if any value name under the key equals "noplayer"
                    // in any case. Only the name counts, not the value. A missing key leaves it
                    // false.
                    find_noplayer = false;
                    RegistryKey sl_reg = Registry.LocalMachine.OpenSubKey("Software\\ValdeZo\\SmartLogger2");
                    if (sl_reg != null)
                    {
                        string[] valueNames = sl_reg.GetValueNames();
                        foreach (string valueName in valueNames)
                        {
                            if (valueName.ToLower() == "noplayer")
                            {
                                find_noplayer = true;
                            }
                        }
                    }
                    // The flag is only logged here and below. No other startup step reads it.
                    Log.Instance.Debug("NetUIForm_Load::FindPlayer's - Succeeded " + (find_noplayer ? "noplayer==true" : "noplayer==false"));
                    Log.Instance.Debug("NetUIForm_Load::GetPlayer (totall count = " + ucPlayer1.PlayerWrapperList.Count + ")");

                    if (find_noplayer)
                    {
                        Log.Instance.Information("NetUIForm_Load() Player disabled...");
                    }

                    profiler.Profile("Player Initialized");

                    Log.Instance.Debug("NetUIForm_Load::GetPlayer - Succeeded");

                    profiler.Profile("ucStations1 Initialized");

                    // A non-full version closes the Sb pane. A full version first builds the
                    // channel infrastructure and then shows the pane.
                    if (!m_fullVersion)
                        ultraDockManager1.ControlPanes["Sb"].Close();
                    else
                    {
                        InitializeChannelsInfrastructure();
                        ultraDockManager1.ControlPanes["Sb"].Show();
                    }

                    // The main toolbar is hidden and removed in a non-full version, and kept
                    // visible in a full one.
                    UltraToolbar t = ultraToolbarsManager1.Toolbars.FirstOrDefault(x => x.Key.Equals("UltraToolbarMainToolbar"));
                    if (t != null)
                    {
                        t.Visible = m_fullVersion;
                        if (!m_fullVersion)
                            ultraToolbarsManager1.Toolbars.Remove(t);
                    }

                    // These checkpoints only log timing. No work runs between them.
                    profiler.Profile("Config loaded");

                    if (find_noplayer)
                    {
                        Log.Instance.Information("NetUIForm_Load() Player disabled...");
                    }

                    profiler.Profile("Monitoring initialized");
                                        

                    //Обработчик на запрос сохранения таргета
                    _FormNetUIListener.OnSaveText += _FormNetUIListener_OnSaveText;

                    //Обработчик на запрос выбранных каналов
                    _FormNetUIListener.OnChannelsRequest +=_FormNetUIListener_OnChannelsRequest;

                    //Обработчик на запрос заголовка
                    _FormNetUIListener.OnLabelRequest += _FormNetUIListener_OnLabelRequest;

                    _FormNetUIListener.OnFaxDecoded += _FormNetUIListener_OnFaxDecoded;

                    profiler.Profile("_FormNetUIListener initialized");

                    // StartPage visibility comes from the profile options as they stand before
                    // UserProfileConfig.Instance.Load runs further down.
                    ultraTabControlCalls.Tabs["StartPage"].Visible = UserProfile.UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible; 

                    // Old temp files are deleted here, and the cache directory is created later by
                    // CreateTempCacheDir.
                    DeleteTempFiles();

                    // The connection string is fetched from the data service, and the client is
                    // disposed after this one call.
                    string connStr = string.Empty;
                    Log.Instance.Debug("NetUIForm.StartupApplicationOnIdle(): DataService to obtain ConnectionString");
                    using (DataServiceClient client = DataServiceClient.Create())
                        connStr = client.GetConnectionString();

                    // The builder parses the string, so a malformed value throws here. A non-empty
                    // password is masked before logging.
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connStr);
                    if (!string.IsNullOrEmpty(builder.Password))
                        builder.Password = "*****";

                    Log.Instance.Debug("NetUIForm.StartupApplicationOnIdle(): obtained ConnectionString '{0}'", builder.ConnectionString);

                    // The pane title reads "<resource text> - <service host name>".
                    dockableWindow3.Pane.Text = String.Format("{0} - {1}",
                            localResources.GetString("dockableControlPane3.Text"),
                            DataServiceClient.DefaultServiceHostname);


                    //Do the first refresh
                    ucLogTable1.IsActive = (ultraTabControlCalls.SelectedTab != null
                                                 && ultraTabControlCalls.SelectedTab.Key == "EventLog");

                    Log.Instance.Debug("NetUIForm.StartupApplicationOnIdle(): ucLogTable is Active '{0}'", ucLogTable1.IsActive);

                    if (ucLogTable1.IsActive)
                    {
                        Log.Instance.Information("UCLOG ucLogTable1.IsActive");
                        ucLogTable1.OnRefresh();
                    }

                    //Разрешаем проверять и перерисовывать закладку
                    ChangeTabRefreshEnabled = true;
                    
                    // The AccessRestrictionEnabled tool is cast to StateButtonTool, so a tool of
                    // another type would throw.
                    profiler.Profile("Tabs initialized");

                    //Устанавливаем права
                    SetupAccessRestrictionStateButton((StateButtonTool)ultraToolbarsManager1.Tools["AccessRestrictionEnabled"]);

                    // The recording warning button is added only when a warning exists.
                    if (RecordingWarningExist())
                    {
                        Log.Instance.Debug("NetUIForm.StartupApplicationOnIdle(): RecordingWarningExist");
                        AddRecordingWarningButtonTool();
                    }

                    // Timer1_ ticks every 20000 ms (20 s) on the UI thread, because this is the
                    // Windows Forms Timer.
                    timer1_ = new Timer() { Interval = 20000 };
                    timer1_.Tick += timer1_Tick;
                    timer1_.Start();
                                                     

                    profiler.Profile("Some stuff initialized");

                    // The splash closes before the labels and tabs load. The form becomes fully
                    // opaque only in the finally block.
                    Splash.Instance.Close();

                    profiler.Profile("Splash closed");

                    // The call color labels are read from the database and handed to the channel
                    // tree.
                    CallLabel[] colorLabels = CallLabelDALC.Instance.GetLabels();
                    trwChannels.ColorLabels = colorLabels;

                    profiler.Profile("CallLabel initialized");

                    UltraTabCalls callsTab;

                    // The AuditLog tool is hidden at this point in startup.
                    ToolBase auditLogTool = ultraToolbarsManager1.Tools["AuditLog"];
                    auditLogTool.SharedProps.Visible = false;

                    // The profile is loaded into the form before the filter presets, start page,
                    // player and tab settings below read it.
                    UserProfileConfig.Instance.Load(this);
                    Mixer.UCMixer.MaxChannelsCount = Program.MaxMixerChannelsCount;

                    // The preset list is updated before UpdateFilterImage and before the start
                    // page receives the preset manager.
                    m_filterPresetManager.UpdateList(true);
                    UpdateFilterImage();

                    ucStartPage.FilterPresetManager = m_filterPresetManager;
                    ucStartPage.UpdatePeriod = UserProfileConfig.Instance.StartPageOptions.UpdatePeriod;
                    ucStartPage.RssMaxCount = UserProfileConfig.Instance.StartPageOptions.RssMaxCount;
                    ucStartPage.RssUri = GetStartPageRssUri();
                    ucStartPage.InitPage();
             
                    CreateTempCacheDir();

                    UCPlayer.DownloadFilesBeforePlay = UserProfileConfig.Instance.Options.DownloadFileBeforePlay;

                    // A value of zero or more is a pending player height. It is reset to -1 and
                    // replayed through BeginInvoke after this handler returns. For example, 240
                    // sets the field to -1 and queues ucPlayer1_OnNewHeight(240).
                    if (m_prevPlayerHeight >= 0)
                    {
                        int newH = m_prevPlayerHeight;
                        m_prevPlayerHeight = -1;
                        BeginInvoke(new HeightChangeDlg(ucPlayer1_OnNewHeight), newH);
                    }

                    // The ConnectionEstablished text is filled with m_connectionName and shown as
                    // the DbServerState.
                    string message = string.Format(ResStringLoader.LoadString("ConnectionEstablished"), m_connectionName);
                    ChangeConnectionState("DbServerState", message);

                    LoadPlayerLabelColors();

                    // The analytics tab can be closed, and its visibility comes from the profile.
                    UltraTabAnalytics ultraTabAnalytics = new UltraTabAnalytics();
                    ultraTabAnalytics.AllowClosing = DefaultableBoolean.True;

                    ultraTabControlCalls.Tabs.Add(ultraTabAnalytics);
                    ultraTabControlCalls.Controls.Add(ultraTabAnalytics.TabPage);

                    ultraTabAnalytics.Visible = UserProfileConfig.Instance.IsDashboardVisible;

                    // The analytics tab is refreshed now only if it was the last active tab.
                    // m_reportsAnalyticsInitialized records that it has been.
                    if (ultraTabAnalytics.Key.Equals(UserProfileConfig.Instance.ActiveCallsTabKey))
                    {
                        ultraTabAnalytics.Refresh();

                        m_reportsAnalyticsInitialized = true;
                    }

                    UltraTabQMEditor tabQMEditor = new UltraTabQMEditor();
                    ultraTabControlCalls.Tabs.Add(tabQMEditor);
                    ultraTabControlCalls.Controls.Add(tabQMEditor.TabPage);

                    // &= can only switch the profile flag off. It stays true only if it was
                    // already true, this location is the QM master, QM is installed, and the user
                    // has at least one of the four template rights. For example, true with QM
                    // installed but not on the master location gives false.
                    UserProfileConfig.Instance.IsQMEditorVisible &= QMDalc.Instance.IsQMMasterLocation()
                                                                    && QMDalc.Instance.IsQMInstalled()
                                                                    && (ArManager.Instance.CanDeleteQMTemplate
                                                                        || ArManager.Instance.CanPublishQMTemplate
                                                                        || ArManager.Instance.CanViewQMTemplateTask
                                                                        || ArManager.Instance.CanEditQMTemplateTask);
                    tabQMEditor.Visible = UserProfileConfig.Instance.IsQMEditorVisible;

                    // The operator analytics tab is always shown, and the call analytics tab below
                    // is always hidden.
                    UltraTabDesktopLoggerOperatorAnalytic ultraTabDesktopLoggerOperatorAnalytic = new UltraTabDesktopLoggerOperatorAnalytic();
                    ultraTabControlCalls.Tabs.Add(ultraTabDesktopLoggerOperatorAnalytic);
                    ultraTabControlCalls.Controls.Add(ultraTabDesktopLoggerOperatorAnalytic.TabPage);
                    ultraTabDesktopLoggerOperatorAnalytic.Visible = true;

                    UltraTabDesktopLoggerCallAnalytic ultraTabDesktopLoggerCallAnalytic = new UltraTabDesktopLoggerCallAnalytic();
                    ultraTabControlCalls.Tabs.Add(ultraTabDesktopLoggerCallAnalytic);
                    ultraTabControlCalls.Controls.Add(ultraTabDesktopLoggerCallAnalytic.TabPage);
                    ultraTabDesktopLoggerCallAnalytic.Visible = false;

                    UltraTabVipEditor ultraTabVipEditor = new UltraTabVipEditor();
                    ultraTabControlCalls.Tabs.Add(ultraTabVipEditor);
                    ultraTabControlCalls.Controls.Add(ultraTabVipEditor.TabPage);
                    // The VIP editor follows the same rule: the profile flag survives only with
                    // the CanWorkWithVipList right.
                    UserProfileConfig.Instance.IsVipEditorVisible &= ArManager.Instance.CanWorkWithVipList;
                    ultraTabVipEditor.Visible = UserProfileConfig.Instance.IsVipEditorVisible;

                    UltraTabOperatorsVideo ultraTabOperatorVideo = new UltraTabOperatorsVideo();
                    ultraTabControlCalls.Tabs.Add(ultraTabOperatorVideo);
                    ultraTabControlCalls.Controls.Add(ultraTabOperatorVideo.TabPage);
                    // The operators video tab needs its right, and its GoToRecordings event opens
                    // a filtered calls table.
                    UserProfileConfig.Instance.IsOperatorsVideoVisible &= ArManager.Instance.CanWorkWithOperatorsVideo;
                    ultraTabOperatorVideo.Visible = UserProfileConfig.Instance.IsOperatorsVideoVisible;
                    ultraTabOperatorVideo.GoToRecordings += OperatorsVideo_GoToRecordings;

                    Log.Instance.Information("[OperatorReportsBrowser] Loading reports browser...");
                    m_reportsBrowserTab = new UltraTabReportsBrowser();
                    m_reportsBrowserTab.AllowClosing = DefaultableBoolean.True;
                    m_reportsBrowserTab.Text = Localization.UltraTabReportsBrowser_txt_tabName;
                    // The reports browser stays visible only with the browse right and at least
                    // one report. The tab is added even when it is hidden.
                    UserProfileConfig.Instance.IsReportBrowserVisible &= ArManager.Instance.CanBrowseReports &&
                       UltraTabReportsBrowser.ReportsCount() > 0;
                    ultraTabControlCalls.Tabs.Add(m_reportsBrowserTab);
                    ultraTabControlCalls.Controls.Add(m_reportsBrowserTab.TabPage);
                    m_reportsBrowserTab.Visible = UserProfileConfig.Instance.IsReportBrowserVisible;
                    
                    // Plugins are loaded from the Plugins folder under the application's base
                    // directory.
                    InitPlugins(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"));

                    // At least one operator tab always exists, with a generated name, so one calls
                    // tab is created below.
                    if (!UserProfileConfig.Instance.OperatorTabs.Any())
                    {
                        OperatorTabOptions opTab = new OperatorTabOptions();
                        opTab.TabName = TabNameGenerator.GenerateTabName();
                        UserProfileConfig.Instance.OperatorTabs.Add(opTab);
                    }
                    Log.Instance.Debug("[Operator] Tabs loaded from config : {0}\r\n\t{1}",
                        UserProfileConfig.Instance.OperatorTabs,
                        string.Join("\r\n\t",
                            UserProfileConfig.Instance.OperatorTabs.Select(x => x.ToString())
                        ));

                    // SelectedTabChanged is detached while the calls tabs are added, so selecting
                    // each new tab does not fire it. The finally reattaches it even if
                    // AddNewCallsTab throws.
                    try
                    {
                        ultraTabControlCalls.SelectedTabChanged -= ultraTabControlCalls_SelectedTabChanged;

                        foreach (var tab in UserProfileConfig.Instance.OperatorTabs)
                        {
                            // Each tab that is created becomes selected, so the last one created
                            // stays selected.
                            callsTab = AddNewCallsTab(tab);
                            if (callsTab != null)
                                ultraTabControlCalls.SelectedTab = callsTab;
                        }
                    }
                    finally
                    {
                        ultraTabControlCalls.SelectedTabChanged += ultraTabControlCalls_SelectedTabChanged;
                    }

                    // The profile is applied to the tab control only after all tabs exist.
                    UserProfileConfig.Instance.Load(ultraTabControlCalls);

                    // The Start page wins if it exists, is visible and is enabled in the profile.
                    // Otherwise the tab whose key matches ActiveCallsTabKey, ignoring case, is
                    // selected.
                    if (ultraTabControlCalls.Tabs.Count > 0)
                    {
                        if (ultraTabControlCalls.Tabs.Contains("StartPage")
                            && ultraTabControlCalls.Tabs["StartPage"].Visible
                            && UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible)
                        {
                            ultraTabControlCalls.SelectedTab = ultraTabControlCalls.Tabs["StartPage"];
                        }
                        else
                        {
                            string tabKey = UserProfileConfig.Instance.ActiveCallsTabKey;
                            UltraTab tab = ultraTabControlCalls.Tabs.All.Cast<UltraTab>().FirstOrDefault(x => x.Key.Equals(tabKey, StringComparison.InvariantCultureIgnoreCase));

                            if (tab != null)
                            {
                                ultraTabControlCalls.SelectedTab = tab;
                                var tbl = ActiveCallsTable;
                                if (tbl != null)
                                {
                                    // The saved filter is reapplied to the restored calls table,
                                    // or an empty CallsFilterState if none was saved.
                                    var state = tbl.Options.Filter ?? new CallsFilterState();
                                    tbl.ApplyFilter(state); // наложение фильтра
                                }
                            }
                            else
                            {
                                // When no tab matches, the selection made earlier is kept and only
                                // a warning is logged.
                                Log.Instance.Warning("Could not locate previously selected tab, key - '{0}'", tabKey);
                            }
                        }
                    }
                    // A command of the command file the program was started with runs once the calls tab has loaded its
                    // calls, as a command from a second copy runs
                    if (CmdMessage.id != 0)
                    {
                        if (ActiveCallsTable == null)
                            ultraTabControlCalls.SelectedTab = ultraTabControlCalls.Tabs.OfType<UltraTabCalls>().FirstOrDefault();
                        var table = ActiveCallsTable;
                        // With no calls table at all, the command is not run and its id stays set.
                        if (table != null)
                        {
                            // run is declared before the lambda so it can unsubscribe itself. The
                            // command runs on the first OnRefreshCalls only, and id is then
                            // cleared to 0.
                            EventHandler<MMiscLib.EventArgs<IEnumerable<CallBase>>> run = null;
                            run = (sender, args) =>
                                {
                                    table.OnRefreshCalls -= run;
                                    ExecVDMessage(CmdMessage);
                                    CmdMessage.id = 0;
                                };
                            table.OnRefreshCalls += run;
                        }
                    }
                    // The mouse handler on the tab strip is attached only after all tabs are
                    // built.
                    ultraTabControlCalls.MouseDown += UltraTabControlCallsOnMouseDown;


                    //subscribe for rights event
                    ArManager.Instance.OnRightsChanged += RightsChanged;
                    //update menu and toolbars
                    RightsChanged();
                }
            }
            catch (Exception exception)
            {
                // The exception and the method name are logged. Steps after the failing one are
                // skipped.
                Log.Instance.Exception(exception).Error("NetUIForm.StartupApplicationOnIdle()");               
            }
            finally
            {
                // The form is made fully opaque and activated whether startup succeeded or failed.
                Opacity = 1.0;
                Activate();
            }
        }

        /// <summary>
        /// Opens a calls table filtered by the operator, time range and call id that the operators
        /// video tab passes along.
        /// </summary>
        private void OperatorsVideo_GoToRecordings(object sender, TimeControls.GoToRecordingsEventArgs e)
        {
            CreateFilteredCallsTable(e.OperatorId, e.OperatorName, e.StartDate, e.FinishDate, e.CallId);
        }
    }
}

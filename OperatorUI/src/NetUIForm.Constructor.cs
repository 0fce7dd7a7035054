/*
 * Sets up the operator main window and manages its calls tabs. The constructor builds the designer
 * layout first. Outside the designer it then fixes the icon size, links the karaoke dock pane with
 * the player and the calls tables, disables the digital PBX logger tools when they are not
 * accessible, and refreshes the "Вид" menu check marks each time that menu opens. AddNewCallsTab
 * and CloseCallsTab are paired: every handler the first subscribes on a tab's calls table, the
 * second unsubscribes. Filter presets, plugin loading and WM_COPYDATA messages from other windows
 * all end up acting on these tabs or on the form itself.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;
using NetUtils;
using NetUIResources;
using OperatorUI.ChanneList;
using OperatorUI.Controls.wpf_TranscrResults;
using OperatorUI.OperatorList;
using PlayerGUI;
using Dalc;
using Log = RALMEFEN.Utils.Log;
using System.Xml.Serialization;
using OperatorUI.Properties;
using OperatorUI.Controls;
using UserProfile;
using VidRecStateInterface;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using RALMEFEN.Utils;
using MessageBox = System.Windows.Forms.MessageBox;
namespace OperatorUI
{
    public partial class NetUIForm : Form
    {
        #region Fields

        /// <summary>
        /// WndProc compares each incoming message against this value; every other message goes to
        /// the base handler.
        /// </summary>
        private const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// Not docked, placed at the origin and sized far beyond any normal form, so once it is
        /// added to the form it covers the whole client area. Being disabled, the label itself
        /// takes no input.
        /// </summary>
        private readonly Label m_panelLoading = new Label()
        {
            Dock = DockStyle.None,
            AutoSize = false,
            Location = new Point(0, 0),
            Size = new Size(5000, 5000),
            Enabled = false
        };

        /// <summary>
        /// Bound to the NetUIForm type, so it resolves the resources generated for this form.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager localResources = new ComponentResourceManager(typeof(NetUIForm));

        /// <summary>
        /// A single instance shared by every calls tab through SetFormRecordLabel in
        /// AddNewCallsTab. The constructor makes this form its owner.
        /// </summary>
        private FormRecordLabel m_FormRecordLabel = new FormRecordLabel();

        /// <summary>
        /// Shared by all calls tabs. When its selection changes, the filter is applied only to the
        /// tab that is currently active.
        /// </summary>
        private FilterPresetManager m_filterPresetManager = new FilterPresetManager();

        private OperatorUI.OperatorList.UCOperatorList ucOperatorList1 = new OperatorUI.OperatorList.UCOperatorList();

        private List<Guid> m_LoadedCallsInPlayer = new List<Guid>();

        private int m_prevPlayerHeight = -1;

        private string originalTitle = "";

        private bool m_isNeedJobServerCheck = true;

        private string m_dpbxLoggerPath = string.Empty;
        private bool m_checkPreviousSelectedTab = true;

        #endregion
        #region Constructor

        public NetUIForm()
        {
            // Must run first, because every designer field used below (toolbars, dock manager,
            // player, tab control) is created here.
            InitializeComponent();

            // In the designer only the layout is wanted, so the runtime wiring, resources and user
            // profile access that follow are skipped.
            if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{	
                return;
            }
            this.ultraToolbarsManager1.BeforeToolbarListDropdown += this.ultraToolbarsManager1_BeforeToolbarListDropdown;
            // Asks the multi-size icon for its 32x32 image. If there is no exact match, the
            // closest size is taken, which is why the width is checked next.
            this.Icon = new Icon(Icon, 32, 32);
            if (Icon.Width != 32)
            {
                // No exact 32-pixel image was found, so the chosen image is redrawn into a 32x32
                // bitmap with high-quality scaling and turned into an icon through its HICON
                // handle.
                Bitmap icon32 = new Bitmap(32, 32);
                Graphics gic = Graphics.FromImage(icon32);
                gic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                gic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                gic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                gic.DrawImage(Icon.ToBitmap(), new Rectangle(0, 0, icon32.Width, icon32.Height));
                this.Icon = Icon.FromHandle(icon32.GetHicon());
            }

            this.appearanceReportProblem.Image = Resources.report_problem;
            this.appearanceSuggestEnhancement.Image = Resources.enhancement;

            // As an owned top-level window, the record label floats above this form without being
            // part of its control tree.
            m_FormRecordLabel.Owner = this;
            m_FormRecordLabel.TopLevel = true;

            // Karaoke wiring happens only when a pane with the key "Karaoke" exists and hosts a
            // KaraokeControl. AddNewCallsTab checks m_karaokeControl for null in the same way
            // before it adds its own karaoke hooks.
            var dockablePanel = ultraDockManager1.ControlPanes["Karaoke"];
            if (dockablePanel != null)
            {
                m_karaokeControl = dockablePanel.Control as KaraokeControl;
                if (m_karaokeControl != null)
                {
                    // This is a static event on UCCallsTable, so any table can raise it. The
                    // handler looks up the pane again and shows it inside InvokeSafe.
                    UCCallsTable.ShowSrResultAction += () => this.InvokeSafe(() =>
                    {
                        dockablePanel = ultraDockManager1.ControlPanes["Karaoke"];
                        dockablePanel.Show();
                    });
                    // These links run from the karaoke view back to playback. Seeking in the
                    // transcript moves the player, and a play request goes to whichever calls
                    // table is active at that moment.
                    m_karaokeControl.Controller.PlayerPositionAction = i => ucPlayer1.SetPosition(i);
                    m_karaokeControl.Controller.PlayerPlayAction += (call, offset) => ActiveCallsTable.PlayFile(call, offset);
                    m_karaokeControl.Controller.PropertyChanged += (sender, args) =>
                    {
                        // Both names are lowered before comparing, so the comparison ignores case.
                        // Only CurrentCall changes update the pane caption.
                        if (args.PropertyName.ToLower() == nameof(m_karaokeControl.Controller.CurrentCall).ToLower())
                        {
                            this.InvokeSafe(() =>
                                                {
                                                    dockablePanel = ultraDockManager1.ControlPanes["Karaoke"];
                                                    // The caption is reset to the localized base text
                                                    // every time, so call details never pile up. For
                                                    // example, with call LID 42 the caption becomes the
                                                    // base text followed by " - 42 (" + StartTime + ")".
                                                    // When no call is set, only the base text is shown.
                                                    dockablePanel.Text = Localization.txt_showKaraoke;
                                                    var currentCall = m_karaokeControl.Controller.CurrentCall;
                                                    if (currentCall != null)
                                                    {
                                                        dockablePanel.Text += string.Format(" - {0} ({1})", currentCall.CallLID, currentCall.StartTime);
                                                    }
                                                });
                        }
                    };
                    // These links run the other way, from player to karaoke: the position is cast
                    // to int and the player state is passed on, so the transcript follows
                    // playback.
                    ucPlayer1.PositionChanged += (sender, args) => m_karaokeControl.Controller.SetPosition((int)args.Position);
                    ucPlayer1.StateChanged += (sender, args) => m_karaokeControl.Controller.SetPlayerState(args.State);
                    // When the user switches tabs, the new active table announces its current call
                    // again, so the karaoke view follows the visible tab. Tabs that are not calls
                    // tables give a null ActiveCallsTable and leave the view as it was.
                    ultraTabControlCalls.ActiveTabChanged += (sender, args) =>
                    {
                        var callsTable = ActiveCallsTable;
                        if (callsTable != null)
                        {
                            callsTable.TriggerCurrentCallChanged();

                        }
                    };
                }
            }

            // Выключаем инструментальную панельку DigitalLogger
            if(CheckDigitalPBXLoggerAccessability() == false)
            {
                // The same tool key is disabled in two places, on the toolbar and inside the
                // "Файл" popup menu. Each is changed only if it exists and is a ButtonTool.
                ButtonTool digitalPbxLoggerButtonTool = ultraToolbarsManager1.Tools["DigitalPbxLogger"] as ButtonTool;
                if(digitalPbxLoggerButtonTool != null)
                {
                    digitalPbxLoggerButtonTool.SharedProps.Enabled = false;
                }

                PopupMenuTool fileMenu = ultraToolbarsManager1.Tools["Файл"] as PopupMenuTool;
                if(fileMenu != null)
                {
                    ButtonTool pbxLoggerButton = fileMenu.Tools["DigitalPbxLogger"] as ButtonTool;
                    if(pbxLoggerButton != null)
                    {
                        pbxLoggerButton.SharedProps.Enabled = false;
                    }
                }
            }
                    

            // The check marks are recomputed each time the "Вид" menu is activated. They therefore
            // show the current profile flags and tab visibility, not the state at the time the
            // form was built.
            this.ultraToolbarsManager1.AfterToolActivate += (sender, args) =>
            {
                if (args.Tool.Key == "Вид")
                {
                    var expandGropupButton = ultraToolbarsManager1.Tools["GroupExpandAll"] as ButtonTool;
                    if (expandGropupButton != null)
                    {
                        // Expanding or collapsing groups makes sense only when the channel tree is
                        // grouped by group or by station, so both buttons follow that setting.
                        expandGropupButton.SharedProps.Enabled =
                            trwChannels.GroupByGroup || trwChannels.GroupByStation;
                    }

                    var collapseGropupButton = ultraToolbarsManager1.Tools["GroupCollapseAll"] as ButtonTool;
                    if (collapseGropupButton != null)
                    {
                        collapseGropupButton.SharedProps.Enabled =
                            trwChannels.GroupByGroup || trwChannels.GroupByStation;
                    }

                    StateButtonTool showStartPage = ultraToolbarsManager1.Tools["ShowStartPage"] as StateButtonTool;
                    if (showStartPage != null)
                    {
                        showStartPage.Checked =
                            UserProfile.UserProfileConfig.Instance.StartPageOptions.IsStartPageVisible;
                    }
                    StateButtonTool showDashboard = ultraToolbarsManager1.Tools["ShowDashboard"] as StateButtonTool;
                    if (showDashboard != null) { showDashboard.Checked = UserProfile.UserProfileConfig.Instance.IsDashboardVisible; }
                    StateButtonTool showTemplatesWindow =
                        ultraToolbarsManager1.Tools["ShowEventLog"] as StateButtonTool;
                    if (showTemplatesWindow != null)
                    {
                        // The event log entry is checked only when the profile flag is set and
                        // Program.DBLoggerEnabled is also true.
                        showTemplatesWindow.Checked = UserProfile.UserProfileConfig.Instance.IsEventLogVisible &&
                                                      Program.DBLoggerEnabled;
                    }

                    StateButtonTool showQmEditor = ultraToolbarsManager1.Tools["ShowQMTemplates"] as StateButtonTool;
                    if (showQmEditor != null)
                    {
                        showQmEditor.Checked = UserProfile.UserProfileConfig.Instance.IsQMEditorVisible;
                    }

                    StateButtonTool showVipsEditor = ultraToolbarsManager1.Tools["ShowVipsEditor"] as StateButtonTool;
                    if (showVipsEditor != null)
                    {
                        showVipsEditor.Checked = UserProfile.UserProfileConfig.Instance.IsVipEditorVisible;
                    }

                    StateButtonTool showOperatorsVideo =
                        ultraToolbarsManager1.Tools["ShowOperatorsVideo"] as StateButtonTool;
                    if (showOperatorsVideo != null)
                    {
                        showOperatorsVideo.Checked = UserProfile.UserProfileConfig.Instance.IsOperatorsVideoVisible;
                    }

                    StateButtonTool showReports = ultraToolbarsManager1.Tools["ShowReports"] as StateButtonTool;
                    if (showReports != null)
                    {
                        showReports.Checked = UserProfile.UserProfileConfig.Instance.IsReportBrowserVisible;
                    }

                    StateButtonTool showAnalytic =
                        ultraToolbarsManager1.Tools["ShowOperatorAnalytic"] as StateButtonTool;
                    if (showAnalytic != null)
                    {
                        // The two analytics entries read the actual visibility of their tabs in
                        // ultraTabControlCalls rather than a profile flag.
                        showAnalytic.Checked = ultraTabControlCalls.Tabs["OperatorAnalytic"].Visible;
                    }

                    StateButtonTool showCallAnalytic = ultraToolbarsManager1.Tools["ShowCallAnalytic"] as StateButtonTool;
                    if (showCallAnalytic != null)
                    {
                        showCallAnalytic.Checked = ultraTabControlCalls.Tabs["CallAnalytic"].Visible;
                    }
                }
            };

            m_filterPresetManager.OnFilterSelectionChanged += FilterPresetManagerOnOnFilterSelectionChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // The transcription service instance is released under the same condition as the
            // designer components, so a call with disposing set to false releases neither.
            if (disposing && components != null)
            {
                components.Dispose();
                Transcr2SL.T2SlService.ReleaseInstance();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Does nothing, not even UpdateFilterImage, when the active tab is not a calls table. A
        /// non-null preset is serialized and then deserialized, so the table gets a separate object
        /// from the one held by the preset manager. A null preset clears the table's filter.
        /// </summary>
        private void FilterPresetManagerOnOnFilterSelectionChanged(CallsFilterState _callsFilterState)
        {
            var callsTable = ActiveCallsTable;
            if (callsTable != null)
            {
                if (_callsFilterState != null)
                {
                    var filterState = CallsFilterState.Deserialize(CallsFilterState.Serizalize(_callsFilterState));
                    callsTable.ApplyFilter(filterState);
                }
                else
                {
                    callsTable.ApplyFilter(null);
                }
                UpdateFilterImage();
            }
        }

        /// <summary>
        /// Имя соединения из конфигурционного файла.
        /// </summary>
        public String ConnectionName
        {
            get { return this.m_connectionName; }
            set 
            {
                // Null, empty and whitespace-only names are all rejected with
                // ArgumentNullException.
                if (String.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException("value"); }
                this.m_connectionName = value;
            }
        }

        public bool FullVersion
        {
            get => this.m_fullVersion;
            set => this.m_fullVersion = value;
        }

        public Boolean RestartSystem { get; set; }

        /// <summary>
        /// Returns null when the active control is anything other than a UCCallsTable, for example
        /// an analytics tab. Every caller here checks for that.
        /// </summary>
        private UCCallsTable ActiveCallsTable
        {
            get
            {
                return GetActiveControl() as UCCallsTable;
            }
        }

        /// <summary>
        /// The query is lazy, so each enumeration reads the tab collection again and includes tabs
        /// added after this property was read.
        /// </summary>
        private IEnumerable<UCCallsTable> CallsTables
        {
            get
            {
                var callTabs =
                    ultraTabControlCalls.Tabs.All.OfType<UltraTabCalls>();
                return callTabs.Select(x => x.CallsTable);
            }
        }

        /// <summary>
        /// Counts only calls tabs. Analytics and other tab types do not count toward the
        /// MaxCallPages limit in AddNewCallsTab.
        /// </summary>
        private int CallTabsCount
        {
            get
            {
                return ultraTabControlCalls.Tabs.Cast<UltraTab>().Count(x => x is UltraTabCalls);
            }
        }

        SettingsManager ChannelSettingsManager
        {
            get
            {
                // Created on first access and reused afterwards.
                return m_settingsManager ?? (m_settingsManager = new SettingsManager(this));
            }
        }
        #endregion

        #region Main functional
        /// <summary>
        /// May run only once, because a second call throws. Each immediate subdirectory must
        /// contain an assembly named after that directory. For example, Plugins\Foo must contain
        /// Plugins\Foo\Foo.dll, while a directory named Foo.Bar is expected to contain Foo.dll,
        /// because the extension is stripped from the directory name.
        /// </summary>
        private void InitPlugins(string _pluginsDirPath)
        {
            if (m_pluginsSystemInitialized) { throw new InvalidOperationException("Plugins system is already initialized"); }

            #region Plugins loading
            try
            {
                // Layout of the tab control is suspended while plugins add tabs. The finally block
                // resumes it even when loading fails.
                ultraTabControlCalls.BeginInit();
                ultraTabControlCalls.SuspendLayout();

                if (System.IO.Directory.Exists(_pluginsDirPath))
                {
                    var pluginsDirectories = System.IO.Directory.EnumerateDirectories(_pluginsDirPath);
                    foreach (var pluginsDirectory in pluginsDirectories)
                    {
                        var pathToAssembly = System.IO.Path.Combine(pluginsDirectory, (System.IO.Path.GetFileNameWithoutExtension(pluginsDirectory) + ".dll"));
                        // Directories without the expected assembly are skipped. A plugin that
                        // throws is logged and skipped so the remaining plugins still load.
                        if (!System.IO.File.Exists(pathToAssembly)) { continue; }
                        try
                        {
                            LoadPlugin(pathToAssembly);
                        }
                        catch (Exception exc)
                        {
                            Log.Instance.Exception(exc).Error(string.Format("Не удалось загрузить плагин из файла {0}", pathToAssembly));
                        }
                    }
                }
                // A missing plugins directory still marks the system as initialized, with no
                // plugins loaded. Any failure outside a single plugin is logged and rethrown, and
                // the flag stays false.
                m_pluginsSystemInitialized = true;
            }
            catch (Exception Exc)
            {
                Log.Instance.Exception(Exc).Error("Plugins system initialization error");
                throw;
            }
            finally
            {
                ultraTabControlCalls.ResumeLayout();
                ultraTabControlCalls.EndInit();
            }
            #endregion
        }

        public void InvokeChangeConnectionState(string key, string text)
        {
            delegateInvokeChangeConnectionState invokeChangeConnectionState = ChangeConnectionState;
            // Control.Invoke is synchronous, so a background caller waits until
            // ChangeConnectionState has run on the form's thread.
            this.Invoke(invokeChangeConnectionState, key, text);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_COPYDATA is handled here and is not passed to the base handler. The payload read
            // from LParam is executed first, then the window is made top-level, shown, repainted
            // and activated.
            if (m.Msg == WM_COPYDATA)
            {
				var message = WindowMessenger.GetMessage(m.LParam);
				ExecVDMessage(message);
				this.SetTopLevel(true);
				this.Show();
				this.Update();
				Activate();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private UltraTabCalls AddNewCallsTab(UserProfile.OperatorTabOptions _options)
        {
            // Returns null when the MaxCallPages limit is reached, after warning the user. Callers
            // must check for null before using the result.
            if (_options == null) { throw new ArgumentNullException("_options"); }
            Log.Instance.Information("[Operator.AddNewCallsTab] Adding new calls tab - {0}...", _options);

            UltraTabCalls tab = null;

            if (CallTabsCount < OperatorUI.Properties.Settings.Default.MaxCallPages)
            {
                tab = new UltraTabCalls(_options);
                // The table's events are subscribed before the tab joins the control.
                // CloseCallsTab unsubscribes exactly these six handlers.
                tab.CallsTable.OnPlaySoundFile += UcCallsTable_OnPlaySoundFile;
                tab.CallsTable.OnDeleteCalls += ucCallsTable_OnDeleteCalls;
                tab.CallsTable.OnPlaySoundWithVideoFile += ucCallsTable_OnPlaySoundWithVideoFile;
                tab.CallsTable.PropertyChanged += CallsTableOnPropertyChanged;
                tab.CallsTable.RequestOpenInNewTab += CallsTableOnRequestOpenInNewTab;
                tab.CallsTable.OnShowStatisticsForCallRequest += CallsTableOnShowStatisticsForCallRequest;
                // Labels are fetched from the data layer again for each new tab.
                var callLabels = CallLabelDALC.Instance.GetLabels();
                tab.CallsTable.CallLabels = callLabels;
                tab.CallsTable.FilterPresetManager = m_filterPresetManager;
                tab.CallsTable.SetFormRecordLabel(m_FormRecordLabel);
                tab.CallsTable.CheckQMFilterState(_options.Filter);
                tab.CallsTable.InitializeFiltersForm();
                this.ultraTabControlCalls.Controls.Add(tab.TabPage);
                this.ultraTabControlCalls.Tabs.Add(tab);
                // Connection_OnConnect is called only after the tab and its page have been added
                // to the tab control.
                tab.CallsTable.Connection_OnConnect(true);
                // A synthetic Description change runs the same handler used for later updates, so
                // a new tab gets its caption, icon and tooltip right away.
                CallsTableOnPropertyChanged(tab.CallsTable, new System.ComponentModel.PropertyChangedEventArgs("Description"));
                if (m_karaokeControl != null)
                {
                    // The player's current absolute-time setting is copied at once and then kept
                    // in sync through the player's event.
                    m_karaokeControl.Controller.AbsoluteTime = ucPlayer1.AbsoluteTime;
                    ucPlayer1.AbsoluteTimeChanged += (sender, args) =>
                                                         {
                                                             m_karaokeControl.Controller.AbsoluteTime = args.Value;
                                                         };
                    tab.CallsTable.CurrentCallChanged += (sender, args) =>
                                                             {
                                                                 // For a complex call, the karaoke view receives its
                                                                 // component calls. A plain call is pushed as a
                                                                 // one-element list containing itself.
                                                                 var complexCall = args.Value as ComplexCall;
                                                                 if (complexCall == null)
                                                                 {
                                                                     m_karaokeControl.Controller.Push(args.Value, new List<CallBase> { args.Value }, false);
                                                                 }
                                                                 else
                                                                 {
                                                                     m_karaokeControl.Controller.Push(args.Value, complexCall.Calls, false);
                                                                 }
                                                             };
                }
            }
            else
            {
                Log.Instance.Information("[Operator.AddNewCallsTab] Cannot create new tab. Maximun count is reached.");
                MessageBox.Show(NetUIResources.ResStringLoader.LoadString("CannotCreateNewCallsTab"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Falls back to the last tab recorded by ultraTabControlCalls_ActiveTabChanged.
                this.ultraTabControlCalls.SelectedTab = this.m_previousSelection;
            }

            return tab;
        }

        private void CloseCallsTab(UltraTabCalls _tab)
        {
            // Undoes AddNewCallsTab step by step. It unsubscribes the handlers, removes the tab
            // and its page from the control, drops the tab's options from the user profile, and
            // finally lets the table close before both are disposed.
            var tabContents = _tab.CallsTable;
            Log.Instance.Debug("[Operator] Closing tab - {0}...", tabContents.Options);

            tabContents.OnPlaySoundFile -= UcCallsTable_OnPlaySoundFile;
            tabContents.OnPlaySoundWithVideoFile -= ucCallsTable_OnPlaySoundWithVideoFile;
            tabContents.OnDeleteCalls -= ucCallsTable_OnDeleteCalls;
            tabContents.PropertyChanged -= CallsTableOnPropertyChanged;
            tabContents.RequestOpenInNewTab -= CallsTableOnRequestOpenInNewTab;
            tabContents.OnShowStatisticsForCallRequest -= CallsTableOnShowStatisticsForCallRequest;

            this.ultraTabControlCalls.Tabs.Remove(_tab);
            this.ultraTabControlCalls.Controls.Remove(_tab.TabPage);
            //Фильтр при закрытии таба удаляется
            UserProfile.UserProfileConfig.Instance.OperatorTabs.Remove(tabContents.Options);

            // Disposal comes last, after the table has been detached from the form and the
            // profile.
            tabContents.OnClosing(false);
            tabContents.Dispose();
            _tab.TabPage.Dispose();
        }

        private void CallsTableOnShowStatisticsForCallRequest(object sender, MMiscLib.EventArgs<IEnumerable<CallBase>> e)
        {
            var calls = e.Value;

            // Nothing happens when no tab with the key "CallAnalytic" of the expected type exists.
            // Otherwise the calls are added, and the tab is made visible and selected.
            var tab = this.ultraTabControlCalls.Tabs["CallAnalytic"] as UltraTabDesktopLoggerCallAnalytic;
            if (tab != null)
            {
                tab.AddCalls(calls);
                tab.Visible = true;
                this.ultraTabControlCalls.SelectedTab = tab;
            }
        }

        private void CallsTableOnRequestOpenInNewTab(object _sender, MMiscLib.EventArgs<CallsFilterState> _eventArgs)
        {
            try
            {
                // The requested filter becomes the new tab's filter, and the tab gets a generated
                // name.
                var newOptions = new UserProfile.OperatorTabOptions()
                                     {
                                         Filter = _eventArgs.Value,
                                         TabName = TabNameGenerator.GenerateTabName()
                                     };

                var tab = this.AddNewCallsTab(newOptions);

                // The options go into the user profile only when the tab was actually created, so
                // a refused tab leaves the profile unchanged.
                if (tab != null)
                {
                    UserProfile.UserProfileConfig.Instance.OperatorTabs.Add(newOptions);
                    this.ultraTabControlCalls.SelectedTab = tab;
                    tab.CallsTable.OnRefresh();
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and not rethrown, so a failure here does not escape from
                // the calls table's event.
                Log.Instance.Exception(exc).Error("Exception occured in event handler");
            }
        }

        private void ultraTabControlCalls_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            // Remembers the last selected tab, ignoring the tab keyed by Resources.NetTabTag and
            // ignoring null. AddNewCallsTab selects this tab again when it refuses to create a new
            // one.
            if (e.Tab != null && e.Tab.Key != Resources.NetTabTag)
            {
                this.m_previousSelection = e.Tab;
            }
        }

        private void CallsTableOnPropertyChanged(object _sender, System.ComponentModel.PropertyChangedEventArgs _propertyChangedEventArgs)
        {
            var callsTable = _sender as UCCallsTable;
            if (callsTable != null)
            {
                // The tab is found by matching its CallsTable reference, so an event from a table
                // that is no longer in the control changes nothing.
                var tab =
                    ultraTabControlCalls.Tabs.OfType<UltraTabCalls>().FirstOrDefault(x => x.CallsTable == callsTable);
                if (tab != null)
                {
                    tab.Text = callsTable.Description;
                    // Uses image 1 when the table has a filter and image 0 when it does not. No
                    // image is set unless the list holds at least two images.
                    tab.Appearance.Image = (imageList1.Images.Count >= 2)
                                               ? ((callsTable.Options.Filter != null) ? imageList1.Images[1] : imageList1.Images[0])
                                               : null;
                    tab.ToolTipText = callsTable.Tooltip;
                }
            }
        }
        #endregion
    }
}

/*
 * Shows gateway channels in an Infragistics grid, polls their state on a background thread, and
 * turns row menu clicks and double-clicks into monitoring, record-mode, settings and call-label
 * actions, most of which write audit entries. SetupStationsList filters the host's stations into
 * GatewayStation objects and starts the worker. The worker reconnects stations now and then,
 * fetches each connected station's channel state, and passes it to the UI thread with Invoke,
 * where OperatorsTable is updated and rows are recoloured. stations_ is shared between threads
 * under stationsLocker_. OnClose must be called to stop the worker and save the grid layout and
 * grouping flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ArGui;
using Dalc;
using DBLoggerLib;
using EnumDescriptors;
using ErrorsHandling;
using GatewayDataSource;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using NetUIResources;
using NetUtils;
using RemoteGatewayInterface;
using RALMEFEN.Utils;
namespace GatewayGUI
{
  public class UCGateway : UserControl
  {
    private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
    /// <summary>
    /// Hit-test result for the latest right-click or double-click. Each handler builds a new one
    /// before reading Row, so nothing carries over from one event to the next.
    /// </summary>
    private MousePositionOverUltraGrid _MousePositionOverUltraGrid;
    private IContainer components;
    /// <summary>
    /// Binds operatorsTable_ to ultraGrid1 and is created in UCGateway_Load. SendResetEvent on it
    /// is called after changes to the table so the grid redraws from it.
    /// </summary>
    private NetUtils.DataSrc dataSrc_;
    /// <summary>
    /// Built once from the machine-wide common application data folder, so every user of the
    /// machine gets the same path. VideoProfileFileName exposes it read-only.
    /// </summary>
    private static string m_VideoProfileFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Harbor Voice Systems\\SmartLogger2\\Client\\config\\VideoRecordingProfiles.xml");
    /// <summary>
    /// Null until CallLabels is set. ShowRowPopupMenu checks for null before offering the label
    /// submenu, and the default branch of ToolClick enumerates it.
    /// </summary>
    private CallLabel[] m_CallLabels;
    /// <summary>
    /// Both grouping flags are read in the constructor, applied in UCGateway_Load and saved by
    /// OnClose. m_GroupMode is true when either flag is on.
    /// </summary>
    private bool m_GroupModeByGroup;
    private bool m_GroupModeByStation;
    private bool m_IgnoreContextMenu;
    /// <summary>
    /// True from the first OnSettings call until the form's Closed event. OnEnableSelected,
    /// OnSettings and AfterSelectChange check it before they use m_FormChannelsSettings.
    /// </summary>
    private bool m_IsSettingsFormOpened;
    /// <summary>
    /// Records which grouping was enabled first so Load can rebuild the same nesting. The
    /// constructor overwrites the default with the saved value.
    /// </summary>
    private bool m_IsStationGroupFirst = true;
    /// <summary>
    /// Maps each label ID to an Appearance built from that label's colours. The menu tools share
    /// these Appearance objects, and the map is rebuilt each time CallLabels is set.
    /// </summary>
    private Hashtable m_LabelID2Appearance = new Hashtable();
    private FormVoIPChannelSettingsGrid m_FormChannelsSettings;
    /// <summary>
    /// Describes the single channel being listened to. OnMonitoring starts it, StopMonitoringIfAny
    /// closes it, and the worker reads it in ProcessSoundData.
    /// </summary>
    private MonitoringInfo monitoringInfo_ = new MonitoringInfo();
    /// <summary>
    /// One row per channel, each tied to its GatewayStation. It is created in UCGateway_Load, and
    /// GetOperatorsState reaches it only through Invoke.
    /// </summary>
    private OperatorsTable operatorsTable_;
    /// <summary>
    /// Guards stations_ between the worker's polling and reconnect passes and
    /// InitializeStationsList.
    /// </summary>
    private object stationsLocker_ = new object();
    /// <summary>
    /// ArrayList of GatewayStation. InitializeStationsList replaces it as a whole, and it stays
    /// null until SetupStationsList has run.
    /// </summary>
    private ArrayList stations_;
    /// <summary>
    /// Set on the UI thread by RefreshStations and read and cleared by the worker thread.
    /// </summary>
    private volatile bool tryToCreate_;
    private UltraStatusBar ultraStatusBar1;
    private UltraToolTipManager ultraToolTipManager1;
    private UltraGrid ultraGrid1;
    private UltraToolbarsManager ultraToolbarsManager1;
    private UltraToolbarsDockArea _UCGateway_Toolbars_Dock_Area_Left;
    private UltraToolbarsDockArea _UCGateway_Toolbars_Dock_Area_Right;
    private UltraToolbarsDockArea _UCGateway_Toolbars_Dock_Area_Top;
    private UltraToolbarsDockArea _UCGateway_Toolbars_Dock_Area_Bottom;
    /// <summary>
    /// Assigned by Start. Stop interrupts it and joins it.
    /// </summary>
    private Thread workingThread_;
    private System.Windows.Forms.ToolTip toolTip1;

    /// <summary>
    /// Raised by ProcessSoundData on the worker thread with each audio block fetched for the
    /// monitored channel.
    /// </summary>
    public event UCGateway.GatewaySoundEventHandler OnGatewaySoundChanged;

    /// <summary>
    /// Raised on the UI thread by OnMonitoring. When monitoring starts it carries true, the channel
    /// source ID and that channel's video settings; when monitoring stops it carries false only.
    /// </summary>
    public event UCGateway.GatewaySoundModeEventHandler OnGatewaySoundModeChanged;

    /// <summary>
    /// The components are built first, so the grid and tools exist before the saved grouping flags
    /// are read. The flags are only applied later in UCGateway_Load, after the grid is bound and
    /// its columns exist.
    /// </summary>
    public UCGateway()
    {
      this.InitializeComponent();
      this.m_IsStationGroupFirst = UserProfile.UserProfileConfig.Instance.LoadBoolean("UCGateway.m_IsStationGroupFirst");
      this.m_GroupModeByStation = UserProfile.UserProfileConfig.Instance.LoadBoolean("UCGateway.m_GroupModeByStation");
      this.m_GroupModeByGroup = UserProfile.UserProfileConfig.Instance.LoadBoolean("UCGateway.m_GroupModeByGroup");
      // When access rights change, RightsChanged clears the table's check state, so privileges are
      // evaluated again.
      ArManager.Instance.OnRightsChanged += new ArManager.ArManagerDelegate(this.RightsChanged);
    }

    /// <summary>
    /// Static and read-only. The path never depends on the instance.
    /// </summary>
    public static string VideoProfileFileName
    {
      get
      {
        return UCGateway.m_VideoProfileFileName;
      }
    }

    /// <summary>
    /// Rebuilds the label appearances and the label submenu. The value must not be null, and two
    /// labels with the same ID make Hashtable.Add throw.
    /// </summary>
    public CallLabel[] CallLabels
    {
      set
      {
        // The previous array is kept so its tools can be removed from the manager before the new
        // ones are added. Keys are label IDs, and the same ID often reappears.
        CallLabel[] previousLabels = this.m_CallLabels;
        this.m_CallLabels = value;
        // Cleared first, so the Add calls below start from an empty map and labels from the
        // previous array leave nothing behind.
        this.m_LabelID2Appearance.Clear();
        foreach (CallLabel callLabel in this.m_CallLabels)
        {
          Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
          // FromArgb with one int reads it as a packed 32-bit ARGB value, so the top byte is
          // alpha. For example, the int for 0xFFFF0000 gives opaque red, and a value whose top
          // byte is zero gives a fully transparent colour.
          appearance.BackColor = Color.FromArgb(callLabel.BackColor);
          appearance.ForeColor = Color.FromArgb(callLabel.ForeColor);
          this.m_LabelID2Appearance.Add(callLabel.ID, appearance);
        }
        Hashtable labelNames = new Hashtable();
        foreach (CallLabel callLabel in this.m_CallLabels)
          labelNames[callLabel.ID] = callLabel.LocalizedName;
        PopupMenuTool popupMenuTool = (PopupMenuTool) this.ultraToolbarsManager1.Tools["PopupMenuCallsLabels"];
        // The submenu is emptied and rebuilt. CallLabelClear comes first, followed by one entry
        // per current label in array order.
        popupMenuTool.Tools.Clear();
        popupMenuTool.Tools.AddTool("CallLabelClear");
        StateButtonTool clearLabelTool = (StateButtonTool) popupMenuTool.Tools["CallLabelClear"];
        if (previousLabels != null)
        {
          foreach (CallLabel callLabel in previousLabels)
          {
            string toolKey = callLabel.ID.ToString();
            StateButtonTool previousLabelTool = (StateButtonTool) this.ultraToolbarsManager1.Tools[toolKey];
            this.ultraToolbarsManager1.Tools.Remove(previousLabelTool);
          }
        }
        foreach (CallLabel callLabel in this.m_CallLabels)
        {
          // The tool key is the ID's string form. ShowRowPopupMenu compares it with the gateway's
          // Guid.ToString(), and the default branch of ToolClick compares it with the tool key.
          string toolKey = callLabel.ID.ToString();
          // Each label becomes a root tool of the manager before AddTool below puts an instance of
          // it in the popup by key. The key has to exist in the manager when AddTool runs.
          StateButtonTool stateButtonTool = new StateButtonTool(toolKey);
          stateButtonTool.SharedProps.Caption = callLabel.LocalizedName;
          // The large and small menu appearances share the one Appearance object from the map, so
          // both sizes show the label's colours.
          stateButtonTool.SharedProps.AppearancesLarge.AppearanceOnMenu = (Infragistics.Win.Appearance) this.m_LabelID2Appearance[callLabel.ID];
          stateButtonTool.SharedProps.AppearancesSmall.AppearanceOnMenu = (Infragistics.Win.Appearance) this.m_LabelID2Appearance[callLabel.ID];
          // Shown with a check mark. ShowRowPopupMenu checks the entry for the label currently on
          // the channel.
          stateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
          this.ultraToolbarsManager1.Tools.Add(stateButtonTool);
          popupMenuTool.Tools.AddTool(toolKey);
        }
      }
    }

    /// <summary>
    /// True when either grouping is on. It decides whether turning one grouping off brings back the
    /// horizontal view, and which row count the status bar shows.
    /// </summary>
    private bool m_GroupMode
    {
      get
      {
        if (!this.m_GroupModeByGroup)
          return this.m_GroupModeByStation;
        return true;
      }
    }

    /// <summary>
    /// Returns the group-name grouping flag, which UCGateway_Load applies and OnClose saves.
    /// </summary>
    public bool GetGroupByModeState()
    {
      return this.m_GroupModeByGroup;
    }

    /// <summary>
    /// Returns the station grouping flag, which UCGateway_Load applies and OnClose saves.
    /// </summary>
    public bool GetStationGroupByModeState()
    {
      return this.m_GroupModeByStation;
    }

    /// <summary>
    /// Enabling adds GroupName as a group-by sort column. AllowGroupBy is set false so the user
    /// cannot regroup by dragging.
    /// </summary>
    public void OnActivateGroupModeByGroup(bool _enable)
    {
      this.m_GroupModeByGroup = _enable;
      if (this.m_GroupModeByGroup)
      {
        // The OutlookGroupBy view is needed before a group-by sort column shows as group rows.
        this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
        this.ultraGrid1.DisplayLayout.Bands[0].Columns["GroupName"].GroupByMode = GroupByMode.Default;
        // On the column itself the comparison is case-insensitive, so names that differ only in
        // case fall into one group.
        this.ultraGrid1.DisplayLayout.Bands[0].Columns["GroupName"].SortComparisonType = SortComparisonType.CaseInsensitive;
        // The layout-wide comparison is set to case-sensitive, so only the GroupName column itself
        // groups case-insensitively.
        this.ultraGrid1.DisplayLayout.Override.SortComparisonType = SortComparisonType.CaseSensitive;
        // The arguments are descending false and group-by true. The column is appended, so if Unc
        // is already a group-by column, GroupName becomes the inner level.
        this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Add("GroupName", false, true);
        this.ultraGrid1.DisplayLayout.Override.AllowGroupBy = DefaultableBoolean.False;
        // If station grouping is already on, it came first and stays the outer level.
        this.m_IsStationGroupFirst = this.m_GroupModeByStation;
      }
      else
      {
        // Exists guards Remove because the column may never have been added, for example when
        // UCGateway_Load calls this with false.
        if (this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Exists("GroupName"))
          this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Remove("GroupName");
        // The horizontal view returns only when station grouping is off too.
        if (this.m_GroupMode)
          return;
        this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
      }
    }

    public void OnActivateGroupModeByStation(bool _enable)
    {
      this.m_GroupModeByStation = _enable;
      if (this.m_GroupModeByStation)
      {
        this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
        // Unc is the column whose header gets station.png in InitializeLayout. Grouping by it
        // groups rows per station.
        this.ultraGrid1.DisplayLayout.Bands[0].Columns["Unc"].GroupByMode = GroupByMode.Default;
        this.ultraGrid1.DisplayLayout.Bands[0].Columns["Unc"].SortComparisonType = SortComparisonType.CaseInsensitive;
        this.ultraGrid1.DisplayLayout.Override.SortComparisonType = SortComparisonType.CaseSensitive;
        // Appended after any GroupName group-by column already present. If group grouping was on
        // first, stations become the inner level.
        this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Add("Unc", false, true);
        this.ultraGrid1.DisplayLayout.Override.AllowGroupBy = DefaultableBoolean.False;
        // Station grouping is outer only if group grouping was not already on.
        this.m_IsStationGroupFirst = !this.m_GroupModeByGroup;
      }
      else
      {
        // Exists guards Remove for the same reason as in OnActivateGroupModeByGroup:
        // UCGateway_Load may call this with false while the column was never sorted.
        if (this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Exists("Unc"))
          this.ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Remove("Unc");
        // The horizontal view returns only when group grouping is off too.
        if (this.m_GroupMode)
          return;
        this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
      }
    }

    /// <summary>
    /// The worker is stopped and joined before the layout and group flags are saved, so no further
    /// UI updates arrive during the save.
    /// </summary>
    public void OnClose()
    {
      this.Stop();
      // Stores the grid layout. UserProfileConfig.Load restores it at the end of InitializeLayout
      // on the next start.
      UserProfile.UserProfileConfig.Instance.Save(this.ultraGrid1);
      // These keys match the ones read in the constructor, so renaming one on either side loses
      // the saved value.
      UserProfile.UserProfileConfig.Instance.SaveBoolean("UCGateway.m_GroupModeByStation", this.m_GroupModeByStation);
      UserProfile.UserProfileConfig.Instance.SaveBoolean("UCGateway.m_GroupModeByGroup", this.m_GroupModeByGroup);
      UserProfile.UserProfileConfig.Instance.SaveBoolean("UCGateway.m_IsStationGroupFirst", this.m_IsStationGroupFirst);
    }

    /// <summary>
    /// Sets the flag so the worker reconnects on its next pass instead of waiting out the 300-pass
    /// interval.
    /// </summary>
    public void RefreshStations()
    {
      this.tryToCreate_ = true;
      this.operatorsTable_.UpdateSources();
      // The reset makes the grid redraw straight away instead of waiting for the next poll.
      this.dataSrc_.SendResetEvent();
    }

    /// <summary>
    /// The list must exist before the worker starts, because Running enumerates stations_ right
    /// away. The control must also be loaded, since the worker reaches operatorsTable_ through
    /// Invoke.
    /// </summary>
    public void SetupStationsList(Station[] list)
    {
      this.InitializeStationsList(list);
      this.Start();
    }

    /// <summary>
    /// The thread is a background thread so it does not keep the process alive.
    /// </summary>
    public void Start()
    {
      UCGateway.Log.Debug("UCGateway.Start() - creating thread", new object[0]);
      // Run is the thread body. It logs and then does all its work in Running.
      this.workingThread_ = new Thread(new ThreadStart(this.Run));
      this.workingThread_.IsBackground = true;
      this.workingThread_.Start();
      UCGateway.Log.Debug("UCGateway.Start() - thread created", new object[0]);
    }

    /// <summary>
    /// Start must have run first, because workingThread_ is only assigned there. Interrupt wakes
    /// the thread out of Sleep or a wait, Running catches the exception and returns, and Join
    /// blocks the caller until it has.
    /// </summary>
    public void Stop()
    {
      UCGateway.Log.Debug("UCGateway.Stop()", new object[0]);
      // IsAlive is checked so Interrupt is only sent to a live thread. Join on a thread that has
      // already ended returns at once.
      if (this.workingThread_.IsAlive)
      {
        this.workingThread_.Interrupt();
        UCGateway.Log.Debug("UCGateway.Stop() - terminate command sent", new object[0]);
      }
      this.workingThread_.Join();
      UCGateway.Log.Debug("UCGateway.Stop() - done", new object[0]);
    }

    /// <summary>
    /// Closes local monitoring, clears the monitoring flags in the table, and resets the grid so
    /// the Monitoring column redraws.
    /// </summary>
    public void StopMonitoringIfAny()
    {
      this.monitoringInfo_.CloseIfAny();
      this.operatorsTable_.StopMonitoringIfAny();
      this.dataSrc_.SendResetEvent();
    }

    internal void RaiseGatewayStateChanged(Guid stationId, bool state)
    {
    }

    /// <summary>
    /// Resets every channel that belongs to the given station, matched by reference.
    /// </summary>
    private void ClearAllOperators(GatewayStation station)
    {
      // Runs on the UI thread through OnClearAllOperators. Reference equality is used, so only
      // rows linked to this exact GatewayStation object are reset.
      for (int index = 0; index < this.operatorsTable_.Count; ++index)
      {
        if (this.operatorsTable_.GetGatewayStation(index) == station)
        {
          ChannelState stateByOperatorIndex = this.operatorsTable_.GetChannelStateByOperatorIndex(index);
          stateByOperatorIndex.Reset();
        }
      }
    }

    /// <summary>
    /// The index is a ListIndex into operatorsTable_, not a position in the grid. Callers pass
    /// row.ListIndex, so sorting and grouping do not shift it.
    /// </summary>
    private ChannelState GetChannelStateByIndex(int index)
    {
      return this.operatorsTable_.GetChannelStateByOperatorIndex(index);
    }

    /// <summary>
    /// Runs on the worker thread and holds stationsLocker_ for the whole pass, including the Invoke
    /// calls. Invoke blocks until the UI thread has run the update, so the lock stays held while
    /// the worker waits for the UI thread.
    /// </summary>
    private void GetOperatorsState()
    {
      try
      {
        Monitor.Enter(this.stationsLocker_);
        foreach (GatewayStation station in this.stations_)
        {
          // Only stations whose bus client is currently created are polled.
          if (station.Created)
          {
            try
            {
              // A remote call made on the worker thread while the lock is held. A null result
              // still produces an empty list, and that list is passed to UpdateOperatorsState.
              ChannelStatePoco[] allState = station.Gateway.GetAllState();
              List<ChannelState> state = new List<ChannelState>();
              if (allState != null)
              {
                foreach (ChannelStatePoco channelStatePoco in allState)
                {
                  // Channels without CanStateMonitoring never reach the table.
                  if (ArManager.Instance.GetSourcePrivileges(channelStatePoco.ChannelId).CanStateMonitoring)
                    state.Add(new ChannelState(channelStatePoco));
                }
              }
              UCGateway.UpdateOperatorsStateEventHandler updateHandler = new UCGateway.UpdateOperatorsStateEventHandler(this.UpdateOperatorsState);
              object[] args = new object[2]
              {
                state,
                station
              };
              // Invoke runs the update on the UI thread because the grid and the table belong to
              // it. Invoke throws if the control's handle does not exist yet.
              this.Invoke(updateHandler, args);
              // Sound is pulled once per created station in each pass, not once per pass. With 3
              // created stations that is 3 GetSoundData calls in about a second.
              this.ProcessSoundData();
            }
            catch (Exception ex)
            {
              // ThreadInterruptedException must reach Running so Stop can end the loop. Any other
              // failure marks only this station as not created, and its rows are reset on the UI
              // thread.
              if (ex is ThreadInterruptedException)
                throw;
              else {
                // With Created false the station is skipped by this loop until it is true again.
                // The next reconnect pass in Running retries it.
                station.Created = false;
                UCGateway.Log.Debug("UCGateway.timer1_Tick: {0}", new object[1]
                {
                  ex
                });
                UCGateway.ClearAllOperatorsEventHandler operatorsEventHandler = new UCGateway.ClearAllOperatorsEventHandler(this.OnClearAllOperators);
                object[] args = new object[1]{ station };
                // The rows are reset through Invoke, for the same reason the update above is
                // marshalled to the UI thread.
                this.Invoke(operatorsEventHandler, args);
              }
            }
          }
        }
      }
      finally
      {
        Monitor.Exit(this.stationsLocker_);
      }
    }

    /// <summary>
    /// Replaces the station list under the lock. Only stations whose InstalledModules has the 16
    /// flag set are kept. An empty or non-matching array leaves an empty list, and the worker then
    /// polls nothing.
    /// </summary>
    private void InitializeStationsList(Station[] stations)
    {
      try
      {
        Monitor.Enter(this.stationsLocker_);
        this.stations_ = new ArrayList();
        // A null array would throw here, after stations_ has already been replaced by an empty
        // list.
        foreach (Station station in stations)
        {
          if ((station.InstalledModules & 16U) != 0U)
          {
            // Each wrapper keeps a reference to this control. When SetupStationsList then starts a
            // worker, that worker's first pass calls TryToCreateBusClient on each of these.
            GatewayStation gatewayStation = new GatewayStation(station.StationName, station.StationID, this);
            this.stations_.Add(gatewayStation);
          }
        }
      }
      finally
      {
        Monitor.Exit(this.stationsLocker_);
      }
    }

    /// <summary>
    /// Invoked on the UI thread after a station's poll fails. It resets that station's rows,
    /// redraws the grid, and then recolours so the reset states show.
    /// </summary>
    private void OnClearAllOperators(GatewayStation station)
    {
      this.ClearAllOperators(station);
      this.dataSrc_.SendResetEvent();
      this.UpdateColors();
    }

    /// <summary>
    /// Writes one audit entry per selected row. The user name is given only when access restriction
    /// is on. An exception on one row is logged and ends the loop, so later rows are skipped.
    /// </summary>
    private void OnEnableSelected(bool enable)
    {
      try
      {
        for (int index = 0; index < this.ultraGrid1.Selected.Rows.Count; ++index)
        {
          // ListIndex maps the selected row to its table entry whatever the sort or grouping.
          int listIndex = this.ultraGrid1.Selected.Rows[index].ListIndex;
          ChannelState channelStateByIndex = this.GetChannelStateByIndex(listIndex);
          GatewayStation gatewayStation = this.operatorsTable_.GetGatewayStation(listIndex);
          string UserName;
          // The user name is read only when access restriction is on. With restriction off, the
          // audit entry carries a null user.
          if (ArManager.Instance.AccessRestrictionEnabled)
            UserName = ArManager.Instance.User.UserName;
          else
            UserName = null;
          MessageID message = enable ? MessageID.NetUIAuditGwChannelEnableRecording : MessageID.NetUIAuditGwChannelDisableRecording;
          // A row whose ListObject is not an Operator gets no audit entry.
          if (this.ultraGrid1.Selected.Rows[index].ListObject is Operator rowOperator)
            DBLogger.Instance.Write(UserName, EventType.UserAction, message, new string[1]
            {
              rowOperator.ChannelSourceId
            });
          // An open settings form is refreshed once for each selected row.
          if (this.m_IsSettingsFormOpened)
            this.m_FormChannelsSettings.RefreshEnable();
        }
      }
      catch (Exception ex)
      {
        UCGateway.Log.Debug("UCGateway.OnEnableSelected {0}", new object[1]
        {
          ex
        });
      }
    }

    private void OnEnableSelectedVideo(bool enable)
    {
    }

    /// <summary>
    /// Acts on the first selected row only. Any current monitoring is stopped before the new one
    /// starts, so at most one channel is monitored at a time.
    /// </summary>
    private void OnMonitoring(bool enabled)
    {
      try
      {
        // With no selection nothing happens and no audit entry is written.
        if (this.ultraGrid1.Selected.Rows.Count <= 0)
          return;
        int listIndex = this.ultraGrid1.Selected.Rows[0].ListIndex;
        ChannelState channelStateByIndex = this.GetChannelStateByIndex(listIndex);
        GatewayStation gatewayStation = this.operatorsTable_.GetGatewayStation(listIndex);
        if (enabled)
        {
          VideoStreamSettings setting = VideoStreamSettingsWr.GetSetting(channelStateByIndex.ChannelSourceId);
          // The event is raised before the previous monitoring is closed, so handlers learn of the
          // new channel first.
          if (this.OnGatewaySoundModeChanged != null)
            this.OnGatewaySoundModeChanged(this, new GatewaySoundModeEventArgs(true, channelStateByIndex.ChannelSourceId, setting.vsoptimization, setting.fps, setting.enabled));
          // StopMonitoringIfAny clears the Monitoring flags in the table, so it has to run before
          // this row's flag is set below. Done the other way round, the new flag would be wiped.
          this.StopMonitoringIfAny();
          this.monitoringInfo_.Start(gatewayStation, channelStateByIndex.ChannelId);
          // With the flag set, the Monitoring column shows play.png once the reset below redraws
          // the grid.
          channelStateByIndex.Monitoring = true;
        }
        else
        {
          this.StopMonitoringIfAny();
          if (this.OnGatewaySoundModeChanged != null)
            this.OnGatewaySoundModeChanged(this, new GatewaySoundModeEventArgs(false));
        }
        string UserName;
        if (ArManager.Instance.AccessRestrictionEnabled)
          UserName = ArManager.Instance.User.UserName;
        else
          UserName = null;
        MessageID message = enabled ? MessageID.NetUIAuditGwChannelMonitoringEnable : MessageID.NetUIAuditGwChannelMonitoringDisable;
        if (this.ultraGrid1.Selected.Rows[0].ListObject is Operator rowOperator)
          DBLogger.Instance.Write(UserName, EventType.UserAction, message, new string[1]
          {
            rowOperator.ChannelSourceId
          });
        // The reset redraws the Monitoring column with the new flag for both start and stop.
        this.dataSrc_.SendResetEvent();
      }
      catch (Exception ex)
      {
        UCGateway.Log.Debug("UCGateway.OnMonitoring {0}", new object[1]
        {
          ex
        });
      }
    }

    /// <summary>
    /// Rows already in the requested mode are skipped and get no audit entry. Modes not listed,
    /// including NORMAL, log the common message.
    /// </summary>
    private void OnSetRecordMode(ChannelState.RecordMode record_mode)
    {
      // Each selected row's state is looked up by ListIndex.
      foreach (UltraGridRow row in this.ultraGrid1.Selected.Rows)
      {
        ChannelState channelStateByIndex = this.GetChannelStateByIndex(row.ListIndex);
        if (channelStateByIndex.ChannelRecordMode != record_mode)
        {
          GatewayStation gatewayStation = this.operatorsTable_.GetGatewayStation(row.Index);
          string UserName;
          if (ArManager.Instance.AccessRestrictionEnabled)
            UserName = ArManager.Instance.User.UserName;
          else
            UserName = null;
          MessageID message;
          // WRITE logs the default-on message and SKIP logs the default-off one, which matches the
          // DefaultWrite and DefaultSkip menu keys that call this.
          switch (record_mode)
          {
            case ChannelState.RecordMode.TRIGGER:
              message = MessageID.NetUIAuditGwChannelSetRecordModeTrigger;
              break;
            case ChannelState.RecordMode.WRITE:
              message = MessageID.NetUIAuditGwChannelSetRecordModeDefaultOn;
              break;
            case ChannelState.RecordMode.SKIP:
              message = MessageID.NetUIAuditGwChannelSetRecordModeDefaultOff;
              break;
            default:
              message = MessageID.NetUIAuditGwChannelSetRecordModeNormal;
              break;
          }
          if (row.ListObject is Operator rowOperator)
            DBLogger.Instance.Write(UserName, EventType.UserAction, message, new string[1]
            {
              rowOperator.ChannelSourceId
            });
        }
      }
    }

    /// <summary>
    /// An open settings form is reused by unloading its list, otherwise a new owned form is
    /// created. With no selection the form shows an empty list and the audit entry has an empty
    /// string.
    /// </summary>
    private void OnSettings()
    {
      int count = this.ultraGrid1.Selected.Rows.Count;
      if (this.m_IsSettingsFormOpened)
      {
        // UnloadList empties the open form before it is reloaded below with the current selection.
        this.m_FormChannelsSettings.UnloadList();
      }
      else
      {
        this.m_FormChannelsSettings = new FormVoIPChannelSettingsGrid();
        // The form is owned by the parent form, so it stays in front of that form and closes with
        // it.
        this.ParentForm.AddOwnedForm(this.m_FormChannelsSettings);
        // The Closed handler clears m_IsSettingsFormOpened and the field, so the next call builds
        // a new form.
        this.m_FormChannelsSettings.Closed += new EventHandler(this.formChannelsSettings_Closed);
      }
      // The audit text lists source IDs separated by a comma and a space. For sources A and B it
      // is "A, B".
      StringBuilder stringBuilder = new StringBuilder();
      ArrayList arrayList = new ArrayList();
      for (int index = 0; index < count; ++index)
      {
        if (this.ultraGrid1.Selected.Rows[index].ListObject is Operator rowOperator)
        {
          if (stringBuilder.Length == 0)
            stringBuilder.Append(rowOperator.ChannelSourceId);
          else
            stringBuilder.AppendFormat(", {0}", rowOperator.ChannelSourceId);
        }
        int listIndex = this.ultraGrid1.Selected.Rows[index].ListIndex;
        ChannelState channelStateByIndex = this.GetChannelStateByIndex(listIndex);
        GatewayStation gatewayStation = this.operatorsTable_.GetGatewayStation(listIndex);
        // Each VoIPChannel pairs a row's channel state with its station for the form.
        VoIPChannel voIpChannel = new VoIPChannel(channelStateByIndex, gatewayStation);
        if (voIpChannel != null)
          arrayList.Add(voIpChannel);
      }
      this.m_FormChannelsSettings.LoadList(arrayList);
      // Show is non-modal, so the grid stays usable and AfterSelectChange keeps reloading the form
      // as the selection changes.
      this.m_FormChannelsSettings.Show();
      this.m_IsSettingsFormOpened = true;
      string UserName;
      if (ArManager.Instance.AccessRestrictionEnabled)
        UserName = ArManager.Instance.User.UserName;
      else
        UserName = null;
      DBLogger.Instance.Write(UserName, EventType.UserAction, MessageID.NetUIAuditGwChannelSettingsChanged, new string[1]
      {
        stringBuilder.ToString()
      });
    }

    /// <summary>
    /// Runs on the worker thread, so OnGatewaySoundChanged is raised off the UI thread and handlers
    /// must marshal themselves. The data is fetched even with no handler attached and is then
    /// dropped. Errors are logged and swallowed so polling keeps going.
    /// </summary>
    private void ProcessSoundData()
    {
      // Returns at once when no channel is being monitored.
      if (!this.monitoringInfo_.Enabled)
        return;
      try
      {
        // The data comes from the monitored channel's own station. That station may differ from
        // the one polled in the current pass of GetOperatorsState.
        AudioData soundData = this.monitoringInfo_.GatewayStation.Gateway.GetSoundData(this.monitoringInfo_.ChannelId, this.monitoringInfo_.ClientId);
        if (this.OnGatewaySoundChanged == null || soundData == null)
          return;
        UCGateway.Log.Debug("OnGatewaySoundChanged:OnGatewaySoundChanged: ch={0}, rate={1}", new object[2]
        {
          soundData.ChannelsCount,
          soundData.SampleRate
        });
        this.OnGatewaySoundChanged(this, new GatewaySoundEventArgs(soundData.ChannelsCount, soundData.SampleRate, soundData.Data));
      }
      catch (Exception ex)
      {
        UCGateway.Log.Debug("UCGateway.ProcessSoundData {0}", new object[1]
        {
          ex
        });
      }
    }

    /// <summary>
    /// Handler for ArManager.OnRightsChanged, subscribed in the constructor.
    /// </summary>
    private void RightsChanged()
    {
      this.operatorsTable_.ClearCheckTable();
    }

    /// <summary>
    /// Thread body started by Start. The loop and its shutdown handling are in Running.
    /// </summary>
    private void Run()
    {
      UCGateway.Log.Debug("UCGateway.Run()", new object[0]);
      this.Running();
      UCGateway.Log.Debug("UCGateway.Run() - done", new object[0]);
    }

    /// <summary>
    /// The counter starts at 300 so the first pass connects at once. After that a reconnect happens
    /// every 300 passes of a 1 s sleep plus poll time, so at least 5 minutes apart. It happens
    /// sooner when RefreshStations sets tryToCreate_.
    /// </summary>
    private void Running()
    {
      try
      {
        int passesSinceReconnect = (int) UCGateway.Consts.StationsCreatinTimeoutS;
        while (true)
        {
          // The reconnect pass takes the lock so that InitializeStationsList cannot replace
          // stations_ in the middle of the enumeration.
          if (passesSinceReconnect >= (int) UCGateway.Consts.StationsCreatinTimeoutS || this.tryToCreate_)
          {
            try
            {
              Monitor.Enter(this.stationsLocker_);
              foreach (GatewayStation gatewayStation in this.stations_)
                gatewayStation.TryToCreateBusClient();
            }
            finally
            {
              Monitor.Exit(this.stationsLocker_);
            }
            // Worked example: after a reconnect the counter is 0. Passes that leave it at 1
            // through 299 only poll, and once it reaches 300 the next loop reconnects.
            passesSinceReconnect = 0;
            this.tryToCreate_ = false;
          }
          this.GetOperatorsState();
          // Interrupt from Stop raises ThreadInterruptedException here, or at the next blocking
          // call such as Invoke, and the first catch below ends the loop.
          Thread.Sleep(new TimeSpan(0, 0, (int) UCGateway.Consts.StationsStateTimeoutS));
          ++passesSinceReconnect;
        }
      }
      catch (ThreadInterruptedException)
      {
        UCGateway.Log.Debug("UCGateway.Running stopped", new object[0]);
      }
      catch (Exception ex)
      {
        UCGateway.Log.Exception(ex).Error("UCGateway.Running", new object[0]);
        // Rethrowing here leaves the exception unhandled on a worker thread, which ends the
        // process under the default .NET policy.
        throw;
      }
    }

    /// <summary>
    /// The line state overrides the mode colour. ACTIVE takes the same colour as NORMAL, and NONE
    /// is tested last so it wins.
    /// </summary>
    private void SetColorForRow(ChannelState channelState, UltraGridRow Row)
    {
      // Example: a NORECORD channel on HOLD keeps the NORECORD colour, the same channel on ACTIVE
      // takes the NORMAL colour, and any channel on NONE takes the NONE colour. LineState is
      // compared by equality here, while ShowRowPopupMenu tests the ACTIVE bit.
      Color color;
      switch (channelState.ChannelMode)
      {
        case ChannelState.Mode.ERR:
          color = Color.FromArgb(162, 162, 162);
          break;
        case ChannelState.Mode.NORMAL:
          color = Color.FromArgb(187, 1, 25);
          break;
        case ChannelState.Mode.NORECORD:
          color = Color.FromArgb(254, 250, 205);
          break;
        default:
          color = Color.White;
          break;
      }
      if (channelState.LineState == CallState.LineState.ACTIVE)
        color = Color.FromArgb(187, 1, 25);
      if (channelState.LineState == CallState.LineState.NONE)
        color = Color.FromArgb(200, 200, 150);
      // The appearance is assigned only on change, so an unchanged row is not touched on each
      // one-second update.
      if (Row.Appearance.BackColor == color)
        return;
      Row.Appearance.BackColor = color;
    }

    /// <summary>
    /// Only ever switches a button on. ShowRowPopupMenu unchecks all four first, so at most one
    /// ends up checked. Modes other than the three named fall back to Normal.
    /// </summary>
    private void SetRecordButtonCheck(ChannelState.RecordMode record_mode)
    {
      switch (record_mode)
      {
        case ChannelState.RecordMode.TRIGGER:
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["Trigger"]).Checked = true;
          break;
        case ChannelState.RecordMode.WRITE:
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["DefaultWrite"]).Checked = true;
          break;
        case ChannelState.RecordMode.SKIP:
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["DefaultSkip"]).Checked = true;
          break;
        default:
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["Normal"]).Checked = true;
          break;
      }
    }

    /// <summary>
    /// Setting Checked on a state button raises ToolClick, so m_IgnoreContextMenu is held true
    /// while this branch syncs the menu to the row. Without it, opening the menu would itself
    /// change the record mode or start and stop monitoring.
    /// </summary>
    private void ShowRowPopupMenu()
    {
      if (this.ultraGrid1.Selected.Rows.Count == 1)
      {
        // Both row menus are on the hidden toolbar built in InitializeComponent, so they are
        // looked up through Toolbars[0].
        PopupMenuTool popupMenuTool = (PopupMenuTool) this.ultraToolbarsManager1.Toolbars[0].Tools["PopupMenuSingleRow"];
        this.m_IgnoreContextMenu = true;
        try
        {
        int listIndex = this.ultraGrid1.Selected.Rows[0].ListIndex;
        ChannelState channelStateByIndex = this.GetChannelStateByIndex(listIndex);
        EnumDescriptors.ResourcePrivilegesWrapper sourcePrivileges = ArManager.Instance.GetSourcePrivileges(channelStateByIndex.ChannelId);
        // The menu is cleared and rebuilt from the manager's root tools each time, so its entries
        // follow the row's current privileges and state.
        popupMenuTool.Tools.Clear();
        if (sourcePrivileges.CanRecordEnabling)
        {
          // The 512 flag in ChannelMode decides between Disable when set and Enable when clear.
          // EnableVideo is usable only while that flag is set.
          popupMenuTool.Tools.Add(this.ultraToolbarsManager1.Tools[((int) channelStateByIndex.ChannelMode & 512) != 0 ? "Disable" : "Enable"]);
          ButtonTool buttonTool;
          // The same 512 test on ChannelVideoMode chooses DisableVideo. Otherwise EnableVideo is
          // chosen and is disabled unless the flag is set in ChannelMode.
          if (((int) channelStateByIndex.ChannelVideoMode & 512) != 0)
          {
            buttonTool = (ButtonTool) this.ultraToolbarsManager1.Tools["DisableVideo"];
          }
          else
          {
            buttonTool = (ButtonTool) this.ultraToolbarsManager1.Tools["EnableVideo"];
            buttonTool.SharedProps.Enabled = ((int) channelStateByIndex.ChannelMode & 512) != 0;
          }
          popupMenuTool.Tools.Add(buttonTool);
        }
        if (sourcePrivileges.CanAudioMonitoring)
        {
          StateButtonTool stateButtonTool = (StateButtonTool) this.ultraToolbarsManager1.Tools["Monitoring"];
          // Checked mirrors the row's Monitoring flag, so clicking the tool flips it to the
          // opposite state. ToolClick passes that new state to OnMonitoring.
          stateButtonTool.Checked = channelStateByIndex.Monitoring;
          popupMenuTool.Tools.Add(stateButtonTool);
        }
        if (sourcePrivileges.CanSettingsChanging)
        {
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["Normal"]).Checked = false;
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["Trigger"]).Checked = false;
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["DefaultSkip"]).Checked = false;
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["DefaultWrite"]).Checked = false;
          // All four buttons were unchecked just above, so only the row's own mode ends up
          // checked.
          this.SetRecordButtonCheck(channelStateByIndex.ChannelRecordMode);
          popupMenuTool.Tools.Add(this.ultraToolbarsManager1.Tools["PopupMenuRecordMode"]);
          popupMenuTool.Tools.Add(this.ultraToolbarsManager1.Tools["Settings"]);
        }
        // The label submenu is shown only when the LineState has the ACTIVE flag set and labels have
        // been loaded. The current label is read from the gateway on the UI thread.
        if (sourcePrivileges.CanChannelColorLabelChange && (channelStateByIndex.LineState & CallState.LineState.ACTIVE) != 0 && this.m_CallLabels != null)
        {
          GatewayStation gatewayStation = this.operatorsTable_.GetGatewayStation(listIndex);
          // A synchronous remote call made while the menu is built on the UI thread. The first
          // element holds the label for the single channel asked for.
          Guid[] channelLabelIds = gatewayStation.Gateway.GetChannelsCallLabels(new Guid[1]
          {
            channelStateByIndex.ChannelId
          });
          // A null or empty result, or Guid.Empty, checks the CallLabelClear entry.
          string checkedLabelKey = channelLabelIds == null || channelLabelIds.Length == 0 || channelLabelIds[0] == Guid.Empty ? "CallLabelClear" : channelLabelIds[0].ToString();
          PopupMenuTool labelsMenuTool = (PopupMenuTool) this.ultraToolbarsManager1.Tools["PopupMenuCallsLabels"];
          // Only state-button entries are touched. The one whose key equals checkedLabelKey is
          // checked and every other is cleared.
          foreach (ToolBase tool in labelsMenuTool.Tools)
          {
            if (tool is StateButtonTool stateButtonTool)
              stateButtonTool.Checked = stateButtonTool.Key == checkedLabelKey;
          }
          // Added by key as an instance of the root PopupMenuCallsLabels tool.
          popupMenuTool.Tools.AddTool("PopupMenuCallsLabels");
        }
        }
        finally
        {
          this.m_IgnoreContextMenu = false;
        }
        // No menu is shown when the user's privileges left it empty.
        if (popupMenuTool.Tools.Count <= 0)
          return;
        this.ultraToolbarsManager1.ShowPopup("PopupMenuSingleRow");
      }
      else
      {
        // Also reached with zero selected rows, and in that case no menu is shown.
        if (this.ultraGrid1.Selected.Rows.Count <= 1)
          return;
        // Set when at least one selected row has the ACTIVE bit, which is the multi-row condition
        // for showing the label submenu.
        bool anyRowInCall = false;
        // Starting from MaxValue and ANDing each row's privileges means an action appears only if
        // every selected row allows it.
        ResourcePrivilegesWrapper privilegesWrapper = ResourcePrivilegesWrapper.MaxValue;
        foreach (UltraGridRow row in this.ultraGrid1.Selected.Rows)
        {
          ChannelState channelStateByIndex = this.GetChannelStateByIndex(row.ListIndex);
          if ((channelStateByIndex.LineState & CallState.LineState.ACTIVE) != 0)
            anyRowInCall = true;
          // Example: if two rows grant CanRecordEnabling and a third does not, the AND clears that
          // right and the enable, disable and record-mode entries are left out.
          privilegesWrapper &= ArManager.Instance.GetSourcePrivileges(channelStateByIndex.ChannelId);
        }
        PopupMenuTool popupMenuTool = (PopupMenuTool) this.ultraToolbarsManager1.Toolbars[0].Tools["PopupMenuMultipleRow"];
        popupMenuTool.Tools.Clear();
        if (privilegesWrapper.CanRecordEnabling)
        {
          ButtonTool enableTool = (ButtonTool) this.ultraToolbarsManager1.Tools["Enable"];
          ButtonTool disableTool = (ButtonTool) this.ultraToolbarsManager1.Tools["Disable"];
          ButtonTool enableVideoTool = (ButtonTool) this.ultraToolbarsManager1.Tools["EnableVideo"];
          // EnableVideo is a shared tool that the single-row branch may have disabled, so it is
          // enabled again here.
          enableVideoTool.SharedProps.Enabled = true;
          ButtonTool disableVideoTool = (ButtonTool) this.ultraToolbarsManager1.Tools["DisableVideo"];
          // Unlike the single-row menu, all four enable and disable entries are offered whatever
          // each row's current mode.
          popupMenuTool.Tools.Add(enableTool);
          popupMenuTool.Tools.Add(disableTool);
          popupMenuTool.Tools.Add(enableVideoTool);
          popupMenuTool.Tools.Add(disableVideoTool);
          popupMenuTool.Tools.Add(this.ultraToolbarsManager1.Tools["SettingsGroup"]);
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["Normal"]).Checked = false;
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["Trigger"]).Checked = false;
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["DefaultWrite"]).Checked = false;
          ((StateButtonTool) this.ultraToolbarsManager1.Tools["DefaultSkip"]).Checked = false;
          ChannelState channelStateByIndex = this.GetChannelStateByIndex(this.ultraGrid1.Selected.Rows[0].ListIndex);
          // A record mode is checked only when all selected rows share it. With mixed modes none
          // is checked.
          bool sameRecordMode = true;
          ChannelState.RecordMode channelRecordMode = channelStateByIndex.ChannelRecordMode;
          for (int index = 1; index < this.ultraGrid1.Selected.Rows.Count; ++index)
          {
            channelStateByIndex = this.GetChannelStateByIndex(this.ultraGrid1.Selected.Rows[index].ListIndex);
            if (channelStateByIndex.ChannelRecordMode != channelRecordMode)
            {
              sameRecordMode = false;
              break;
            }
          }
          if (sameRecordMode)
            this.SetRecordButtonCheck(channelRecordMode);
          popupMenuTool.Tools.Add(this.ultraToolbarsManager1.Tools["PopupMenuRecordMode"]);
        }
        if (privilegesWrapper.CanChannelColorLabelChange && anyRowInCall && this.m_CallLabels != null)
        {
          PopupMenuTool labelsMenuTool = (PopupMenuTool) this.ultraToolbarsManager1.Tools["PopupMenuCallsLabels"];
          // No label is checked in the multi-row menu.
          foreach (ToolBase tool in labelsMenuTool.Tools)
          {
            if (tool is StateButtonTool stateButtonTool)
              stateButtonTool.Checked = false;
          }
          popupMenuTool.Tools.AddTool("PopupMenuCallsLabels");
        }
        if (popupMenuTool.Tools.Count <= 0)
          return;
        this.ultraToolbarsManager1.ShowPopup("PopupMenuMultipleRow");
      }
    }

    /// <summary>
    /// The table is bound while it holds a dummy row, and the row is removed right after.
    /// </summary>
    private void UCGateway_Load(object sender, EventArgs e)
    {
      this.operatorsTable_ = new OperatorsTable();
      this.dataSrc_ = new NetUtils.DataSrc(this.operatorsTable_, this.ultraGrid1, false, false, false, true);
      this.operatorsTable_.CreateDummy();
      // SetDataBinding raises InitializeLayout, which sets up the columns by name and loads the
      // saved layout. This happens before the group modes below use the GroupName and Unc columns.
      this.ultraGrid1.SetDataBinding(this.dataSrc_, "");
      this.operatorsTable_.RemoveDummy();
      // The reset after the dummy is removed shows an empty table until the first poll arrives.
      this.dataSrc_.SendResetEvent();
      // The group modes are reapplied in the order the user first enabled them. The column added
      // first to SortedColumns as group-by becomes the outer group level.
      if (this.m_IsStationGroupFirst)
      {
        this.OnActivateGroupModeByStation(this.m_GroupModeByStation);
        this.OnActivateGroupModeByGroup(this.m_GroupModeByGroup);
      }
      else
      {
        this.OnActivateGroupModeByGroup(this.m_GroupModeByGroup);
        this.OnActivateGroupModeByStation(this.m_GroupModeByStation);
      }
    }

    /// <summary>
    /// Recurses through group-by rows. A ListIndex below 0 marks a row not bound to an item, and it
    /// is skipped.
    /// </summary>
    private void UpdateActiveGroups(RowsCollection Rows)
    {
      foreach (UltraGridRow row in Rows)
      {
        if (row is UltraGridGroupByRow ultraGridGroupByRow)
          this.UpdateActiveGroups(ultraGridGroupByRow.Rows);
        else if (row.ListIndex >= 0)
        {
          // Bold marks rows whose Operator reports IsGroupActive. A row whose ListObject is not an
          // Operator is set to not bold.
          DefaultableBoolean bold = row.ListObject is Operator rowOperator && rowOperator.IsGroupActive ? DefaultableBoolean.True : DefaultableBoolean.False;
          row.Cells["GroupName"].Appearance.FontData.Bold = bold;
        }
      }
    }

    /// <summary>
    /// Starts the walk at the top-level rows. UpdateOperatorsState calls it after each table
    /// update.
    /// </summary>
    private void UpdateActiveGroups()
    {
      this.UpdateActiveGroups(this.ultraGrid1.Rows);
    }

    /// <summary>
    /// Same walk as UpdateActiveGroups, applying the row colours.
    /// </summary>
    private void UpdateColors(RowsCollection Rows)
    {
      foreach (UltraGridRow row in Rows)
      {
        if (row is UltraGridGroupByRow ultraGridGroupByRow)
          this.UpdateColors(ultraGridGroupByRow.Rows);
        else if (row.ListIndex >= 0)
        {
          // Looked up by ListIndex, so the colour follows the item after sorting or grouping.
          ChannelState channelStateByIndex = this.operatorsTable_.GetChannelStateByOperatorIndex(row.ListIndex);
          this.SetColorForRow(channelStateByIndex, row);
        }
      }
    }

    /// <summary>
    /// Starts the walk at the top-level rows. It is called after table updates and after a
    /// station's rows are reset.
    /// </summary>
    private void UpdateColors()
    {
      this.UpdateColors(this.ultraGrid1.Rows);
    }

    /// <summary>
    /// Runs on the UI thread through Invoke. In group mode Rows.Count would count group rows, so
    /// the filtered count of data rows is shown instead.
    /// </summary>
    private void UpdateOperatorsState(List<ChannelState> state, GatewayStation gatewayStation)
    {
      try
      {
        // Each call carries one station's states, so with several stations the table and the
        // colours are updated once per station in every pass.
        this.operatorsTable_.Update(state, this.dataSrc_, gatewayStation);
        // Colours and bold run after the update, so they reflect the new states.
        this.UpdateColors();
        this.UpdateActiveGroups();
        // Example: 10 channels in 3 groups give a top-level Rows.Count of 3, while
        // FilteredInNonGroupByRowCount gives 10.
        if (this.m_GroupMode)
          this.ultraStatusBar1.Panels["ChannelsCount"].Text = this.ultraGrid1.Rows.FilteredInNonGroupByRowCount.ToString();
        else
          this.ultraStatusBar1.Panels["ChannelsCount"].Text = this.ultraGrid1.Rows.Count.ToString();
      }
      catch (Exception ex)
      {
        UCGateway.Log.Debug("UCGateway.UpdateOperatorsState {0}", new object[1]
        {
          ex
        });
      }
    }

    /// <summary>
    /// Clearing the field makes the next OnSettings create a new form.
    /// </summary>
    private void formChannelsSettings_Closed(object sender, EventArgs e)
    {
      this.m_IsSettingsFormOpened = false;
      // Ownership is released before the reference is dropped.
      this.ParentForm.RemoveOwnedForm(this.m_FormChannelsSettings);
      this.m_FormChannelsSettings = null;
    }

    /// <summary>
    /// This keeps an open settings form following the selection, and each call writes another audit
    /// entry.
    /// </summary>
    private void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      if (!this.m_IsSettingsFormOpened)
        return;
      this.OnSettings();
    }

    private void ultraGrid1_BeforeSortChange(object sender, BeforeSortChangeEventArgs e)
    {
    }

    /// <summary>
    /// The double-click toggles monitoring. It starts when nothing is monitored, stops when this
    /// channel is already monitored, and switches when another channel is. Without
    /// CanAudioMonitoring a warning is shown instead.
    /// </summary>
    private void ultraGrid1_DoubleClick(object sender, EventArgs e)
    {
      // Built from the grid alone, unlike MouseDown, which passes the click point.
      this._MousePositionOverUltraGrid = new MousePositionOverUltraGrid(this.ultraGrid1);
      if (this._MousePositionOverUltraGrid.Row == null || this._MousePositionOverUltraGrid.Row.ListIndex < 0)
        return;
      ChannelState channelStateByIndex = this.GetChannelStateByIndex(this._MousePositionOverUltraGrid.Row.ListIndex);
      if (ArManager.Instance.GetSourcePrivileges(channelStateByIndex.ChannelId).CanAudioMonitoring)
      {
        // In the middle branch Enabled is already true, so !Enabled passes false and monitoring of
        // this channel stops.
        if (!this.monitoringInfo_.Enabled)
          this.OnMonitoring(true);
        else if (channelStateByIndex.ChannelId == this.monitoringInfo_.ChannelId)
          this.OnMonitoring(!this.monitoringInfo_.Enabled);
        else
          this.OnMonitoring(true);
      }
      else
        Warnings.ShowWarning("AccessRestrictionNoRights", this.ParentForm);
    }

    private void ultraGrid1_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
    {
    }

    /// <summary>
    /// Visible positions follow the order of assignment through visiblePosition, with ChannelSourceId first.
    /// Header captions are emptied where an image stands in for the text.
    /// </summary>
    private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
    {
      // The shared appearance and common layout are applied first, and everything that follows
      // overrides them for this grid.
      MyAppearance.SetAppearance(this.ultraGrid1);
      UltraGridUtils.SetCommonLayout(e.Layout);
      e.Layout.Bands[0].Columns["Unc"].Header.Appearance.Image = ResStringLoader.LoadImage("station.png");
      e.Layout.Bands[0].Columns["Unc"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["ChannelSourceId"].Header.Appearance.Image = ResStringLoader.LoadImage("ip.png");
      e.Layout.Bands[0].Columns["ChannelSourceId"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["DurationText"].Header.Appearance.Image = ResStringLoader.LoadImage("duration.png");
      e.Layout.Bands[0].Columns["DurationText"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Direction"].Header.Appearance.Image = ResStringLoader.LoadImage("directionheader.png");
      e.Layout.Bands[0].Columns["Direction"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["ChannelMode"].Header.Appearance.Image = ResStringLoader.LoadImage("d.png");
      e.Layout.Bands[0].Columns["ChannelMode"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["ChannelVideoMode"].Header.Appearance.Image = ResStringLoader.LoadImage("video.png");
      e.Layout.Bands[0].Columns["ChannelVideoMode"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["LineState"].Header.Appearance.Image = ResStringLoader.LoadImage("level.png");
      e.Layout.Bands[0].Columns["LineState"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Monitoring"].Header.Appearance.Image = ResStringLoader.LoadImage("state.png");
      e.Layout.Bands[0].Columns["Monitoring"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Name1"].Header.Appearance.Image = ResStringLoader.LoadImage("number1.png");
      e.Layout.Bands[0].Columns["Name1"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Name2"].Header.Appearance.Image = ResStringLoader.LoadImage("number2.png");
      e.Layout.Bands[0].Columns["Name2"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["OperatorName"].Header.Appearance.Image = ResStringLoader.LoadImage("cti_operator.png");
      e.Layout.Bands[0].Columns["GroupName"].Header.Appearance.Image = ResStringLoader.LoadImage("cti_group.png");
      e.Layout.Bands[0].Columns["ChannelName"].Header.Appearance.Image = ResStringLoader.LoadImage("task_edit.png");
      e.Layout.Bands[0].Columns["ChannelName"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["LocalAddress"].Header.Appearance.Image = ResStringLoader.LoadImage("ip_phone.png");
      // Each column takes the next position: ChannelSourceId 0, Monitoring 1, LineState 2,
      // ChannelMode 3, ChannelVideoMode 4, DurationText 5, Name1 6, Direction 7, Name2 8, Unc 9,
      // ChannelName 10, OperatorName 11, GroupName 12, LocalAddress 13.
      int visiblePosition = 0;
      UltraGridColumn sourceIdColumn = e.Layout.Bands[0].Columns["ChannelSourceId"];
      // The Tag keeps localised text for a column whose caption is emptied because the header
      // shows an image.
      sourceIdColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableDuration");
      sourceIdColumn.Header.Caption = "";
      sourceIdColumn.Header.VisiblePosition = visiblePosition++;
      sourceIdColumn.Hidden = false;
      sourceIdColumn.Width = 120;
      UltraGridColumn monitoringColumn = e.Layout.Bands[0].Columns["Monitoring"];
      monitoringColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableMonitoring");
      monitoringColumn.Header.Caption = "";
      monitoringColumn.Header.VisiblePosition = visiblePosition++;
      monitoringColumn.Hidden = false;
      monitoringColumn.Width = 20;
      UltraGridColumn lineStateColumn = e.Layout.Bands[0].Columns["LineState"];
      lineStateColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableMonitoring");
      lineStateColumn.Header.Caption = "";
      lineStateColumn.Header.VisiblePosition = visiblePosition++;
      lineStateColumn.Hidden = false;
      lineStateColumn.Width = 20;
      UltraGridColumn channelModeColumn = e.Layout.Bands[0].Columns["ChannelMode"];
      channelModeColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableMonitoring");
      channelModeColumn.Header.Caption = "";
      channelModeColumn.Header.VisiblePosition = visiblePosition++;
      channelModeColumn.Hidden = false;
      channelModeColumn.Width = 32;
      UltraGridColumn videoModeColumn = e.Layout.Bands[0].Columns["ChannelVideoMode"];
      videoModeColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableMonitoring");
      videoModeColumn.Header.Caption = "";
      videoModeColumn.Header.VisiblePosition = visiblePosition++;
      // ChannelVideoMode keeps its position but is hidden by default.
      videoModeColumn.Hidden = true;
      videoModeColumn.Width = 32;
      UltraGridColumn durationColumn = e.Layout.Bands[0].Columns["DurationText"];
      durationColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableDuration");
      durationColumn.Header.Caption = "";
      durationColumn.Header.VisiblePosition = visiblePosition++;
      durationColumn.Hidden = false;
      durationColumn.Width = 60;
      UltraGridColumn name1Column = e.Layout.Bands[0].Columns["Name1"];
      name1Column.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableNumber2");
      name1Column.Header.Caption = "";
      name1Column.Header.VisiblePosition = visiblePosition++;
      name1Column.Hidden = false;
      name1Column.Width = 120;
      UltraGridColumn directionColumn = e.Layout.Bands[0].Columns["Direction"];
      directionColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableDirection");
      directionColumn.Header.Caption = "";
      directionColumn.Header.VisiblePosition = visiblePosition++;
      directionColumn.Hidden = false;
      directionColumn.Width = 25;
      UltraGridColumn name2Column = e.Layout.Bands[0].Columns["Name2"];
      name2Column.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableNumber1");
      name2Column.Header.Caption = "";
      name2Column.Header.VisiblePosition = visiblePosition++;
      name2Column.Hidden = false;
      name2Column.Width = 120;
      UltraGridColumn stationColumn = e.Layout.Bands[0].Columns["Unc"];
      stationColumn.Header.Tag = ResStringLoader.LoadString("UCSbChannelsTableStationName");
      stationColumn.Header.Caption = "";
      stationColumn.Header.VisiblePosition = visiblePosition++;
      stationColumn.Hidden = false;
      stationColumn.Width = 80;
      // ChannelName gets no Tag, unlike the image-only columns above it.
      UltraGridColumn channelNameColumn = e.Layout.Bands[0].Columns["ChannelName"];
      channelNameColumn.Header.Caption = "";
      channelNameColumn.Header.VisiblePosition = visiblePosition++;
      channelNameColumn.Hidden = false;
      channelNameColumn.Width = 80;
      UltraGridColumn operatorNameColumn = e.Layout.Bands[0].Columns["OperatorName"];
      // OperatorName, GroupName and LocalAddress keep a localised caption next to their header
      // image, and that image is not centred.
      operatorNameColumn.Header.Caption = ResStringLoader.LoadString("UCSbChannelsTableOperatorName");
      operatorNameColumn.Header.VisiblePosition = visiblePosition++;
      operatorNameColumn.Hidden = false;
      operatorNameColumn.Width = 160;
      UltraGridColumn groupNameColumn = e.Layout.Bands[0].Columns["GroupName"];
      groupNameColumn.Header.Caption = ResStringLoader.LoadString("UCSbChannelsTableGroupName");
      groupNameColumn.Header.VisiblePosition = visiblePosition++;
      groupNameColumn.Hidden = false;
      groupNameColumn.Width = 100;
      UltraGridColumn localAddressColumn = e.Layout.Bands[0].Columns["LocalAddress"];
      localAddressColumn.Header.Caption = ResStringLoader.LoadString("UCSbChannelsTableLocalAddress");
      localAddressColumn.Header.VisiblePosition = visiblePosition++;
      localAddressColumn.Hidden = false;
      localAddressColumn.Width = 100;
      // Value lists are added only once, because InitializeLayout can run again. The column's
      // binding to the list is renewed on every run.
      if (this.ultraGrid1.DisplayLayout.ValueLists.IndexOf("Direction") < 0)
      {
        this.ultraGrid1.DisplayLayout.ValueLists.Add("Direction");
        this.ultraGrid1.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(ValueListItemFactory.Create(CallState.Direction.INGOING, "UCCallsTableIngoing", "ingoing.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(ValueListItemFactory.Create(CallState.Direction.OUTGOING, "UCCallsTableOutgoing", "outgoing.png"));
        // Rows with direction 0 show nothing.
        this.ultraGrid1.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(0, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["Direction"].DisplayStyle = ValueListDisplayStyle.Picture;
      }
      this.ultraGrid1.DisplayLayout.Bands[0].Columns["Direction"].ValueList = (IValueList)this.ultraGrid1.DisplayLayout.ValueLists["Direction"];
      if (this.ultraGrid1.DisplayLayout.ValueLists.IndexOf("LineState") < 0)
      {
        this.ultraGrid1.DisplayLayout.ValueLists.Add("LineState");
        // FREE maps to an empty entry, so idle lines show no picture. ACTIVE and HOLD each get an
        // image.
        this.ultraGrid1.DisplayLayout.ValueLists["LineState"].ValueListItems.Add(CallState.LineState.FREE, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["LineState"].ValueListItems.Add(ValueListItemFactory.Create(CallState.LineState.ACTIVE, "UCSbChannelsTableMonitoring", "b.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["LineState"].ValueListItems.Add(ValueListItemFactory.Create(CallState.LineState.HOLD, "UCSbChannelsTableMonitoring", "number1.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["LineState"].DisplayStyle = ValueListDisplayStyle.Picture;
      }
      this.ultraGrid1.DisplayLayout.Bands[0].Columns["LineState"].ValueList = (IValueList)this.ultraGrid1.DisplayLayout.ValueLists["LineState"];
      if (this.ultraGrid1.DisplayLayout.ValueLists.IndexOf("ChannelMode") < 0)
      {
        this.ultraGrid1.DisplayLayout.ValueLists.Add("ChannelMode");
        // NORMAL and DESTROY show nothing. ERR and SOUNDERR both show d.png, and NORECORD shows
        // r.png.
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"].ValueListItems.Add(ChannelState.Mode.NORMAL, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"].ValueListItems.Add(ChannelState.Mode.DESTROY, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"].ValueListItems.Add(ValueListItemFactory.Create(ChannelState.Mode.ERR, "UCSbChannelsTableMonitoring", "d.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"].ValueListItems.Add(ValueListItemFactory.Create(ChannelState.Mode.NORECORD, "UCSbChannelsTableMonitoring", "r.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"].ValueListItems.Add(ValueListItemFactory.Create(ChannelState.Mode.SOUNDERR, "UCSbChannelsTableMonitoring", "d.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"].DisplayStyle = ValueListDisplayStyle.Picture;
      }
      this.ultraGrid1.DisplayLayout.Bands[0].Columns["ChannelMode"].ValueList = (IValueList)this.ultraGrid1.DisplayLayout.ValueLists["ChannelMode"];
      if (this.ultraGrid1.DisplayLayout.ValueLists.IndexOf("ChannelVideoMode") < 0)
      {
        // The video mode column uses the same mapping as ChannelMode.
        this.ultraGrid1.DisplayLayout.ValueLists.Add("ChannelVideoMode");
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"].ValueListItems.Add(ChannelState.Mode.NORMAL, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"].ValueListItems.Add(ChannelState.Mode.DESTROY, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"].ValueListItems.Add(ValueListItemFactory.Create(ChannelState.Mode.ERR, "UCSbChannelsTableMonitoring", "d.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"].ValueListItems.Add(ValueListItemFactory.Create(ChannelState.Mode.NORECORD, "UCSbChannelsTableMonitoring", "r.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"].ValueListItems.Add(ValueListItemFactory.Create(ChannelState.Mode.SOUNDERR, "UCSbChannelsTableMonitoring", "d.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"].DisplayStyle = ValueListDisplayStyle.Picture;
      }
      this.ultraGrid1.DisplayLayout.Bands[0].Columns["ChannelVideoMode"].ValueList = (IValueList)this.ultraGrid1.DisplayLayout.ValueLists["ChannelVideoMode"];
      if (this.ultraGrid1.DisplayLayout.ValueLists.IndexOf("Monitoring") < 0)
      {
        this.ultraGrid1.DisplayLayout.ValueLists.Add("Monitoring");
        // false shows nothing and true shows play.png, the marker that OnMonitoring turns on.
        this.ultraGrid1.DisplayLayout.ValueLists["Monitoring"].ValueListItems.Add(false, ResStringLoader.LoadString("EmptyString"));
        this.ultraGrid1.DisplayLayout.ValueLists["Monitoring"].ValueListItems.Add(ValueListItemFactory.Create(true, "UCSbChannelsTableMonitoring", "play.png"));
        this.ultraGrid1.DisplayLayout.ValueLists["Monitoring"].DisplayStyle = ValueListDisplayStyle.Picture;
      }
      this.ultraGrid1.DisplayLayout.Bands[0].Columns["Monitoring"].ValueList = (IValueList)this.ultraGrid1.DisplayLayout.ValueLists["Monitoring"];
      // The saved user layout is loaded after the defaults, so it overrides them.
      UserProfile.UserProfileConfig.Instance.Load(this.ultraGrid1);
      UltraGridUtils.InitIntelesence((UltraGrid) sender, new string[6]{ "ChannelSourceId", "Name1", "Name2", "ChannelName", "OperatorName", "GroupName" }, false);
    }

    /// <summary>
    /// A right-click on an unselected row replaces the selection with that row. A right-click on a
    /// selected row keeps the multi-selection for the menu.
    /// </summary>
    private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;
      Point point = new Point(e.X, e.Y);
      // Built from the click point, unlike the double-click handler.
      this._MousePositionOverUltraGrid = new MousePositionOverUltraGrid(point, this.ultraGrid1);
      if (this._MousePositionOverUltraGrid.Row == null)
        return;
      // The clicked row becomes the active row whether or not it was already selected.
      this.ultraGrid1.ActiveRow = this._MousePositionOverUltraGrid.Row;
      if (this._MousePositionOverUltraGrid.Row.Selected)
        this.ShowRowPopupMenu();
      else
      {
        // The selection is cleared before this row is selected, so the menu then takes the
        // single-row branch.
        this.ultraGrid1.Selected.Rows.Clear();
        this._MousePositionOverUltraGrid.Row.Selected = true;
        this.ShowRowPopupMenu();
      }
    }

    private void ultraGrid1_MouseEnterElement(object sender, UIElementEventArgs e)
    {
      // Hands off to the shared grid tooltip helper with this control's key.
      UltraGridToolTips.OnMouseEnterGrid(this.ultraGrid1, this.ultraToolTipManager1, "GW_UCGateway");
    }

    private void ultraGrid1_MouseLeaveElement(object sender, UIElementEventArgs e)
    {
      UltraGridToolTips.OnMouseLeaveGrid(this.ultraGrid1, this.ultraToolTipManager1);
    }

    /// <summary>
    /// Clicks are ignored while ShowRowPopupMenu is syncing check states.
    /// </summary>
    private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
    {
      if (this.m_IgnoreContextMenu)
        return;
      switch (e.Tool.Key)
      {
        case "CallLabelClear":
          foreach (UltraGridRow ultraGridRow in this.ultraGrid1.Selected.Rows)
          {
            int listIndex = ultraGridRow.ListIndex;
            this.GetChannelStateByIndex(listIndex);
            GatewayStation gatewayStation = this.operatorsTable_.GetGatewayStation(listIndex);
          }
          break;
        case "Disable":
          this.OnEnableSelected(false);
          break;
        case "EnableVideo":
          this.OnEnableSelectedVideo(true);
          break;
        case "DefaultSkip":
          // Record-mode buttons act only when they become checked. Unchecking a button also raises
          // ToolClick and must not change the mode.
          if (!((StateButtonTool) e.Tool).Checked)
            break;
          this.OnSetRecordMode(ChannelState.RecordMode.SKIP);
          break;
        case "DefaultWrite":
          if (!((StateButtonTool) e.Tool).Checked)
            break;
          this.OnSetRecordMode(ChannelState.RecordMode.WRITE);
          break;
        case "DisableVideo":
          this.OnEnableSelectedVideo(false);
          break;
        case "Enable":
          this.OnEnableSelected(true);
          break;
        case "Monitoring":
          // The Monitoring tool's state after the toggle gives the requested on or off.
          this.OnMonitoring(((StateButtonTool) this.ultraToolbarsManager1.Tools["Monitoring"]).Checked);
          break;
        case "Normal":
          if (!((StateButtonTool) e.Tool).Checked)
            break;
          this.OnSetRecordMode(ChannelState.RecordMode.NORMAL);
          break;
        case "Settings":
        // Both keys open the same form. Settings is on the single-row menu and SettingsGroup on
        // the multi-row one.
        case "SettingsGroup":
          this.OnSettings();
          break;
        case "Trigger":
          if (!((StateButtonTool) e.Tool).Checked)
            break;
          this.OnSetRecordMode(ChannelState.RecordMode.TRIGGER);
          break;
        // Any other key is matched against label IDs, and a key matching no label does nothing.
        // The foreach needs CallLabels to have been set, since a null array throws.
        default:
          foreach (CallLabel callLabel in this.m_CallLabels)
          {
            if (callLabel.ID.ToString() == e.Tool.Key)
            {
              foreach (UltraGridRow labelRow in this.ultraGrid1.Selected.Rows)
              {
                int labelRowIndex = labelRow.ListIndex;
                this.GetChannelStateByIndex(labelRowIndex);
                this.operatorsTable_.GetGatewayStation(labelRowIndex);
              }
              break;
            }
          }
          break;
      }
    }

    /// <summary>
    /// Builds the grid, the status bar with its ChannelsCount panel, and the toolbars manager with
    /// its tools, and wires grid and toolbar events to the handlers above. ToolClick and
    /// ShowRowPopupMenu look up the tool keys created here, so renaming one breaks those lookups.
    /// The grid allows no add, delete or update, a cell click selects the whole row, and a header
    /// click sorts on one column. The only toolbar is hidden and holds the two row menus.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(GatewayGUI.UCGateway));
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolSingleRow = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuSingleRow");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolMultipleRow = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuMultipleRow");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuSingleRow");
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuMultipleRow");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable");
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disable");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Monitoring", "");
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuRecordMode");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Normal", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Trigger", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DefaultWrite", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DefaultSkip", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Normal", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Trigger", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DefaultWrite", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DefaultSkip", "");
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Settings");
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SettingsGroup");
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnableVideo");
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisableVideo");
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuCallsLabels");
      Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CallLabelClear", "");
      this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
      this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
      this._UCGateway_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._UCGateway_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._UCGateway_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._UCGateway_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
      ((System.ComponentModel.ISupportInitialize) (this.ultraGrid1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.ultraToolbarsManager1)).BeginInit();
      this.SuspendLayout();
      this.ultraStatusBar1.AccessibleDescription = (string) null;
      this.ultraStatusBar1.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.ultraStatusBar1, "ultraStatusBar1");
      this.ultraStatusBar1.BackgroundImage = (Image) null;
      this.ultraStatusBar1.Font = (Font) null;
      this.ultraStatusBar1.Name = "ultraStatusBar1";
      ultraStatusPanel.AccessibleDescription = (string) null;
      ultraStatusPanel.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) ultraStatusPanel, "ultraStatusPanel1");
      ultraStatusPanel.Key = "ChannelsCount";
      this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[1]
      {
        ultraStatusPanel
      });
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this.ultraStatusBar1, componentResourceManager.GetString("ultraStatusBar1.ToolTip"));
      this.ultraStatusBar1.Height = 27;
      this.ultraGrid1.AccessibleDescription = (string) null;
      this.ultraGrid1.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.ultraGrid1, "ultraGrid1");
      this.ultraGrid1.BackgroundImage = (Image) null;
      this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.ultraGrid1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
      this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
      this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
      this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
      this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
      this.ultraGrid1.Font = (Font) null;
      this.ultraGrid1.Name = "ultraGrid1";
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this.ultraGrid1, componentResourceManager.GetString("ultraGrid1.ToolTip"));
      this.ultraGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseDown);
      this.ultraGrid1.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.ultraGrid1_BeforeSortChange);
      this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
      this.ultraGrid1.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
      this.ultraGrid1.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.ultraGrid1_InitializeGroupByRow);
      this.ultraGrid1.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid1_MouseLeaveElement);
      this.ultraGrid1.DoubleClick += new System.EventHandler(this.ultraGrid1_DoubleClick);
      this.ultraGrid1.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid1_MouseEnterElement);
      this.ultraToolbarsManager1.DesignerFlags = 0;
      this.ultraToolbarsManager1.DockWithinContainer = (System.Windows.Forms.Control) this;
      this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
      ultraToolbar.DockedColumn = 0;
      ultraToolbar.DockedRow = 0;
      componentResourceManager.ApplyResources((object) ultraToolbar, "ultraToolbar1");
      ultraToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[2]
      {
        (Infragistics.Win.UltraWinToolbars.ToolBase) popupMenuToolSingleRow,
        (Infragistics.Win.UltraWinToolbars.ToolBase) popupMenuToolMultipleRow
      });
      ultraToolbar.Visible = false;
      this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[1]
      {
        ultraToolbar
      });
      popupMenuTool1.SharedProps.Caption = componentResourceManager.GetString("resource.Caption");
      popupMenuTool2.SharedProps.Caption = componentResourceManager.GetString("resource.Caption1");
      appearance1.Image = componentResourceManager.GetObject("appearance1.Image");
      buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance1;
      buttonTool1.SharedProps.Caption = componentResourceManager.GetString("resource.Caption2");
      appearance2.Image = componentResourceManager.GetObject("appearance2.Image");
      buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
      buttonTool2.SharedProps.Caption = componentResourceManager.GetString("resource.Caption3");
      appearance3.Image = componentResourceManager.GetObject("appearance3.Image");
      stateButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance3;
      stateButtonTool1.SharedProps.Caption = componentResourceManager.GetString("resource.Caption4");
      popupMenuTool3.SharedProps.Caption = componentResourceManager.GetString("resource.Caption5");
      stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[4]
      {
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool2,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool3,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool4,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool5
      });
      stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool6.SharedProps.Caption = componentResourceManager.GetString("resource.Caption6");
      stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool7.SharedProps.Caption = componentResourceManager.GetString("resource.Caption7");
      stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool8.SharedProps.Caption = componentResourceManager.GetString("resource.Caption8");
      stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool9.SharedProps.Caption = componentResourceManager.GetString("resource.Caption9");
      appearance4.Image = componentResourceManager.GetObject("appearance4.Image");
      buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance4;
      buttonTool3.SharedProps.Caption = componentResourceManager.GetString("resource.Caption10");
      appearance5.Image = componentResourceManager.GetObject("appearance5.Image");
      buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance5;
      buttonTool4.SharedProps.Caption = componentResourceManager.GetString("resource.Caption11");
      appearance6.Image = componentResourceManager.GetObject("appearance6.Image");
      buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance6;
      buttonTool5.SharedProps.Caption = componentResourceManager.GetString("resource.Caption12");
      appearance7.Image = componentResourceManager.GetObject("appearance7.Image");
      buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance7;
      buttonTool6.SharedProps.Caption = componentResourceManager.GetString("resource.Caption13");
      popupMenuTool4.SharedProps.Caption = componentResourceManager.GetString("resource.Caption14");
      stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
      stateButtonTool10.SharedProps.Caption = componentResourceManager.GetString("resource.Caption15");
      this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[16]
      {
        (Infragistics.Win.UltraWinToolbars.ToolBase) popupMenuTool1,
        (Infragistics.Win.UltraWinToolbars.ToolBase) popupMenuTool2,
        (Infragistics.Win.UltraWinToolbars.ToolBase) buttonTool1,
        (Infragistics.Win.UltraWinToolbars.ToolBase) buttonTool2,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool1,
        (Infragistics.Win.UltraWinToolbars.ToolBase) popupMenuTool3,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool6,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool7,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool8,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool9,
        (Infragistics.Win.UltraWinToolbars.ToolBase) buttonTool3,
        (Infragistics.Win.UltraWinToolbars.ToolBase) buttonTool4,
        (Infragistics.Win.UltraWinToolbars.ToolBase) buttonTool5,
        (Infragistics.Win.UltraWinToolbars.ToolBase) buttonTool6,
        (Infragistics.Win.UltraWinToolbars.ToolBase) popupMenuTool4,
        (Infragistics.Win.UltraWinToolbars.ToolBase) stateButtonTool10
      });
      this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
      this._UCGateway_Toolbars_Dock_Area_Left.AccessibleDescription = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Left.AccessibleName = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      componentResourceManager.ApplyResources((object) this._UCGateway_Toolbars_Dock_Area_Left, "_UCGateway_Toolbars_Dock_Area_Left");
      this._UCGateway_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
      this._UCGateway_Toolbars_Dock_Area_Left.BackgroundImage = (Image) null;
      this._UCGateway_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
      this._UCGateway_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
      this._UCGateway_Toolbars_Dock_Area_Left.Name = "_UCGateway_Toolbars_Dock_Area_Left";
      this._UCGateway_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Left, componentResourceManager.GetString("_UCGateway_Toolbars_Dock_Area_Left.ToolTip"));
      this._UCGateway_Toolbars_Dock_Area_Right.AccessibleDescription = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Right.AccessibleName = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      componentResourceManager.ApplyResources((object) this._UCGateway_Toolbars_Dock_Area_Right, "_UCGateway_Toolbars_Dock_Area_Right");
      this._UCGateway_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
      this._UCGateway_Toolbars_Dock_Area_Right.BackgroundImage = (Image) null;
      this._UCGateway_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
      this._UCGateway_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
      this._UCGateway_Toolbars_Dock_Area_Right.Name = "_UCGateway_Toolbars_Dock_Area_Right";
      this._UCGateway_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Right, componentResourceManager.GetString("_UCGateway_Toolbars_Dock_Area_Right.ToolTip"));
      this._UCGateway_Toolbars_Dock_Area_Top.AccessibleDescription = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Top.AccessibleName = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      componentResourceManager.ApplyResources((object) this._UCGateway_Toolbars_Dock_Area_Top, "_UCGateway_Toolbars_Dock_Area_Top");
      this._UCGateway_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
      this._UCGateway_Toolbars_Dock_Area_Top.BackgroundImage = (Image) null;
      this._UCGateway_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
      this._UCGateway_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
      this._UCGateway_Toolbars_Dock_Area_Top.Name = "_UCGateway_Toolbars_Dock_Area_Top";
      this._UCGateway_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Top, componentResourceManager.GetString("_UCGateway_Toolbars_Dock_Area_Top.ToolTip"));
      this._UCGateway_Toolbars_Dock_Area_Bottom.AccessibleDescription = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Bottom.AccessibleName = (string) null;
      this._UCGateway_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      componentResourceManager.ApplyResources((object) this._UCGateway_Toolbars_Dock_Area_Bottom, "_UCGateway_Toolbars_Dock_Area_Bottom");
      this._UCGateway_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
      this._UCGateway_Toolbars_Dock_Area_Bottom.BackgroundImage = (Image) null;
      this._UCGateway_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
      this._UCGateway_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
      this._UCGateway_Toolbars_Dock_Area_Bottom.Name = "_UCGateway_Toolbars_Dock_Area_Bottom";
      this._UCGateway_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Bottom, componentResourceManager.GetString("_UCGateway_Toolbars_Dock_Area_Bottom.ToolTip"));
      this.AccessibleDescription = (string) null;
      this.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this, "$this");
      this.BackgroundImage = (Image) null;
      this.Controls.Add((System.Windows.Forms.Control) this.ultraGrid1);
      this.Controls.Add((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Left);
      this.Controls.Add((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Right);
      this.Controls.Add((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Top);
      this.Controls.Add((System.Windows.Forms.Control) this._UCGateway_Toolbars_Dock_Area_Bottom);
      this.Controls.Add((System.Windows.Forms.Control) this.ultraStatusBar1);
      this.Font = (Font) null;
      this.Name = "UCGateway";
      this.Tag = (object) "Operators state list";
      this.toolTip1.SetToolTip((System.Windows.Forms.Control) this, componentResourceManager.GetString("$this.ToolTip"));
      this.Load += new System.EventHandler(this.UCGateway_Load);
      ((System.ComponentModel.ISupportInitialize) (this.ultraGrid1)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.ultraToolbarsManager1)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Only designer components are disposed here. The worker thread is stopped by OnClose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds the toolbars manager and the two tooltip components. The base call
      // disposes the child controls.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Used with Invoke so the worker thread's calls run on the UI thread.
    /// </summary>
    private delegate void ClearAllOperatorsEventHandler(GatewayStation station);

    /// <summary>
    /// Running sleeps StationsStateTimeoutS seconds a pass and reconnects every StationsCreatinTimeoutS passes.
    /// </summary>
    private enum Consts
    {
      /// <summary>
      /// Both values are cast to int where they are used. The first is a sleep in seconds; the
      /// second is compared with a pass counter, not with elapsed seconds.
      /// </summary>
      StationsStateTimeoutS = 1,
      StationsCreatinTimeoutS = 300,
    }

    /// <summary>
    /// Signature for OnGatewaySoundChanged handlers, which run on the worker thread.
    /// </summary>
    public delegate void GatewaySoundEventHandler(object sender, GatewaySoundEventArgs e);

    /// <summary>
    /// Signature for OnGatewaySoundModeChanged handlers, which run on the UI thread from
    /// OnMonitoring.
    /// </summary>
    public delegate void GatewaySoundModeEventHandler(object sender, GatewaySoundModeEventArgs e);

    public delegate void GatewayStateEventHandler(object sender, GatewayStateEventArgs args);

    /// <summary>
    /// Matches UpdateOperatorsState, so the worker can pass it to Invoke with a two-element
    /// argument array in the same order.
    /// </summary>
    private delegate void UpdateOperatorsStateEventHandler(List<ChannelState> state, GatewayStation station);
  }
}

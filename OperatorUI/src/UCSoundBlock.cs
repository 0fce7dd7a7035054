/*
 * Shows the channels of connected recording stations in a grid the operator can sort, group and
 * act on. Station events such as OnConnect, OnDisconnect and the OnUpdate methods feed
 * _AllChannels and _SbChannelsTable. _SbChannelsTable holds only the channels the current rights
 * allow, and _DataSrc binds it to ultraGridChannels. Each per-channel update finds the matching
 * grid rows by source id, searching inside group-by rows, then sends a change event for each row
 * and recolours it. Right clicks build context menus from the rights of the selected channels, and
 * ToolClick sends the chosen command to the remote channel, the settings form or the monitoring
 * player. Grouping flags are read from the user profile in the constructor and written back by
 * OnClosing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinProgressBar;
using RALMEFEN.Utils;
using GatewayGUI;
using NetUtils;
using RemoteSbInterface;
using SoundBlock;
using ErrorsHandling;
using EnumDescriptors;

namespace OperatorUI
{
  /// <summary>
  /// Summary description for UCSoundBlock.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  public partial class UCSoundBlock : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Shared logger used for debug traces and for exceptions caught in the handlers.
    /// </summary>
    private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
    /// <summary>
    /// Signature of the error event; the station argument is null when no single channel has been
    /// chosen yet.
    /// </summary>
    public delegate void delegateOnExceptionFromSbCP(SbStation station, string error);
    /// <summary>
    /// Raised by ProcessExceptionFromSbCP with the exception text; if nothing is subscribed, the
    /// error is only logged.
    /// </summary>
    public event delegateOnExceptionFromSbCP OnExceptionFromSbCP;
    private Hashtable chan_state = new Hashtable();
    /// <summary>
    /// Source id of the channel whose details were last put in the status bar by a single-row
    /// selection. OnUpdateChannelControls refreshes the status bar only for this channel. It starts
    /// as Guid.Empty, so no control update touches the status bar until a row has been selected.
    /// </summary>
    private Guid statusBarSourceId_ = Guid.Empty;
    /// <summary>
    /// Persisted in the user profile. It is set only when a grouping mode is switched on: true if
    /// station grouping was active before operator-group grouping, false otherwise.
    /// </summary>
    private bool m_IsStationGroupFirst = true;
    /// <summary>
    /// True while rows are grouped by GroupName; saved and loaded under its own profile key.
    /// </summary>
    private bool m_GroupModeByGroup;
    /// <summary>
    /// True while rows are grouped by StationName; saved and loaded under its own profile key.
    /// </summary>
    private bool m_GroupModeByStation;
    private UltraToolbarsManager ultraToolbarsManager1;
    /// <summary>
    /// The channels visible in the grid, which is a subset of _AllChannels that passes the
    /// CanStateMonitoring right. _DataSrc wraps this table, so the table and the grid must be
    /// changed together through SendResetEvent or SendChangeEvent.
    /// </summary>
    private SbChannelsTable _SbChannelsTable;
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
    /// <summary>
    /// Binding source between _SbChannelsTable and ultraGridChannels. SendResetEvent rebuilds every
    /// row, and SendChangeEvent(listIndex) refreshes one row.
    /// </summary>
    private DataSrc _DataSrc;
    /// <summary>
    /// Result of the latest hit test over the grid, replaced on right click, double click and mouse
    /// enter. ShowRowPopupMenu reads the row stored here, so it must be set before that method is
    /// called.
    /// </summary>
    private MousePositionOverUltraGrid _MousePositionOverUltraGrid;
    /// <summary>
    /// Channel targeted by the single-row menu commands (Pause, Recording, Monitoring,
    /// SeparateChannels). It is assigned only in ShowRowPopupMenu, so group commands leave it as it
    /// was.
    /// </summary>
    private SbChannel _SelectedChannel;
    /// <summary>
    /// While true, ToolClick returns at once, so any tool events raised while the single-row menu
    /// is being built and its check states assigned do not reach a channel.
    /// </summary>
    private bool _IgnoreContextMenu;
    /// <summary>
    /// Wraps the player and the channel currently being listened to; double click, the Monitoring
    /// menu item and gateway events all open or close it.
    /// </summary>
    private MonitoringChannel _MonitoringChannel;
    /// <summary>
    /// Table handed in by the owner through the internal ChannelsTable property.
    /// </summary>
    private IDbTable _ChannelsTable;
    /// <summary>
    /// Channels collected by CouldChannelsBeGrouped while the multi-row menu is built.
    /// OnGroupChannels reads this list, so GroupChannels acts on the selection as it was when the
    /// menu was opened.
    /// </summary>
    private ArrayList SelectedChannelsList;
    /// <summary>
    /// Every channel created in OnConnect whatever the user's rights. Instance_RightsChanged
    /// refills _SbChannelsTable from this list, and OnDisconnect removes a station's channels from
    /// both lists.
    /// </summary>
    private ArrayList _AllChannels = new ArrayList();

    /// <summary>
    /// Restores the grouping flags, creates the data source and binds the grid, then subscribes to
    /// rights changes. The flags are only stored here; the grid layout itself is not regrouped by
    /// the constructor.
    /// </summary>
    public UCSoundBlock()
    {
      // This call is required by the Windows. Forms Designer.
      InitializeComponent();

      // LoadBoolean is given the same keys that OnClosing saves under, so the three flags
      // round-trip between sessions.
      m_IsStationGroupFirst = UserProfile.UserProfileConfig.Instance.LoadBoolean("UCSoundBlock.m_IsStationGroupFirst");
      m_GroupModeByStation = UserProfile.UserProfileConfig.Instance.LoadBoolean("UCSoundBlock.m_GroupModeByStation");
      m_GroupModeByGroup = UserProfile.UserProfileConfig.Instance.LoadBoolean("UCSoundBlock.m_GroupModeByGroup");

      _MonitoringChannel = new MonitoringChannel();

      // The binding is made while the table holds one dummy channel, and that channel is removed
      // right after. OnBringActiveOnTop repeats the same step when it has to rebind an empty grid.
      _SbChannelsTable = new SbChannelsTable();
      // The grid is passed to DataSrc together with the table, so change events sent through
      // _DataSrc are reflected in ultraGridChannels.
      _DataSrc = new DataSrc(_SbChannelsTable, ultraGridChannels, false, false, true, false);
      _SbChannelsTable.CreateDummyChannel();
      // Binding raises InitializeLayout, which looks up columns by name and sets up headers, value
      // lists and the level editor.
      ultraGridChannels.SetDataBinding(_DataSrc, "");
      _SbChannelsTable.RemoveDummyChannel();

      try
      {
        // After this line, every rights change rebuilds the visible table through
        // Instance_RightsChanged. The catch below rethrows unchanged, so a failure here still
        // aborts construction.
        ArGui.ArManager.Instance.OnRightsChanged += new ArGui.ArManager.ArManagerDelegate(Instance_RightsChanged);
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Must be called by the owner before shutdown. It writes the grid layout and the three
    /// grouping flags that the constructor and InitializeLayout load back.
    /// </summary>
    public void OnClosing()
    {
      UserProfile.UserProfileConfig.Instance.Save(ultraGridChannels);
      UserProfile.UserProfileConfig.Instance.SaveBoolean("UCSoundBlock.m_GroupModeByStation", m_GroupModeByStation);
      UserProfile.UserProfileConfig.Instance.SaveBoolean("UCSoundBlock.m_GroupModeByGroup", m_GroupModeByGroup);
      UserProfile.UserProfileConfig.Instance.SaveBoolean("UCSoundBlock.m_IsStationGroupFirst", m_IsStationGroupFirst);
    }

    /// <summary>
    /// Exposes whether rows are currently grouped by the operator group name.
    /// </summary>
    public bool IsGroupedByOperatorsGroup
    {
      get { return m_GroupModeByGroup; }
    }
    /// <summary>
    /// Exposes whether rows are currently grouped by the recording station name.
    /// </summary>
    public bool IsGroupedByRecordingStation
    {
      get { return m_GroupModeByStation; }
    }
    /// <summary>
    /// True while either grouping mode is on; used to decide when to go back to the flat Horizontal
    /// view.
    /// </summary>
    private bool IsGrouped
    {
      get { return m_GroupModeByGroup || m_GroupModeByStation; }
    }
    /// <summary>
    /// Turns grouping by GroupName on or off. The band is switched to OutlookGroupBy first in every
    /// case; when grouping is off, it returns to Horizontal only if station grouping is off too, so
    /// switching off one mode keeps the other mode's group rows.
    /// </summary>
    public void OnActivateGroupModeByGroup(bool _enable)
    {
      m_GroupModeByGroup = _enable;

      ultraGridChannels.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;

      if (m_GroupModeByGroup)
      {
        ultraGridChannels.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
        // GroupName becomes groupable and is compared case-insensitively, so names that differ
        // only in letter case fall into one group. The override for the other columns stays
        // case-sensitive.
        ultraGridChannels.DisplayLayout.Bands[0].Columns["GroupName"].GroupByMode = GroupByMode.Default;
        ultraGridChannels.DisplayLayout.Bands[0].Columns["GroupName"].SortComparisonType = SortComparisonType.CaseInsensitive;
        ultraGridChannels.DisplayLayout.Override.SortComparisonType = SortComparisonType.CaseSensitive;
        // Adds GroupName to SortedColumns as an ascending group-by column, which creates the group
        // rows.
        ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Add("GroupName", false, true);
        // Stops the user from dragging further columns into grouping, so the grouping flags remain
        // the only source of group-by columns.
        ultraGridChannels.DisplayLayout.Override.AllowGroupBy = DefaultableBoolean.False;
        // Example: with station grouping already on, m_IsStationGroupFirst becomes true; with it
        // off, the value is false.
        m_IsStationGroupFirst = m_GroupModeByStation;
      }
      else
      {
        // Only the GroupName entry is taken out, so a StationName group-by column added by the
        // other mode stays.
        if (ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Exists("GroupName"))
          ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Remove("GroupName");

        if (!IsGrouped)
          ultraGridChannels.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
      }
    }
    /// <summary>
    /// Same as OnActivateGroupModeByGroup but for StationName. The band is switched to
    /// OutlookGroupBy only when the mode is being enabled.
    /// </summary>
    public void OnActivateGroupModeByStation(bool _enable)
    {
      m_GroupModeByStation = _enable;

      if (m_GroupModeByStation)
      {
        ultraGridChannels.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
        ultraGridChannels.DisplayLayout.Bands[0].Columns["StationName"].GroupByMode = GroupByMode.Default;
        ultraGridChannels.DisplayLayout.Bands[0].Columns["StationName"].SortComparisonType = SortComparisonType.CaseInsensitive;
        ultraGridChannels.DisplayLayout.Override.SortComparisonType = SortComparisonType.CaseSensitive;
        ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Add("StationName", false, true);
        ultraGridChannels.DisplayLayout.Override.AllowGroupBy = DefaultableBoolean.False;
        // Example: if grouping by operator group is already active, station grouping came second
        // and the flag becomes false.
        m_IsStationGroupFirst = !m_GroupModeByGroup;
      }
      else
      {
        // Removes only the StationName group-by entry, leaving GroupName grouping intact.
        if (ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Exists("StationName"))
          ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Remove("StationName");

        if (!IsGrouped)
          ultraGridChannels.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
      }
    }
    /// <summary>
    /// Sets up every column when the grid binds: header images, visible order 0 to 11, widths and
    /// hidden columns. It also adds code-to-picture value lists for Direction, MainChannelState and
    /// State, then loads the saved layout and installs the level editor.
    /// </summary>
    private void ultraGridChannels_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {
      MyAppearance.SetAppearance(ultraGridChannels);
      NetUtils.UltraGridUtils.SetCommonLayout(e.Layout);
      e.Layout.Bands[0].Columns["StationName"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("station.png");
      e.Layout.Bands[0].Columns["StationName"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["ChannelID"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("channel.png");
      e.Layout.Bands[0].Columns["ChannelID"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Duration"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("duration.png");
      e.Layout.Bands[0].Columns["Duration"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Direction"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("directionheader.png");
      e.Layout.Bands[0].Columns["Direction"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Level"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("level.png");
      e.Layout.Bands[0].Columns["Level"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["State"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("state.png");
      e.Layout.Bands[0].Columns["State"].Header.Appearance.ImageHAlign = HAlign.Center;
      // Number1's header uses number2.png, and Number2's header below uses number1.png together
      // with the Number1 tooltip text.
      e.Layout.Bands[0].Columns["Number1"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("number2.png");
      e.Layout.Bands[0].Columns["Number1"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["Number2"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("number1.png");
      e.Layout.Bands[0].Columns["Number2"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["MainChannelState"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("completed.png");
      e.Layout.Bands[0].Columns["MainChannelState"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["OperatorName"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_operator.png");
      e.Layout.Bands[0].Columns["OperatorName"].Header.Appearance.ImageHAlign = HAlign.Center;
      e.Layout.Bands[0].Columns["GroupName"].Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_group.png");
      e.Layout.Bands[0].Columns["GroupName"].Header.Appearance.ImageHAlign = HAlign.Center;

      // Each column block below takes the next visible position in turn, from ChannelID at 0 to
      // GroupName at 11.
      UltraGridColumn column;
      int visibleIndex = 0;

      // 0.
      column = e.Layout.Bands[0].Columns["ChannelID"];
      // Header text stays empty so only the image shows. The localized name goes into Header.Tag,
      // and MouseEnterElement shows it as the tooltip.
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableChannelID");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 30;

      // 1.
      column = e.Layout.Bands[0].Columns["Level"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableLevel");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 45;

      // 2.
      column = e.Layout.Bands[0].Columns["MainChannelState"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableMainChannelState");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 32;

      // 3.
      column = e.Layout.Bands[0].Columns["State"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableState");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 30;

      // 4.
      column = e.Layout.Bands[0].Columns["Duration"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableDuration");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 60;

      // 5.
      column = e.Layout.Bands[0].Columns["Number2"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableNumber1");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 80;

      // 6.
      column = e.Layout.Bands[0].Columns["Direction"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableDirection");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 25;

      // 7.
      column = e.Layout.Bands[0].Columns["Number1"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableNumber2");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 80;

      // 8.
      column = e.Layout.Bands[0].Columns["StationName"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableStationName");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 80;

      // 9.
      column = e.Layout.Bands[0].Columns["SourceId"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableChannelID");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      // SourceId is hidden but must stay in the band, because every row action reads
      // Cells["SourceId"] to find its channel.
      column.Hidden = true;
      column.Width = 30;

      // 10.
      column = e.Layout.Bands[0].Columns["OperatorName"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableOperatorName");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 80;

      // 11.
      column = e.Layout.Bands[0].Columns["GroupName"];
      column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCSbChannelsTableGroupName");
      column.Header.Caption = "";
      column.Header.VisiblePosition = visibleIndex++;
      column.Hidden = false;
      column.Width = 80;

      //=== скрытые колонки ===
      column = e.Layout.Bands[0].Columns["ChangeTime"];
      // ChangeTime is never shown, but SortByChangeTime sorts on it when active channels are
      // brought to the top.
      column.Hidden = true;

      //=== установим список псевдонимов напрвления передачи ===
      if (ultraGridChannels.DisplayLayout.ValueLists.IndexOf("Direction") < 0)
      {
        // Each value list is added only if it is missing, so repeated InitializeLayout calls
        // during rebinding do not add duplicate lists or items.
        ultraGridChannels.DisplayLayout.ValueLists.Add("Direction");
        // Direction code 1 shows ingoing, 2 outgoing, 3 calling, and 0 an empty text.
        ultraGridChannels.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(1, "UCCallsTableIngoing", "ingoing.png"));
        ultraGridChannels.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(2, "UCCallsTableOutgoing", "outgoing.png"));
        ultraGridChannels.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(3, "UCCallsTableCalling", "bell.png"));
        ultraGridChannels.DisplayLayout.ValueLists["Direction"].ValueListItems.Add(0, NetUIResources.ResStringLoader.LoadString("EmptyString"));

        ultraGridChannels.DisplayLayout.ValueLists["Direction"].DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;

        ultraGridChannels.DisplayLayout.Bands[0].Columns["Direction"].ValueList = ultraGridChannels.DisplayLayout.ValueLists["Direction"];
      }

      if (ultraGridChannels.DisplayLayout.ValueLists.IndexOf("MainChannelState") < 0)
      {
        // Maps combinations of GroupedChannelState flags to an image. Each of None, Top and Bottom
        // is listed alone and with combinations of the Recording, Monitoring and Pause flags.
        ultraGridChannels.DisplayLayout.ValueLists.Add("MainChannelState");
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.None, "", "d.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.None | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Monitoring, "", "r.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.None | SbChannel.GroupedChannelState.Pause, "", "d.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.None | SbChannel.GroupedChannelState.Monitoring | SbChannel.GroupedChannelState.Pause, "", "b.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.None | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Monitoring | SbChannel.GroupedChannelState.Pause, "", "b.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.None | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Pause, "", "b.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top, "", "md.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top | SbChannel.GroupedChannelState.Recording, "", "m.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Monitoring, "", "mr.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top | SbChannel.GroupedChannelState.Pause, "", "md.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top | SbChannel.GroupedChannelState.Monitoring | SbChannel.GroupedChannelState.Pause, "", "mb.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Monitoring | SbChannel.GroupedChannelState.Pause, "", "mb.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Top | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Pause, "", "mb.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom, "", "sd.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom | SbChannel.GroupedChannelState.Recording, "", "s.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Monitoring, "", "sr.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom | SbChannel.GroupedChannelState.Pause, "", "sd.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom | SbChannel.GroupedChannelState.Monitoring | SbChannel.GroupedChannelState.Pause, "", "sb.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Monitoring | SbChannel.GroupedChannelState.Pause, "", "sb.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.GroupedChannelState.Bottom | SbChannel.GroupedChannelState.Recording | SbChannel.GroupedChannelState.Pause, "", "sb.png"));
        ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"].DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
        ultraGridChannels.DisplayLayout.Bands[0].Columns["MainChannelState"].ValueList = ultraGridChannels.DisplayLayout.ValueLists["MainChannelState"];
      }

      if (ultraGridChannels.DisplayLayout.ValueLists.IndexOf("State") < 0)
      {
        ultraGridChannels.DisplayLayout.ValueLists.Add("State");
        // ChannelState.Empty shows the empty resource string with no picture; the other three
        // states also get an icon.
        ultraGridChannels.DisplayLayout.ValueLists["State"].ValueListItems.Add(SbChannel.ChannelState.Empty, NetUIResources.ResStringLoader.LoadString("EmptyString"));
        ultraGridChannels.DisplayLayout.ValueLists["State"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.ChannelState.Monitoring, "UCSbChannelsTableMonitoring", "play.png"));
        ultraGridChannels.DisplayLayout.ValueLists["State"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.ChannelState.Pause, "UCSbChannelsTablePause", "pause.png"));
        ultraGridChannels.DisplayLayout.ValueLists["State"].ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SbChannel.ChannelState.MonitoringPause, "UCSbChannelsTableMonitoringPause", "state.png"));

        ultraGridChannels.DisplayLayout.ValueLists["State"].DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
        ultraGridChannels.DisplayLayout.Bands[0].Columns["State"].ValueList = ultraGridChannels.DisplayLayout.ValueLists["State"];
      }

      // Load the saved grid state.
      UserProfile.UserProfileConfig.Instance.Load(ultraGridChannels);

      // Level-Progress Bar
      ProgressBarEditor levelEditor = new ProgressBarEditor();
      // These lines run after the saved profile layout is applied, so the level editor is not
      // replaced by it. Level cells render as a continuous progress bar whose Maximum is 96,
      // filled with the stretched level_a.png image.
      levelEditor.Maximum = 96;
      levelEditor.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
      levelEditor.FillAppearance = new Infragistics.Win.Appearance();

      levelEditor.FillAppearance.ImageBackground = NetUIResources.ResStringLoader.LoadImage("level_a.png");
      levelEditor.FillAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      ultraGridChannels.DisplayLayout.Bands[0].Columns["Level"].Editor = levelEditor;
    }

    #region Internal
    /// <summary>
    /// Plain accessor; nothing else in this control reads or writes _ChannelsTable.
    /// </summary>
    internal IDbTable ChannelsTable { get { return _ChannelsTable; } set { _ChannelsTable = value; } }
    #endregion

    #region Handle Sb CP Events

    public void OnMonitoring(bool enabled, int channelID)
    { 
    }

    /// <summary>
    /// Adds a newly connected station's channels. Only channel ids that have a source record for
    /// this station are kept. Each kept channel goes into _AllChannels, and into the visible table
    /// only if its source grants CanStateMonitoring. The grid is then reset and every channel id
    /// gets a state, control and other-control refresh.
    /// </summary>
    public void OnConnect(SbStation station)
    {
      Log.Debug("UCSoundBlock.OnConnect()");
      // Maps ChannelID to the source record of this station; if two sources share a ChannelID, the
      // first one listed is kept.
      Dictionary<int, Dalc.Source> dic_integ_channels = new Dictionary<int, Dalc.Source>();
      foreach (Dalc.Source source in Dalc.SourceDALC.Instance.GetSources())
      {
        if (source.StationID ==  station.StationID && !dic_integ_channels.ContainsKey(source.ChannelID)) 
          dic_integ_channels.Add(source.ChannelID, source);
      }

      object channelIDs;
      // The configurator returns the ids through an out object, which is cast to Array and read
      // with GetValue.
      station.SbConfigurator().Configurator.GetChannelIDList(out channelIDs);
      Array channels = (Array)channelIDs;
      station.InitChannelsList(channels);
      Dalc.CTIDALC.Instance.GetGroups();
      for (int i = 0; i < channels.Length; i++)
      {
        int channelID = (int)channels.GetValue(i);
        if (dic_integ_channels.ContainsKey(channelID))
        {
          Guid source_id = dic_integ_channels[channelID].SourceID;
          RemoteSbInterface.ICommonChannel commonChannel = station.SbConfigurator().Configurator.GetChannel(channelID);
          // The channel is built from the remote channel interface, with its type cast to CARDSID
          // and the source id found above. Operator and group fields start empty.
          SbChannelEx channel = new SbChannelEx(channelID, station, commonChannel, (CARDSID)commonChannel.ChannelType, source_id);
          channel.OperatorId = System.Guid.Empty;
          channel.OperatorName = "";
          channel.GroupId = System.Guid.Empty;
          channel.GroupName = "";

          _AllChannels.Add(channel);

          // Example: channels 1, 2 and 3, with sources for 1 and 3 and the state-monitoring right
          // only for 3. _AllChannels gains 1 and 3, and the grid gains only 3.
          EnumDescriptors.ResourcePrivilegesWrapper rights = ArGui.ArManager.Instance.GetSourcePrivileges(source_id);
          if (rights.CanStateMonitoring)
            _SbChannelsTable.Add(channel);
        }
      }

      // Shows the number of channels in the whole table, including those of other stations already
      // connected.
      ultraStatusBar1.Panels["ChannelsCount"].Text = _DataSrc.Count.ToString();
      // The reset must come before the updates below, because they look up channels through the
      // grid rows and need the new channels to have rows.
      _DataSrc.SendResetEvent();

      for (int i = 0; i < channels.Length; i++)
      {
        int ChannelID = (int)channels.GetValue(i);

        // The update methods act only on channels found among the grid rows, so ids with no source
        // record or no rights are not refreshed.
        OnUpdateChannelState(station, ChannelID);
        OnUpdateChannelControls(station, ChannelID);
        OnUpdateOtherControls(station, ChannelID);
      }

      _DataSrc.SendResetEvent();
      Log.Debug("UCSoundBlock.OnConnect() - done");
    }

    /// <summary>
    /// Removes every channel of the station, matched by name with letter case ignored, from both
    /// the visible table and _AllChannels, then resets the grid.
    /// </summary>
    public void OnDisconnect(SbStation station)
    {
      Log.Debug("UCSoundBlock.OnDisconnect()");
      string stationName = station.Name.ToUpper();
      int ix = 0;
      SbChannel item;
      // The index moves on only when nothing was removed. Example: [A, A, B] with A disconnecting
      // removes at 0 twice, then B at 0 is kept.
      while (ix < _SbChannelsTable.Count)
      {
        item = (SbChannel)_SbChannelsTable[ix];
        if ( item.Station().Name.ToUpper() == stationName )
          _SbChannelsTable.RemoveAt(ix);
        else
          ix++;
      }
      int jx = 0;
      while (jx < _AllChannels.Count)
      {
        SbChannel channel = (SbChannel)_AllChannels[jx];
        if (channel.Station().Name.ToUpper() == stationName)
          _AllChannels.RemoveAt(jx);
        else
          jx++;
      }
      _DataSrc.SendResetEvent();
      Log.Debug("UCSoundBlock.OnDisconnect() - done");
    }

    /// <summary>
    /// Asks each grid-bound channel with this station and channel id to refresh its state. Only
    /// channels that report a change get a row refresh and a new colour, which avoids redrawing
    /// unchanged rows.
    /// </summary>
    public void OnUpdateChannelState(SbStation station, int channelID)
    {
      foreach (KeyValuePair<SbChannel, int> pair in GetChannelsByID(_SbChannelsTable.GetSourceId(station, channelID)))
      {
        SbChannel chan = pair.Key;
        int index = pair.Value;
        if (chan.OnUpdateChannelState())
        {
          _DataSrc.SendChangeEvent(GetRowByIndex(index).ListIndex);
          SetRowColor(index);
        }
      }
    }

    /// <summary>
    /// Set by OnBringActiveOnTop; true while rows are sorted by last change time.
    /// </summary>
    private bool BringActiveOnTop = false;

    /// <summary>
    /// Enabling makes ChangeTime the main descending sort. Disabling clears every sorted column,
    /// including any group-by columns the grouping methods added there, and rebinds the grid.
    /// Errors are logged and not rethrown.
    /// </summary>
    public void OnBringActiveOnTop(bool enabled)
    {
      this.BringActiveOnTop = enabled;
      try
      {
        if (BringActiveOnTop)
        {
          // отсортировать столбцы по времени
          SortByChangeTime();
        }
        else
        {
          ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Clear();
          if (ultraGridChannels.Rows.Count > 0)
          {
            // With rows present, rebinding directly is enough to rebuild the order.
            ultraGridChannels.SetDataBinding(_DataSrc, "");
            ultraGridChannels.DataBind();
          }
          else
          {
            // With no rows, the rebind is wrapped in the same dummy-channel step as the
            // constructor.
            _SbChannelsTable.CreateDummyChannel();
            ultraGridChannels.SetDataBinding(_DataSrc, "");
            ultraGridChannels.DataBind();
            _SbChannelsTable.RemoveDummyChannel();
          }
        }
      }
      catch (Exception ex)
      {
        Log.Exception(ex).Error("UCSoundBlock.OnBringActiveOnTop: Exception occured");
      }

    }

    private void ProceedBringActiveOnTop(SbChannel channel, int index)
    {
    }

    /// <summary>
    /// The Descending indicator puts the most recently changed rows first. Inserting at index 0
    /// makes ChangeTime the primary sort key ahead of any other sorted columns.
    /// </summary>
    private void SortByChangeTime()
    {
      UltraGridColumn column = ultraGridChannels.DisplayLayout.Bands[0].Columns["ChangeTime"];
      column.SortIndicator = SortIndicator.Descending;

      ultraGridChannels.DisplayLayout.Bands[0].SortedColumns.Insert(0, column, true);
    }

    /// <summary>
    /// Overload for bulk state notifications: the new state comes in the event args instead of
    /// being read by the channel. The row is refreshed only when the channel reports a change.
    /// </summary>
    public void OnUpdateChannelState(object sender, AllChannelsStateEventArgs e)
    {
      foreach (KeyValuePair<SbChannel, int> pair in GetChannelsByID(_SbChannelsTable.GetSourceId(e)))
      {
        SbChannel chan = pair.Key;
        int index = pair.Value;

        if (chan.OnUpdateChannelState(e.State))
        {
          _DataSrc.SendChangeEvent(GetRowByIndex(index).ListIndex);
          SetRowColor(index);
          ProceedBringActiveOnTop(chan, index);
        }
      }
    }

    /// <summary>
    /// Formats the message as text followed by the source in parentheses, for example "Timeout
    /// (Remote)". With no subscribers the error is dropped here.
    /// </summary>
    private void ProcessExceptionFromSbCP(SbStation station, Exception e)
    {
      if (OnExceptionFromSbCP != null)
        OnExceptionFromSbCP(station, e.Message + " (" + e.Source + ")");
    }

    /// <summary>
    /// Refreshes a channel's control values. Unlike the state update, it always sends a row change
    /// and recolours the row, and it also redraws the status bar when this channel is the one last
    /// selected.
    /// </summary>
    public void OnUpdateChannelControls(SbStation station, int channelID)
    {
      foreach (KeyValuePair<SbChannel, int> pair in GetChannelsByID(_SbChannelsTable.GetSourceId(station, channelID)))
      {
        SbChannel chan = pair.Key;
        int index = pair.Value;

        chan.OnUpdateChannelControls();
        if (chan.SourceId == statusBarSourceId_)
          UpdateStatusBar(chan);
        _DataSrc.SendChangeEvent(GetRowByIndex(index).ListIndex);
        SetRowColor(index);
      }
    }

    /// <summary>
    /// Lets matching channels refresh their remaining controls; the grid rows are not refreshed
    /// here.
    /// </summary>
    public void OnUpdateOtherControls(SbStation station, int channelID)
    {
      foreach (KeyValuePair<SbChannel, int> pair in GetChannelsByID(_SbChannelsTable.GetSourceId(station, channelID)))
      {
        SbChannel chan = pair.Key;
        chan.OnUpdateOtherControls();
      }
    }
    /// <summary>
    /// Passes the new voltage value to every grid-bound channel with this station and channel id,
    /// without refreshing rows.
    /// </summary>
    public void OnUpdateVoltage(SbStation station, int channelID, int _voltage)
    {
      foreach (KeyValuePair<SbChannel, int> pair in GetChannelsByID(_SbChannelsTable.GetSourceId(station, channelID)))
      {
        SbChannel chan = pair.Key;
        chan.OnVoltageChanged(_voltage);
      }
    }
    #endregion

    #region Sorting and Grouping
    private void ultraGridChannels_BeforeSortChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSortChangeEventArgs e)
    {
      int count = e.SortedColumns.Count;
    }
    #endregion

    /// <summary>
    /// Context menu
    /// </summary>
    private void ShowRowPopupMenu()
    {
      // Single selection: builds the single-row menu for the channel under the mouse from that
      // channel's rights. Recording and Pause need CanRecordEnabling, Monitoring needs
      // CanAudioMonitoring, Settings needs CanSettingsChanging, and SeparateChannels also needs
      // the Top flag. If nothing is allowed, a deny audit record is written instead of showing a
      // menu.
      if (ultraGridChannels.Selected.Rows.Count == 1)
      {
        _IgnoreContextMenu = true;

        // A group-by row carries no SbChannel, so no menu is shown and the ignore flag is cleared
        // before returning.
        if (_MousePositionOverUltraGrid.Row.ListObject != null && _MousePositionOverUltraGrid.Row.ListObject is SbChannel)
          _SelectedChannel = (SbChannel)_MousePositionOverUltraGrid.Row.ListObject;
        else
        {
          _IgnoreContextMenu = false;
          return;
        }

        EnumDescriptors.ResourcePrivilegesWrapper rights = ArGui.ArManager.Instance.GetSourcePrivileges(_SelectedChannel.SourceId);

        PopupMenuTool mnuSingle = (PopupMenuTool)ultraToolbarsManager1.Toolbars[0].Tools["PopupMenuSingleRow"];
        // The menu is emptied and refilled on every right click, so it always matches the current
        // channel's rights.
        mnuSingle.Tools.Clear();
        StateButtonTool mMonitoring = (StateButtonTool)ultraToolbarsManager1.Tools["Monitoring"];
        StateButtonTool mPause = (StateButtonTool)ultraToolbarsManager1.Tools["Pause"];
        StateButtonTool mRecording = (StateButtonTool)ultraToolbarsManager1.Tools["Recording"];
        if (rights.CanRecordEnabling)
          mnuSingle.Tools.AddTool("Recording");
        if (rights.CanAudioMonitoring)
          mnuSingle.Tools.AddTool("Monitoring");
        if (rights.CanRecordEnabling)
          mnuSingle.Tools.AddTool("Pause");
        if (rights.CanSettingsChanging)
          mnuSingle.Tools.AddTool("Settings");
        if (rights.CanSettingsChanging && ((_SelectedChannel.MainChannelState & SbChannel.GroupedChannelState.Top) != 0))
          mnuSingle.Tools.AddTool("SeparateChannels");

        // Check marks are set from the channel's current state while ToolClick is still ignoring
        // events.
        mMonitoring.Checked = _SelectedChannel.IsMonitoringEnabled();
        mPause.Checked = _SelectedChannel.IsPauseEnabled();
        mRecording.Checked = _SelectedChannel.IsRecordingEnabled();

        _IgnoreContextMenu = false;
        if (mnuSingle.Tools.Count > 0)
          ultraToolbarsManager1.ShowPopup("PopupMenuSingleRow");
        else
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelMonDeny);
      }
      else if (ultraGridChannels.Selected.Rows.Count > 1)
      {
        // Several rows: starts from all rights and ANDs in each selected channel's rights,
        // skipping group-by rows. Example: A allows recording and settings, B allows only
        // settings; the result is settings only, so only SettingsGroup, and possibly
        // GroupChannels, are offered.
        EnumDescriptors.ResourcePrivilegesWrapper rights = EnumDescriptors.ResourcePrivilegesWrapper.MaxValue;
        for (int i = 0; i < ultraGridChannels.Selected.Rows.Count; i++)
        {
          if (ultraGridChannels.Selected.Rows[i].ListObject != null && ultraGridChannels.Selected.Rows[i].ListObject is SbChannel)
          {
            SbChannel chan = (SbChannel)ultraGridChannels.Selected.Rows[i].ListObject;
            rights &= ArGui.ArManager.Instance.GetSourcePrivileges(chan.SourceId);
          }
        }

        PopupMenuTool mnuMultiple = (PopupMenuTool)ultraToolbarsManager1.Toolbars[0].Tools["PopupMenuMultipleRow"];
        mnuMultiple.Tools.Clear();
        if (rights.CanRecordEnabling)
        {
          mnuMultiple.Tools.AddTool("EnableRecordGroup");
          mnuMultiple.Tools.AddTool("DisableRecordGroup");
        }
        if (rights.CanRecordEnabling)
        {
          mnuMultiple.Tools.AddTool("EnablePauseGroup");
          mnuMultiple.Tools.AddTool("DisablePauseGroup");
        }
        if (rights.CanSettingsChanging)
          mnuMultiple.Tools.AddTool("SettingsGroup");
        // CouldChannelsBeGrouped runs only when settings rights pass, and it also fills
        // SelectedChannelsList for OnGroupChannels.
        if (rights.CanSettingsChanging && CouldChannelsBeGrouped())
          mnuMultiple.Tools.AddTool("GroupChannels");

        if (mnuMultiple.Tools.Count > 0)
          ultraToolbarsManager1.ShowPopup("PopupMenuMultipleRow");
        else
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelMonDeny);
      }
    }

    /// <summary>
    /// Only the right button opens menus. A hit on a row makes it active. If the row is already
    /// selected, the current multi-selection is kept; otherwise the selection is replaced by that
    /// row alone. A click off any row shows the grid customization menu.
    /// </summary>
    private void ultraGridChannels_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != System.Windows.Forms.MouseButtons.Right)
        return;

      Point mousePoint = new Point(e.X, e.Y);
      _MousePositionOverUltraGrid = new MousePositionOverUltraGrid(mousePoint, ultraGridChannels);

      // show context menu (row)
      if (_MousePositionOverUltraGrid.Row != null)
      {
        // Both branches call ShowRowPopupMenu, which reads _MousePositionOverUltraGrid set just
        // above.
        ultraGridChannels.ActiveRow = _MousePositionOverUltraGrid.Row;
        if (_MousePositionOverUltraGrid.Row.Selected)
        {
          ShowRowPopupMenu();
        }
        else
        {
          ultraGridChannels.Selected.Rows.Clear();
          _MousePositionOverUltraGrid.Row.Selected = true;
          ShowRowPopupMenu();
        }
      }
      // show context menu (grid)
      else
      {
        PopupMenuTool mnuGrid = (PopupMenuTool)ultraToolbarsManager1.Tools["PopupMenuCustomizeGrid"];
        mnuGrid.ShowPopup();
      }
    }

    /// <summary>
    /// Opens the column customization dialog modally on this grid; the call returns when the dialog
    /// closes.
    /// </summary>
    private void ShowUltraGridCustomization()
    {
      FormUltraGridCustomization formUltraGridCustomization = new FormUltraGridCustomization();
      formUltraGridCustomization.Grid = ultraGridChannels;
      formUltraGridCustomization.ShowDialog();
    }

    #region Context Menu
    /// <summary>
    /// Sends the chosen menu item to its action by tool key. For state buttons, the button's
    /// Checked value is passed as the requested new state. Single-row items act on
    /// _SelectedChannel, and group items read the current grid selection. Any exception is logged
    /// and raised to OnExceptionFromSbCP.
    /// </summary>
    private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs ev)
    {
      if (_IgnoreContextMenu)
        return;

      try
      {
        switch (ev.Tool.Key)
        {
          case "Pause":
            StateButtonTool pauseButton = (StateButtonTool)ev.Tool;
            OnPause(_SelectedChannel, pauseButton.Checked);
            break;
          case "Recording":
            StateButtonTool recordingButton = (StateButtonTool)ev.Tool;
            OnRecording(_SelectedChannel, recordingButton.Checked);
            break;
          case "Monitoring":
            StateButtonTool monitoringButton = (StateButtonTool)ev.Tool;
            OnMonitoring(_SelectedChannel, monitoringButton.Checked);
            break;
          case "SettingsGroup":
          // Both keys open the same settings form, which loads whatever rows are selected at that
          // moment.
          case "Settings":
            OnSettings();
            break;
          case "EnableRecordGroup":
            OnRecordingSelected(true);
            break;
          case "DisableRecordGroup":
            OnRecordingSelected(false);
            break;
          case "EnablePauseGroup":
            OnPauseSelected(true);
            break;
          case "DisablePauseGroup":
            OnPauseSelected(false);
            break;
          case "GroupChannels":
            OnGroupChannels();
            break;
          case "SeparateChannels":
            OnSeparateChannels(_SelectedChannel);
            break;
          case "CustomizeGrid":
            ShowUltraGridCustomization();
            break;
          default:
            break;
        }
      }
      catch (Exception exc)
      {
        Log.Exception(exc).Error("UCSoundBlock.ultraToolbarsManager1_ToolClick");
        // Failures are reported for the station of the last single-row channel, or for no station
        // before any. Group commands do not change _SelectedChannel.
        ProcessExceptionFromSbCP(_SelectedChannel != null ? _SelectedChannel.Station() : null, exc);
      }
    }

    /// <summary>
    /// Sets or clears pause on one channel and writes an audit record with station, card and
    /// channel id. A null channel does nothing. Unlike OnRecording, this method does not refresh
    /// the grid row itself.
    /// </summary>
    private void OnPause(SbChannel chan, bool enabled)
    {
      if (chan != null)
      {
        chan.SetPauseEnabled(enabled);

        if (enabled)
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelPaused, chan.SourceId, new string[3] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });
        else
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelUnpaused, chan.SourceId, new string[3] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });
      }
    }

    /// <summary>
    /// Writes the recording flag to the remote channel as 1 or 0, updates the local channel, writes
    /// an audit record, then refreshes every grid row bound to the channel. A null channel does
    /// nothing.
    /// </summary>
    private void OnRecording(SbChannel chan, bool enabled)
    {
      if (chan != null)
      {
        if (enabled)
          chan.CommonChannel().RecordingEnabled = 1;
        else
          chan.CommonChannel().RecordingEnabled = 0;

        chan.SetRecordingEnabled(enabled);

        if (enabled)
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditLineRecEnabled, chan.SourceId, new string[3] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });
        else
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditLineRecDisabled, chan.SourceId, new string[3] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });

        SendChangeEvent(chan);
      }
    }

    /// <summary>
    /// Applies recording on or off to each selected row through its SourceId cell. Rows whose
    /// source id has no channel produce null, which OnRecording ignores.
    /// </summary>
    private void OnRecordingSelected(bool enabled)
    {
      for (int i = 0; i < ultraGridChannels.Selected.Rows.Count; i++)
      {
        Guid sourceId = (Guid)ultraGridChannels.Selected.Rows[i].Cells["SourceId"].Value;
        OnRecording(_SbChannelsTable.GetChannelByID(sourceId), enabled);
      }
    }

    /// <summary>
    /// Same walk as OnRecordingSelected but for pause; null channels are ignored by OnPause.
    /// </summary>
    private void OnPauseSelected(bool enabled)
    {
      for (int i = 0; i < ultraGridChannels.Selected.Rows.Count; i++)
      {
        Guid sourceId = (Guid)ultraGridChannels.Selected.Rows[i].Cells["SourceId"].Value;
        OnPause(_SbChannelsTable.GetChannelByID(sourceId), enabled);
      }
    }

    /// <summary>
    /// Refreshes and recolours every grid row bound to the channel's source id.
    /// </summary>
    private void SendChangeEvent(SbChannel chan)
    {
      foreach (KeyValuePair<SbChannel, int> pair in GetChannelsByID(chan.SourceId))
      {
        int index = pair.Value;
        _DataSrc.SendChangeEvent(GetRowByIndex(index).ListIndex);
        SetRowColor(index);
      }
    }

    /// <summary>
    /// Colours the row's background from the channel's own Color(); the row is looked up by its
    /// list index, inside group-by rows too.
    /// </summary>
    private void SetRowColor(int index)
    {
      SbChannel chan = (SbChannel)GetRowByIndex(index).ListObject;
      GetRowByIndex(index).Appearance.BackColor = chan.Color();
    }

    /// <summary>
    /// Returns null when no data row has this list index.
    /// </summary>
    private UltraGridRow GetRowByIndex(int index)
    {
      UltraGridRow foundRow = null;
      FindRowByIndex(this.ultraGridChannels.Rows, index, ref foundRow);
      return foundRow;
    }

    /// <summary>
    /// Depth-first search that goes into group-by rows and stops at the first match. Example:
    /// groups S1 (list indexes 0 and 2) and S2 (1); looking for 1 searches S1 without a hit, then
    /// finds it in S2.
    /// </summary>
    private void FindRowByIndex(RowsCollection Rows, int index, ref UltraGridRow foundRow)
    {
      foreach (UltraGridRow row in Rows)
      {
        if (row is UltraGridGroupByRow)
        {
          FindRowByIndex(((UltraGridGroupByRow)row).Rows, index, ref foundRow);
          if (foundRow != null)
            break;
        }
        else if (row.ListIndex == index)
        {
          foundRow = row;
          break;
        }
      }
    }
    #endregion

    /// <summary>
    /// If the settings form is open, it is reloaded with the new selection. A single data row with
    /// a known channel fills the status bar and is remembered as statusBarSourceId_; any other
    /// selection blanks the three detail panels and leaves ChannelsCount alone.
    /// </summary>
    private void ultraGridChannels_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
    {
      if (IsChannelsSettingsFormOpened)
        OnSettings();

      if (ultraGridChannels.Selected.Rows.Count == 1 &&
        !(ultraGridChannels.Selected.Rows[0] is UltraGridGroupByRow))
      {
        Guid sourceId = (Guid)ultraGridChannels.Selected.Rows[0].Cells["SourceId"].Value;
        SbChannel chan = _SbChannelsTable.GetChannelByID(sourceId);

        if (chan != null)
        {
          UpdateStatusBar(chan);

          statusBarSourceId_ = sourceId;
          return;
        }
      }

      ultraStatusBar1.Panels["RecordingMode"].Text = "";
      ultraStatusBar1.Panels["CompressionMode"].Text = "";
      ultraStatusBar1.Panels["JointChannelsIDs"].Text = "";
    }

    /// <summary>
    /// The recording mode's enum name is used as the resource key for its localized text.
    /// </summary>
    private void UpdateStatusBar(SbChannel chan)
    {
      ultraStatusBar1.Panels["RecordingMode"].Text = NetUIResources.ResStringLoader.LoadString(chan.GetMode().ToString());
      ultraStatusBar1.Panels["CompressionMode"].Text = chan.DataFormat;
      ultraStatusBar1.Panels["JointChannelsIDs"].Text = chan.JointChannelsIDs;
    }

    /// <summary>
    /// Reuses the open settings form after unloading its list, or creates a new one owned by the
    /// parent form with a Closed handler. With a non-empty selection, it writes an audit record of
    /// the channel ids, shows the form and loads the resolved channels. With nothing selected, the
    /// form is neither shown nor loaded.
    /// </summary>
    private void OnSettings()
    {
      if (IsChannelsSettingsFormOpened)
      {
        formChannelsSettings.UnloadList();
      }
      else
      {
        formChannelsSettings = new FormObjectSettings();
        this.ParentForm.AddOwnedForm(formChannelsSettings);
        formChannelsSettings.Closed += new EventHandler(formChannelsSettings_Closed);
      }

      int count = ultraGridChannels.Selected.Rows.Count;
      if (count > 0)
      {
        ArrayList selectedChannelsList = new ArrayList();
        for (int i = 0; i < count; i++)
        {
          Guid sourceId = (Guid)ultraGridChannels.Selected.Rows[i].Cells["SourceId"].Value;
          SbChannel chan = _SbChannelsTable.GetChannelByID(sourceId);
          if (chan != null)
            selectedChannelsList.Add(chan);
        }

        {
          // The ids are joined with a leading space each. Example: channels 3 and 5 give " 3 5".
          string chans = "";
          foreach (SbChannel chan in selectedChannelsList)
            chans += " " + chan.ChannelID;

          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelSetFwd, chans);
          chans = null;
        }

        // The form is shown before its list is loaded, and only after that is it marked as open.
        formChannelsSettings.Show();
        formChannelsSettings.LoadList(selectedChannelsList);
        _IsChannelsSettingsFormOpened = true;
      }
    }

    /// <summary>
    /// True from the moment the settings form is shown until its Closed handler runs;
    /// BeforeSelectChange and AfterSelectChange both depend on it.
    /// </summary>
    bool _IsChannelsSettingsFormOpened = false;

    private bool IsChannelsSettingsFormOpened { get { return _IsChannelsSettingsFormOpened; } }
    /// <summary>
    /// Passes incoming sound buffers to the monitoring channel, which decides whether they belong
    /// to the channel being listened to.
    /// </summary>
    public void OnNewSoundData(int size, int channelID, Guid stationID, int sampleRate, int channelsCount, SbStation station)
    {
      _MonitoringChannel.OnNewSoundData(size, channelID, stationID, sampleRate, channelsCount, station);
    }
    /// <summary>
    /// Write-only; the player must be set before any monitoring or gateway sound arrives, because
    /// both go through _MonitoringChannel.Player.
    /// </summary>
    public PlayerGUI.PlayerWrapper Player { set { _MonitoringChannel.Player = value; } }
    /// <summary>
    /// Starts or stops listening to a channel. Enabling checks CanAudioMonitoring again, because
    /// double click reaches here without a menu check; without that right it writes an audit
    /// record, shows a warning and returns. Disabling closes whichever channel is open. The rows of
    /// both the previous and the given channel are then refreshed.
    /// </summary>
    private void OnMonitoring(SbChannel chan, bool enabled)
    {
      if (chan != null)
      {
        SbChannel prevChan = null;
        if (_MonitoringChannel.Opened)
          prevChan = _MonitoringChannel.Channel;

        if (enabled)
        {
          EnumDescriptors.ResourcePrivilegesWrapper rights = ArGui.ArManager.Instance.GetSourcePrivileges(chan.SourceId);
          if (!rights.CanAudioMonitoring)
          {
            DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditLineNoAccess, chan.SourceId, new string[] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });
            ErrorsHandling.Warnings.ShowWarning("AccessRestrictionNoRights", this.ParentForm);
            return;
          }

          // The channel is opened with every grid row bound to its source id, found through
          // GetChannelsByID.
          _MonitoringChannel.OpenChannel(GetChannelsByID(chan.SourceId));

          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelMonOn, chan.SourceId, new string[3] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });
        }
        else
        {
          _MonitoringChannel.CloseChannel();
          DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditChannelMonOff, chan.SourceId, new string[3] { chan.StationName, chan.CardID.ToString(), chan.ChannelID.ToString() });
        }

        if (prevChan != null)
          SendChangeEvent(prevChan);

        SendChangeEvent(chan);
      }
    }

    /// <summary>
    /// Set only when a gateway monitoring session has been opened, so a disable event closes the
    /// player only if this control opened it.
    /// </summary>
    private bool voipMonitoring_ = false;

    private void UCSoundBlock_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Clears the open flag and the ownership, and drops the reference so that the next OnSettings
    /// call creates a new form.
    /// </summary>
    private void formChannelsSettings_Closed(object sender, EventArgs e)
    {
      _IsChannelsSettingsFormOpened = false;
      this.ParentForm.RemoveOwnedForm(formChannelsSettings);
      formChannelsSettings = null;
    }

    /// <summary>
    /// Switches the band between card view and normal row view.
    /// </summary>
    public void OnCards(bool enabled)
    {
      ultraGridChannels.DisplayLayout.Bands[0].CardView = enabled;
    }

    /// <summary>
    /// Before the selection moves away from a settings form with unapplied edits, asks the user
    /// what to do. Yes applies all changes, No drops them, and Cancel stops the selection change
    /// and keeps the form's list. Any other result falls through and unloads the list, after which
    /// AfterSelectChange reloads it.
    /// </summary>
    private void ultraGridChannels_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
    {
      if (IsChannelsSettingsFormOpened && formChannelsSettings.Modified)
      {
        FormForgetToApply formForgetToApply = new FormForgetToApply();
        formForgetToApply.ShowDialog(this);

        switch (formForgetToApply.DialogResult)
        {
          case System.Windows.Forms.DialogResult.Yes:
            {
              formChannelsSettings.ApplyAll();
              break;
            }
          case System.Windows.Forms.DialogResult.No:
            {
              break;
            }
          case System.Windows.Forms.DialogResult.Cancel:
            {
              e.Cancel = true;
              return;
            }
        }
        formChannelsSettings.UnloadList();
      }
    }

    private void ultraGridChannels_KeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl+A
      if (e.KeyValue == 65 && e.Control)
      {
        // Collects the top-level rows that are not filtered out, then replaces the whole selection
        // with them in one AddRange call.
        ArrayList rows = new ArrayList();
        for (int i = 0; i < ultraGridChannels.Rows.Count; i++)
        {
          UltraGridRow row = ultraGridChannels.Rows[i];
          if (!row.IsFilteredOut)
            rows.Add(row);
        }

        UltraGridRow[] selectedRows = new UltraGridRow[rows.Count];
        rows.CopyTo(selectedRows);
        ultraGridChannels.Selected.Rows.Clear();
        ultraGridChannels.Selected.Rows.AddRange(selectedRows);
      }
    }

    /// <summary>
    /// Double click toggles listening. If a channel is being monitored, it is closed and its row
    /// refreshed; double clicking that same channel stops there. Otherwise monitoring starts on the
    /// clicked channel. Example: listening to A, double clicking A stops it, and double clicking B
    /// switches to B.
    /// </summary>
    private void ultraGridChannels_DoubleClick(object sender, EventArgs e)
    {
      _MousePositionOverUltraGrid = new MousePositionOverUltraGrid(ultraGridChannels);
      if (_MousePositionOverUltraGrid.Row != null)
      {
        int rowIndex = _MousePositionOverUltraGrid.Row.ListIndex;
        // Rows with a negative ListIndex, such as group-by rows, are skipped.
        if (rowIndex >= 0)
        {
          Guid sourceId = (Guid)GetRowByIndex(rowIndex).Cells["SourceId"].Value;
          SbChannel chan = _SbChannelsTable.GetChannelByID(sourceId);
          Guid prevSourceId = Guid.Empty;

          if (_MonitoringChannel.Opened)
          {
            SbChannel prevChan = _MonitoringChannel.Channel;
            prevSourceId = _MonitoringChannel.Channel.SourceId;

            _MonitoringChannel.CloseChannel();

            SendChangeEvent(prevChan);

            if (prevSourceId == sourceId)
              return;
          }

          OnMonitoring(chan, true);
        }
      }
    }

    /// <summary>
    /// Over a column header, shows the localized name stored in the header Tag by InitializeLayout
    /// as a tooltip; over anything else, hides the tooltip.
    /// </summary>
    private void ultraGridChannels_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
    {
      _MousePositionOverUltraGrid = new MousePositionOverUltraGrid(ultraGridChannels);
      if (_MousePositionOverUltraGrid.Header != null)
      {
        string toolTipMsg = string.Empty;
        if (((Infragistics.Shared.SubObjectBase)_MousePositionOverUltraGrid.Header.Column.Header).Tag is string)
          toolTipMsg = (string)((Infragistics.Shared.SubObjectBase)_MousePositionOverUltraGrid.Header.Column.Header).Tag;
        UltraGridToolTips.SetToolTip(ultraGridChannels, ultraToolTipManager1, toolTipMsg);
      }
      else
      {
        UltraGridToolTips.OnMouseLeaveGrid(ultraGridChannels, ultraToolTipManager1);
      }
    }

    private void ultraGridChannels_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
    {
      UltraGridToolTips.OnMouseLeaveGrid(ultraGridChannels, ultraToolTipManager1);
    }

    /// <summary>
    /// Refills the visible table from _AllChannels using CanStateMonitoring and resets the grid so
    /// the new rows exist. It then refreshes every visible channel, resets again and updates the
    /// count. Example: with five channels known and rights now allowing two, the table holds two
    /// and ChannelsCount shows 2.
    /// </summary>
    internal void Instance_RightsChanged()
    {
      Log.Debug("UCSoundBlock.Instance_RightsChanged() by AccessRestrictionManager or by button RefreshChannelsAndStations");
      _SbChannelsTable.Clear();
      for (int j = 0; j < _AllChannels.Count; j++)
      {
        SbChannel item = (SbChannel)_AllChannels[j];
        EnumDescriptors.ResourcePrivilegesWrapper rights = ArGui.ArManager.Instance.GetSourcePrivileges(item.SourceId);
        if (rights.CanStateMonitoring)
          _SbChannelsTable.Add(item);
      }
      _DataSrc.SendResetEvent();

      for (int j = 0; j < _SbChannelsTable.Count; j++)
      {
        SbChannel chanEx = (SbChannel)_SbChannelsTable[j];
        SbStation station = chanEx.Station();
        int chanId = chanEx.ChannelID;

        OnUpdateChannelState(station, chanId);
        OnUpdateChannelControls(station, chanId);
        OnUpdateOtherControls(station, chanId);
      }
      _DataSrc.SendResetEvent();
      ultraStatusBar1.Panels["ChannelsCount"].Text = _DataSrc.Count.ToString();
      Log.Debug("UCSoundBlock.Instance_RightsChanged() - done");
    }

    /// <summary>
    /// Needs at least two selected rows, each resolving to a channel that is on the same card as
    /// the first one, has CanBeGrouped set and has the None flag in MainChannelState. It returns
    /// false at the first row that fails, leaving SelectedChannelsList partly filled. Example:
    /// channels 3 and 4 on card 1, both groupable, give true with list [3, 4].
    /// </summary>
    private bool CouldChannelsBeGrouped()
    {
      int count = ultraGridChannels.Selected.Rows.Count;

      if (count > 1)
      {
        SelectedChannelsList = new ArrayList();
        int cardID = 0;

        for (int i = 0; i < count; i++)
        {
          Guid sourceId = (Guid)ultraGridChannels.Selected.Rows[i].Cells["SourceId"].Value;

          SbChannel chan = _SbChannelsTable.GetChannelByID(sourceId);

          if (chan != null)
          {
            if (i == 0)
            {
              cardID = chan.CardID;
            }

            if (cardID != chan.CardID)
              return false;

            if (!chan.CanBeGrouped)
              return false;

            if ((chan.MainChannelState & SbChannel.GroupedChannelState.None) == 0)
              return false;

            SelectedChannelsList.Add(chan);
          }
          else
          {
            return false;
          }
        }
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Joins the ids in selection order with commas, for example "3,4,7", and writes that rule to
    /// the first selected channel through its analog channel interface. A failed cast throws to
    /// ToolClick, which logs and reports it.
    /// </summary>
    private void OnGroupChannels()
    {
      string ids = string.Empty;

      for (int i = 0; i < SelectedChannelsList.Count; i++)
      {
        SbChannel chan = (SbChannel) SelectedChannelsList[i];
        ids += chan.ChannelID.ToString();
        if (i != SelectedChannelsList.Count - 1)
        {
          ids += ",";
        }
      }

      SbChannel channel = (SbChannel)SelectedChannelsList[0];
      RemoteSbInterface.IAnalogChannel channelInterface = (RemoteSbInterface.IAnalogChannel)channel.CommonChannel();

      channelInterface.MultiChannelRule = ids;
    }

    /// <summary>
    /// Writing an empty rule to the channel's analog interface removes its multi-channel grouping;
    /// the menu offers this only for channels with the Top flag.
    /// </summary>
    private void OnSeparateChannels(SbChannel chan)
    {
      RemoteSbInterface.IAnalogChannel channelInterface = (RemoteSbInterface.IAnalogChannel)chan.CommonChannel();
      channelInterface.MultiChannelRule = "";
    }

    /// <summary>
    /// Scans only the top-level rows. It does not descend into group-by rows as GetChannelsByID
    /// does, so in grouped view it returns null with index -1. The index returned is row.Index, not
    /// ListIndex.
    /// </summary>
    public SbChannel GetChannelByID(Guid sourceId, out int index)
    {
      foreach (UltraGridRow row in ultraGridChannels.Rows)
      {
        SbChannel chan = row.ListObject as SbChannel;
        if (chan != null && chan.SourceId == sourceId)
        {
          index = row.Index;
          return chan;
        }
      }
      index = -1;
      return null;
    }

    /// <summary>
    /// Returns each grid-bound channel with this source id, mapped to its list index, searching
    /// inside group-by rows; the result is empty when none is found.
    /// </summary>
    public Dictionary<SbChannel, int> GetChannelsByID(Guid sourceId)
    {
      Dictionary<SbChannel, int> channelsDictionary = new Dictionary<SbChannel, int>();
      FillChannelsDictionary(ultraGridChannels.Rows, channelsDictionary, sourceId);

      return channelsDictionary;
    }

    /// <summary>
    /// Recursive walk used by GetChannelsByID: it goes into group-by rows and adds data rows with a
    /// non-negative ListIndex whose channel matches the source id.
    /// </summary>
    public void FillChannelsDictionary(Infragistics.Win.UltraWinGrid.RowsCollection _Rows,
                                        Dictionary<SbChannel, int> _ChannelsDictionary,
                                        Guid _SourceId)
    {
      foreach (UltraGridRow row in _Rows)
      {
        if (row is UltraGridGroupByRow)
        {
          FillChannelsDictionary(((UltraGridGroupByRow)row).Rows,
                                  _ChannelsDictionary, _SourceId);
        }
        else if (row.ListIndex >= 0)
        {
          SbChannel chan = row.ListObject as SbChannel;
          if (chan.SourceId == _SourceId)
          {
            _ChannelsDictionary.Add(chan, row.ListIndex);
          }
        }
      }
    }

    private GatewayGUI.UCGateway uCGateway_;
    /// <summary>
    /// Assigning a gateway subscribes this control to its sound and mode events; assigning null
    /// subscribes nothing.
    /// </summary>
    public UCGateway UCGateway 
    { get {  return uCGateway_;  } set 
    {   
      uCGateway_ = value;

      if (uCGateway_ != null)
      {
        uCGateway_.OnGatewaySoundChanged += new GatewayGUI.UCGateway.GatewaySoundEventHandler(uCGateway__OnGatewaySoundChanged);
        uCGateway_.OnGatewaySoundModeChanged += new GatewayGUI.UCGateway.GatewaySoundModeEventHandler(uCGateway__OnGatewaySoundModeChanged);
      }
    } 
    }

    /// <summary>
    /// Forwards non-empty gateway sound buffers to the player with their channel count and sample
    /// rate; empty buffers are only logged.
    /// </summary>
    private void uCGateway__OnGatewaySoundChanged(object sender, GatewaySoundEventArgs e)
    {
      Log.Debug("uCGateway__OnGatewaySoundChanged: length={0}, ch={1}, rate={2}",
        e.sound_.Length, e.channelsCount_, e.sampleRate_);
      if (e.sound_.Length > 0)
        _MonitoringChannel.Player.PutMonitoringData(e.sound_, e.channelsCount_, e.sampleRate_);
    }

    /// <summary>
    /// Enabling closes any channel monitoring first, then looks up the operator by IP address. The
    /// port defaults to 33000 unless the address has the form "host:port" with a numeric port.
    /// Example: "opbox:34000" gives host "opbox" and port 34000. The player then opens a monitoring
    /// session with those settings.
    /// </summary>
    private void uCGateway__OnGatewaySoundModeChanged(object sender, GatewaySoundModeEventArgs e)
    {
      if (e.enabled_)
      {
        _MonitoringChannel.CloseChannel();
        PhonesSync.OperatorInfo opInfo = PhonesSync.GetOperatorAddr(e.ip_);
        int port = 33000;
        string host = opInfo.OperatorAddress;
        if (!(string.IsNullOrEmpty(host)) && host.Contains(":"))
        {
          string[] pair = host.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
          if (int.TryParse(pair[1], out port))
            host = pair[0];
        }

        PlayerGUI.MonitoringSettings settings = new PlayerGUI.MonitoringSettings(
          host, port, e.vsoptim_, e.fps_, 
          opInfo.PhoneNumber, e.videoEnabled_);

        _MonitoringChannel.Player.OpenMonitoring(1, settings);
        voipMonitoring_ = true;
      }
      else
      {
        // Closes the player only if a gateway session was opened here, and clears the flag first.
        if (voipMonitoring_)
        {
          voipMonitoring_ = false;
          _MonitoringChannel.Player.CloseMonitoring();
        }
      }
    }
  }
}

/*
 * Builds a context menu for channel-tree selections, showing or hiding each item per selection and
 * turning clicks into ChannelsAction events that carry the selected channels. Initialize must run
 * before each show. It resets every registered item, then walks the channels (through
 * ProcessChannel for the channel list, ProcessOperatorChannel otherwise) to decide visibility from
 * privileges and channel state, then settles record-mode checks and separators and returns whether
 * anything is visible. Visibility goes through ItemState, where a false written once stays until
 * the next reset, so one unsuitable channel hides an item for the whole selection. The click
 * handlers read m_channels, which Initialize fills, and map menu Tags to actions; GetGwSourceName
 * keeps a static source-name table that is reloaded from time to time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ChannelManager;
using Dalc;
using DomainModel;


namespace OperatorUI.ChanneList
{
    public partial class ChannelsTreeContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Raised with a ChannelAction, a parameter and a distinct copy of the processed channels
        /// when a command item, a record-mode subitem or a label subitem is clicked.
        /// </summary>
        public event EventHandler<ChannelsActionEventArgs> ChannelsAction;
        /// <summary>
        /// Raised by GetChannelColorLabel; a subscriber is expected to put the channel's current
        /// label id into the args' LabelId, which is read back after the raise.
        /// </summary>
        public event EventHandler<ChanelCallLabelRequestEventargs> ChanelCallLabelRequest;

        /// <summary>
        /// One ItemState per top-level command item, keyed by the enum value parsed from the item's
        /// Tag; stays null when constructed at design time, which GetVisibility and SetVisibility
        /// check for.
        /// </summary>
        private Dictionary<Item, ItemState> m_states;
        /// <summary>
        /// The channels accepted by the last Initialize call with a non-null list, without nulls or
        /// repeats; every action event is built from it.
        /// </summary>
        private List<ScreenChannel> m_channels;
        /// <summary>
        /// Set by ItemClicked, then read and cleared by the Closing handler, so it only describes
        /// the click that is closing the menu.
        /// </summary>
        private ToolStripItem m_unprocessedLastClickedMenuItem;

        /// <summary>
        /// Each name must equal the Tag string of its designer item, because RegisterItem and
        /// ItemClicked map items with Enum.TryParse on Tag; a mismatch makes RegisterItem throw at
        /// construction.
        /// </summary>
        private enum Item
        {
            StopRecord = 0,
            ResumeRecord,
            AudioEnable,
            AudioDisable,
            VideoEnable,
            VideoDisable,
            MonitoringEnable,
            MonitoringDisable,
            ChannelsJoin,
            ChannelsUnjoin,
            RecordMode,
            MarkAs,
            GwSettings,

            SbSettings,
        }

        /// <summary>
        /// Wraps a menu item's visibility in a three-state value: null means undecided (hidden),
        /// true means shown, false means hidden for good until Reset.
        /// </summary>
        private class ItemState
        {
            /// <summary>
            /// Example of the setter: from null, writing true stores true; writing false then
            /// stores false; a later true finds m_visible false, skips the store and hides the item
            /// again. Writing the value already stored does nothing.
            /// </summary>
            public bool Visible
            {
                get
                {
                    return m_visible ?? false;
                }
                set
                {
                    if (m_visible != value)
                    {
                        if (m_visible ?? true)
                        {
                            m_visible = value;
                        }

                        // The item follows the stored value, not the requested one, so a rejected
                        // true still leaves the item hidden.
                        m_item.Visible = Visible;
                    }
                }
            }

            private ToolStripMenuItem m_item;
            private bool? m_visible = null;

            /// <summary>
            /// Throws on null so later visibility writes can use m_item without checks.
            /// </summary>
            public ItemState(ToolStripMenuItem _item)
            {
                if (_item != null)
                {
                    m_item = _item;
                }
                else
                {
                    throw new ArgumentNullException("_item");
                }
            }
            /// <summary>
            /// Only Reset brings an item back to undecided, which is why Initialize calls
            /// ResetStates before judging a new selection.
            /// </summary>
            public void Reset()
            {
                m_visible = null;
                m_item.Visible = false;
            }
        }
        /// <summary>
        /// Mark As subitem that carries its CallLabel; GetColorLabels, ClearLabelItems and the Mark
        /// As click handler find label entries by this type rather than by Tag.
        /// </summary>
        private class LabelMenuItem : ToolStripMenuItem
        {
            public Dalc.CallLabel Label { get; private set; }
            public LabelMenuItem(Dalc.CallLabel _label)
            {
                if (_label != null)
                {
                    Label = _label;
                    Initialize();
                }
                else
                {
                    throw new ArgumentNullException("_label");
                }
            }
            private void Initialize()
            {
                CheckOnClick = true;
                // FromArgb(int) reads the integer as a packed 32-bit ARGB value, so the label's
                // stored alpha is kept too.
                ForeColor = System.Drawing.Color.FromArgb(Label.ForeColor);
                BackColor = System.Drawing.Color.FromArgb(Label.BackColor);
                Text = Label.LocalizedName;
            }
        }

        /// <summary>
        /// True when at least one registered item ended up visible; separators and Mark As subitems
        /// are not counted.
        /// </summary>
        public bool HasActions
        {
            get
            {
                return m_states.Values.Where(x => x.Visible).Count() > 0;
            }
        }

        public bool CanStopRecord
        {
            get
            {
                return GetVisibility(Item.StopRecord);
            }
            set
            {
                SetVisibility(Item.StopRecord, value);
            }
        }
        public bool CanResumeRecord
        {
            get
            {
                return GetVisibility(Item.ResumeRecord);
            }
            set
            {
                SetVisibility(Item.ResumeRecord, value);
            }
        }
        public bool CanAudioEnable
        {
            get
            {
                return GetVisibility(Item.AudioEnable);
            }
            set
            {
                SetVisibility(Item.AudioEnable, value);
            }
        }
        public bool CanAudioDisable
        {
            get
            {
                return GetVisibility(Item.AudioDisable);
            }
            set
            {
                SetVisibility(Item.AudioDisable, value);
            }
        }
        public bool CanVideoEnable
        {
            get
            {
                return GetVisibility(Item.VideoEnable);
            }
            set
            {
                SetVisibility(Item.VideoEnable, value);
            }
        }
        public bool CanVideoDisable
        {
            get
            {
                return GetVisibility(Item.VideoDisable);
            }
            set
            {
                SetVisibility(Item.VideoDisable, value);
            }
        }
        public bool CanMonitoringEnable
        {
            get
            {
                return GetVisibility(Item.MonitoringEnable);
            }
            set
            {
                SetVisibility(Item.MonitoringEnable, value);
            }
        }
        public bool CanMonitoringDisable
        {
            get
            {
                return GetVisibility(Item.MonitoringDisable);
            }
            set
            {
                SetVisibility(Item.MonitoringDisable, value);
            }
        }
        public bool CanChannelsJoin
        {
            get
            {
                return GetVisibility(Item.ChannelsJoin);
            }
            set
            {
                SetVisibility(Item.ChannelsJoin, value);
            }
        }
        public bool CanChannelsUnjoin
        {
            get
            {
                return GetVisibility(Item.ChannelsUnjoin);
            }
            set
            {
                SetVisibility(Item.ChannelsUnjoin, value);
            }
        }
        public bool CanRecordMode
        {
            get
            {
                return GetVisibility(Item.RecordMode);
            }
            set
            {
                SetVisibility(Item.RecordMode, value);
            }
        }
        public bool CanMarkAs
        {
            get
            {
                return GetVisibility(Item.MarkAs);
            }
            set
            {
                SetVisibility(Item.MarkAs, value);
            }
        }
        public bool CanSbSettings
        {
            get
            {
                return GetVisibility(Item.SbSettings);
            }
            set
            {
                SetVisibility(Item.SbSettings, value);
            }
        }
        public bool CanGwSettings
        {
            get
            {
                return GetVisibility(Item.GwSettings);
            }
            set
            {
                SetVisibility(Item.GwSettings, value);
            }
        }
        /// <summary>
        /// Reading enumerates the label subitems lazily; writing replaces all of them, leaving
        /// chkNone and sepMark in place.
        /// </summary>
        public IEnumerable<CallLabel> ColorLabels
        {
            get
            {
                return GetColorLabels();
            }
            set
            {
                SetColorLabels(value);
            }
        }

        /// <summary>
        /// Runs with no container; the other constructor skips the Add call for null.
        /// </summary>
        public ChannelsTreeContextMenu()
            : this(null)
        {

        }
        /// <summary>
        /// Returns false when no state exists: at design time, before InitializeStates, or for an
        /// unregistered item.
        /// </summary>
        private bool GetVisibility(Item _item)
        {
            var result = false;
            ItemState state = null;
            if (!DesignMode && m_states != null && m_states.TryGetValue(_item, out state))
            {
                result = state.Visible;
            }
            return result;
        }
        /// <summary>
        /// Ignores the write when no state exists, so the Can... setters do nothing in the
        /// designer.
        /// </summary>
        private void SetVisibility(Item _item, bool _visibility)
        {
            ItemState state = null;
            if (!DesignMode && m_states != null && m_states.TryGetValue(_item, out state))
            {
                state.Visible = _visibility;
            }
        }

        /// <summary>
        /// Working values for Initialize's channel-list path: ProcessChannel updates them per
        /// channel, and Initialize copies the results into the matching Can... properties after the
        /// loop.
        /// </summary>
        internal bool IsChannelsCanStopRecord;
        internal bool IsChannelsCanResumeRecord;
        internal bool IsChannelsCanJoin;
        internal bool IsChannelsCanUnjoin;
        internal bool IsCanShowGwSettings;

        /// <summary>
        /// Station, card and gateway source name of the first channel with the record-enabling
        /// right; later channels are compared with them for joining and gateway settings.
        /// </summary>
        internal Guid ChannelsSummaryStationId = Guid.Empty;
        internal int ChannelsSummaryCardId = 0;
        internal string ChannelsSummaryGwSourceName = "";

        /// <summary>
        /// Refresh timer for the static gateway source name table, built with a five-minute
        /// TimeSpan; the table is shared by every menu instance.
        /// </summary>
        private static RALMEFEN.Utils.TimeInterval m_TableGwSourceNamUpdate = new RALMEFEN.Utils.TimeInterval(new TimeSpan(0,5,0));        
        private static  Dictionary<System.Guid, string> m_TableGwSourceName = new Dictionary<Guid, string>();
        /// <summary>
        /// Looks up a gateway source name by source id, reloading the whole table from SourceDALC
        /// when the timer reports elapsed or the table is empty. An unknown id returns an empty
        /// string. If the source list is null or empty the table stays empty, so each call reloads
        /// again.
        /// </summary>
        public static string GetGwSourceName(System.Guid id)
        {
            if (m_TableGwSourceNamUpdate.IsElapsed || m_TableGwSourceName.Count == 0 )
            {
                // A fresh dictionary is built instead of clearing the old one, so names of removed
                // sources drop out.
                m_TableGwSourceName = new Dictionary<Guid, string>();
                var sources = SourceDALC.Instance.GetSources();
                if (sources != null)
                {
                    foreach (var v in sources)
                    {
                        // For a duplicated SourceID the first GWSourceName found is kept, since
                        // Add would throw on the second.
                        if(!m_TableGwSourceName.ContainsKey(v.SourceID))
                        {
                            m_TableGwSourceName.Add(v.SourceID, v.GWSourceName);
                        }
                    }
                }
                // The timer restarts only after a reload, so the interval counts from the last
                // load.
                m_TableGwSourceNamUpdate.Update();
            }

            if(m_TableGwSourceName.ContainsKey(id))
            {
                return m_TableGwSourceName[id];
            }

            return "";
        }
        /// <summary>
        /// Registering with the container lets it dispose the menu along with its owner.
        /// </summary>
        public ChannelsTreeContextMenu(IContainer _container)
        {
            if (_container != null)
            {
                _container.Add(this);
            }

            InitializeComponent();

            // At design time the states dictionary is not built, so designer previews never parse
            // Tags or hide items.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            InitializeStates();
        }
        private void InitializeStates()
        {
            // Capacity 14 matches the number of RegisterItem calls below.
            m_states = new Dictionary<Item, ItemState>(14);
            RegisterItem(btnStopRecord);
            RegisterItem(btnResumeRecord);
            RegisterItem(btnAudioEnable);
            RegisterItem(btnAudioDisable);
            RegisterItem(btnVideoEnable);
            RegisterItem(btnVideoDisable);
            RegisterItem(btnMonitoringEnable);
            RegisterItem(btnMonitoringDisable);
            RegisterItem(btnChannelsJoin);
            RegisterItem(btnChannelsUnjoin);

            RegisterItem(mnuMode);
            RegisterItem(mnuMarkAs);
            RegisterItem(btnSbSettings);
            RegisterItem(btnGwSettings);
            // Every item starts hidden and undecided until Initialize decides it.
            ResetStates();
        }
        /// <summary>
        /// Keys the state by the Tag parsed into Item, so the designer Tag "RecordMode" on mnuMode
        /// becomes Item.RecordMode; a later registration with the same tag would replace the
        /// earlier state.
        /// </summary>
        private void RegisterItem(ToolStripMenuItem _item)
        {
            if (_item != null)
            {
                Item tag;
                if (Enum.TryParse<Item>(_item.Tag.ToString(), out tag))
                {
                    m_states[tag] = new ItemState(_item);
                }
                else
                {
                    throw new ArgumentException("Cannot recognize _item.Tag");
                }
            }
            else
            {
                throw new ArgumentNullException("_item");
            }
        }
        private void ResetStates()
        {
            foreach (var state in m_states.Values)
            {
                state.Reset();
            }
        }
        /// <summary>
        /// Decides the menu for a selection and returns whether anything is visible. With
        /// fromChannelsList true each channel goes through ProcessChannel; otherwise each goes
        /// through ProcessOperatorChannel, with most items fixed hidden first. A null list leaves
        /// all items hidden, keeps m_channels from the last call and returns false.
        /// </summary>
        public bool Initialize(IEnumerable<ScreenChannel> _channels, bool fromChannelsList)
        {
            // Both resets are needed because visibility falses stick and record-mode checks
            // accumulate across channels; without them the previous selection would leak into this
            // one.
            ResetStates();

            ClearRecordMode();
            if (_channels != null)
            {
                // Replaced on each non-null call so actions target only this selection.
                m_channels = new List<ScreenChannel>();
                if (fromChannelsList)
                {
                    // Join, unjoin and gateway settings start true and are ANDed per channel; stop
                    // and resume start false and turn true when a channel qualifies.
                    IsChannelsCanJoin = true;
                    IsChannelsCanUnjoin = true;

                    IsChannelsCanStopRecord = false;
                    IsChannelsCanResumeRecord = false;
                    IsCanShowGwSettings = true;

                    // Cleared so the first channel with the record-enabling right becomes the
                    // reference for station and card comparisons.
                    ChannelsSummaryStationId = Guid.Empty;
                    ChannelsSummaryCardId = 0;

                    foreach (var _channel in _channels)
                    {
                        ProcessChannel(_channel);
                    }
                    // Joining needs at least two entries in the input. For example, two qualifying
                    // channels on the same station and card show Join, while one channel never
                    // does. The count is over the input list, nulls and repeats included.
                    CanChannelsJoin = IsChannelsCanJoin && _channels.Count() > 1;
                    CanChannelsUnjoin = IsChannelsCanUnjoin;

                    CanStopRecord = IsChannelsCanStopRecord;
                    CanResumeRecord = IsChannelsCanResumeRecord;
                }
                else
                {
                    // Writing false up front fixes these items hidden for the whole selection,
                    // since a stored false cannot be turned back to true. Monitoring and Mark As
                    // stay undecided for the operator channels below.
                    CanStopRecord = false;
                    CanResumeRecord = false;

                    CanAudioEnable = false;
                    CanAudioDisable = false;
                    CanVideoEnable = false;
                    CanVideoDisable = false;

                    CanChannelsJoin = false;
                    CanChannelsUnjoin = false;

                    CanRecordMode = false;
                    CanSbSettings = false;
                    CanGwSettings = false;

                    foreach (var _channel in _channels)
                    {
                        ProcessOperatorChannel(_channel);
                    }
                }

                // Check marks are synced only for a single channel: its current label is fetched
                // through ChanelCallLabelRequest and exactly the matching label item is checked.
                if (m_channels.Count == 1 && CanMarkAs)
                {
                    var labelId = GetChannelColorLabel(m_channels[0].SourceId);

                    bool result = false;
                    {
                        LabelMenuItem item = null;
                        foreach (ToolStripItem it in mnuMarkAs.DropDownItems)
                        {
                            item = it as LabelMenuItem;
                            if (item != null)
                            {
                                // The assignment yields the new Checked value, so result ends true
                                // if any label matched. For example, with labels A and B and the
                                // channel on B, only B is checked and chkNone is unchecked; an id
                                // matching neither leaves chkNone checked.
                                result |= (item.Checked = item.Label.ID == labelId);
                            }
                        }
                        chkNone.Checked = !result;
                    }
                }
            }
            // Several channels with different record modes leave several mode items checked;
            // CheckRecordMode then clears them all.
            CheckRecordMode();

            // Separators are not in m_states, so each is shown here only when an item in the group
            // it belongs to is visible; sep01 follows stop and resume.
            sep01.Visible = CanStopRecord || CanResumeRecord;
            sep0.Visible = CanChannelsJoin || CanChannelsUnjoin;
            sep1.Visible = CanRecordMode || CanMarkAs;
            sep2.Visible = CanSbSettings || CanGwSettings;

            return HasActions;
        }
        /// <summary>
        /// Accumulates item visibility for one channel of the channel list. The record-enabling
        /// right decides audio, stop/resume, join and gateway checks; the monitoring, Mark As and
        /// settings rights decide the rest. Null and already-processed channels are skipped, and a
        /// channel with null privileges is still added after the video items are written false.
        /// </summary>
        private void ProcessChannel(ScreenChannel _channel)
        {
            if (_channel != null)
            {
                if (!m_channels.Contains(_channel))
                {
                    var privilegies = ArGui.ArManager.Instance.GetSourcePrivileges(_channel.SourceId);

                    if (privilegies != null)
                    {
                        if (privilegies.CanRecordEnabling)
                        {
                            // A channel with audio on shows Disable and one with it off shows
                            // Enable; a mixed selection shows both.
                            if (_channel.AudioMode.HasFlag(SourceMode.On))
                            {
                                CanAudioDisable = true;
                            }
                            else
                            {
                                CanAudioEnable = true;
                            }
                            if (_channel.VideoMode.HasFlag(SourceMode.On))
                            {
                                CanVideoDisable = true;
                            }
                            else
                            {
                                CanVideoEnable = true;
                            }

                            // Once a channel qualifies, the check is skipped for the rest. One
                            // line-occupied channel with audio on, no filled net buffer and no
                            // AOnLine state is enough.
                            if (!IsChannelsCanStopRecord)
                            {
                                IsChannelsCanStopRecord = _channel.Type == SourceType.Channel && _channel.AudioMode.HasFlag(SourceMode.On) &&
                                                _channel.GroupedState.HasFlag(GroupedChannelState.LineOccupied) &&
                                                !_channel.GroupedState.HasFlag(GroupedChannelState.NetBufferFilled) &&
                                                !_channel.GroupedState.HasFlag(GroupedChannelState.AOnLine);
                            }

                            // The mirror case: a filled net buffer on a line that is not occupied.
                            if (!IsChannelsCanResumeRecord)
                            {
                                IsChannelsCanResumeRecord = _channel.Type == SourceType.Channel && _channel.AudioMode.HasFlag(SourceMode.On) &&
                                                _channel.GroupedState.HasFlag(GroupedChannelState.NetBufferFilled) &&
                                                !_channel.GroupedState.HasFlag(GroupedChannelState.LineOccupied) &&
                                                !_channel.GroupedState.HasFlag(GroupedChannelState.AOnLine);
                            }

                            if (this.ChannelsSummaryStationId.Equals(Guid.Empty))
                            {
                                this.ChannelsSummaryStationId = _channel.Station.Id;
                                this.ChannelsSummaryCardId = _channel.CardID;
                                // The first channel becomes the reference, so the comparisons
                                // below match it against itself.
                                this.ChannelsSummaryGwSourceName = GetGwSourceName(_channel.SourceId);
                            }

                            string gw_SourceName = GetGwSourceName(_channel.SourceId);
                            // ANDed, so the flag ends true only if all channels with the right
                            // share station, card and gateway source name (compared ignoring case)
                            // and have a non-null State.
                            this.IsCanShowGwSettings = this.IsCanShowGwSettings && this.ChannelsSummaryStationId.Equals(_channel.Station.Id) && this.ChannelsSummaryCardId == _channel.CardID && 
                                                       string.Compare(this.ChannelsSummaryGwSourceName, gw_SourceName, true) == 0 && _channel.State != null;

                            // Every channel must be a real-time, joinable, real-audio channel on
                            // the reference station and card that is neither PartnerB nor AOnLine.
                            IsChannelsCanJoin = IsChannelsCanJoin && (
                                                _channel.Type == SourceType.Channel && this.ChannelsSummaryStationId.Equals(_channel.Station.Id) && this.ChannelsSummaryCardId == _channel.CardID &&
                                                _channel.Joinable &&
                                                _channel.Mode == ChannelMode.RealTime &&
                                                _channel.AudioMode.HasFlag(SourceMode.Real) &&
                                                !_channel.GroupedState.HasFlag(GroupedChannelState.PartnerB) &&
                                                !_channel.GroupedState.HasFlag(GroupedChannelState.AOnLine)
                                                );
                            // Unlike joining, unjoining does not compare station or card; each
                            // channel must be a joinable real-audio channel already in the
                            // PartnerB or AOnLine state.
                            IsChannelsCanUnjoin = IsChannelsCanUnjoin && (
                                                _channel.Type == SourceType.Channel &&
                                                _channel.Joinable &&
                                                _channel.AudioMode.HasFlag(SourceMode.Real) &&
                                                (_channel.GroupedState.HasFlag(GroupedChannelState.PartnerB) || _channel.GroupedState.HasFlag(GroupedChannelState.AOnLine))
                                                );
                        }
                        else
                        {
                            // Writing false hides these four for the whole selection, whatever
                            // other channels write.
                            CanAudioEnable = false;
                            CanAudioDisable = false;
                            CanVideoEnable = false;
                            CanVideoDisable = false;

                            // These are plain bools, not ItemStates, so a later channel with the
                            // right can set stop and resume back to true; join and unjoin, being
                            // ANDed, stay false.
                            IsChannelsCanJoin = false;
                            IsChannelsCanUnjoin = false;

                            IsChannelsCanStopRecord = false;
                            IsChannelsCanResumeRecord = false;
                        }

                        // Monitoring is decided by the first channel that reaches it: once enable
                        // or disable is on, later channels with the right leave it as it is, and a
                        // channel without the right writes false, which the sticky visibility keeps.
                        if (privilegies.CanAudioMonitoring && !CanMonitoringDisable && !CanMonitoringEnable && !Properties.Settings.Default.DisableMonitoring)
                        {
                            if (ChannelsTree.Monitoring.ChannelId == _channel.SourceId)
                            {
                                CanMonitoringDisable = true;
                            }
                            else
                            {
                                CanMonitoringEnable = true;
                            }
                        }
                        else if (!privilegies.CanAudioMonitoring || Properties.Settings.Default.DisableMonitoring)
                        {
                            CanMonitoringEnable = false;
                            CanMonitoringDisable = false;
                        }

                        // Rewritten per channel, and a false sticks. One channel without the right
                        // or not in the Tapping line state hides Mark As for the selection, and so
                        // does an empty label list.
                        CanMarkAs = privilegies.CanChannelColorLabelChange
                            &&
                            _channel.LineState.HasFlag(LineState.Tapping) &&
                            ColorLabels.Count() > 0;

                        if (privilegies.CanSettingsChanging)
                        {
                            CanRecordMode = true;
                            // Copies the flag as it stands after this channel; since the flag only
                            // falls and a false visibility sticks, the final result covers the
                            // whole selection.
                            CanGwSettings = this.IsCanShowGwSettings;
                            // For other source types SbSettings is not written, so it shows only
                            // if some Channel-type channel with the right set it and no channel
                            // wrote false.
                            if (_channel.Type == SourceType.Channel)
                            {
                                CanSbSettings = true;
                            }

                            // Each channel checks its own mode item, and checks add up across
                            // channels for CheckRecordMode. A mode outside these six throws and
                            // aborts Initialize.
                            switch (_channel.RecordMode)
                            {
                                case RemoteGatewayInterface.ChannelState.RecordMode.Normal:
                                    chkRecording.Checked = true;
                                    break;
                                case RemoteGatewayInterface.ChannelState.RecordMode.Trigger:
                                    chkResourceSaving.Checked = true;
                                    break;
                                case RemoteGatewayInterface.ChannelState.RecordMode.DefaultOn:
                                    chkSkipOnDemand.Checked = true;
                                    break;
                                case RemoteGatewayInterface.ChannelState.RecordMode.DefaultOff:
                                    chkRecordOnDemand.Checked = true;
                                    break;
                                case RemoteGatewayInterface.ChannelState.RecordMode.PartialOn:
                                    chkPartialRecording.Checked = true;
                                    break;
                                case RemoteGatewayInterface.ChannelState.RecordMode.PartialOff:
                                    chkPartialDeletion.Checked = true;
                                    break;
                                default:
                                    throw new ApplicationException("OperatorUI.ChanneList.ProcessChannel() Check mode in this SWITCH!");
                            }
                        }
                        else
                        {
                            CanRecordMode = false;
                            CanSbSettings = false;
                            CanGwSettings = false;
                        }
                    }

                    // Written after every channel, even with null privileges, so VideoEnable and
                    // VideoDisable stay hidden on this path whatever the checks above set.
                    CanVideoEnable = false;
                    CanVideoDisable = false;

                    // Added even without privileges, so such a channel is still a target of
                    // actions chosen from other channels' items.
                    m_channels.Add(_channel);
                }
            }
        }
        /// <summary>
        /// Handles one channel outside the channel list; only monitoring and Mark As are decided
        /// here, since Initialize has already fixed the other items hidden. Privileges include the
        /// operator's when the channel has an operator with a non-empty id.
        /// </summary>
        private void ProcessOperatorChannel(ScreenChannel _channel)
        {
            if (_channel != null)
            {
                if (!m_channels.Contains(_channel))
                {
                    var privilegies = ArGui.ArManager.Instance.GetSourcePrivileges(_channel.SourceId);
                    if (_channel.Operator != null && _channel.Operator.Id != Guid.Empty)
                    {
                        // Combined with the privileges type's | operator; the checks below test
                        // the combined result.
                        privilegies |= ArGui.ArManager.Instance.GetOperatorPrivileges(_channel.Operator.Id);
                    }

                    if (privilegies != null && privilegies.CanAudioMonitoring && !CanMonitoringDisable && !CanMonitoringEnable && !Properties.Settings.Default.DisableMonitoring)
                    {
                        if (ChannelsTree.Monitoring.ChannelId == _channel.SourceId)
                        {
                            CanMonitoringDisable = true;
                        }
                        else
                        {
                            CanMonitoringEnable = true;
                        }
                    }
                    else if (privilegies == null || !privilegies.CanAudioMonitoring || Properties.Settings.Default.DisableMonitoring)
                    {
                        CanMonitoringEnable = false;
                        CanMonitoringDisable = false;
                    }

                    // Same sticky rule as in ProcessChannel: any channel failing the right, the
                    // Tapping state or the label count hides Mark As.
                    CanMarkAs = privilegies != null && privilegies.CanChannelColorLabelChange
                        &&
                        _channel.LineState.HasFlag(LineState.Tapping) &&
                        ColorLabels.Count() > 0;

                    m_channels.Add(_channel);
                }
            }
        }
        /// <summary>
        /// Keeps a record-mode check only when all processed channels agreed. For example, a Normal
        /// and a Trigger channel leave two checks, which are cleared, while two Normal channels
        /// leave chkRecording checked. With no checks nothing changes.
        /// </summary>
        private void CheckRecordMode()
        {
            var count = 0;
            count += (chkRecording.Checked ? 1 : 0);
            count += (chkResourceSaving.Checked ? 1 : 0);
            count += (chkSkipOnDemand.Checked ? 1 : 0);
            count += (chkRecordOnDemand.Checked ? 1 : 0);
            count += (chkPartialRecording.Checked ? 1 : 0);
            count += (chkPartialDeletion.Checked ? 1 : 0);
            if (count > 1)
            {
                ClearRecordMode();
            }
        }
        private void ClearRecordMode()
        {
            chkRecording.Checked = false;
            chkResourceSaving.Checked = false;
            chkSkipOnDemand.Checked = false;
            chkRecordOnDemand.Checked = false;
            chkPartialDeletion.Checked = false;
            chkPartialRecording.Checked = false;
        }
        /// <summary>
        /// Maps a top-level item's Tag to a ChannelAction, raises ChannelsAction, then hides the
        /// menu. Nothing is raised without channels or for items whose Tag is null or unparseable.
        /// </summary>
        private void ChannelsTreeContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ChannelsActionEventArgs args = null;
            // Stored before any check so the Closing handler sees every click, separators
            // included.
            m_unprocessedLastClickedMenuItem = e.ClickedItem;
            if (m_channels != null && m_channels.Count > 0)
            {
                if (e.ClickedItem.Tag != null)
                {
                    Item tag;
                    if (Enum.TryParse<Item>(e.ClickedItem.Tag.ToString(), out tag))
                    {
                        // A new list with repeats removed by Distinct, so subscribers get their
                        // own copy of the selection.
                        args = new ChannelsActionEventArgs(m_channels.Select(x => x).Distinct().ToList());
                        switch (tag)
                        {
                            case Item.StopRecord:
                                {
                                    args.Action = ChannelAction.StopRecord;
                                    args.Parameter = true;
                                }
                                break;
                            case Item.ResumeRecord:
                                {
                                    args.Action = ChannelAction.ResumeRecord;
                                    args.Parameter = true;
                                }
                                break;
                            case Item.AudioEnable:
                                {
                                    args.Action = ChannelAction.SetAudioMode;
                                    args.Parameter = true;
                                }
                                break;
                            case Item.AudioDisable:
                                {
                                    args.Action = ChannelAction.SetAudioMode;
                                    args.Parameter = false;
                                }
                                break;
                            case Item.VideoEnable:
                                {
                                    args.Action = ChannelAction.SetVideoMode;
                                    args.Parameter = true;
                                }
                                break;
                            case Item.VideoDisable:
                                {
                                    args.Action = ChannelAction.SetVideoMode;
                                    args.Parameter = false;
                                }
                                break;
                            case Item.MonitoringEnable:
                                {
                                    args.Action = ChannelAction.SetMonitoring;
                                    args.Parameter = true;
                                }
                                break;
                            case Item.MonitoringDisable:
                                {
                                    args.Action = ChannelAction.SetMonitoring;
                                    args.Parameter = false;
                                }
                                break;
                            case Item.ChannelsJoin:
                                {
                                    args.Action = ChannelAction.SetChannelsJoin;
                                    args.Parameter = true;
                                }
                                break;
                            case Item.ChannelsUnjoin:
                                {
                                    args.Action = ChannelAction.SetChannelsJoin;
                                    args.Parameter = false;
                                }
                                break;
                            case Item.SbSettings:
                                {
                                    args.Action = ChannelAction.ShowSbSettings;
                                }
                                break;
                            case Item.GwSettings:
                                {
                                    args.Action = ChannelAction.ShowGwSettings;
                                }
                                break;
                            // RecordMode and MarkAs land here; no event is raised and Hide is
                            // skipped, so clicking these parent items leaves the menu open for
                            // their submenus.
                            default:
                                args = null;
                                break;
                        }
                        if (args != null)
                        {
                            RALMEFEN.Utils.EventTools.Raize(ChannelsAction, this, args);
                            Hide();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the menu open when the closing follows a click on a separator; the field is
        /// cleared every time so a later close for another reason is not blocked.
        /// </summary>
        private void ChannelsTreeContextMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (m_unprocessedLastClickedMenuItem != null &&
                m_unprocessedLastClickedMenuItem is ToolStripSeparator)
            {
                e.Cancel = true;
            }
            m_unprocessedLastClickedMenuItem = null;
        }
        /// <summary>
        /// Turns a record-mode subitem into SetRecordMode with the enum parsed from its Tag; for
        /// example, chkResourceSaving's "Trigger" gives RecordMode.Trigger. The initial Normal is
        /// used only through a successful parse, which overwrites it. The menu is not hidden here.
        /// </summary>
        private void mnuMode_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ChannelsActionEventArgs args = null;
            if (m_channels != null && m_channels.Count > 0)
            {
                RemoteGatewayInterface.ChannelState.RecordMode mode = RemoteGatewayInterface.ChannelState.RecordMode.Normal;
                if (Enum.TryParse<RemoteGatewayInterface.ChannelState.RecordMode>(e.ClickedItem.Tag.ToString(), out mode))
                {
                    args = new ChannelsActionEventArgs(m_channels.Select(x => x).Distinct().ToList());
                    args.Action = ChannelAction.SetRecordMode;
                    args.Parameter = mode;

                    RALMEFEN.Utils.EventTools.Raize(ChannelsAction, this, args);
                }
            }
        }
        /// <summary>
        /// Sends SetColorLabel for any click in the Mark As submenu: a label item sends its
        /// CallLabel, and any other item, such as chkNone, sends null.
        /// </summary>
        private void mnuMarkAs_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ChannelsActionEventArgs args = null;
            if (m_channels != null && m_channels.Count > 0)
            {
                LabelMenuItem item = e.ClickedItem as LabelMenuItem;
                CallLabel label = null;
                if (item != null)
                {
                    label = item.Label;
                }
                args = new ChannelsActionEventArgs(m_channels.Select(x => x).Distinct().ToList());
                args.Action = ChannelAction.SetColorLabel;
                args.Parameter = label;

                RALMEFEN.Utils.EventTools.Raize(ChannelsAction, this, args);
            }
        }
        /// <summary>
        /// An iterator that runs on each enumeration, so ColorLabels.Count() in the Process methods
        /// walks the submenu each time.
        /// </summary>
        private IEnumerable<CallLabel> GetColorLabels()
        {
            foreach (ToolStripItem item in mnuMarkAs.DropDownItems)
            {
                if (item is LabelMenuItem)
                {
                    yield return (item as LabelMenuItem).Label;
                }
            }
        }
        /// <summary>
        /// Old label items are removed first, so the new ones are appended after chkNone and
        /// sepMark; a null or empty sequence just clears them.
        /// </summary>
        private void SetColorLabels(IEnumerable<CallLabel> _labels)
        {
            ClearLabelItems();
            if (_labels != null && _labels.Count() > 0)
            {
                foreach (var label in _labels)
                {
                    mnuMarkAs.DropDownItems.Add(new LabelMenuItem(label));
                }
            }
        }
        private void ClearLabelItems()
        {
            // Walks backwards so RemoveAt does not shift items not yet visited. With chkNone,
            // sepMark, A and B it removes B at index 3, then A at index 2, keeping the first two.
            for (int i = mnuMarkAs.DropDownItems.Count - 1; i >= 0; i--)
            {
                if (mnuMarkAs.DropDownItems[i] is LabelMenuItem)
                {
                    mnuMarkAs.DropDownItems.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Asks subscribers for a channel's current label id through ChanelCallLabelRequest and
        /// returns whatever LabelId the args hold after the raise.
        /// </summary>
        private Guid GetChannelColorLabel(Guid _channelId)
        {
            var args = new ChanelCallLabelRequestEventargs(_channelId);
            RALMEFEN.Utils.EventTools.Raize(ChanelCallLabelRequest, this, args);
            return args.LabelId;
        }
    }
}

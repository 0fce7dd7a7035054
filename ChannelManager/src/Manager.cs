/*
 * Coordinates the station wrappers loaded from the database and sends channel commands to them.
 * Initialize first registers the SoundBlock client channel from lazily loaded connection settings,
 * then loads stations. Command methods group ScreenChannel items by station id through
 * SortChannels and call each station's gateway, while recording and join operations go through
 * each wrapper's SoundBlock object. The station list, the id dictionary and the connection
 * settings share one lock object, and RefreshStations holds it while it stops pinging, adds
 * wrappers for new stations and restarts pinging. Availability changes raised by wrappers are
 * passed on as StationAvailabilityChanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using Common.Data;

using MMiscLib;

using RALMEFEN.Utils;

using DomainModel;

using ConfigLib;

using SettingsManager;

using RemoteGatewayInterface;

using NetUIResources;

using System.IO;
using System.Diagnostics;
using SoundBlock;

namespace ChannelManager
{
    /// <summary>
    ///     Provides common services for interaction with remote gateways
    /// </summary>
    public class Manager : IDisposable
    {
        /// <summary>
        ///     Log 
        /// </summary>
        private ILogTool m_log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// Stays null until Monitor is first read; it is created outside the lock.
        /// </summary>
        private ThroughMonitor m_monitor;
        public ThroughMonitor Monitor
        {
            get
            {
                // StartMonitoring, StopMonitoring and Dispose all reach the monitor through this
                // getter, so any of them creates one if none exists yet.
                return m_monitor ?? (m_monitor = new ThroughMonitor());
            }
        }

        private string VideoProfileFileName
        {
            get
            {
                // Built again on every read, so SetVideoMode reloads the profile file from the
                // config folder on each call.
                return System.IO.Path.Combine(Config.Instance.ConfigPath, Properties.Settings.Default.VideoProfilesFile);
            }
        }

        #region LOG
        /// <summary>
        ///     Log property
        /// </summary>
        public ILogTool Log
        {
            get { return this.m_log; }
            // RefreshSbChannel writes to m_log directly while other methods use this property;
            // both refer to the same field, so a replaced log is used everywhere.
            internal set { this.m_log = value; }
        }

        #endregion

        #region Init

        /// <summary>
        /// The order matters: RefreshSbChannel reads SbConnection, which loads the connection
        /// settings on first use, and RefreshStations then loads the wrappers and starts their
        /// pings.
        /// </summary>
        public void Initialize()
        {
            RefreshSbChannel();

            RefreshStations();
        }

        #endregion

        #region SB Communication

        /// <summary>
        ///     Manager synchronization root
        /// </summary>
        private object m_syncRoot = new MMiscLib.LockerObject("ManagerSyncRoot"); 

        /// <summary>
        ///     SoundBlock gateway commection
        /// </summary>
        public ConnectionSettings SbConnection
        {
            get
            {
                // Double-checked locking: this first test skips the lock once settings exist.
                if (this.m_sbConnection == null)
                {
                    using (new Locker(this.m_syncRoot))
                    {
                        // Tested again inside the lock because another thread may have created the
                        // settings between the first test and taking the lock, and they must be
                        // loaded only once.
                        if (this.m_sbConnection == null)
                        {
                            // Settings are read from ConnectionSettings.xml in the private config
                            // folder.
                            this.m_sbConnection = ConnectionSettings.Create(
                                 Path.Combine(Config.Instance.PrivateConfigPath, @"ConnectionSettings.xml"),
                                 5100,
                                 0);

                            Log.Debug(
                            "Manager.SbConnection: Settings initialized");
                        }
                    }
                }

                return this.m_sbConnection;
            }

            // The setter does not take the lock, and it re-registers the client channel at once.
            internal set
            {
                m_sbConnection = value;
                // Without this call, the registered client channel would keep using the previous
                // settings.
                this.RefreshSbChannel();
            }
        }

        /// <summary>
        /// Null until SbConnection is first read or set.
        /// </summary>
        private ConnectionSettings m_sbConnection = null;
        /// <summary>
        ///     SB gateway client channel
        /// </summary>
        private ChannelWrapper m_sbClientChannel = null;

        #endregion

        #region Stations

        /// <summary>
        ///     Station wrappers
        /// </summary>
        public List<StationWrapper> Stations
        {
            get
            {
                // Loads the stations on first access. RefreshStations sets the list back to null
                // after a failure, so this getter can still return null.
                if (this.m_stations == null)
                {
                    this.RefreshStations();
                }

                return this.m_stations;
            }
        }

        #endregion // Stations

        #region Availability events
        /// <summary>
        ///     Occurs when a station data sersion availability is changed
        /// </summary>
        public event EventHandler<StationAvailabilityChangedEventArgs> StationAvailabilityChanged;

        #endregion AvailabilityEvents

        #region Public methods

        /// <summary>
        ///     Pings all the available stations
        /// </summary>
        public void PingStations()
        {
            // Pings each wrapper directly. When no stations have been loaded, the call does
            // nothing.
            if (this.m_stations != null)
            {
                this.m_stations.ForEach(
                    x => x.PingPerform());
            }
        }

        /// <summary>
        ///     Starts gateways ping
        /// </summary>
        private void PingStart()
        {
            // Called only at the end of RefreshStations, after the station list has been rebuilt.
            if (this.m_stations != null)
            {
                this.m_stations.ForEach(
                    x => x.PingStart());
            }
        }

        /// <summary>
        ///     Stops gateways ping
        /// </summary>
        private void PingStop()
        {
            // Called at the start of RefreshStations so wrappers are not pinged while the list is
            // being changed.
            if (this.m_stations != null)
            {
                this.m_stations.ForEach(
                    x => x.PingStop());
            }
        }


        /// <summary>
        ///     Starts monitoring for the channel specified by its Id
        /// </summary>
        /// <param name="_channelId"></param>
        public void StartMonitoring(Guid _channelId)
        {
            // ResolveChannel iterates m_stations without a null check, so this guard is needed
            // before stations are loaded.
            if (this.m_stations != null)
            {
                StationWrapper station;
                // Finds the source and the station that owns it. For an unknown id it returns null
                // and monitoring is not started.
                var channel = this.ResolveChannel(_channelId, out station);
                if (channel != null)
                {
                    // The monitor is given the owning station's gateway together with the resolved
                    // source.
                    this.Monitor.Start(station.Gateway, channel);
                }
            }
        }

        /// <summary>
        ///     Stops monitoring
        /// </summary>
        public void StopMonitoring()
        {
            this.Monitor.Stop();
        }

        /// <summary>
        /// Enables\disables listening of the specified channels
        /// </summary>
        /// <param name="_channels"></param>
        /// <param name="_enabled"></param>
        /// <returns></returns>
        public bool SetAudioMode(
            IEnumerable<ScreenChannel> _channels, bool _enabled)
        {
            // Set to true per processed channel in the second loop. It is false for empty input,
            // or when an exception occurs before any channel is reached.
            var ret = false;
            try
            {
                // First phase: one SetChannelsMode call per station, with VideoOn or VideoOff
                // chosen from _enabled.
                foreach (var channelMap in this.SortChannels(_channels))
                {
                    // The indexer throws KeyNotFoundException for a station id that is not loaded;
                    // the catch below logs it, and the remaining stations and channels are
                    // skipped.
                    var stationGateway = this.m_stationsById[channelMap.Key].Gateway;
                    var channelIds = channelMap.Value.ToArray();

                    stationGateway.SetChannelsMode(
                        channelIds,
                        _enabled ? ChannelState.Mode.VideoOn : ChannelState.Mode.VideoOff);
                }

                // Second phase: SoundBlock channels are also switched one by one through the
                // wrapper's SoundBlock object.
                foreach (var channel in _channels)
                {
                    if (channel.Type == SourceType.SoundBlock)
                    {
                        var wrapper = GetStationForChannel(channel);
                        if (wrapper != null)
                        {
                            //
                            // WA: use SB library instead of remote interface only to switch audio 
                            //     in case of record.
                            //
                            var break_channel = ((channel.RecordMode == ChannelState.RecordMode.Record)
                                && !_enabled);

                            if (!break_channel)
                            {
                                wrapper.SoundBlock.SetChannelMode(
                                       channel.State.ChannelId, _enabled);
                            }
                        }
                    }

                    ret = true;
                }
            }
            catch (Exception x)
            {
                this.Log.Exception(x).Error("ChannelManager.SetAudioMode:");
            }

            return ret;
        }

        /// <summary>
        /// Stops record action for specified channels
        /// </summary>
        /// <param name="_channels"></param>
        /// <returns></returns>
        public bool StopRecord(
            IEnumerable<ScreenChannel> _channels)
        {
            var ret = false;
            try
            {
                foreach (var channel in _channels)
                {
                    // Only SoundBlock channels that have the Recording flag and lack OutOfAccess
                    // are stopped. Other channels are silently ignored.
                    if (channel.Type == SourceType.SoundBlock &&
                        channel.GroupedState.HasFlag(GroupedChannelState.Recording) && 
                        !channel.GroupedState.HasFlag(GroupedChannelState.OutOfAccess))
                    {
                        var station = GetStationForChannel(channel);
                        if (station != null && channel.State != null)
                        {
                            // Uses the SoundBlock object of the station found through the
                            // channel's State.StationId, with the channel's own id from State.
                            station.SoundBlock.ChannelStopRecord(channel.State.ChannelId);
                            Log.Debug("ChannelManager.StopRecord: stopped channel {0}", channel.ChannelNumber);
                            Trace.WriteLine(string.Format("ChannelManager.StopRecord: stopped channel {0}", channel.ChannelNumber));
                        }
                    }
                }

                // Runs even when no channel matched. It adds wrappers for new stations but does
                // not replace existing ones.
                RefreshStations();
            }
            catch (Exception ex)
            {
                Log.Exception(ex).Error("ChannelManager.StopRecord: ");
            }
            return ret;
        }

        /// <summary>
        /// Resume record action for specified channels
        /// </summary>
        /// <param name="_channels"></param>
        /// <returns></returns>
        public bool ResumeRecord(
            IEnumerable<ScreenChannel> _channels)
        {
            var ret = false;
            try
            {
                foreach (var channel in _channels)
                {
                    // Resume requires the Stopped flag without Recording or OutOfAccess, so it is
                    // the reverse of StopRecord's filter.
                    if (channel.Type == SourceType.SoundBlock &&
                        channel.GroupedState.HasFlag(GroupedChannelState.Stopped) &&
                        !channel.GroupedState.HasFlag(GroupedChannelState.Recording) &&
                        !channel.GroupedState.HasFlag(GroupedChannelState.OutOfAccess))
                    {
                        var station = GetStationForChannel(channel);
                        if (station != null && channel.State != null)
                        {
                            station.SoundBlock.ChannelResumeRecord(channel.State.ChannelId);
                            Log.Debug("ChannelManager.ResumeRecord: resume channel {0}", channel.ChannelNumber);
                            Trace.WriteLine(string.Format("ChannelManager.ResumeRecord: resume channel {0}", channel.ChannelNumber));
                        }
                    }
                }

                // Reloads the stations as StopRecord does, inside the try so a refresh failure is
                // logged here as well.
                RefreshStations();

            }
            catch (Exception ex)
            {
                Log.Exception(ex).Error("ChannelManager.ResumeRecord: ");
            }
            return ret;
        }

        /// <summary>
        /// Set-up join for specified channels
        /// </summary>
        /// <param name="_channels"></param>
        /// <returns></returns>
        public bool SetChannelsJoin(
            IEnumerable<ScreenChannel> _channels,
            bool join)
        {
            var ret = false;
            try
            {
                // Joining needs at least two channels; with one or zero the join branch is never
                // taken.
                bool channelsJoinOk = _channels.Count() > 1;

                StringBuilder joins = new StringBuilder();
                // check and add channel numbers
                int cardIdJoin = -1; //Invalid card id
                // The first channel with a resolved station fixes this reference id. A channel
                // whose station is not found gives Guid.Empty, which leaves the reference unset
                // and counts as matching while it is still empty.
                Guid stationIdJoin = Guid.Empty;

                foreach (var channel in _channels)
                {
                    Guid stationId = Guid.Empty;
                    StationWrapper station = GetStationForChannel(channel);
                    if (station != null)
                    {
                        stationId = station.Station.Id;
                    }
                    int cardId = channel.CardID;

                    if (stationIdJoin.Equals(Guid.Empty))
                    {
                        //first channel station id
                        stationIdJoin = stationId;
                    }

                    // -1 marks that no card has been seen yet, so the first channel's CardID
                    // becomes the reference.
                    if (cardIdJoin == -1)
                    {
                        //first channel card id
                        cardIdJoin = cardId;
                    }

                    bool isSoundBlock = channel.Type == SourceType.SoundBlock;
                    // Every channel must be SoundBlock and share the reference station and card.
                    // For example, channels 3 and 4 on station S, card 1 pass, but a channel on
                    // card 2 makes the whole join fail.
                    channelsJoinOk = channelsJoinOk && isSoundBlock && stationIdJoin.Equals(stationId) && cardIdJoin == cardId;
                    // Channel numbers are collected in input order into one delimited string, and
                    // that string is sent to every member.
                    joins.AppendDelimited(channel.ChannelNumber);
                }

                // call command
                if (channelsJoinOk || !join)
                {
                    if (join)
                    {
                        // An empty list of numbers skips the join entirely.
                        if (!string.IsNullOrWhiteSpace(joins.ToString()))
                        {
                            foreach (var channel in _channels)
                            {
                                StationWrapper station = GetStationForChannel(channel);
                                if (station != null)
                                {
                                    // Each channel receives the same joined list, so all members
                                    // carry an identical join string.
                                    station.SoundBlock.SetChannelJoin(channel.State.ChannelId, joins.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unjoining skips every check and clears the join string for each channel
                        // whose station is found.
                        foreach (var channel in _channels)
                        {
                            StationWrapper station = GetStationForChannel(channel);
                            if (station != null)
                            {
                                station.SoundBlock.SetChannelJoin(channel.State.ChannelId,"");
                            }
                        }
                    }
                }
                // Runs whether or not a join command was sent.
                RefreshStations();
            }
            catch (Exception ex)
            {
                Log.Exception(ex).Error("ChannelManager.SetChannelsJoin: ");
            }
            return ret;
        }

        /// <summary>
        /// Enables\disables record mode for the specified video channels
        /// </summary>
        /// <param name="_channels"></param>
        /// <param name="_enabled"></param>
        /// <returns></returns>
        public bool SetVideoMode(
            IEnumerable<ScreenChannel> _channels, bool _enabled)
        {
            var ret = false;
            try
            {
                // The default profile is the first one marked IsDefault. It stays null when the
                // file has no profiles or none is marked.
                VideoRecordingProfile[] profiles = VideoRecordingProfile.Load(VideoProfileFileName);
                VideoRecordingProfile defaultProfile = null;
                if (profiles != null && profiles.Length > 0)
                {
                    foreach (VideoRecordingProfile item in profiles)
                    {
                        if (item.IsDefault)
                        {
                            defaultProfile = item;
                            break;
                        }
                    }
                }

                // Handles one station at a time with all of its selected channel ids.
                foreach (var channelMap in this.SortChannels(_channels))
                {
                    var stationGateway = this.m_stationsById[channelMap.Key].Gateway;
                    var channelIds = channelMap.Value.ToArray();

                    // turn on or off
                    if (!_enabled)
                    {
                        // Disabling only switches the video mode off; profiles are left untouched.
                        stationGateway.SetChannelsVideoMode(channelIds,ChannelState.Mode.VideoOff);
                    }
                    else
                    {
                        // get profiles
                        VideoRecordingProfile[] storedProfiles = stationGateway.GetChannelsVideoRecordingProfiles(channelIds);
                        // The update goes ahead only when the gateway returns one entry per
                        // requested id; otherwise this station's channels are left unchanged.
                        if (storedProfiles != null && storedProfiles.Length == channelIds.Length)
                        {
                            // create dictionary of non-empty profiles
                            var profilesById = new Dictionary<Guid, VideoRecordingProfile>();
                            foreach (VideoRecordingProfile item in storedProfiles)
                            {
                                if(item != null)
                                    profilesById.Add(item.ChannelID, item);
                            }

                            // arrange profiles to the order of channels
                            var profilesSorted = new List<VideoRecordingProfile>(storedProfiles.Length);
                            // Reorders the profiles to follow channelIds. For example, ids [A, B]
                            // with stored [profB, null] give [default, profB]; the default may
                            // itself be null.
                            foreach (Guid chid in channelIds)
                            {
                                if (profilesById.ContainsKey(chid))
                                {
                                    profilesSorted.Add(profilesById[chid]);
                                }
                                else
                                {
                                    profilesSorted.Add(defaultProfile);
                                }
                            }
                            // Profiles are sent before video is switched on, so the channels start
                            // recording with them.
                            stationGateway.SetChannelsVideoRecordingProfiles(profilesSorted.ToArray());

                            stationGateway.SetChannelsVideoMode(
                                channelIds,
                                ChannelState.Mode.VideoOn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex).Error("ChannelManager.SetVideoMode: ");
            }

            return ret;
        }

        /// <summary>
        ///     NTR for SB sources
        /// </summary>
        /// <param name="_channels"></param>
        /// <param name="_mode"></param>
        /// <returns></returns>
        public bool SetRecordMode(
            IEnumerable<ScreenChannel> _channels, ChannelState.RecordMode _mode)
        {
            // Becomes true as soon as one station accepts the call; a later exception does not
            // reset it.
            var ret = false;

            try
            {
                foreach (var channelMap in this.SortChannels(_channels))
                {
                    var stationGateway = this.m_stationsById[channelMap.Key].Gateway;
                    var channelIds = channelMap.Value.ToArray();

                    // One call per station carries all of that station's selected channel ids.
                    stationGateway.SetChannelsRecordMode(
                        channelIds,
                        _mode);
                    ret = true;
                }
            }
            catch (Exception x)
            {
                this.Log.Exception(x).Error("ChannelManager.SetRecordMode:");
            }

            return ret;
        }
        
        /// <summary>
        /// Set color label to channels
        /// </summary>
        /// <param name="_channels"></param>
        /// <param name="_label"></param>
        /// <returns></returns>
        public bool SetColorLabel(
            IEnumerable<ScreenChannel> _channels, ScreenLabel _label)
        {
            bool ret = false;
            
            // Unmark label is a default label. And it doesn't contain in a LabelsList. So, label id will be always Guid.empty.
            Guid labelId = Guid.Empty;
            // A null label means unmark: the id stays Guid.Empty and the name comes from the
            // resource string.
            string labelName = ResStringLoader.LoadString("RALMEFEN_UNMARKED");
            if (_label != null)
            {
                labelId = _label.Id;
                labelName = _label.Name;
            }
            try
            {
                foreach (var channelMap in SortChannels(_channels))
                {
                    var stationGateway = m_stationsById[channelMap.Key].Gateway;
                    var channelIds = channelMap.Value.ToArray();

                    // Each station receives the same label id and name for its channels.
                    stationGateway.SetChannelsCallLabel(channelIds, labelId, labelName);
                    ret = true;
                }
            }
            catch (Exception x)
            {
                this.Log.Exception(x).Error("ChannelManager.SetColorLabel:");
            }

            return ret;
        }

        /// <summary>
        /// Get label for specified channel
        /// </summary>
        /// <param name="_channelId"></param>
        /// <returns></returns>
        public Guid GetLChannelLabelId(Guid _channelId)
        {
            // Returns Guid.Empty when stations are not loaded, the channel is unknown, or the
            // gateway does not return exactly one id.
            Guid ret = Guid.Empty;
            if (this.m_stations != null)
            {
                StationWrapper station;
                var channel = ResolveChannel(_channelId, out station);
                if (channel != null)
                {
                    // Asks for a single channel, so a valid answer is an array of length one.
                    var labelids = station.Gateway.GetChannelsLabels(new Guid[] { channel.Id });
                    if (labelids != null && labelids.Length == 1)
                        ret = labelids[0];
                }
            }
            return ret;
        }

        #endregion // Methods

        #region Service methods

        /// <summary>
        ///     Tries to find channel with the specified is within the registered gateways
        /// </summary>
        /// <param name="_channelId"></param>
        /// <param name="_station"></param>
        /// <returns>Resolved channel or null otherwise</returns>
        public Source ResolveChannel(Guid _channelId, out StationWrapper _station)
        {
            // Flattens each station's GWSources into their Sources and takes the first source
            // whose Id matches. The search stops at the first station that has it.
            Source ret = null, src = null;

            // The out parameter is cleared first, so callers get null together with a null result.
            _station = null;

            // Held while searching because RefreshStations changes m_stations under the same lock.
            using (var l = new Locker(this.m_syncRoot))
            {
                foreach (var station in this.m_stations)
                {
                    var sources = station.Station.GWSources.SelectMany(x => x.Sources);
                    src = sources.FirstOrDefault(y => y.Id == _channelId);

                    if (src != null)
                    {
                        ret = src;
                        _station = station;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        ///     Resolve station for the specified channel
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        private StationWrapper GetStationForChannel(ScreenChannel channel)
        {
            // Uses the StationId from the channel's State. It returns null when State is null or
            // the station is not loaded, instead of throwing like the indexer used in the command
            // methods.
            StationWrapper result = null;
            using (var l = new Locker(this.m_syncRoot))
            {
                if (channel.State != null)
                {
                    var stationId = channel.State.StationId;
                    if (m_stationsById.ContainsKey(stationId))
                    {
                        result = m_stationsById[stationId];
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     Sorts all the channels by their stations revealed from wrappers
        /// </summary>
        /// <param name="channels"></param>
        /// <returns></returns>
        private Dictionary<Guid, List<Guid>> SortChannels(IEnumerable<ScreenChannel> channels)
        {
            // Groups channel ids by station id, and channels without State are dropped. For
            // example, (S1,c1), (S2,c2), (S1,c3) give S1:[c1,c3] and S2:[c2], keeping input order
            // within each list.
            Dictionary<Guid, List<Guid>> result;

            using (var l = new Locker(this.m_syncRoot))
            {
                result = new Dictionary<Guid, List<Guid>>();
                foreach (var ch in channels)
                {
                    ChannelState state = ch.State;
                    if (state != null)
                    {
                        if (result.ContainsKey(state.StationId))
                        {
                            result[state.StationId].Add(state.ChannelId);
                        }
                        else
                        {
                            var list = new List<Guid>();
                            list.Add(state.ChannelId);
                            result.Add(state.StationId, list);
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region Refreshers

        /// <summary>
        ///     Reloads stations model from the database
        /// </summary>
        private void RefreshStations()
        {
            // The whole refresh runs under the lock, and pinging is stopped before it and
            // restarted after it.
            using (var l = new Locker(this.m_syncRoot))
            {
                this.PingStop();

                try
                {
                    // Get stations list from the database
                    var stations = ChannelsDalc.Instance.GetStationsModel();

                    // Rebuilds the list from the existing wrappers after the first load or a
                    // failure, so wrappers are never created twice for one station.
                    if (this.m_stations == null)
                    {
                        this.m_stations = new List<StationWrapper>(this.m_stationsById.Values);
                    }

                    if (stations != null)
                    {
                        //create gateway screen models and add to wrapper list
                        foreach (var station in stations)
                        {
                            // Only station ids not seen before get wrappers. Existing wrappers are
                            // kept as they are, and stations no longer returned stay in both
                            // collections.
                            if (!this.m_stationsById.ContainsKey(station.Id))
                            {
                                // Create gateway wrapper and add to list
                                var wrapper = new StationWrapper(station);

                                this.m_stations.Add(wrapper);
                                this.m_stationsById.Add(station.Id, wrapper);

                                // Subscribed only here, once per new wrapper, so handlers are not
                                // attached twice across refreshes.
                                wrapper.AvailabilityChanged += this.Wrapper_AvailabilityChanged;
                                this.Log.Debug(
                                    "Manager.RefreshStations: New wrapper for station '{0}' is created",
                                    station.Id);
                            }
                        }

                        // Logs the number of stations returned, not the number of wrappers added.
                        this.Log.Debug(
                            "Manager.RefreshStations: {0} stations found",
                            stations.Count);
                    }
                    else
                    {
                        this.Log.Debug(
                            "Manager.RefreshStations: No stations registered on server!");
                    }
                }
                catch (Exception x)
                {
                    this.Log.Exception(x).Error(
                        "Manager.RefreshStations: Failed to refresh stations list");

                    // After a failure the list is set to null but m_stationsById keeps its
                    // entries; the next refresh rebuilds the list from them rather than creating
                    // new wrappers.
                    this.m_stations = null;
                }

                // Placed outside the try, so pinging restarts even after a failed refresh, when
                // the list is null and nothing is pinged.
                this.PingStart();
            }
        }

        /// <summary>
        ///     Station wrappers
        /// </summary>
        private List<StationWrapper> m_stations = null;

        /// <summary>
        /// Never cleared; this dictionary holds every wrapper across refreshes, and the command
        /// methods index into it by station id.
        /// </summary>
        private Dictionary<Guid, StationWrapper> m_stationsById = new Dictionary<Guid, StationWrapper>();

        #endregion

        #region Event handlers

        /// <summary>
        ///     Invokes when a station availability is changed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnStationAvailabilityChanged(StationAvailabilityChangedEventArgs e)
        {
            // Copying the delegate to a local keeps the call valid if the last handler
            // unsubscribes between the null test and the call.
            var handler = this.StationAvailabilityChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        ///     Gateway wrapper state changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Wrapper_AvailabilityChanged(object sender, EventArgs e)
        {
            // A sender that is not a StationWrapper gives null, and the event-args constructor
            // then throws ArgumentNullException.
            this.OnStationAvailabilityChanged(
                new StationAvailabilityChangedEventArgs(sender as StationWrapper));
        }

        /// <summary>
        ///     Refreshes SoundBlock client channel
        /// </summary>
        private void RefreshSbChannel()
        {
            // Disposes the previous client channel before registering a new one with the current
            // SbConnection settings.
            this.m_log.Debug(
                "Manager.RefreshSbChannel: Refreshing SoundBlock client channel");

            try
            {
                if (this.m_sbClientChannel != null)
                {
                    this.m_sbClientChannel.Dispose();

                    // Logged after Dispose, using the old channel value that is still held by the
                    // field.
                    this.m_log.Debug(
                        "Manager.RefreshSbChannel: SoundBlock client channel released: {0}",
                        this.m_sbClientChannel.Channel);
                }

                // Reading SbConnection here may load the settings from file on first use.
                this.m_sbClientChannel = ChannelUtils.RegisterChannel(
                    this.SbConnection.Protocol,
                    this.SbConnection.ClientChannel);

                this.m_log.Debug(
                    "Manager.RefreshSbChannel: SoundBlock client channel registered: {0}",
                    this.m_sbClientChannel.Channel);
            }
            catch (Exception x)
            {
                this.m_log.Exception(x).Error(
                    "Manager.RefreshSbChannel: Failed to refresh SoundBlock client channel");

                // Cleared on failure, so the next refresh does not dispose a channel that may not
                // be valid.
                this.m_sbClientChannel = null;
            }
        }

        #endregion

        #region IDiposable implementation

        /// <summary>
        ///     Releases objects allocated by this instance
        /// </summary>
        public void Dispose()
        {
            // Disposes each wrapper in the current list. Wrappers that exist only in the
            // dictionary, for example after a failed refresh, are not reached here.
            if (this.m_stations != null)
            {
                // Dispose 
                this.m_stations.ForEach(
                    x => x.Dispose()
                    );
            }

            // Goes through the Monitor getter, which creates a monitor first if none existed.
            this.Monitor.Stop();
        }

        #endregion
    }

    /// <summary>
    ///     Represents event arguments for StationAvailabilityChanged event
    /// </summary>
    public class StationAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     Station
        /// </summary>
        public Station Station { get; private set; }

        /// <summary>
        ///     New state
        /// </summary>
        public WrapperState State { get; private set; }

        /// <summary>
        ///     Initializes event data object by the gateway wrapper instance
        /// </summary>
        /// <param name="_wrapper"></param>
        public StationAvailabilityChangedEventArgs(StationWrapper _wrapper)
        {
            // Reads Station and State once when the event is raised. Reassigning them on the
            // wrapper later does not change these properties.
            if (_wrapper != null)
            {
                this.Station = _wrapper.Station;
                this.State = _wrapper.State;
            }
            else
            {
                throw new ArgumentNullException("_wrapper");
            }
        }
    }
}

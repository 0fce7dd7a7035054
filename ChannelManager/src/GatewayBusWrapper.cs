/*
 * Wraps one station's remote gateway client and runs every call to it inside a single m_syncRoot
 * Locker scope, so channel monitoring, sound polling, label, mode and recording-profile calls and
 * state refreshes all share one guard. Each public gateway call first checks that State is Active.
 * When it is not, the call returns a default (Guid.Empty, null, or an array of empty label ids) or
 * does nothing. SetChannelsStates gets channel states from UpdateStates, which switches between
 * full and incremental fetches and caches the result in m_statesById. A failed state fetch
 * disposes the client, nulls it and sets State to Error. Only the constructor sets Active, so
 * every later call takes its inactive branch.
 */
using System;
using Common.Data;
using RemoteGatewayInterface;
using DomainModel;
using RALMEFEN.Utils;
using RpcRemoteGateway;
using System.Collections.Generic;
using MMiscLib;

namespace ChannelManager
{
    /// <summary>
    /// Encapsulate working with a gateway - it update state of a gateway,
    /// data getting, call control operations.
    /// </summary>
    public class GatewayBusWrapper : IGatewayBusWrapper, IDisposable
    {
        /// <summary>
        /// Threshold compared against m_FullUpdateTimer.Elapsed in UpdateStates; once it is
        /// exceeded, the next refresh fetches every channel state instead of only the changed ones.
        /// </summary>
        static readonly int m_FullUpdateInterval = 300000;

        /// <summary>
        /// Initializes a new instance of the GatewayBusWrapper.
        /// </summary>
        public GatewayBusWrapper(DomainModel.Station _station)
        {
            // A null station throws ArgumentNullException and a station whose HasGateway is false
            // throws ArgumentException, so a constructed instance always starts with a client
            // object.
            if (_station == null)
                throw new ArgumentNullException("_station");

            if (!_station.HasGateway)
                throw new ArgumentException(string.Format("Station '{0}' has no Gateway installed!", _station.Name));

            m_gateway = new RemoteGatewayBusClient<IRemoteGatewayCSC>(_station.Name, 5000);
            Station = _station;
            State = WrapperState.Active;
        }

        /// <summary>
        /// Falls back lazily to the shared Log.Instance on first read; the internal setter lets
        /// same-assembly code substitute another logger, and assigning null makes the next read
        /// fall back again.
        /// </summary>
        public ILogTool Log
        {
            get { return m_log ?? (m_log = RALMEFEN.Utils.Log.Instance); }
            internal set { m_log = value; }
        }
        public WrapperState State { get; private set; }
        public Station Station { get; private set; }
        public string Uri { get; private set; }

        /// <summary>
        /// Returns the client under the lock, but the reference is null once Dispose has run or a
        /// state fetch has failed, so callers must check it.
        /// </summary>
        IRemoteGatewayBase IGatewayBusWrapper.RemoteGateway
        {
            get // need to manipulate only within the class, because the object can be destroyed other thread
            {
                using (new Locker(m_syncRoot))
                    return m_gateway;
            }
        }

        /// <summary>
        /// Refreshes the cached states, then initializes the screen of each given channel whose
        /// Source.Id has an entry; channels without a state are left as they are, and a null
        /// sequence returns before the gateway is touched.
        /// </summary>
        public void SetChannelsStates(IEnumerable<IActiveChannel> _channels)
        {
            if (_channels == null)
                return;

            using (new Locker(m_syncRoot))
            {
                // UpdateStates is called only from here, inside the lock, because it reads and
                // replaces m_statesById, m_gateway and State.
                Dictionary<Guid, ChannelState> states = UpdateStates();
                foreach (IActiveChannel ch in _channels)
                {
                    ChannelState state = null;
                    if (states.TryGetValue(ch.Source.Id, out state))
                        ch.GetScreen().Initialize(state);
                }
            }
        }
        /// <summary>
        /// Starts the specified channel monitoring.
        /// </summary>
        /// <param name="_channelId"></param>
        /// <returns>Return the specified channel identifier if the function succeeds; otherwise Guid.Empty.</returns>
        public Guid StartMonitoring(Guid _channelId)
        {
            // Stays Guid.Empty when the wrapper is inactive or the client is null, which is how
            // callers see that monitoring did not start.
            Guid clientId = Guid.Empty;
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    if (m_gateway != null)
                    {
                        Log.Debug("GatewayBusWrapper.StartMonitoring: Channel id: '{0}'.", _channelId);
                        clientId = m_gateway.StartMonitoring(_channelId);
                    }
                    else
                    {
                        Log.Debug("GatewayBusWrapper.StartMonitoring: Channel id: '{0}' (Can't start the ref on gateway is null).", _channelId);
                    }
                }
                return clientId;
            }
        }

        /// <summary>
        /// Stops the specified channel monitoring.
        /// </summary>
        /// <param name="_channelId"></param>
        /// <param name="_clientId"></param>
        public void StopMonitoring(Guid _channelId, Guid _clientId)
        {
            Log.Debug("-> GatewayBusWrapper.StopMonitoring");
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    if (m_gateway != null)
                    {
                        Log.Debug("GatewayBusWrapper.StopMonitoring: Channel id: '{0}'.", _channelId);
                        m_gateway.StopMonitoring(_channelId, _clientId);
                    }
                    else
                    {
                        Log.Warning("GatewayBusWrapper.StopMonitoring: Channel id: '{0}' (Can't stop the ref on gateway is null).", _channelId);
                    }
                }
            }
            Log.Debug("<- GatewayBusWrapper.StopMonitoring");
        }


        /// <summary>
        /// Returns null when inactive; the log reports 0 bytes when either the result or its Data
        /// array is null.
        /// </summary>
        public AudioData GetSoundData(Guid _channelId, Guid _clientId)
        {
            AudioData audioData = null;
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active && m_gateway != null)
                {
                    audioData = m_gateway.GetSoundData(_channelId, _clientId);
                    Log.Debug("GatewayBusWrapper.GetSoundData: Channel id: '{0}', bytes: {1}.", _channelId, audioData != null && audioData.Data != null ? audioData.Data.Length : 0);
                }
            }
            return audioData;
        }

        public Guid[] GetChannelsLabels(Guid[] channels)
        {
            // Pre-sized to channels.Length so an inactive wrapper returns one Guid.Empty per
            // requested channel, e.g. three ids in give three empty ids out. channels must not be
            // null, because Length is read before any check.
            Guid[] labelIds = new Guid[channels.Length];            
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    Log.Debug("GatewayBusWrapper.GetChannelsLabels: channels count: {0}.", channels.Length);
                    labelIds = m_gateway.GetChannelsCallLabels(channels);
                }
            }
            return labelIds;
        }

        public VideoRecordingProfile[] GetChannelsVideoRecordingProfiles(Guid[] channels)
        {
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    Log.Debug("GatewayBusWrapper.GetChannelsVideoRecordingProfiles: channels count: {0}.", channels.Length);
                    return m_gateway.GetChannelsVideoRecordingProfiles(channels);
                }
            }
            // Reached only when the wrapper is not Active; callers get null rather than an empty
            // array.
            return null;
        }

        public void SetChannelsMode(Guid[] channels, ChannelState.Mode _mode)
        {
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    Log.Debug("GatewayBusWrapper.SetChannelsMode: channels count: {0}, mode: '{1}'.", channels.Length, _mode);
                    m_gateway.SetChannelsMode(channels, _mode);
                }
            }
        }

        public void SetChannelsVideoMode(Guid[] channels, ChannelState.Mode _mode)
        {
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    Log.Debug("GatewayBusWrapper.SetChannelsVideoMode: channels count: {0}, mode: '{1}'.", channels.Length, _mode);
                    m_gateway.SetChannelsVideoMode(channels, _mode);
                }
            }
        }

        public void SetChannelsRecordMode(Guid[] channels, ChannelState.RecordMode _mode)
        {
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    Log.Debug("GatewayBusWrapper.SetChannelsRecordMode: channels count: {0}, mode: '{1}'.", channels.Length, _mode);
                    m_gateway.SetChannelsRecordMode(channels, _mode);
                }
            }
        }
        public void SetChannelsVideoRecordingProfiles(VideoRecordingProfile[] profiles)
        {
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    // Logs the profile array length as the channel count; profiles must be
                    // non-null here because Length is read.
                    Log.Debug("GatewayBusWrapper.SetChannelsVideoRecordingProfiles: channels count: {0}.", profiles.Length);
                    m_gateway.SetChannelsVideoRecordingProfiles(profiles);
                }
            }
        }

        public void SetChannelsCallLabel(Guid[] channels, Guid _labelId, string _labelName)
        {
            using (new Locker(m_syncRoot))
            {
                if (this.State == WrapperState.Active)
                {
                    Log.Debug("GatewayBusWrapper.SetChannelsCallLabel: channels count: {0}, label id: '{1}', name: '{2}'.", channels.Length, _labelId, _labelName);
                    m_gateway.SetChannelsCallLabel(channels, _labelId, _labelName);
                }
            }
        }

        // Private methods

        /// <summary>
        /// Updates the current gateway collection of channels states.
        /// </summary>
        private Dictionary<Guid, ChannelState> UpdateStates()
        {
            // Times the whole refresh under a label carrying the station name; the count logged at
            // the end is the number of states the gateway returned, or 0 when it returned none.
            using (var profiler = new TimeProfiler(string.Format("Gw.RefreshStates ({0})", Station.Name)))
            {
                Dictionary<Guid, ChannelState> states = null;
                ChannelStatePoco[] gwStates = null;

                if (this.State == WrapperState.Active)
                {
                    try
                    {
                        // Once Elapsed passes m_FullUpdateInterval, the flag is forced on and the
                        // timer is updated, so this refresh does a full fetch even if the previous
                        // one succeeded.
                        if (m_FullUpdateTimer.Elapsed > m_FullUpdateInterval)
                        {
                            m_needAllStateUpdate = true;
                            m_FullUpdateTimer.Update();
                        }
                        // Update the gateway states collection
                        if (m_needAllStateUpdate)
                        {
                            // Full fetch builds a fresh dictionary with capacity twice the count,
                            // e.g. 10 states give capacity 20. Channels the gateway no longer
                            // reports drop out of the cache, and a later entry with the same
                            // ChannelId overwrites an earlier one.
                            gwStates = m_gateway.GetAllState();
                            if (gwStates != null)
                            {
                                states = new Dictionary<Guid, ChannelState>(gwStates.Length * 2);
                                foreach (var gwState in gwStates)
                                    states[gwState.ChannelId] = new ChannelState(gwState);
                            }
                        }
                        else
                        {
                            // Incremental fetch passes this client's id and writes the returned
                            // changes into the existing m_statesById in place. For example, a
                            // cache of 3 channels plus 1 returned change still has 3 entries with
                            // one replaced, or 4 if the ChannelId is new.
                            gwStates = m_gateway.GetChangedState(m_gateway.ClientId);
                            if (gwStates != null)
                            {
                                states = m_statesById;
                                foreach (var gwState in gwStates)
                                    states[gwState.ChannelId] = new ChannelState(gwState);
                            }
                        }
                        profiler.Profile(string.Format("{0} states obtained from GW", (gwStates == null ? 0 : gwStates.Length)));
                    }
                    catch (Exception ex)
                    {
                        // A failure in either fetch tears down the client and sets Error. With
                        // m_gateway null and State not Active, every later public call takes its
                        // inactive branch.
                        Log.Exception(ex).Error("Failed to get channels states for Uri: '{0}'", this.Uri);
                        m_gateway.Dispose();
                        m_gateway = null;
                        this.State = WrapperState.Error;
                        m_needAllStateUpdate = true;
                        states = null; // no need to go further
                    }
                }

                // Actualize current states collection
                m_statesById = states ?? new Dictionary<Guid, ChannelState>();
                // A null result discards all earlier states, leaves an empty cache and schedules a
                // full fetch for the next call. This happens for an inactive wrapper, a null reply
                // from either fetch, or an exception. A non-null result clears the flag, so the
                // next call asks only for changes.
                m_needAllStateUpdate = (states == null);
                
                return m_statesById;
            }
        }

        /// <summary>
        /// Disposes and nulls the client under the lock, so a second call finds nothing to dispose;
        /// State is left unchanged.
        /// </summary>
        public void Dispose()
        {
            Log.Debug("GatewayWrapper.Dispose: IRemoteGateway is disposing...");
            using (new Locker(m_syncRoot))
                if (m_gateway != null)
                {
                    m_gateway.Dispose();
                    m_gateway = null;
                }
            Log.Debug("GatewayWrapper.Dispose: Disposed OK.");
        }

        // fields /////////////////////////////
        TimeInterval m_FullUpdateTimer = new TimeInterval();
        /// <summary>
        /// Guards m_gateway, State, m_statesById and the update flag; each public method that
        /// reaches the gateway takes it.
        /// </summary>
        object m_syncRoot = new LockerObject("GatewayWrapperSyncRoot");
        RemoteGatewayBusClient<IRemoteGatewayCSC> m_gateway;
        /// <summary>
        /// Starts true so the first UpdateStates does a full GetAllState fetch.
        /// </summary>
        bool m_needAllStateUpdate = true;
        /// <summary>
        /// Cache returned by UpdateStates; it is replaced on full fetches and failures and changed
        /// in place by incremental fetches.
        /// </summary>
        Dictionary<Guid, ChannelState> m_statesById = new Dictionary<Guid, ChannelState>();
        ILogTool m_log;
    }

}

/*
 * Keeps one connection to the station's sound block, opened only when first needed, and sends
 * every channel query or command through it under a single lock. Connect opens the connection. If
 * opening fails, or if an action run by Call throws, Disconnect disposes the connection, sets
 * ComState to Error and blocks new attempts for ReconnectPeriod; callers get a default value until
 * then. Public members find the station's SourceSB entries by Guid, map them to sound block
 * channel numbers, and read or set values on those channels. GetChanelsEvents checks polled events
 * against a cache keyed per event, so each one is returned once. ChannelEventSection runs an
 * SbChannelEventsMonitor for the lifetime of a settings window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using MMiscLib;
using RALMEFEN.Utils;
using RemoteSbInterface;
using SoundBlock;

namespace ChannelManager
{
    /// <summary>
    /// Wrapper of a station's sound block: the connection to it (SbConfigurator), the state of its
    /// channels, commands to the channels (pause, join, mode) and the channels' events.
    /// </summary>
    public class SoundBlockComWrapper : ISoundBlockComWrapper
    {
        /// <summary>
        /// After a failed connection the next attempt comes no sooner than in 30 s.
        /// </summary>
        private static readonly TimeSpan ReconnectPeriod = new TimeSpan(0, 0, 30);

        /// <summary>
        /// Guards m_sb, m_nextConnect, ComState and m_events; every member that touches the
        /// connection holds a Locker on this object.
        /// </summary>
        private readonly object m_syncRoot = new LockerObject("SoundBlockComWrapperSyncRoot");
        private SbConfigurator m_sb;
        /// <summary>
        /// Earliest time a new connection attempt may start. MinValue lets the first call connect
        /// at once, and Disconnect moves it forward by ReconnectPeriod.
        /// </summary>
        private DateTime m_nextConnect = DateTime.MinValue;
        /// <summary>
        /// Last event seen for each event key, used by GetChanelsEvents to drop repeats. It gains
        /// an entry for each new key and nothing in this class removes entries.
        /// </summary>
        private Dictionary<string, EventInfo> m_events = new Dictionary<string, EventInfo>();

        public SoundBlockComWrapper(Station _station)
        {
            // The assignment and the null check share one expression, so Station is set before the
            // check and the constructor throws on null.
            if ((Station = _station) == null)
            {
                throw new ArgumentNullException("_station");
            }

            // Starts Initialized with an empty Uri; no connection is tried until a member first
            // needs m_sb.
            ComState = WrapperState.Initialized;
            Uri = string.Empty;
        }

        #region Properties

        public bool ComInitialized
        {
            // True only while a connection object is held; it is false after Disconnect or Dispose
            // and throughout the reconnect wait.
            get { return m_sb != null; }
        }

        public string Uri { get; private set; }

        public ILogTool Log
        {
            get { return RALMEFEN.Utils.Log.Instance; }
        }

        public Station Station { get; private set; }

        public ISbState State
        {
            get
            {
                // The lock is held while Connect runs, so other callers wait for the whole
                // connection attempt. Returns null when not connected or while the reconnect wait
                // runs.
                using (new Locker(m_syncRoot))
                    return Connect() ? m_sb.State : null;
            }
        }

        public WrapperState ComState { get; private set; }

        public ISbConfigurator Configurator
        {
            get
            {
                // Only the lookup is under the lock. Calls made later on the returned configurator
                // run outside the lock and outside Call's error handling, so a failure there does
                // not lead to Disconnect.
                using (new Locker(m_syncRoot))
                    return Connect() ? m_sb.Configurator : null;
            }
        }

        #endregion

        #region Connection

        /// <summary>
        /// Connects to the station's sound block unless connected already; false - no connection.
        /// </summary>
        private bool Connect()
        {
            // Both conditions must hold: an existing connection is reused, and after a failure no
            // attempt is made before m_nextConnect. For example, a failure at time t blocks
            // attempts until t + 30 s.
            if (m_sb == null && DateTime.Now >= m_nextConnect)
            {
                // ComState goes from Activating to Active on success, or to Error through
                // Disconnect on failure.
                ComState = WrapperState.Activating;
                try
                {
                    m_sb = new SbConfigurator(Station.Name);
                    // Uri keeps the last connected address even after Disconnect, because nothing
                    // here resets it.
                    Uri = m_sb._Uri;
                    ComState = WrapperState.Active;
                    Log.Debug("[SoundBlockComWrapper] Connected to '{0}'", Uri);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex).Error("[SoundBlockComWrapper] Failed to connect to the sound block of station '{0}'", Station.Name);
                    // Disposes any partly made object, sets Error and schedules the next attempt
                    // ReconnectPeriod later.
                    Disconnect();
                }
            }
            return m_sb != null;
        }

        private void Disconnect()
        {
            if (m_sb != null)
            {
                m_sb.Dispose();
                m_sb = null;
            }
            ComState = WrapperState.Error;
            // Every failure, whether in Connect or in Call, restarts the 30 s wait from now.
            m_nextConnect = DateTime.Now + ReconnectPeriod;
        }

        /// <summary>
        /// Runs an action on the connected sound block; on a connection error the connection is dropped.
        /// </summary>
        private T Call<T>(Func<ISbConfigurator, T> _action, T _default)
        {
            // Connecting and running the action share one lock, so no other member can drop or
            // replace m_sb while the action uses it.
            using (new Locker(m_syncRoot))
            {
                if (Connect())
                {
                    try
                    {
                        // An exception from the action counts as a station that does not answer.
                        // It is logged, the connection is dropped and _default is returned in
                        // place of the exception.
                        return _action(m_sb.Configurator);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(ex).Error("[SoundBlockComWrapper] Station '{0}' does not answer", Station.Name);
                        Disconnect();
                    }
                }
                // Reached when not connected, during the reconnect wait, or after an action that
                // threw.
                return _default;
            }
        }

        /// <summary>
        /// The sound block's channel by the source ID (null if there is no such source).
        /// </summary>
        private SbChannelWrapper GetChannel(ISbConfigurator _sb, Guid _sourceId)
        {
            // Searches the sources of every gateway source group and takes the first SourceSB with
            // this Guid; later duplicates are ignored.
            var source = Station.GWSources.SelectMany(x => x.Sources).OfType<SourceSB>().FirstOrDefault(x => x.Id == _sourceId);
            return source == null ? null : _sb.GetChannel(source.ChannelId).Wrap(source);
        }

        #endregion

        #region ISoundBlockComWrapper Members

        public bool Ping()
        {
            return Call(sb =>
                            {
                                // A throw from IsStillAlive makes Call return the default false
                                // and drop the connection; otherwise Ping returns true.
                                m_sb.State.IsStillAlive();
                                return true;
                            }, false);
        }

        public void Activate()
        {
            // The result is discarded; a failure is only logged and drops the connection.
            Call(sb =>
                     {
                         m_sb.State.Activate();
                         return true;
                     }, false);
        }

        /// <summary>
        /// The state of the sound block's channels into the station's channel screens: line, level, numbers,
        /// recording, pause, join, mode and card.
        /// </summary>
        public void SetChannelsStates(IEnumerable<IActiveChannel> _channels)
        {
            // A null list returns at once, without connecting.
            if (_channels == null)
                return;

            Call(sb =>
                     {
                         object ids;
                         sb.GetChannelIDList(out ids);
                         var channelIds = ((Array)ids).Cast<int>().ToList();
                         // The ID list and the combined state string are read once per call. Part
                         // k of the string belongs to the channel at position k of the ID list:
                         // IDs [3, 5, 7] with parts [a, b, c] give channel 5 the state b.
                         string[] states = sb.AllChannelsState.Split('\x01');

                         foreach (var channel in _channels)
                         {
                             var source = channel.Source as SourceSB;
                             int index = source == null ? -1 : channelIds.IndexOf(source.ChannelId);
                             // Skips channels that are not sound block sources, whose number is
                             // not in the ID list, or whose position has no state part.
                             if (index < 0 || index >= states.Length)
                                 continue;

                             SbChannelWrapper wrapper = sb.GetChannel(source.ChannelId).Wrap(source);
                             SbChannelState state;
                             // If parsing fails, the wrapper keeps the state it already had, and
                             // the screen is still updated from it.
                             if (SbChannelState.TryParse(states[index], out state))
                                 wrapper.State = state;

                             ScreenChannel screen = channel.GetScreen();
                             // The screen's identifier is the channel number as text. Initialize
                             // runs before the other setters, which then apply group, mode, card
                             // and rate values.
                             screen.SourceIdentifier = source.ChannelId.ToString();
                             screen.Initialize(wrapper.State);
                             screen.SetGroupedState(wrapper.GroupedState);
                             screen.SetChannelMode(wrapper.Mode);
                             screen.SetJoinable(wrapper.CanBeGrouped);
                             screen.SetCardID(wrapper.CardID);
                             screen.SetCardType(wrapper.CardType);
                             screen.SetSampleRate(wrapper.SampleRate);
                         }
                         return true;
                     }, false);
        }

        /// <summary>
        /// Turns recording of the channel on/off.
        /// </summary>
        public void SetChannelMode(Guid _channelId, bool _enable)
        {
            Call(sb =>
                     {
                         var channel = GetChannel(sb, _channelId);
                         // A source Guid that matches no sound block source is ignored.
                         if (channel != null)
                             channel.RecordingEnabled = _enable;
                         return true;
                     }, false);
        }

        /// <summary>
        /// Joins an analog channel with the channels of the list (numbers separated by commas, the first is the master);
        /// an empty list removes the join.
        /// </summary>
        public void SetChannelJoin(Guid _channelId, string joinlist)
        {
            Call(sb =>
                     {
                         // Uses the same lookup as GetChannel but keeps the raw channel, so only
                         // channels that are IAnalogChannel take the rule; other channels are
                         // ignored.
                         var source = Station.GWSources.SelectMany(x => x.Sources).OfType<SourceSB>().FirstOrDefault(x => x.Id == _channelId);
                         var analog = source == null ? null : sb.GetChannel(source.ChannelId) as IAnalogChannel;
                         if (analog != null)
                             analog.MultiChannelRule = joinlist ?? string.Empty;
                         return true;
                     }, false);
        }

        public void ChannelStopRecord(Guid _channelId)
        {
            Call(sb =>
                     {
                         // Stopping and resuming act only on a channel found among the station's
                         // sources; unknown Guids do nothing.
                         var channel = GetChannel(sb, _channelId);
                         if (channel != null)
                             channel.StopRecord();
                         return true;
                     }, false);
        }

        public void ChannelResumeRecord(Guid _channelId)
        {
            Call(sb =>
                     {
                         var channel = GetChannel(sb, _channelId);
                         if (channel != null)
                             channel.ResumeRecord();
                         return true;
                     }, false);
        }

        public string GetChannelCodec(Guid _channelId)
        {
            return Call(sb =>
                            {
                                var channel = GetChannel(sb, _channelId);
                                // Returns an empty string both for an unknown channel and for an
                                // unreachable station.
                                return channel == null ? string.Empty : channel.DateFormat;
                            }, string.Empty);
        }

        public ChannelMode GetChannelMode(Guid _channelId)
        {
            return Call(sb =>
                            {
                                var channel = GetChannel(sb, _channelId);
                                // Hook is the fallback for an unknown channel and for an
                                // unreachable station, so callers cannot tell either case from a
                                // real Hook mode.
                                return channel == null ? ChannelMode.Hook : channel.Mode;
                            }, ChannelMode.Hook);
        }

        /// <summary>
        /// The station's channels for the sound block settings window, each with the channel's current values.
        /// </summary>
        public IEnumerable<SbChannel> GetChannelsForSettings()
        {
            return Call(sb =>
                            {
                                var result = new List<SbChannel>();
                                foreach (var source in Station.GWSources.SelectMany(x => x.Sources).OfType<SourceSB>())
                                {
                                    ICommonChannel common = sb.GetChannel(source.ChannelId);
                                    // Sources whose channel the sound block does not return are
                                    // left out, so the result can be shorter than the station's
                                    // source list.
                                    if (common == null)
                                        continue;
                                    // The channel type is cast to CARDSID, the configurator is
                                    // passed to each SbChannel, and OnUpdateChannelControls is
                                    // called on each channel before it is added.
                                    var channel = new SbChannel(source.ChannelId, null, common, (CARDSID)common.ChannelType, source.Id, sb);
                                    channel.OnUpdateChannelControls();
                                    result.Add(channel);
                                }
                                // The cast gives the lambda the same type as the empty-array
                                // default, so both branches return IEnumerable<SbChannel>.
                                return (IEnumerable<SbChannel>)result;
                            }, new SbChannel[0]);
        }

        public List<SbChannelInfo> GetChanelsInfo()
        {
            return Call(sb =>
                            {
                                object ids;
                                sb.GetChannelIDList(out ids);
                                var channelIds = ((Array)ids).Cast<int>().ToList();
                                string[] states = sb.AllChannelsState.Split('\x01');

                                var result = new List<SbChannelInfo>();
                                foreach (var source in Station.GWSources.SelectMany(x => x.Sources).OfType<SourceSB>())
                                {
                                    // Unlike SetChannelsStates, every sound block source gets an
                                    // entry. State stays unset when the channel number is not
                                    // listed, the state part is missing, or the part does not
                                    // parse.
                                    var info = new SbChannelInfo(source);
                                    int index = channelIds.IndexOf(source.ChannelId);
                                    SbChannelState state;
                                    if (index >= 0 && index < states.Length && SbChannelState.TryParse(states[index], out state))
                                        info.State = state;
                                    result.Add(info);
                                }
                                return result;
                            }, new List<SbChannelInfo>());
        }

        public ChannelEventSection CreateEventSection(IChannelRecordingState _states, bool _clearChannels)
        {
            // Creating the section starts its monitor at once; disposing the section stops it.
            return new ChannelEventSection(this, _states, _clearChannels);
        }

        #endregion

        /// <summary>
        /// Channel events that came since the previous poll: one event of each kind per channel,
        /// later than the previous one.
        /// </summary>
        public List<EventInfo> GetChanelsEvents()
        {
            var result = new List<EventInfo>();
            // Fetching and filtering take the lock separately. An unreachable station gives an
            // empty array and so an empty result.
            EventInfo[] events = Call(sb => m_sb.State.EventsInfo, new EventInfo[0]);
            using (new Locker(m_syncRoot))
            {
                foreach (var info in events)
                {
                    EventInfo known;
                    string key = info.GetKey();
                    // An event is new if its key has not been seen or it is strictly later than
                    // the stored event; an equal time counts as a repeat. For example, a key
                    // stored at 10:00:05 lets an event at 10:00:06 through but not another at
                    // 10:00:05.
                    if (!m_events.TryGetValue(key, out known) || known.dateTime_ < info.dateTime_)
                    {
                        // The cache keeps the newest event for each key, so the same event polled
                        // again is filtered out.
                        m_events[key] = info;
                        result.Add(info);
                    }
                }
            }
            return result;
        }

        public void Dispose()
        {
            using (new Locker(m_syncRoot))
            {
                // Only drops the connection and sets Uninitialized. m_nextConnect is left as it
                // is, so a later member call can connect again.
                if (m_sb != null)
                {
                    m_sb.Dispose();
                    m_sb = null;
                }
                ComState = WrapperState.Uninitialized;
            }
        }

        /// <summary>
        /// Lifetime of the channel settings window: registered channels receive the events of their
        /// channels (line voltage) and the recording-enabled flag until the section is closed.
        /// </summary>
        public class ChannelEventSection : IDisposable
        {
            private readonly SbChannelEventsMonitor m_monitor;
            private readonly bool m_clearChannels;

            internal ChannelEventSection(SoundBlockComWrapper _owner, IChannelRecordingState _states, bool _clearChannels)
            {
                // Decides whether Dispose also clears the monitor after stopping it.
                m_clearChannels = _clearChannels;
                m_monitor = new SbChannelEventsMonitor(_owner, _states);
                // The monitor is running from construction on, before any channel is registered.
                m_monitor.Start();
            }

            public void Register(SbChannel _channel)
            {
                m_monitor.Register(_channel);
            }

            public void Dispose()
            {
                // Stop always runs; Clear follows only when the section was created with
                // _clearChannels set.
                m_monitor.Stop();
                if (m_clearChannels)
                {
                    m_monitor.Clear();
                }
            }
        }
    }
}

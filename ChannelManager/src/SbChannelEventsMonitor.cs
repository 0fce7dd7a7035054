/*
 * Polls a SoundBlockComWrapper once a second on a worker thread and passes hardware channel events
 * to registered SbChannel objects. Channels are added with Register and keyed by ChannelID. The
 * worker does nothing until the first non-null channel is registered, because the dictionary is
 * created lazily. Each pass holds m_syncRoot while it fetches the pending events, hands voltage
 * changes to the channel with a matching id, and copies the enabled flag from
 * IChannelRecordingState, looked up by SourceId, onto every registered channel. Register, Clear,
 * Start, Stop and the worker all share m_syncRoot, so the channel set never changes in the middle
 * of a pass.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MMiscLib;
using RemoteSbInterface;
using SoundBlock;
using RALMEFEN.Utils;

namespace ChannelManager
{
    public class SbChannelEventsMonitor : IDisposable
    {
        /// <summary>
        /// Created by the first Register call with a non-null channel; while it is null the worker
        /// skips the whole pass.
        /// </summary>
        private Dictionary<int, SbChannel> m_channels;
        /// <summary>
        /// Guards m_channels and m_thread; the worker holds it for the whole poll-and-dispatch step
        /// but not while sleeping.
        /// </summary>
        private object m_syncRoot = new LockerObject("SbChannelEventsMonitorSyncRoot");
        private SoundBlockComWrapper m_owner;
        private ThreadClass m_thread;
        private ILogTool m_log;

        private ILogTool Log
        {
            get 
            { 
                return m_log; 
            }
        }

        private IChannelRecordingState m_states;

        /// <summary>
        /// Both arguments are required; the log is taken from the owner, so messages land in the
        /// same log as the wrapper's.
        /// </summary>
        public SbChannelEventsMonitor(SoundBlockComWrapper _owner, IChannelRecordingState _states)
        {
            if (_owner == null)
            {
                throw new System.ArgumentNullException("_owner");
            }

            if (_states == null)
            {
                throw new System.ArgumentNullException("_states");
            }

            m_owner = _owner;
            m_log = _owner.Log;
            m_states = _states;
        }

        private void ThreadFunc()
        {
            List<EventInfo> events = null;

            while (m_thread.NeedWork)
            {
                try
                {
                    SbChannel channel;

                    using (var locker = new MMiscLib.Locker(m_syncRoot))
                    {
                        if (m_channels != null)
                        {
                            // Events are fetched only once channels exist; an event whose
                            // channelId_ matches no registered channel is dropped.
                            events = m_owner.GetChanelsEvents();

                            foreach (var @event in events)
                            {
                                channel = null;
                                if (m_channels.TryGetValue(@event.channelId_, out channel))
                                {
                                    ProcessChannelEvent(channel, @event);
                                }
                            }

                            // Runs on every pass, even with no events, so a change in
                            // IChannelRecordingState reaches the channel within about one second.
                            foreach (var chan in m_channels.Values)
                            {
                                chan.SetRecordingEnabled(m_states.IsEnabled(chan.SourceId));
                            }
                        }
                    }

                    // Sleeping outside the lock lets Register, Clear and Stop get in between
                    // passes.
                    Thread.Sleep(1000);
                }
                catch (System.Exception ex)
                {
                    // Any exception is logged and the loop keeps running; only NeedWork ends it.
                    Log.Exception(ex).Error("SbChanelEventsMonitor.ThreadFunc: Exception occured.");
                }
            }
        }

        /// <summary>
        /// Only VOLTAGE_CHANGE is acted on; every other event type is ignored.
        /// </summary>
        private void ProcessChannelEvent(SbChannel _channel, EventInfo _event)
        {
            switch (_event.eventType_)
            {
                case EventInfo.EventType.VOLTAGE_CHANGE:
                    _channel.OnVoltageChanged(_event.voltage_);
                    break;

                default:
                    break;
            }
        }

        public void Register(SbChannel _channel)
        {
            using (new Locker(m_syncRoot))
            {
                if (_channel != null)
                {
                    if (m_channels == null)
                    {
                        m_channels = new Dictionary<int, SbChannel>();
                    }

                    // A second channel with the same ChannelID is ignored, so the first
                    // registration wins; a null channel is ignored too.
                    if (!m_channels.ContainsKey(_channel.ChannelID))
                    {
                        m_channels[_channel.ChannelID] = _channel;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the set but keeps the dictionary, so the worker keeps polling the owner with
        /// nothing to dispatch to.
        /// </summary>
        public void Clear()
        {
            using (new Locker(m_syncRoot))
            {
                if (m_channels != null)
                {
                    m_channels.Clear();
                }
            }
        }

        /// <summary>
        /// The thread object is created once and reused; Start is called on it every time.
        /// </summary>
        public void Start()
        {
            using (new Locker(m_syncRoot))
            {
                if (m_thread == null)
                {
                    m_thread = new ThreadClass(ThreadFunc);
                }

                m_thread.Start();
            }
        }

        public void Stop()
        {
            using (new Locker(m_syncRoot))
            {
                if (m_thread != null)
                {
                    m_thread.Stop();
                }
            }
        }

        /// <summary>
        /// Disposal only stops the worker; registered channels stay in place.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}

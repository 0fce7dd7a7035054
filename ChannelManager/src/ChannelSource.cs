using System;
using System.Collections.Generic;
using System.Linq;
using MMiscLib;
using RALMEFEN.Utils;

namespace ChannelManager
{
    /// <summary>
    /// Data source of the channels tree and the operators list: the channel screens of all the manager's stations,
    /// read anew every RefreshPeriod; CollectionChanged reports the changes.
    /// </summary>
    public class ChannelSource : IChannelRecordingState, IDisposable
    {
        public static readonly int RefreshPeriod = 1000;
        /// <summary>
        /// The stations' sources are read anew from the database at most once in 30 s.
        /// </summary>
        private static readonly TimeSpan SourcesRefreshPeriod = new TimeSpan(0, 0, 30);

        private readonly Manager m_manager;
        private readonly object m_syncRoot = new LockerObject("ChannelSourceSyncRoot");
        private Dictionary<Guid, ScreenChannel> m_channels;
        private ThreadClass m_thread;
        private DateTime m_sourcesRefreshed = DateTime.MinValue;

        public ChannelSource(Manager _manager)
        {
            if ((m_manager = _manager) == null)
            {
                throw new ArgumentNullException("_manager");
            }
        }

        /// <summary>
        /// The channels have been read for the first time.
        /// </summary>
        public event EventHandler Initialized;

        /// <summary>
        /// Channels were added, removed or changed their state.
        /// </summary>
        public event EventHandler<CollectionChangedEventArgs> CollectionChanged;

        public void Start()
        {
            if (m_thread == null)
            {
                m_thread = new ThreadClass(ThreadFunc) { Name = "ChannelSource" };
                m_thread.Start();
            }
        }

        public void Stop()
        {
            if (m_thread != null)
            {
                m_thread.Stop();
                m_thread = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Reads the stations' channels and their sources anew (refresh of the channels list) and reports the
        /// difference from the previous reading.
        /// </summary>
        public void RefreshModel()
        {
            RefreshModel(true);
        }

        /// <summary>
        /// Reads the stations' channels anew (their sources if _sources, else once in SourcesRefreshPeriod)
        /// and reports the difference from the previous reading.
        /// </summary>
        private void RefreshModel(bool _sources)
        {
            var stations = m_manager.Stations;
            var channels = new Dictionary<Guid, ScreenChannel>();
            if (stations != null)
            {
                if (_sources || DateTime.Now - m_sourcesRefreshed >= SourcesRefreshPeriod)
                {
                    stations.ToList().ForEach(x => x.RefreshSources());
                    m_sourcesRefreshed = DateTime.Now;
                }
                foreach (var station in stations.ToList())
                    foreach (var screen in station.Channels)
                        channels[screen.SourceId] = screen;
            }

            bool first;
            var args = new ScreenChannelStateChangedEventArgs();
            using (new Locker(m_syncRoot))
            {
                first = m_channels == null;
                if (!first)
                {
                    foreach (var pair in channels)
                    {
                        ScreenChannel known;
                        if (!m_channels.TryGetValue(pair.Key, out known))
                            args.Events[pair.Value] = ScreenChannelEvent.Added;
                        else if (!known.Equals(pair.Value))
                            args.Events[pair.Value] = ScreenChannelEvent.Changed;
                    }
                    foreach (var pair in m_channels.Where(x => !channels.ContainsKey(x.Key)))
                        args.Events[pair.Value] = ScreenChannelEvent.Removed;
                }
                m_channels = channels;
            }

            if (first)
                EventTools.Raize(Initialized, this, EventArgs.Empty);
            else if (args.Events.Count > 0)
                EventTools.Raize(CollectionChanged, this, new CollectionChangedEventArgs(args));
        }

        public IEnumerable<ScreenStation> GetStations()
        {
            var stations = m_manager.Stations;
            return stations == null ? new ScreenStation[0] : stations.Select(x => x.GetScreen()).ToList();
        }

        /// <summary>
        /// Operator groups of the station's channels; Void for channels without a group.
        /// </summary>
        public IEnumerable<ScreenGroup> GetGroups(ScreenStation _station)
        {
            return GetChannels(_station, null).SelectMany(GroupsOf).Distinct().ToList();
        }

        /// <summary>
        /// Channels of the station (of all, if null) and of the group (of any, if null).
        /// </summary>
        public IEnumerable<ScreenChannel> GetChannels(ScreenStation _station, ScreenGroup _group)
        {
            using (new Locker(m_syncRoot))
            {
                if (m_channels == null)
                    return new ScreenChannel[0];
                return m_channels.Values
                                 .Where(x => _station == null || (x.Station != null && x.Station.Id == _station.Id))
                                 .Where(x => _group == null || GroupsOf(x).Contains(_group))
                                 .ToList();
            }
        }

        /// <summary>
        /// Recording of the channel is enabled.
        /// </summary>
        public bool IsEnabled(Guid _id)
        {
            using (new Locker(m_syncRoot))
            {
                ScreenChannel channel;
                return m_channels != null && m_channels.TryGetValue(_id, out channel)
                       && channel.GroupedState.HasFlag(DomainModel.GroupedChannelState.IsRecordEnabled);
            }
        }

        private static IEnumerable<ScreenGroup> GroupsOf(ScreenChannel _channel)
        {
            var groups = _channel.Operator == null ? new ScreenGroup[0] : _channel.Operator.Groups;
            return groups.Length > 0 ? groups : new[] { ScreenGroup.Void };
        }

        private void ThreadFunc()
        {
            while (m_thread != null && m_thread.NeedWork)
            {
                try
                {
                    RefreshModel(false);
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("ChannelSource.ThreadFunc: Exception occured.");
                }
                var thread = m_thread;
                if (thread != null)
                    thread.Sleep(RefreshPeriod);
            }
        }
    }
}

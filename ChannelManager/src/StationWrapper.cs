/*
 * Represents one station's equipment. Depending on the station's flags, it owns a gateway wrapper
 * with a 30-second ping handler, a sound-block wrapper, or both, plus the channel list built from
 * the station's sources. RefreshSources reloads sources through ChannelsDalc.Instance, relinks
 * them into the gateway sources and reports added and removed ones. Channels resets every channel
 * and lets whichever device wrappers exist fill in its state. Only these two take the lock; the
 * other members run without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using MMiscLib;
using RALMEFEN.Utils;

namespace ChannelManager
{
    /// <summary>
    /// Обертка для оборудования на станции
    /// </summary>
    public class StationWrapper : IDisposable
    {
        private readonly Station m_station;

        /// <summary>
        /// Guards the source list in Channels and RefreshSources, so a refresh can't replace
        /// sources while their states are being filled in.
        /// </summary>
        private readonly object m_syncRoot = new LockerObject("StationWrapperSyncRoot");
        /// <summary>
        /// Exists only when the station has a gateway; every ping method and AvailabilityChanged do
        /// nothing without it.
        /// </summary>
        private PingHandler m_ping;
        /// <summary>
        /// Built on the first GetScreen call and then reused, so all channels share one station
        /// screen. The cache is not guarded by the lock.
        /// </summary>
        private ScreenStation m_screen;
        private ChannelsList m_sources;
        /// <summary>
        /// Starts with an empty handler, so RefreshSources can raise the event without a null
        /// check.
        /// </summary>
        private EventHandler<SourcesRefreshedEventArgs> sourcesRefreshed = (sender, e) => { };

        #region Constructors

        public StationWrapper(Station _station)
        {
            if (_station == null)
            {
                throw new ArgumentNullException("_station");
            }

            Gateway = null;
            SoundBlock = null;

            m_station = _station;
            m_sources = new ChannelsList(this);

            if (m_station.HasGateway)
            {
                Log.Instance.Debug("[StationWrapper] Creating GatewayWrapper for station '{0}'",
                                   Station.Name);

                Gateway = new GatewayBusWrapper(Station);
                // An interval of 30000 ms means availability is checked every 30 seconds, unless
                // PingPerform forces an earlier check.
                m_ping = new PingHandler(this,
                                         PingFunc,
                                         string.Format("Ping - {0}", Gateway.Station.Name))
                             {
                                 Interval = 30000
                             };
            }

            if (m_station.HasSoundBlock)
            {
                Log.Instance.Debug("[StationWrapper] Creating SoundBlockComWrapper for station '{0}'",
                                   Station.Name);

                SoundBlock = new SoundBlockComWrapper(Station);
            }
        }

        #endregion

        #region Events

        public event EventHandler AvailabilityChanged
        {
            add
            {
                // Without a gateway there is no ping handler, so the subscription is silently
                // dropped and the event can never fire.
                if (m_ping != null)
                {
                    m_ping.AvailabilityChanged += value;
                }
            }

            remove
            {
                if (m_ping != null)
                {
                    m_ping.AvailabilityChanged -= value;
                }
            }
        }

        public event EventHandler<SourcesRefreshedEventArgs> SourcesRefreshed
        {
            add { sourcesRefreshed += value; }
            remove { sourcesRefreshed -= value; }
        }

        public IEnumerable<ScreenChannel> Channels
        {
            get
            {
                using (new Locker(m_syncRoot))
                {
                    // A snapshot of the sources taken under the lock; the states set below are
                    // written into these same objects.
                    var list = m_sources.Sources.ToList();

                    foreach (var source in list)
                    {
                        // Every channel is first reset to an empty state tied to the station
                        // screen, so a channel that neither device reports on keeps that empty
                        // state.
                        source.SetEmptyState(GetScreen());
                    }

                    if (Station.HasGateway
                        && (Gateway != null))
                    {
                        Gateway.SetChannelsStates(list);
                    }

                    if (Station.HasSoundBlock
                        && (SoundBlock != null))
                    {
                        SoundBlock.SetChannelsStates(list);
                    }

                    // Select is lazy: the screens are produced when the caller enumerates the
                    // result, after the lock has been released.
                    return list.Select(x => x.GetScreen());
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Обертка для Gateway
        /// </summary>
        public IGatewayBusWrapper Gateway { get; private set; }

        /// <summary>
        /// Обертка для SoundBlock
        /// </summary>
        public ISoundBlockComWrapper SoundBlock { get; private set; }

        /// <summary>
        /// Статус
        /// </summary>
        public WrapperState State
        {
            get
            {
                // Only the gateway decides the state, so a station with only a sound block stays
                // Uninitialized.
                var retVal = WrapperState.Uninitialized;

                if (Gateway != null)
                {
                    retVal = Gateway.State;
                }

                return retVal;
            }
        }

        public Station Station
        {
            get { return m_station; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The ping thread is stopped first, so it no longer calls PingFunc against a gateway
            // being disposed. The wrappers are then set to null, so a second Dispose only stops
            // the ping again.
            PingStop();

            if (Gateway != null)
            {
                Gateway.Dispose();
                Gateway = null;
            }

            if (SoundBlock != null)
            {
                SoundBlock.Dispose();
                SoundBlock = null;
            }
        }

        #endregion

        /// <summary>
        /// Получить информацию о подключении к gateway
        /// </summary>
        /// <param name="_sourceId">Идентификатор канала</param>
        /// <returns>Состояние канала связи</returns>
        public LineState GetChannelLineState(Guid _sourceId)
        {
            // Fail is also the answer for an unknown id or for a channel that gives no screen.
            var retVal = LineState.Fail;

            var channel = m_sources.Sources.FirstOrDefault(x => x.Source.Id == _sourceId);
            ScreenChannel screen = null;
            if (channel != null)
            {
                if ((screen = channel.GetScreen()) != null)
                {
                    retVal = screen.LineState;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Получить режим канала
        /// </summary>
        /// <param name="_sourceId">Идентификатор канала</param>
        /// <returns>Строку режима канала</returns>
        public string GetChannelMode(Guid _sourceId)
        {
            var retVal = string.Empty;

            var channel = m_sources.Sources.FirstOrDefault(x => x.Source.Id == _sourceId);
            if (channel != null)
            {
                // Gateway channels and other types keep the empty string; only sound-block
                // channels ask the sound block for their mode.
                switch (channel.Source.Type)
                {
                    case SourceType.Gateway:
                        break;
                    case SourceType.SoundBlock:
                        retVal = SoundBlock.GetChannelMode(_sourceId).ToString();
                        break;
                }
            }

            return retVal;
        }

        public ScreenStation GetScreen()
        {
            return m_screen ?? (m_screen = new ScreenStation(Station));
        }

        public void PingPerform()
        {
            if (m_ping == null)
            {
                return;
            }
            m_ping.Ping();
        }

        public void PingStart()
        {
            if (m_ping == null)
            {
                return;
            }

            m_ping.Start();
        }

        public void PingStop()
        {
            if (m_ping == null)
            {
                return;
            }
            m_ping.Stop();
        }

        /// <summary>
        /// The event is raised even when the database read fails, in that case with an empty change
        /// list; the return value tells the two cases apart.
        /// </summary>
        public bool RefreshSources()
        {
            var retVal = false;

            var eventArgs = new SourcesRefreshedEventArgs();

            using (new Locker(m_syncRoot))
            {
                // The current sources are copied before the gateway source lists are cleared
                // below, so the comparison is made against the old set.
                var stationSources =
                    Station.GWSources.SelectMany(x => x.Sources).ToList();

                var dbSourcesList = ChannelsDalc.Instance.GetStationSources(Station.Id);
                // A null result leaves the station's sources as they were, but the channel list is
                // still refreshed and the event is still raised.
                if (retVal = (dbSourcesList != null))
                {
                    // Deleted entries are dropped from both sides, so a source now marked deleted
                    // counts as removed and is not relinked.
                    dbSourcesList = dbSourcesList.Where(x => !x.IsDeleted).ToList();
                    // The sources read here are not linked yet: they belong to this station and its folders.
                    dbSourcesList.Foreach(x => { x.Station = Station; x.Folder = Station.Folders.Find(y => y.Id == x.FolderId); });
                    stationSources = stationSources.Where(x => !x.IsDeleted).ToList();

                    // Every gateway source list is emptied first, then refilled with the database
                    // sources whose GWSourceId matches it. A source with no matching gateway
                    // source ends up in none of the lists.
                    Station.GWSources.Foreach((x) =>
                                                  {
                                                      x.Sources.ClearValue();
                                                  });

                    Station.GWSources.Foreach((x) =>
                                                  {
                                                      x.Sources.AddRange(dbSourcesList.Where(y => y.GWSourceId == x.Id));
                                                  });

                    // Выбрал новых
                    var addedSources =
                        dbSourcesList.ExceptBy(stationSources, x => x.Id).ToList();

                    // Удаленных
                    var removedSources =
                        stationSources.ExceptBy(dbSourcesList, x => x.Id).ToList();

                    // The comparison is by Id. With old ids {A, B} and database ids {B, C}, C is
                    // reported as added, A as removed, and B not at all.
                    addedSources.Foreach(x => eventArgs.EventsList.Add(x, SourceEvent.SourceAdded));

                    removedSources.Foreach(x => eventArgs.EventsList.Add(x, SourceEvent.SourceRemoved));
                }

                m_sources.RefreshChannels();
            }

            // Raised outside the lock.
            sourcesRefreshed(this, eventArgs);

            return retVal;
        }

        /// <summary>
        /// Функция пинга
        /// </summary>
        private bool PingFunc()
        {
            // The result is whether the gateway answers: its bus client gives null for the data
            // source id when the gateway does not, and the wrapper drops the client after a failed
            // state read. A sound-block ping failure is only logged and never changes availability.
            var retVal = true;

            // Gateway is read once into a local, so a concurrent Dispose that sets Gateway to null
            // can't strike between the check and the use.
            var gateway = Gateway;

            if (gateway != null)
            {
                var remote = gateway.RemoteGateway;
                retVal = (remote != null) && (remote.DataSourceTextId != null);

                if (retVal
                    && (SoundBlock != null))
                {
                    // The sound block is checked only when the gateway answered.
                    try
                    {
                        SoundBlock.Ping();
                    }
                    catch (Exception exception)
                    {
                        Log.Instance.Exception(exception).Debug("[StationWrapper] Exception during SB state check");
                    }
                }
            }
            return retVal;
        }
    }
}

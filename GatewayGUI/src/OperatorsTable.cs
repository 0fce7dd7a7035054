/*
 * Keeps the operator rows shown for gateway channels and rebuilds a station's rows when new
 * channel states arrive for it. channels_ and stations_ are parallel lists: the channel at index i
 * belongs to the station at index i, and every removal takes the same index out of both.
 * UpdateOperators pairs each channel with a CTI operator whose phone address matches the channel's
 * source id, and adds a nameless row for each unmatched channel. Channel names come from sources_,
 * a cache of the data source list that UpdateOperators refreshes at most every 30 seconds.
 * m_LastCheckTable throttles rebuilds per station, and Update falls back to merging states in
 * place.
 */
using System;
using System.Collections;
using NetUtils;
using Dalc;
using System.Collections.Generic;
using GatewayDataSource;
using RemoteGatewayInterface;
using RALMEFEN.Utils;

namespace GatewayGUI
{
    public class OperatorsTable : IDbTable, IDisposable
    {
        ArrayList operators_ = new ArrayList();

        ArrayList channels_ = new ArrayList();
        ArrayList stations_ = new ArrayList();
        private Dictionary<Guid, Source> sources_ = new Dictionary<Guid, Source>();
        /// <summary>
        /// Maps a station id to the time its last rebuild started, and is guarded by its own lock.
        /// </summary>
        private Hashtable m_LastCheckTable = new Hashtable();
        private DateTime m_LastUpdateSourcesTime = DateTime.MinValue;
        private readonly TimeSpan check_interval = new TimeSpan(0, 0, 30);

        public OperatorsTable()
        {
            UpdateSources();
        }

        public Object this[int index]
        {
            get
            {
                return operators_[index];
            }
            set
            {
                operators_[index] = value;
            }
        }
        public void UpdateSources()
        {
            lock (sources_)
            {
                sources_.Clear();
                foreach (Source source in SourceDALC.Instance.GetSources())
                {
                    sources_.Add(source.SourceID, source);
                }
            }

            // Runs outside the sources lock, since each name lookup takes that lock again;
            // channels missing from the new list get a null name.
            foreach(Operator oper in operators_)
            {
                oper.ChannelName = GetChannelNameById(oper.State.ChannelId);
            }            
        }

        private string GetChannelNameById(Guid ChannelID)
        {
            lock (sources_)
            {
                string name = null;
                if (sources_.ContainsKey(ChannelID))
                {
                    name = sources_[ChannelID].Name;
                }
                return name;
            }
        }

        public void StopMonitoringIfAny()
        {
            foreach (Operator op in operators_)
            {
                op.State.Monitoring = false;
            }
        }
        public ChannelState GetChannelStateByOperatorIndex(int index)
        {
            return ((Operator)operators_[index]).State;
        }

        public GatewayStation GetGatewayStation(int index)
        {
            ChannelState cs = GetChannelStateByOperatorIndex(index);
            // Finds the first known channel with the operator's ChannelId and returns the station
            // at the same index, or null if none matches.
            for (int i = 0; i < channels_.Count; i++)
            {
                if (((ChannelState)(channels_[i])).ChannelId == cs.ChannelId)
                {
                    return (GatewayStation)stations_[i];
                }
            }
            return null;
        }

        #region IDbTable Members

        public int Count
        {
            get
            {
                return operators_.Count;
            }
        }

        #endregion

        #region IDispose Members

        public void Dispose()
        {
        }

        #endregion

        public void CreateDummy()
        {
            // Placeholder row with random ids, an empty source id, and no names or station.
            ChannelState cs = new ChannelState(Guid.NewGuid(), string.Empty, Guid.NewGuid(), Guid.NewGuid());
            Operator op = new Operator(cs, null, null, null, Guid.Empty, Guid.Empty);
            operators_.Add(op);      
        }

        public void RemoveDummy()
        {
            // Clears every operator row, not only the placeholder.
            operators_.Clear();
        }

        public void Update(List<ChannelState> new_states, DataSrc dataSrc, GatewayStation gatewayStation)
        {
            // UpdateOperators returns false on every path, including when throttled. This merge
            // into existing channels therefore runs after each call, and a reset event is sent if
            // any ChannelState.Update returned true.
            if (!UpdateOperators(new_states, dataSrc, gatewayStation))
            {
                bool ResetEventSendingEnabled = false;

                foreach (ChannelState newstate in new_states)
                {
                    foreach (ChannelState knownstate in channels_)
                    {
                        if (knownstate.ChannelId == newstate.ChannelId && knownstate.Update(newstate))
                            ResetEventSendingEnabled = true;
                    }
                }
                if (true == ResetEventSendingEnabled)
                    dataSrc.SendResetEvent();
            }
        }

        private void RemoveChannels(GatewayStation gatewayStation)
        {
			ArrayList ids = new ArrayList();

			// The index only advances when nothing is removed, so the element that shifts into
			// slot i is still checked.
			for (int i = 0; i < stations_.Count; )
			{
				if (((GatewayStation)stations_[i]).StationId == gatewayStation.StationId)
				{
					ids.Add(((ChannelState)channels_[i]).ChannelId);
					channels_.RemoveAt(i);
					stations_.RemoveAt(i);
				}
				else
					i++;
			}

			// Drops every operator whose channel id was collected above, using the same index
			// handling.
			for (int i = 0; i < operators_.Count; )
			{
				bool isInList = false;

				foreach (Guid id in ids)
				{
					if (((Operator)operators_[i]).State.ChannelId == id)
					{
						isInList = true;
						break;
					}
				}

				if (isInList)
					operators_.RemoveAt(i);
				else
					i++;
			}
        }

        /// <summary>
        /// clear time chack table
        /// </summary>
        public void ClearCheckTable()
        {
            lock (m_LastCheckTable)
            {
                m_LastCheckTable.Clear();
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public bool UpdateOperators(List<ChannelState> channelState, DataSrc dataSrc, GatewayStation gatewayStation)
        {
			lock(m_LastCheckTable)
			{
				if (!m_LastCheckTable.ContainsKey(gatewayStation.StationId))
					m_LastCheckTable.Add(gatewayStation.StationId, DateTime.MinValue);
				DateTime now = DateTime.Now;
				// A station seen for the first time gets DateTime.MinValue, so it always passes.
				// If its last check was at t = 0 s, a call at t = 20 s returns false here and a
				// call at t = 31 s rebuilds.
				if ((now - (DateTime)m_LastCheckTable[gatewayStation.StationId]) < check_interval)
                {
                    return false;
                }
                m_LastCheckTable[gatewayStation.StationId] = now;

				// The source cache is refreshed here under the check-table lock, at most once per
				// interval across all stations.
				if ((now - m_LastUpdateSourcesTime) > check_interval)
				{
					m_LastUpdateSourcesTime = now;
					UpdateSources();
				}
			}

            CTIOperator[] ctiOperators = CTIDALC.Instance.GetOperatorsByGroups(true);

            // Remembers the first monitored channel before this station's channels are replaced,
            // so the flag can be copied to the matching new state.
            ChannelState selectedChannel = null;
            foreach (ChannelState state in channels_)
            {
                if (state.Monitoring)
                {
                    selectedChannel = state;
                    break;
                }
            }

            for (int i = 0; i < stations_.Count; )
            {
                GatewayStation gs = (GatewayStation)stations_[i];
                if (gs.StationId == gatewayStation.StationId)
                {
                    stations_.RemoveAt(i);
                    channels_.RemoveAt(i);
                }
                else
                    i++;
            }

			ArrayList newOperators = new ArrayList();

            foreach (ChannelState chs in channelState)
            {
                // A new state keeps monitoring only if both its ChannelId and its ChannelSourceId
                // match the remembered channel.
                if (selectedChannel != null && chs.ChannelId == selectedChannel.ChannelId && chs.ChannelSourceId == selectedChannel.ChannelSourceId)
                {
                    chs.Monitoring = true;
                }
                channels_.Add(chs);
                stations_.Add(gatewayStation);
            }

            foreach (CTIOperator op in ctiOperators)
            {
                if (op.PhoneAddress != null && op.PhoneAddress != "")
                {
                    foreach (ChannelState chs in channelState)
                    {
                        // The comparison is case-insensitive through ToUpper. Each CTI operator
                        // takes only the first matching channel, while one channel may gain rows
                        // from several operators.
                        if (chs.ChannelSourceId.ToUpper() == op.PhoneAddress.ToUpper())
                        {
							newOperators.Add(new Operator(chs, GetChannelNameById(chs.ChannelId), op.OperatorNameEx, op.Group == null ? null : op.Group.Name, op.Group == null ? Guid.Empty : op.Group.ID, gatewayStation.StationId));
                            break;
                        }
                    }
                }
            }

            // Channels left without any operator still get a row, with no operator or group name
            // and an empty group id.
            foreach (ChannelState chs in channelState)
            {
				bool hasOperator = false;
				foreach (Operator op in newOperators)
				{
					if (chs == op.State)
					{
						hasOperator = true;
						break;
					}
				}
				if (!hasOperator)
					newOperators.Add(new Operator(chs, GetChannelNameById(chs.ChannelId), null, null, Guid.Empty, gatewayStation.StationId));
            }

            for (int i = 0; i < operators_.Count; )
            {
                Operator op = operators_[i] as Operator;
                // Only this station's rows are considered. Contains relies on Operator's Equals,
                // so a row equal to a new one survives here.
                if (!newOperators.Contains(op) && op.station_id == gatewayStation.StationId)
                {
                    operators_.RemoveAt(i);
                }
                else
                    i++;
            }

            foreach (Operator newop in newOperators)
            {
                bool isFind = false;
                foreach (Operator oldop in operators_)
                {
                    if (oldop.Equals(newop))
                    {
                        // An existing equal row keeps its identity and only takes the new state;
                        // new rows with no match are appended at the end.
                        oldop.State = newop.State;
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    operators_.Add(newop);
                }
            }

            dataSrc.SendResetEvent(); 
            return false;
        }
    }
}

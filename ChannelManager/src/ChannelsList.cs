/*
 * Keeps one active channel per non-deleted source of the owner's station, keyed by source Id, and
 * rebuilds that map whenever the owner raises SourcesRefreshed. Readers get a copy of the channels
 * through Sources, which first looks up each channel's operator again when the 30-second interval
 * reports elapsed. The rebuild, the operator pass and the copy each run under the same lock, so
 * none of them sees the map half-changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using MMiscLib;
using RALMEFEN.Utils;

namespace ChannelManager
{
	public class ChannelsList
	{
		private StationWrapper m_owner;
		private readonly LockerObject m_syncRoot = new LockerObject("ChannelsListLock");
		private Dictionary<Guid, IActiveChannel> m_channels = new Dictionary<Guid, IActiveChannel>();
		private TimeInterval m_sourceInterval;

		private static readonly TimeSpan SourceUpdatePeriod = new TimeSpan(0, 0, 30);
		
		/// <summary>
		/// A null owner throws ArgumentNullException. The map stays empty until the owner raises
		/// SourcesRefreshed or RefreshChannels is called.
		/// </summary>
		public ChannelsList(StationWrapper _owner)
		{
			if (null != _owner)
			{
				m_owner = _owner;
				m_sourceInterval = new TimeInterval(SourceUpdatePeriod);
				m_owner.SourcesRefreshed += new EventHandler<SourcesRefreshedEventArgs>(ChannelsListSourcesRefreshed);
			}
			else
			{
				throw new ArgumentNullException("_owner");
			}
		}

		public IEnumerable<IActiveChannel> Sources
		{
			get
			{
				if (m_sourceInterval.IsElapsed)
				{
					RefreshOperators();
				}
				// обязательное блокирование во время создания списка
				using (new Locker(m_syncRoot))
				{
					// Returns a copy of the value collection taken under the lock, so callers
					// enumerating it do not race with RefreshChannels.
					return m_channels.Values.ToList();
				}
			}
		}
		private DomainModel.Station Station
		{
			get { return m_owner.Station; }
		}

		public void RefreshChannels()
		{
			using (new Locker(m_syncRoot))
			{
				m_channels.Clear();
				foreach (var source in Station.GWSources.SelectMany(x => x.Sources.Where(y => false == y.IsDeleted)))
				{
					var activeChannel = source.CreateActiveChannel(m_owner.GetScreen());
					// The map was cleared above, so this matches only when the same source Id
					// occurs twice in this pass. The later channel then takes over the operator of
					// the earlier one.
					if (m_channels.ContainsKey(source.Id))
					{
						activeChannel.Operator = m_channels[source.Id].Operator;
					}
					if (null == activeChannel.Operator)
					{
						// A channel that still has no operator gets one looked up by its source's
						// phone address.
						activeChannel.Operator = CTIManager.Instance.Operators.FindByPhoneAddress(activeChannel.Source.Address);
					}
					m_channels[source.Id] = activeChannel;
				}
			}
		}

		private void ChannelsListSourcesRefreshed(object sender, EventArgs e)
		{
			RefreshChannels();
		}

		private void RefreshOperators()
		{
			using (Locker channelsLock = new Locker(m_syncRoot))
			{
				foreach (var activeChannel in m_channels.Values)
				{
					if (null != activeChannel.Source)
					{
						// Overwrites the operator of every channel that has a source with a fresh
						// lookup by that source's address.
						activeChannel.Operator = CTIManager.Instance.Operators.FindByPhoneAddress(activeChannel.Source.Address);
					}
				}
			}
		}
	}
}

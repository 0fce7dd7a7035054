using System;
using System.Collections.Generic;
using DataArmour;
using DataClient;
using DataService;
using DomainModel;
using MMiscLib;

namespace ChannelManager
{
	/// <summary>
	/// Доступ к сервису работы со списком каналов
	/// </summary>
	public class ChannelsDalc : IChannelsDalc
	{
		/// <summary>
		/// Доступ к сервису работы со списком каналов
		/// </summary>
		/// <remarks>Реализация паттерна Singleton</remarks>
		public static IChannelsDalc Instance
		{
			get
			{
				// Double-checked creation: the second test inside the lock stops two threads
				// creating two instances.
				if (null == m_instance)
				{
					using (new Locker(m_syncRoot))
					{
						if (null == m_instance)
						{
							m_instance = new ChannelsDalc();
						}
					}
				}
				return m_instance;
			}
			// A null assignment is ignored, so the instance can be replaced but never cleared.
			internal set { if (null != value) m_instance = value; }
		}
		private static IChannelsDalc m_instance = null;
		private static object m_syncRoot = new LockerObject("ChannelsDalcSyncRoot");

		/// <summary>
		/// Выполнение процедуры GetStationsModelProcedure
		/// </summary>
		/// <returns></returns>
		public List<Station> GetStationsModel()
		{
			// A new data service client is created and disposed per call; results are returned
			// fully materialised before disposal.
			using (var manager = DataServiceClient.Create())
			{
				var command = new GetStationsModelProcedure().ToDataCommand();
				var data = manager.ExecuteQuery(command);
				// Returns null only if the service returns no data set.
				return data.ExtractStations();
			}
		}

		/// <summary>
		/// Выполнение процедуры GetOperatorsModel
		/// </summary>
		/// <returns></returns>
		public List<Operator> GetOperatorsModel(bool _activeOnly)
		{
			using (var manager = DataServiceClient.Create())
			{
				return manager.ExecuteQuery(new GetOperatorsModelProcedure(_activeOnly).ToDataCommand()).ExtractOperators();
			}
		}
		
		/// <summary>
		/// Выборка источников заданной станции
		/// </summary>
		/// <returns>Источники станции</returns>
		public List<Source> GetStationSources(Guid _stationId)
		{
			using (var manager = DataServiceClient.Create())
			{
				return manager.ExecuteQuery(new GetStationSourcesProcedure(_stationId).ToDataCommand()).ExtractSources();
			}
		}
	}
}

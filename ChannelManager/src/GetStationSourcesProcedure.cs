using System;
using DataArmour;

namespace ChannelManager
{
	/// <summary>
	/// Реализация библиотеки Data Armour для формирования процедуры выборки источника(ов) для заданной станции
	/// </summary>
	public class GetStationSourcesProcedure : ProcedureCommand
	{
		private CommandParameter<Guid> m_stationId;

		/// <summary>
		/// Идентификатор станции
		/// </summary>
		public Guid StationId
		{
			get { return m_stationId.Value; }
			private set { m_stationId.Value = value; }
		}

		/// <summary>
		/// Конструктор процедуры выборки источников заданной станции
		/// </summary>
		public GetStationSourcesProcedure(Guid _stationId)
			: base("GetStationSources")
		{
			InitParameters();
			// Assigned after InitParameters because the setter writes into the registered
			// parameter.
			StationId = _stationId;
		}

		private void InitParameters()
		{
			m_stationId = RegisterParameter<Guid>("@stationId", true);
		}
	}
}

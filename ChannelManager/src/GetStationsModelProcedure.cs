using DataArmour;

namespace ChannelManager
{
	/// <summary>
	/// Реализация библиотеки Data Armour для формирования процедуры выборки станций
	/// </summary>
	public class GetStationsModelProcedure : ProcedureCommand
	{
		/// <summary>
		/// Конструктор процедуры выборки станций
		/// </summary>
		public GetStationsModelProcedure()
			: base("GetStationsModel") { }
	}
}

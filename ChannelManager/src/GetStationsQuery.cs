using DataArmour;

namespace ChannelManager
{
	/// <summary>
	/// Реализация библиотеки Data Armour для формирования запроса выборки станций
	/// </summary>
	public class GetStationsQuery : QueryCommand
	{
		/// <summary>
		/// Reads every column of the stations table as plain text, not through a stored procedure.
		/// </summary>
		public GetStationsQuery()
			: base("select * from [dbo].[stations]")
		{
		}
	}
}

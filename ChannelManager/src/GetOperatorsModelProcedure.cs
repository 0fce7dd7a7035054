using System;
using DataArmour;

namespace ChannelManager
{
	/// <summary>
	/// Реализация библиотеки Data Armour для формирования процедуры выборки операторов
	/// </summary>
	public class GetOperatorsModelProcedure : ProcedureCommand
	{
		private CommandParameter<Boolean> m_activeOnly;

		/// <summary>
		/// Отбор активных операторов
		/// </summary>
		public Boolean ActiveOnly
		{
			get { return m_activeOnly.Value; }
			private set { m_activeOnly.Value = value; }
		}

		/// <summary>
		/// Конструктор процедуры выборки операторов
		/// </summary>
		public GetOperatorsModelProcedure(Boolean _activeOnly)
			: base("GetOperatorsModel")
		{
			InitParameters();
			// Parameters must be registered before the property setter writes into them.
			ActiveOnly = _activeOnly;
		}

		private void InitParameters()
		{
			// The parameter name must match the stored procedure's argument.
			m_activeOnly = RegisterParameter<Boolean>("@OnlyActual");
		}
	}
}

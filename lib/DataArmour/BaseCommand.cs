using System;
using System.Collections.Generic;
using System.Data;

namespace DataArmour
{
    /// <summary>
    /// Команда к базе данных: текст (запрос или имя процедуры), тип и именованные параметры
    /// </summary>
    public abstract class BaseCommand
    {
        private readonly Dictionary<string, CommandParameter> m_parameters = new Dictionary<string, CommandParameter>();

        protected BaseCommand(string _commandText, CommandType _type)
        {
            CommandText = _commandText;
            Type = _type;
        }

        public string CommandText { get; private set; }

        public CommandType Type { get; private set; }

        /// <summary>
        /// Параметры команды по имени
        /// </summary>
        public Dictionary<string, CommandParameter> Parameters
        {
            get { return m_parameters; }
        }

        /// <summary>
        /// Регистрирует входной параметр команды
        /// </summary>
        /// <param name="_name">Имя параметра</param>
        /// <param name="_required">Значение должно быть задано до выполнения команды; незаданный необязательный параметр передается как NULL</param>
        protected CommandParameter<T> RegisterParameter<T>(string _name, bool _required = false)
        {
            var parameter = new CommandParameter<T>(_name, _required);
            m_parameters[_name] = parameter;
            return parameter;
        }
    }

    /// <summary>
    /// Текстовый запрос
    /// </summary>
    public class QueryCommand : BaseCommand
    {
        public QueryCommand(string _query)
            : base(_query, CommandType.Text)
        {
        }
    }

    /// <summary>
    /// Вызов хранимой процедуры
    /// </summary>
    public class ProcedureCommand : BaseCommand
    {
        public ProcedureCommand(string _procedureName)
            : base(_procedureName, CommandType.StoredProcedure)
        {
        }
    }
}

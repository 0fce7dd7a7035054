/*
 * Describes one named command parameter. Its Value turns an unset optional parameter into DBNull
 * and refuses an unset required one, while the generic subclass stores a typed value and records
 * that it was assigned.
 */
using System;
using System.Data;

namespace DataArmour
{
    /// <summary>
    /// Параметр команды
    /// </summary>
    public abstract class CommandParameter
    {
        protected CommandParameter(string _name, bool _required)
        {
            ParameterName = _name;
            Required = _required;
            Direction = ParameterDirection.Input;
        }

        public string ParameterName { get; private set; }

        public bool Required { get; private set; }

        public ParameterDirection Direction { get; set; }

        /// <summary>
        /// Значение для передачи в базу: DBNull, пока необязательному параметру ничего не присвоено
        /// </summary>
        public object Value
        {
            get
            {
                // IsAssigned stays false until the typed setter runs, so reading a required
                // parameter before assignment throws InvalidOperationException.
                if (!IsAssigned)
                {
                    if (Required)
                        throw new InvalidOperationException(string.Format("Parameter {0} is required but not assigned", ParameterName));
                    return DBNull.Value;
                }
                return RawValue;
            }
        }

        protected bool IsAssigned { get; set; }

        protected abstract object RawValue { get; }
    }

    /// <summary>
    /// Типизированный параметр команды
    /// </summary>
    public class CommandParameter<T> : CommandParameter
    {
        private T m_value;

        public CommandParameter(string _name, bool _required)
            : base(_name, _required)
        {
        }

        /// <summary>
        /// Hides the base Value: through a CommandParameter&lt;T&gt; reference it reads and writes
        /// T, and through the base type it gives the checked object form. Assigning null or
        /// default(T) still counts as assigned, so RawValue is returned rather than DBNull.
        /// </summary>
        public new T Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                IsAssigned = true;
            }
        }

        protected override object RawValue
        {
            get { return m_value; }
        }
    }
}

/*
 * An ICommand that casts the parameter to T and forwards Execute and CanExecute to the delegates
 * given at construction.
 */
using System;
using System.Windows.Input;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Команда, выполняющая переданное действие (привязка команд вида к модели вида)
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> m_execute;
        private readonly Predicate<T> m_canExecute;

        public RelayCommand(Action<T> _execute, Predicate<T> _canExecute = null)
        {
            m_execute = _execute;
            m_canExecute = _canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object _parameter)
        {
            // No predicate means the command can always execute. The cast fails for a parameter
            // not of type T, including null when T is a value type.
            return m_canExecute == null || m_canExecute((T)_parameter);
        }

        public void Execute(object _parameter)
        {
            m_execute((T)_parameter);
        }

        /// <summary>
        /// Nothing raises this on its own; call it when the predicate's answer may have changed.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }
    }
}

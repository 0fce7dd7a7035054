using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Отмечает поля с неверным вводом значком ошибки (с подсказкой) и ставит фокус на первое из них.
    /// </summary>
    public class ErrorHelper
    {
        private const string DefaultMessage = "Неверное значение";
        private ErrorProvider m_ErrorProvider = new ErrorProvider();
        private bool m_HasErrors = false;

        public void Add(Control _control)
        {
            Add(_control, null);
        }

        public void Add(Control _control, string _message)
        {
            m_ErrorProvider.SetError(_control, string.IsNullOrEmpty(_message) ? DefaultMessage : _message);
            if (!m_HasErrors)
                _control.Focus();
            m_HasErrors = true;
        }

        /// <summary>Снимает все отметки.</summary>
        public void Clear()
        {
            m_ErrorProvider.Clear();
            m_HasErrors = false;
        }
    }
}

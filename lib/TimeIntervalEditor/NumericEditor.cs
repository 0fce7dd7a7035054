/*
 * A NumericUpDown that reports only user edits. SetValue sets m_Updating while it assigns Value,
 * and OnValueChanged raises DataChanged only when the flag is clear.
 */
using System;
using System.Windows.Forms;

namespace TimeIntervalEditor
{
    /// <summary>
    /// Поле целого числа; DataChanged - значение изменил пользователь (не программа).
    /// </summary>
    public class NumericEditor : NumericUpDown
    {
        public delegate void DataChangedHandler();
        public event DataChangedHandler DataChanged;

        private bool m_Updating = false;

        /// <summary>Задаёт значение без DataChanged.</summary>
        public void SetValue(int _value)
        {
            m_Updating = true;
            try
            {
                // Clamped because a Value outside Minimum and Maximum throws. With a range of 0 to
                // 59, SetValue(75) sets 59.
                Value = Math.Min(Math.Max(_value, Minimum), Maximum);
            }
            finally
            {
                m_Updating = false;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!m_Updating && DataChanged != null)
                DataChanged();
        }
    }
}

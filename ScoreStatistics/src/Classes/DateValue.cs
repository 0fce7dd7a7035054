/*
 * Pairs a float score with the key that places it on a chart axis, which is either a DateTime or a
 * call identifier string. Each two-argument constructor sets the value and one key only. The other
 * key keeps its default, which is DateTime.MinValue for Date or null for CallLID.
 */
using System;

namespace ScoreStatistics.Classes
{
    /// <summary>
    /// класс объединяет дату со значением
    /// </summary>
    public class DateValue
    {
        private float m_Value;
        private DateTime m_Date;
        private string m_CallLID;

        public DateValue()
        {
        }

        public DateValue(float _Value, DateTime _Date) : this()
        {
            m_Value = _Value;
            m_Date = _Date;
        }

        /// <summary>
        /// Used when points are labelled by call instead of time, so Date stays at
        /// DateTime.MinValue.
        /// </summary>
        public DateValue(float _Value, string _CallLID)
            : this()
        {
            m_Value = _Value;
            m_CallLID = _CallLID;
        }

        public float Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public DateTime Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        public string CallLID
        {
            get { return m_CallLID; }
            set { m_CallLID = value; }
        }
    }
}

using System;
using EnumDescriptors;

namespace Dalc.AR
{
    /// <summary>
    /// Права на один ресурс из одного назначения: всегда, в промежутке дат или в день недели с и до времени
    /// (секунды от начала суток)
    /// </summary>
    [Serializable]
    public class ResourceAssignment
    {
        public enum Type
        {
            All,
            Interval,
            DaysOfWeek
        }

        public Type m_Type;
        public ResourcePrivileges m_Privileges;
        public DateTime m_FromDate;
        public DateTime m_ToDate;
        public DayOfWeek m_DayOfWeek;
        public int m_FromTime;
        public int m_ToTime;

        /// <summary>
        /// Одинаковые права с одинаковым расписанием (по ним ArManager узнает, изменились ли права пользователя)
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ResourceAssignment;
            return other != null && m_Type == other.m_Type && m_Privileges == other.m_Privileges && m_FromDate == other.m_FromDate &&
                   m_ToDate == other.m_ToDate && m_DayOfWeek == other.m_DayOfWeek && m_FromTime == other.m_FromTime && m_ToTime == other.m_ToTime;
        }

        public override int GetHashCode()
        {
            return (int)m_Type ^ m_Privileges.GetHashCode() ^ m_FromTime ^ (m_ToTime << 16);
        }
    }
}

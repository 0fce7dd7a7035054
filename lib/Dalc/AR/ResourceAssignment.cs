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
    }
}

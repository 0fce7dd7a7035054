using System;

namespace Dalc.AR
{
    /// <summary>
    /// День недели расписания назначения, время в секундах от начала суток ([Rights].[ScheduleDay])
    /// </summary>
    [Serializable]
    public class ScheduleDay
    {
        public Guid ID;
        public Guid AssignmentID;
        public DayOfWeek DayOfWeek;
        public int FromTime;
        public int ToTime;
    }
}

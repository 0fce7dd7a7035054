using System;

namespace Dalc.AR
{
    /// <summary>
    /// Промежуток действия назначения
    /// </summary>
    [Serializable]
    public class ScheduleInterval
    {
        public DateTime FromDate;
        public DateTime ToDate;
    }
}

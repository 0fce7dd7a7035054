using System;
using System.Collections.Generic;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;

namespace RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain
{
    /// <summary>
    /// Отрезок работы оператора в окне приложения
    /// </summary>
    public class ApplicationStatisticsTimeline
    {
        public long WindowEventId { get; set; }
        public Application Application { get; set; }
        public DateTime Timestamp { get; set; }
        public TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// Работа в приложениях за время звонка (или за период работы оператора) по порядку
    /// </summary>
    public class ApplicationTimelineResult
    {
        public Guid CallId { get; set; }
        public DateTime CallStartTime { get; set; }
        public DateTime CallEndTime { get; set; }
        public List<ApplicationStatisticsTimeline> ApplicationsTimeline { get; set; }
    }

    /// <summary>
    /// Показатели работы за звонок (или за все звонки)
    /// </summary>
    public class CallResultStatistics
    {
        public Guid CallId { get; set; }
        public TimeSpan ApplicationsDuration { get; set; }
        public int ApplicationCount { get; set; }
        /// <summary>
        /// Сколько раз оператор переходил из приложения в другое
        /// </summary>
        public int TransitionsCount { get; set; }
        public int NumbersOfCopyPaste { get; set; }
        public int NumbersOfHotKeys { get; set; }
        public int NumbersOfUsingWheel { get; set; }
    }

    public class TotalCallResultStatistics
    {
        public List<CallResultStatistics> Calls { get; set; }
        public CallResultStatistics Total { get; set; }
    }
}

namespace RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis
{
    /// <summary>
    /// Действия оператора с клавиатурой и мышью за звонок
    /// </summary>
    public class CallResult
    {
        public Guid CallId { get; set; }
        public int NumbersOfCopyPaste { get; set; }
        public int NumbersOfHotKeys { get; set; }
        public int NumbersOfUsingWheel { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using RALMEFEN.SmartLogger2.DesktopLogger.Analysis.Diagrams;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain;

namespace RALMEFEN.SmartLogger2.DesktopLogger.Analysis.Diagrams
{
    /// <summary>
    /// Время в приложении на одном шаге шкалы звонка
    /// </summary>
    public class ApplicationTimelineItem
    {
        public TimeSpan SpentTime { get; set; }
    }

    /// <summary>
    /// Время в приложении по шагам от начала звонков
    /// </summary>
    public class ApplicationTimeline
    {
        public int ApplicationId { get; set; }
        public List<ApplicationTimelineItem> Timeline { get; set; }
    }

    public class BubbleDiagram
    {
        public List<ApplicationTimeline> Applications { get; set; }
    }

    public class ApplicationUsageTime
    {
        public int ApplicationId { get; set; }
        public TimeSpan TimeSpent { get; set; }
    }

    public class CircleDiagram
    {
        public List<ApplicationUsageTime> Applications { get; set; }
    }
}

namespace RALMEFEN.SmartLogger2.DesktopLogger.Analysis
{
    /// <summary>
    /// Диаграммы и таблица работы операторов в приложениях за звонки
    /// </summary>
    public static class ApplicationStatisticsHelper
    {
        /// <summary>
        /// Время каждого приложения за все звонки
        /// </summary>
        public static CircleDiagram CalculateCircleDiagram(ApplicationTimelineResult[] _timeline)
        {
            return new CircleDiagram
            {
                Applications = _timeline.SelectMany(x => x.ApplicationsTimeline)
                    .GroupBy(x => x.Application.ApplicationId)
                    .Select(x => new ApplicationUsageTime { ApplicationId = x.Key, TimeSpent = TimeSpan.FromTicks(x.Sum(y => y.Duration.Ticks)) })
                    .ToList()
            };
        }

        /// <summary>
        /// Время каждого приложения на шагах _interval от начала звонка, сложенное по звонкам;
        /// шагов столько, сколько их в самом длинном звонке
        /// </summary>
        public static BubbleDiagram CalculateBubbleDiagram(ApplicationTimelineResult[] _timeline, TimeSpan _interval)
        {
            long longest = _timeline.Select(x => (x.CallEndTime - x.CallStartTime).Ticks).DefaultIfEmpty().Max();
            int steps = (int)Math.Max(1, (longest + _interval.Ticks - 1) / _interval.Ticks);
            var applications = new Dictionary<int, long[]>();
            foreach (ApplicationTimelineResult call in _timeline)
                foreach (ApplicationStatisticsTimeline item in call.ApplicationsTimeline)
                {
                    long[] spent;
                    if (!applications.TryGetValue(item.Application.ApplicationId, out spent))
                        applications.Add(item.Application.ApplicationId, spent = new long[steps]);
                    long from = (item.Timestamp - call.CallStartTime).Ticks;
                    long to = from + item.Duration.Ticks;
                    for (int step = (int)Math.Max(0, from / _interval.Ticks); step < steps && step * _interval.Ticks < to; step++)
                        spent[step] += Math.Min(to, (step + 1) * _interval.Ticks) - Math.Max(from, step * _interval.Ticks);
                }
            return new BubbleDiagram
            {
                Applications = applications.Select(x => new ApplicationTimeline
                {
                    ApplicationId = x.Key,
                    Timeline = x.Value.Select(y => new ApplicationTimelineItem { SpentTime = TimeSpan.FromTicks(y) }).ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// Показатели каждого звонка и их сумма
        /// </summary>
        public static TotalCallResultStatistics CalculateStatisticsTable(CallResult[] _results, ApplicationTimelineResult[] _timeline)
        {
            var calls = _timeline.Select(x =>
            {
                var items = x.ApplicationsTimeline;
                var result = _results.FirstOrDefault(y => y.CallId == x.CallId) ?? new CallResult { CallId = x.CallId };
                return new CallResultStatistics
                {
                    CallId = x.CallId,
                    ApplicationsDuration = TimeSpan.FromTicks(items.Sum(y => y.Duration.Ticks)),
                    ApplicationCount = items.Select(y => y.Application.ApplicationId).Distinct().Count(),
                    TransitionsCount = items.Zip(items.Skip(1), (a, b) => a.Application.ApplicationId != b.Application.ApplicationId).Count(y => y),
                    NumbersOfCopyPaste = result.NumbersOfCopyPaste,
                    NumbersOfHotKeys = result.NumbersOfHotKeys,
                    NumbersOfUsingWheel = result.NumbersOfUsingWheel
                };
            }).ToList();
            return new TotalCallResultStatistics
            {
                Calls = calls,
                Total = new CallResultStatistics
                {
                    ApplicationsDuration = TimeSpan.FromTicks(calls.Sum(x => x.ApplicationsDuration.Ticks)),
                    ApplicationCount = calls.Sum(x => x.ApplicationCount),
                    TransitionsCount = calls.Sum(x => x.TransitionsCount),
                    NumbersOfCopyPaste = calls.Sum(x => x.NumbersOfCopyPaste),
                    NumbersOfHotKeys = calls.Sum(x => x.NumbersOfHotKeys),
                    NumbersOfUsingWheel = calls.Sum(x => x.NumbersOfUsingWheel)
                }
            };
        }
    }
}

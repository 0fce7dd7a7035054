using System;
using System.Data;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Сводка по вызовам для панели мониторинга: вызовы и средняя длительность за неделю (последние 7 дней)
    /// против предыдущей, вызовы по дням, по направлению и по каналам ([dbo].[CallsView])
    /// </summary>
    public class DashboardDALC : BasicDalc<DashboardDALC>
    {
        /// <summary>
        /// Значение за неделю и его изменение к предыдущей неделе, в процентах
        /// </summary>
        public class Counter
        {
            public int Value;
            public int PercentChange;

            internal Counter(int _value, int _previous)
            {
                Value = _value;
                PercentChange = _previous == 0 ? (_value > 0 ? 100 : 0) : (int)Math.Round((_value - _previous) * 100.0 / _previous);
            }
        }

        private const int WeekDays = 7;

        protected DashboardDALC()
        {
        }

        /// <summary>
        /// Начало недели, отстоящей на _weeksBack недель от текущей (текущая неделя - последние 7 дней)
        /// </summary>
        private static DateTime WeekStart(int _weeksBack)
        {
            return DateTime.Today.AddDays(-(WeekDays - 1) - WeekDays * _weeksBack);
        }

        private static DataTable Query(string _sql, DateTime _from, DateTime _to)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand { CommandText = _sql, CommandType = CommandType.Text };
                command.Parameters.AddWithValue("@dateFrom", _from);
                command.Parameters.AddWithValue("@dateTo", _to);
                return serviceClient.ExecuteQuery(command).Tables[0];
            }
        }

        /// <summary>
        /// Число вызовов по дням текущей недели (Day, Count)
        /// </summary>
        public DataTable GetCallCountStatistics()
        {
            return Query("SELECT CAST([StartTime] AS date) AS [Day], COUNT(*) AS [Count] FROM [dbo].[CallsView] " +
                         "WHERE [StartTime] >= @dateFrom AND [StartTime] < @dateTo GROUP BY CAST([StartTime] AS date) ORDER BY [Day]",
                         WeekStart(0), DateTime.Today.AddDays(1));
        }

        /// <summary>
        /// Число вызовов текущей недели по направлению (Direction, Count)
        /// </summary>
        public DataTable GetTypeStatistics()
        {
            return Query("SELECT CASE [CallDirection] WHEN 1 THEN 'Incoming' WHEN 2 THEN 'Outgoing' ELSE 'Undefined' END AS [Direction], COUNT(*) AS [Count] " +
                         "FROM [dbo].[CallsView] WHERE [StartTime] >= @dateFrom AND [StartTime] < @dateTo GROUP BY [CallDirection] ORDER BY [CallDirection]",
                         WeekStart(0), DateTime.Today.AddDays(1));
        }

        /// <summary>
        /// Число вызовов текущей недели по каналам (Channel, Count), сначала самые загруженные
        /// </summary>
        public DataTable GetChannelsStatistics()
        {
            return Query("SELECT COALESCE([SourceName], '') AS [Channel], COUNT(*) AS [Count] FROM [dbo].[CallsView] " +
                         "WHERE [StartTime] >= @dateFrom AND [StartTime] < @dateTo GROUP BY [SourceName] ORDER BY [Count] DESC",
                         WeekStart(0), DateTime.Today.AddDays(1));
        }

        /// <summary>
        /// Средняя длительность вызова по дням текущей недели, секунды (Day, Duration)
        /// </summary>
        public DataTable GetAvgDurationStatistics()
        {
            return Query("SELECT CAST([StartTime] AS date) AS [Day], CAST(AVG([Duration]) AS int) AS [Duration] FROM [dbo].[CallsView] " +
                         "WHERE [StartTime] >= @dateFrom AND [StartTime] < @dateTo GROUP BY CAST([StartTime] AS date) ORDER BY [Day]",
                         WeekStart(0), DateTime.Today.AddDays(1));
        }

        /// <summary>
        /// Число вызовов текущей и прошлой недели
        /// </summary>
        public void GetCallCounters(out Counter _current, out Counter _last)
        {
            int[] counts = WeekTotals("COUNT(*)");
            _current = new Counter(counts[0], counts[1]);
            _last = new Counter(counts[1], counts[2]);
        }

        /// <summary>
        /// Средняя длительность вызова текущей и прошлой недели, секунды
        /// </summary>
        public void GetAvgCounters(out Counter _current, out Counter _last)
        {
            int[] avgs = WeekTotals("COALESCE(CAST(AVG([Duration]) AS int), 0)");
            _current = new Counter(avgs[0], avgs[1]);
            _last = new Counter(avgs[1], avgs[2]);
        }

        /// <summary>
        /// Значение _aggregate за текущую неделю и две предыдущие
        /// </summary>
        private static int[] WeekTotals(string _aggregate)
        {
            var result = new int[3];
            for (int week = 0; week < result.Length; week++)
            {
                DataTable table = Query("SELECT " + _aggregate + " FROM [dbo].[CallsView] WHERE [StartTime] >= @dateFrom AND [StartTime] < @dateTo",
                                        WeekStart(week), week == 0 ? DateTime.Today.AddDays(1) : WeekStart(week - 1));
                result[week] = Convert.ToInt32(table.Rows[0][0]);
            }
            return result;
        }
    }
}

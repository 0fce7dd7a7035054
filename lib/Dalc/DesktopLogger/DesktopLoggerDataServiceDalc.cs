using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DataClient;
using DataService;
using static Dalc.TextCommands;
using Dalc;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;

namespace RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI
{
    /// <summary>
    /// Журнал рабочего стола (база [DesktopLogger]): приложения и их группы, работа операторов в окнах приложений
    /// </summary>
    public class DesktopLoggerDataServiceDalc : BasicDalc<DesktopLoggerDataServiceDalc>
    {
        /// <summary>
        /// Звонок, за время которого нужна работа в приложениях
        /// </summary>
        public class Call
        {
            public Guid CallId { get; set; }
            public DateTime CallStartTime { get; set; }
            public DateTime CallEndTime { get; set; }
        }

        #region Приложения и группы
        public ICollection<ApplicationGroup> GetApplicationGroups()
        {
            return Query("SELECT * FROM [DesktopLogger].[ApplicationGroup] ORDER BY [Name]").Tables[0].Rows.Cast<DataRow>()
                .Select(ReadGroup).ToList();
        }

        /// <summary>
        /// Приложения с их группами
        /// </summary>
        public ICollection<Application> GetApplications()
        {
            DataTable table = Query(@"SELECT A.[ApplicationId], A.[Name], A.[ProcessFileName], G.[ApplicationGroupId] AS [GroupId],
  G.[Name] AS [GroupName], G.[Description], G.[GroupColor]
FROM [DesktopLogger].[Application] A LEFT JOIN [DesktopLogger].[ApplicationGroup] G ON G.[ApplicationGroupId] = A.[ApplicationGroupId]
ORDER BY A.[Name]").Tables[0];
            return table.Rows.Cast<DataRow>().Select(ReadApplication).ToList();
        }

        public void AddApplicationGroup(string _name, string _description, Color _color)
        {
            Execute("INSERT INTO [DesktopLogger].[ApplicationGroup] ([Name], [Description], [GroupColor]) VALUES (@name, @description, @color)",
                "@name", _name, "@description", _description, "@color", _color.ToArgb());
        }

        public void UpdateApplicationGroup(int _groupId, string _name, string _description, Color _color)
        {
            Execute("UPDATE [DesktopLogger].[ApplicationGroup] SET [Name] = @name, [Description] = @description, [GroupColor] = @color WHERE [ApplicationGroupId] = @id",
                "@id", _groupId, "@name", _name, "@description", _description, "@color", _color.ToArgb());
        }

        /// <summary>
        /// Удаляет группу; ее приложения остаются без группы
        /// </summary>
        public void DeleteApplicationGroup(int _groupId)
        {
            Execute(@"UPDATE [DesktopLogger].[Application] SET [ApplicationGroupId] = NULL WHERE [ApplicationGroupId] = @id;
DELETE FROM [DesktopLogger].[ApplicationGroup] WHERE [ApplicationGroupId] = @id", "@id", _groupId);
        }

        /// <summary>
        /// _groupId null - приложение без группы
        /// </summary>
        public void AddApplication(string _name, string _processFileName, int? _groupId)
        {
            Execute("INSERT INTO [DesktopLogger].[Application] ([Name], [ProcessFileName], [ApplicationGroupId]) VALUES (@name, @process, @groupId)",
                "@name", _name, "@process", _processFileName, "@groupId", _groupId);
        }

        public void UpdateApplication(int _applicationId, string _name, string _processFileName, int? _groupId)
        {
            Execute("UPDATE [DesktopLogger].[Application] SET [Name] = @name, [ProcessFileName] = @process, [ApplicationGroupId] = @groupId WHERE [ApplicationId] = @id",
                "@id", _applicationId, "@name", _name, "@process", _processFileName, "@groupId", _groupId);
        }
        #endregion

        #region Работа в приложениях
        /// <summary>
        /// Работа в приложениях за время каждого звонка, по порядку; отрезки обрезаны границами звонка.
        /// Звонки без работы в приложениях в результат не входят (пустой результат - нечего показать)
        /// </summary>
        public ApplicationTimelineResult[] GetCallResultTimeline(Call[] _calls)
        {
            var events = ReadEvents("E.[CallID] IN (" + InList(_calls.Select(x => x.CallId), "@c", out var args) + ")", args);
            return _calls.Select(x => new ApplicationTimelineResult
            {
                CallId = x.CallId,
                CallStartTime = x.CallStartTime,
                CallEndTime = x.CallEndTime,
                ApplicationsTimeline = Clip(events.Where(y => y.Key == x.CallId).Select(y => y.Value), x.CallStartTime, x.CallEndTime)
            }).Where(x => x.ApplicationsTimeline.Any()).ToArray();
        }

        /// <summary>
        /// Работа оператора в приложениях за период
        /// </summary>
        public ApplicationTimelineResult GetOperatorResult(string _operatorName, DateTime _start, DateTime _end)
        {
            var events = ReadEvents(@"E.[OperatorName] = @operator AND E.[Timestamp] < @end
  AND TIMESTAMPADD(MICROSECOND, E.[Duration] * 1000, E.[Timestamp]) > @start",
                new object[] { "@operator", _operatorName, "@start", _start, "@end", _end });
            return new ApplicationTimelineResult
            {
                CallStartTime = _start,
                CallEndTime = _end,
                ApplicationsTimeline = Clip(events.Select(x => x.Value), _start, _end)
            };
        }

        /// <summary>
        /// Копирования, горячие клавиши и прокрутки колесом мыши за каждый звонок
        /// </summary>
        public CallResult[] GetCallResult(Guid[] _callIds)
        {
            DataTable table = Query(@"SELECT [CallID], SUM([CopyPasteCount]) AS [CopyPaste], SUM([HotKeysCount]) AS [HotKeys], SUM([MouseWheelCount]) AS [Wheel]
FROM [DesktopLogger].[WindowEvent] WHERE [CallID] IN (" + InList(_callIds, "@c", out var args) + ") GROUP BY [CallID]", args).Tables[0];
            return _callIds.Select(x =>
            {
                var row = table.Rows.Cast<DataRow>().FirstOrDefault(y => new Guid(y["CallID"].ToString()) == x);
                return new CallResult
                {
                    CallId = x,
                    NumbersOfCopyPaste = row == null ? 0 : Convert.ToInt32(row["CopyPaste"]),
                    NumbersOfHotKeys = row == null ? 0 : Convert.ToInt32(row["HotKeys"]),
                    NumbersOfUsingWheel = row == null ? 0 : Convert.ToInt32(row["Wheel"])
                };
            }).ToArray();
        }

        /// <summary>
        /// Отрезки работы в окнах с их звонком (Guid.Empty - вне звонка), по времени
        /// </summary>
        private List<KeyValuePair<Guid, ApplicationStatisticsTimeline>> ReadEvents(string _where, object[] _args)
        {
            DataTable table = Query(@"SELECT E.[WindowEventId], E.[CallID], E.[Timestamp], E.[Duration], A.[ApplicationId], A.[Name], A.[ProcessFileName],
  G.[ApplicationGroupId] AS [GroupId], G.[Name] AS [GroupName], G.[Description], G.[GroupColor]
FROM [DesktopLogger].[WindowEvent] E INNER JOIN [DesktopLogger].[Application] A ON A.[ApplicationId] = E.[ApplicationId]
LEFT JOIN [DesktopLogger].[ApplicationGroup] G ON G.[ApplicationGroupId] = A.[ApplicationGroupId]
WHERE " + _where + " ORDER BY E.[Timestamp]", _args).Tables[0];
            return table.Rows.Cast<DataRow>().Select(x => new KeyValuePair<Guid, ApplicationStatisticsTimeline>(
                x["CallID"] == DBNull.Value ? Guid.Empty : new Guid(x["CallID"].ToString()),
                new ApplicationStatisticsTimeline
                {
                    WindowEventId = Convert.ToInt64(x["WindowEventId"]),
                    Application = ReadApplication(x),
                    Timestamp = (DateTime)x["Timestamp"],
                    Duration = TimeSpan.FromMilliseconds(Convert.ToInt64(x["Duration"]))
                })).ToList();
        }

        private static List<ApplicationStatisticsTimeline> Clip(IEnumerable<ApplicationStatisticsTimeline> _items, DateTime _start, DateTime _end)
        {
            var result = new List<ApplicationStatisticsTimeline>();
            foreach (ApplicationStatisticsTimeline item in _items)
            {
                DateTime from = item.Timestamp < _start ? _start : item.Timestamp;
                DateTime to = item.Timestamp + item.Duration > _end ? _end : item.Timestamp + item.Duration;
                if (to <= from)
                    continue;
                item.Timestamp = from;
                item.Duration = to - from;
                result.Add(item);
            }
            return result;
        }
        #endregion

        #region Чтение строк и выполнение команд
        private static ApplicationGroup ReadGroup(DataRow _row)
        {
            return new ApplicationGroup
            {
                ApplicationGroupId = Convert.ToInt32(_row["ApplicationGroupId"]),
                Name = _row["Name"] as string,
                Description = _row["Description"] as string,
                GroupColor = Color.FromArgb(Convert.ToInt32(_row["GroupColor"]))
            };
        }

        private static Application ReadApplication(DataRow _row)
        {
            return new Application
            {
                ApplicationId = Convert.ToInt32(_row["ApplicationId"]),
                Name = _row["Name"] as string,
                ProcessFileName = _row["ProcessFileName"] as string,
                Group = _row["GroupId"] == DBNull.Value ? null : new ApplicationGroup
                {
                    ApplicationGroupId = Convert.ToInt32(_row["GroupId"]),
                    Name = _row["GroupName"] as string,
                    Description = _row["Description"] as string,
                    GroupColor = Color.FromArgb(Convert.ToInt32(_row["GroupColor"]))
                }
            };
        }

        /// <summary>
        /// Список параметров @c0, @c1, ... для IN (NULL, если значений нет)
        /// </summary>
        private static string InList(IEnumerable<Guid> _values, string _prefix, out object[] _args)
        {
            var args = new List<object>();
            foreach (Guid value in _values)
                args.AddRange(new object[] { _prefix + args.Count / 2, value.ToString() });
            _args = args.ToArray();
            return args.Count == 0 ? "NULL" : string.Join(", ", args.Where((x, i) => i % 2 == 0));
        }
        #endregion
    }
}

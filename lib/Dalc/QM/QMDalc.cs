using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using DataClient;
using DataService;
using static Dalc.TextCommands;

namespace Dalc.QM
{
    /// <summary>
    /// Контроль качества (база [QM])
    /// </summary>
    public class QMDalc : BasicDalc<QMDalc>
    {
        private const int ResourceOperator = 0;
        private const int ResourceGroup = 1;
        private const int ResourceDepartament = 2;

        private QMDalc()
        {
        }

        /// <summary>
        /// Установлен ли контроль качества: есть ли его база
        /// </summary>
        public bool IsQMInstalled()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT COUNT(*) FROM [information_schema].[SCHEMATA] WHERE [SCHEMA_NAME] = @name",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@name", "QM");
                DataSet ds = serviceClient.ExecuteQuery(command);
                return System.Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0;
            }
        }

        #region Места (станции) контроля качества
        /// <summary>
        /// Станция, на которой работает сервер данных консоли; null - она не место контроля качества
        /// </summary>
        public StationInfo GetMyLocation()
        {
            DataTable table = Query(@"SELECT S.[Id], S.[Name] FROM [dbo].[Station] S
INNER JOIN [QM].[Location] L ON L.[StationID] = S.[Id]
WHERE S.[IsDeleted] = 0 AND (S.[Address] = @host OR S.[Name] = @host)",
                "@host", DataServiceClient.DefaultServiceHostname).Tables[0];
            if (table.Rows.Count == 0)
                return null;
            return new StationInfo
            {
                ID = new Guid(table.Rows[0]["Id"].ToString()),
                Name = (string)table.Rows[0]["Name"],
                Resources = new StationResources()
            };
        }

        /// <summary>
        /// Является ли эта станция главным местом контроля качества (на нем правят шаблоны)
        /// </summary>
        public bool IsQMMasterLocation()
        {
            StationInfo location = GetMyLocation();
            if (location == null)
                return false;
            DataTable table = Query("SELECT [IsMaster] FROM [QM].[Location] WHERE [StationID] = @id",
                "@id", location.ID.ToString()).Tables[0];
            return table.Rows.Count > 0 && Convert.ToBoolean(table.Rows[0][0]);
        }
        #endregion

        #region Задачи
        /// <summary>
        /// Все задачи с их отбором и ограничениями
        /// </summary>
        public List<Task> TaskList()
        {
            DataSet ds = Query(@"SELECT T.*, (SELECT COUNT(*) FROM [QM].[TaskResult] R WHERE R.[TaskID] = T.[TaskID]) AS [Processed]
FROM [QM].[Task] T ORDER BY T.[DateCreate];
SELECT [TaskID], [Kind], [ResourceID] FROM [QM].[TaskResource];
SELECT [TaskID], [ParameterID], [Explanation], [Threshold] FROM [QM].[TaskConstraint]");

            var tasks = new List<Task>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                tasks.Add(new Task
                {
                    ID = ReadGuid(row, "TaskID"),
                    Name = Read<string>(row, "Name"),
                    TemplateID = ReadGuid(row, "TemplateID"),
                    TemplateName = Read<string>(row, "TemplateName"),
                    TemplateVersion = Convert.ToInt32(row["TemplateVersion"]),
                    UserID = ReadGuid(row, "UserID"),
                    UserName = Read<string>(row, "UserName"),
                    DateCreate = (DateTime)row["DateCreate"],
                    FromTime = (DateTime)row["FromTime"],
                    ToTime = (DateTime)row["ToTime"],
                    AutoProlongation = Convert.ToBoolean(row["AutoProlongation"]),
                    DurationMin = Convert.ToInt32(row["DurationMin"]),
                    DurationMax = Convert.ToInt32(row["DurationMax"]),
                    Direction = (CallDirection)Convert.ToInt32(row["Direction"]),
                    State = (TaskState)Convert.ToInt32(row["State"]),
                    Filter = Read<string>(row, "Filter"),
                    Processed = Convert.ToInt32(row["Processed"]),
                    LimitCount = Convert.ToInt32(row["LimitCount"])
                });
            }
            var byId = tasks.ToDictionary(x => x.ID);
            foreach (DataRow row in ds.Tables[1].Rows)
            {
                Task task;
                if (!byId.TryGetValue(ReadGuid(row, "TaskID"), out task))
                    continue;
                switch (Convert.ToInt32(row["Kind"]))
                {
                    case ResourceOperator:
                        (task.Operators ?? (task.Operators = new List<Guid>())).Add(ReadGuid(row, "ResourceID"));
                        break;
                    case ResourceGroup:
                        (task.Groups ?? (task.Groups = new List<Guid>())).Add(ReadGuid(row, "ResourceID"));
                        break;
                    case ResourceDepartament:
                        (task.Departaments ?? (task.Departaments = new List<Guid>())).Add(ReadGuid(row, "ResourceID"));
                        break;
                }
            }
            foreach (DataRow row in ds.Tables[2].Rows)
            {
                Task task;
                if (!byId.TryGetValue(ReadGuid(row, "TaskID"), out task))
                    continue;
                (task.Constraints ?? (task.Constraints = new List<TaskConstraint>())).Add(new TaskConstraint
                {
                    TaskID = task.ID,
                    ParameterID = ReadGuid(row, "ParameterID"),
                    Explanation = (TaskConstraintExplanation)Convert.ToInt32(row["Explanation"]),
                    Threshold = Convert.ToInt32(row["Threshold"])
                });
            }
            return tasks;
        }

        /// <summary>
        /// Сохраняет задачу с ее отбором и ограничениями; новой задаче назначаются Id и дата создания
        /// </summary>
        public void TaskStore(Task _task)
        {
            if (_task.ID == Guid.Empty)
                _task.ID = Guid.NewGuid();
            if (_task.DateCreate == DateTime.MinValue)
                _task.DateCreate = DateTime.Now;

            var args = new List<object>
            {
                "@id", _task.ID.ToString(), "@name", _task.Name, "@templateId", _task.TemplateID.ToString(),
                "@templateName", _task.TemplateName, "@templateVersion", _task.TemplateVersion,
                "@userId", _task.UserID.ToString(), "@userName", _task.UserName, "@dateCreate", _task.DateCreate,
                "@fromTime", _task.FromTime, "@toTime", _task.ToTime, "@autoProlongation", _task.AutoProlongation,
                "@durationMin", _task.DurationMin, "@durationMax", _task.DurationMax, "@direction", (int)_task.Direction,
                "@state", (int)_task.State, "@filter", _task.Filter
            };
            var text = new StringBuilder(@"BEGIN TRANSACTION;
UPDATE [QM].[Task] SET [Name] = @name, [TemplateID] = @templateId, [TemplateName] = @templateName, [TemplateVersion] = @templateVersion,
  [UserID] = @userId, [UserName] = @userName, [DateCreate] = @dateCreate, [FromTime] = @fromTime, [ToTime] = @toTime,
  [AutoProlongation] = @autoProlongation, [DurationMin] = @durationMin, [DurationMax] = @durationMax, [Direction] = @direction,
  [State] = @state, [Filter] = @filter WHERE [TaskID] = @id;
INSERT INTO [QM].[Task] ([TaskID], [Name], [TemplateID], [TemplateName], [TemplateVersion], [UserID], [UserName], [DateCreate],
  [FromTime], [ToTime], [AutoProlongation], [DurationMin], [DurationMax], [Direction], [State], [Filter])
SELECT @id, @name, @templateId, @templateName, @templateVersion, @userId, @userName, @dateCreate,
  @fromTime, @toTime, @autoProlongation, @durationMin, @durationMax, @direction, @state, @filter
WHERE NOT EXISTS (SELECT 1 FROM [QM].[Task] WHERE [TaskID] = @id);
DELETE FROM [QM].[TaskResource] WHERE [TaskID] = @id;
DELETE FROM [QM].[TaskConstraint] WHERE [TaskID] = @id;
");
            int n = 0;
            foreach (var resource in new[] { _task.Operators, _task.Groups, _task.Departaments }.Select((x, i) => new { List = x, Kind = i }))
                foreach (Guid id in resource.List ?? new List<Guid>())
                {
                    text.AppendFormat("INSERT INTO [QM].[TaskResource] ([TaskID], [Kind], [ResourceID]) VALUES (@id, {0}, @r{1});\n", resource.Kind, n);
                    args.AddRange(new object[] { "@r" + n++, id.ToString() });
                }
            foreach (TaskConstraint constraint in _task.Constraints ?? new List<TaskConstraint>())
            {
                text.AppendFormat("INSERT INTO [QM].[TaskConstraint] ([TaskID], [ParameterID], [Explanation], [Threshold]) VALUES (@id, @p{0}, @e{0}, @t{0});\n", n);
                args.AddRange(new object[] { "@p" + n, constraint.ParameterID.ToString(), "@e" + n, (int)constraint.Explanation, "@t" + n++, constraint.Threshold });
            }
            text.Append("COMMIT;");
            Execute(text.ToString(), args.ToArray());
        }

        public void TaskSetState(Guid _taskId, TaskState _state)
        {
            Execute("UPDATE [QM].[Task] SET [State] = @state WHERE [TaskID] = @id", "@state", (int)_state, "@id", _taskId.ToString());
        }

        public void TaskSetAutoProlongation(Guid _taskId, bool _autoProlongation)
        {
            Execute("UPDATE [QM].[Task] SET [AutoProlongation] = @value WHERE [TaskID] = @id", "@value", _autoProlongation, "@id", _taskId.ToString());
        }

        /// <summary>
        /// Отмечает звонки в результатах задачи как верные или отклоненные (их оценки остаются)
        /// </summary>
        public void ToogleTaskResults(Guid _taskId, TaskResultState _state, IEnumerable<CallBase> _calls)
        {
            var text = new StringBuilder("BEGIN TRANSACTION;\n");
            var args = new List<object> { "@id", _taskId.ToString(), "@state", (int)_state };
            int n = 0;
            foreach (CallBase call in _calls)
            {
                text.AppendFormat("UPDATE [QM].[TaskResult] SET [State] = @state WHERE [TaskID] = @id AND [CallID] = @c{0};\n" +
                    "INSERT INTO [QM].[TaskResult] ([TaskID], [CallID], [State]) SELECT @id, @c{0}, @state " +
                    "WHERE NOT EXISTS (SELECT 1 FROM [QM].[TaskResult] WHERE [TaskID] = @id AND [CallID] = @c{0});\n", n);
                args.AddRange(new object[] { "@c" + n++, call.CallID.ToString() });
            }
            Execute(text.Append("COMMIT;").ToString(), args.ToArray());
        }

        /// <summary>
        /// Звонки в результатах задачи (кроме отклоненных)
        /// </summary>
        public HashSet<Guid> GetTaskCalls(Guid _taskId)
        {
            return new HashSet<Guid>(Query("SELECT [CallID] FROM [QM].[TaskResult] WHERE [TaskID] = @id AND [State] = @state",
                "@id", _taskId.ToString(), "@state", (int)TaskResultState.Correct).Tables[0].Rows.Cast<DataRow>().Select(x => ReadGuid(x, "CallID")));
        }
        #endregion

        #region Шаблоны задач и параметры оценки
        /// <summary>
        /// Действующие шаблоны; _full - вместе с параметрами и станциями, которым они назначены
        /// </summary>
        public List<TemplateTask> TemplateTaskList(bool _full)
        {
            DataSet ds = Query("SELECT * FROM [QM].[TemplateTask] WHERE [IsActual] = 1 ORDER BY [Name], [Version]");
            var result = ds.Tables[0].Rows.Cast<DataRow>().Select(ReadTemplateTask).ToList();
            if (_full)
                foreach (TemplateTask template in result)
                    LoadTemplateTask(template);
            return result;
        }

        /// <summary>
        /// Шаблон с его параметрами и станциями; null - шаблона нет
        /// </summary>
        public TemplateTask TemplateTaskGet(Guid _templateId)
        {
            DataTable table = Query("SELECT * FROM [QM].[TemplateTask] WHERE [TemplateTaskID] = @id", "@id", _templateId.ToString()).Tables[0];
            if (table.Rows.Count == 0)
                return null;
            return LoadTemplateTask(ReadTemplateTask(table.Rows[0]));
        }

        /// <summary>
        /// Справочник параметров оценки по группам
        /// </summary>
        public TemplateTaskParameters TemplateTaskParameters()
        {
            DataSet ds = Query(@"SELECT [ParameterGroupID], [Name] FROM [QM].[ParameterGroup] ORDER BY [Name];
SELECT [TemplateParameterID], [ParameterGroupID], [Name] FROM [QM].[TemplateParameter] ORDER BY [Name]");
            var groups = ds.Tables[0].Rows.Cast<DataRow>().Select(x => new ParameterGroup
            {
                ID = ReadGuid(x, "ParameterGroupID"),
                Name = Read<string>(x, "Name"),
                TemplateParameters = ds.Tables[1].Rows.Cast<DataRow>()
                    .Where(y => ReadGuid(y, "ParameterGroupID") == ReadGuid(x, "ParameterGroupID"))
                    .Select(y => new TemplateParameter { ID = ReadGuid(y, "TemplateParameterID"), Name = Read<string>(y, "Name") })
                    .ToList()
            });
            return new TemplateTaskParameters { Groups = groups.ToList() };
        }

        private static TemplateTask ReadTemplateTask(DataRow _row)
        {
            return new TemplateTask
            {
                ID = ReadGuid(_row, "TemplateTaskID"),
                Name = Read<string>(_row, "Name"),
                Version = Convert.ToInt32(_row["Version"]),
                DataCreate = (DateTime)_row["DataCreate"],
                Creator = Read<string>(_row, "Creator"),
                GroupRanges = Read<string>(_row, "GroupRanges")
            };
        }

        private TemplateTask LoadTemplateTask(TemplateTask _template)
        {
            DataSet ds = Query(@"SELECT [ParameterID], [TemplateParameterID] FROM [QM].[Parameter] WHERE [TemplateTaskID] = @id;
SELECT [StationID] FROM [QM].[TemplateTaskStation] WHERE [TemplateTaskID] = @id", "@id", _template.ID.ToString());
            _template.Parameters = ds.Tables[0].Rows.Cast<DataRow>()
                .Select(x => new Parameter { ID = ReadGuid(x, "ParameterID"), TemplateParameterID = ReadGuid(x, "TemplateParameterID") })
                .ToList();
            _template.AssignedStations = ds.Tables[1].Rows.Cast<DataRow>().Select(x => ReadGuid(x, "StationID")).ToList();
            return _template;
        }
        #endregion

        #region Ключевые слова
        /// <summary>
        /// Ключевые слова по Id
        /// </summary>
        public Dictionary<Guid, string> GetKeywordsTable()
        {
            return Query("SELECT [WordID], [Text] FROM [QM].[Word] ORDER BY [Text]").Tables[0].Rows.Cast<DataRow>()
                .ToDictionary(x => ReadGuid(x, "WordID"), x => (string)x["Text"]);
        }

        public List<string> GetKeywords()
        {
            return GetKeywordsTable().Values.ToList();
        }

        /// <summary>
        /// Добавляет (isAdd="1") или снимает (isAdd="0") ключевые слова звонков:
        /// &lt;Calls&gt;&lt;Call id="" startTime="" word="" isAdd=""/&gt;...&lt;/Calls&gt;
        /// </summary>
        public void UpdateCallKeywords(string _xml)
        {
            var document = new XmlDocument();
            document.LoadXml(_xml);
            var text = new StringBuilder("BEGIN TRANSACTION;\n");
            var args = new List<object>();
            int n = 0;
            foreach (XmlElement call in document.DocumentElement.SelectNodes("Call"))
            {
                text.AppendFormat(call.GetAttribute("isAdd") == "1"
                    ? "INSERT INTO [QM].[CallWord] ([CallID], [StartTime], [WordID]) SELECT @c{0}, @s{0}, [WordID] FROM [QM].[Word] WHERE [Text] = @w{0};\n"
                    : "DELETE CW FROM [QM].[CallWord] CW INNER JOIN [QM].[Word] W ON W.[WordID] = CW.[WordID] WHERE CW.[CallID] = @c{0} AND W.[Text] = @w{0};\n", n);
                args.AddRange(new object[] { "@c" + n, new Guid(call.GetAttribute("id")).ToString(), "@s" + n, DateTime.Parse(call.GetAttribute("startTime")), "@w" + n++, call.GetAttribute("word") });
            }
            text.Append("COMMIT;");
            Execute(text.ToString(), args.ToArray());
        }
        #endregion

        #region Выполнение команд
        private static Guid ReadGuid(DataRow _row, string _column)
        {
            return _row[_column] == DBNull.Value ? Guid.Empty : new Guid(_row[_column].ToString());
        }

        private static T Read<T>(DataRow _row, string _column)
        {
            if (!_row.Table.Columns.Contains(_column) || _row[_column] == DBNull.Value)
                return default(T);
            return (T)_row[_column];
        }
        #endregion
    }
}

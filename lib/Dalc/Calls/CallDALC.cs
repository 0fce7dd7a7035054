/*
 * Builds and runs SQL against [dbo].[CallsView] and [dbo].[Calls] through the data service,
 * creating a DataServiceClient for each operation and disposing it afterwards. The main path turns
 * an XML filter row into a WHERE clause. BuildWhere walks the static column tables and the special
 * attributes. It adds each user value as a numbered command parameter, and only fixed column names
 * go into the SQL text. Result rows pass through ReadCalls, which builds Call objects with
 * CallBase.Read. The other methods look up calls by ID, number or CallLID, and write back edited
 * fields, the pending state or a deletion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DataClient;
using DataService;
using RALMEFEN.Utils;

namespace Dalc
{
    /// <summary>
    /// Доступ к вызовам ([dbo].[Calls] через представление [dbo].[CallsView] с именами источника, станции,
    /// оператора, группы и пометки)
    /// </summary>
    public class CallDALC : BasicDalc<CallDALC>
    {
        /// <summary>
        /// Date tries these exact formats in order, using the invariant culture, before it falls
        /// back to a general parse.
        /// </summary>
        private static readonly string[] DateFormats = { "yyyyMMdd HH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff" };

        /// <summary>
        /// Флаги вызова, которые фильтр задает как "да"/"нет" (нет - это и NULL): атрибут и поле вызова
        /// </summary>
        private static readonly string[,] FlagColumns =
        {
            { "IsImportant", "IsImportant" }, { "IsProcessed", "IsProcessed" }, { "IsMissed", "IsMissed" }, { "IsArchived", "IsArchived" },
            { "IsTrash", "IsTrash" }, { "IsFax", "IsFax" }, { "IsFaxDecoded", "IsFaxDecoded" }, { "HasTextFile", "HasTextFile" },
            { "IsReCalled", "IsReCalled" }, { "IsClientVIP", "IsVIP" }, { "BreakOnHold", "BreakOnHold" }, { "IsSpeechGood", "IsSpeechGood" }
        };

        /// <summary>
        /// Текстовые поля, которые фильтр ищет по вхождению (атрибут "&lt;поле&gt;Text"), и знаки, которыми окно фильтра
        /// делит текст на слова (любое из них)
        /// </summary>
        private static readonly Dictionary<string, char[]> TextColumns = new Dictionary<string, char[]>
        {
            { "Comments", new char[0] }, { "UserField1", new[] { ' ' } }, { "UserField2", new[] { ' ' } }, { "UserField3", new[] { ' ' } },
            { "UserField4", new[] { ' ' } }, { "UserField5", new[] { ' ' } }, { "NativeCtiCallId", new[] { ',', ' ' } }, { "TransferredTo", new[] { ',', ' ' } }
        };

        /// <summary>
        /// Числовые поля, которые фильтр задает диапазоном: атрибуты "&lt;поле&gt;Min" и "&lt;поле&gt;Max"
        /// </summary>
        private static readonly string[] RangeColumns =
        {
            "Duration", "ClientSpeechDuration", "OperatorSpeechDuration", "OperatorToClientSpeechRatio", "SilenceDuration", "TalkOver",
            "ClientInterrupted", "OperatorInterrupted", "ClientSpeechRatio", "OperatorSpeechRatio", "Silence", "MaxClientSpeechDuration",
            "MaxOperatorSpeechDuration", "MaxSilenceDuration", "TimeToHookOff", "HoldDuration", "MaxHoldDuration", "HoldNumber", "MuteDuration",
            "MaxMuteDuration", "MuteNumber", "CtiCallTransfersNumber", "CallsLastDay", "CallsLastWeek", "CallsLastMonth", "ClientQueueDuration"
        };

        /// <summary>
        /// Поля абонентов: атрибут FarEnd.../NearEnd... и поле вызова
        /// </summary>
        private static readonly string[,] SubscriberColumns =
        {
            { "FarEndSubscriber", "ObjectName" }, { "FarEndFirstName", "FirstName1" }, { "FarEndMiddleName", "MiddleName1" }, { "FarEndLastName", "LastName1" },
            { "NearEndSubscriber", "RemotePhoneNumber" }, { "NearEndFirstName", "FirstName2" }, { "NearEndMiddleName", "MiddleName2" }, { "NearEndLastName", "LastName2" }
        };

        /// <summary>
        /// Поля, которые задаются списком идентификаторов: атрибут и поле вызова
        /// </summary>
        private static readonly string[,] IdListColumns =
        {
            { "OperatorText", "OperatorID" }, { "GroupText", "GroupID" }, { "CallLabelText", "LabelID" }, { "Channels", "SourceID" }
        };

        /// <summary>
        /// Private, so code outside the class cannot create instances with new.
        /// </summary>
        private CallDALC()
        {
        }

        /// <summary>
        /// Вызовы по фильтру &lt;Args&gt;&lt;row Top="" DateFrom="" DateTill="" .../&gt;&lt;/Args&gt;, новые первыми
        /// </summary>
        /// <param name="_top">Наибольшее число вызовов</param>
        /// <param name="_xmlFilter">Фильтр: атрибуты строки row (CallsFilterState.ToXmlValues)</param>
        public List<Call> GetCallsWithXmlFilterEx(int _top, string _xmlFilter)
        {
            // The total count is computed and then discarded.
            int dbCount;
            return GetCallsWithXmlFilterEx(_top, _xmlFilter, out dbCount);
        }

        /// <summary>
        /// Вызовы по фильтру и число всех вызовов, подходящих под фильтр
        /// </summary>
        public List<Call> GetCallsWithXmlFilterEx(int _top, string _xmlFilter, out int _dbCount)
        {
            // Only the first row element is used. If there is none, First throws
            // InvalidOperationException, and malformed XML throws in XDocument.Parse.
            XElement row = XDocument.Parse(_xmlFilter).Descendants("row").First();
            var command = new DataCommand { CommandType = CommandType.Text };
            // Must run before CommandText is set, because it adds the parameters the text refers
            // to.
            string where = BuildWhere(row, command);

            // For example, RandomCallsCount 50 with _top 1000 fetches 50 calls in NEWID() order.
            // An absent, zero or non-numeric value keeps newest-first order with _top rows.
            int random = Int(row, "RandomCallsCount", -1);
            command.Parameters.AddWithValue("@top", random > 0 ? Math.Min(random, _top) : _top);
            // One batch returns two result sets that share the same WHERE text and parameters:
            // first the page, then the count of every match regardless of @top.
            command.CommandText = "SELECT c.* FROM [dbo].[CallsView] c WHERE " + where +
                                  (random > 0 ? " ORDER BY NEWID()" : " ORDER BY c.[StartTime] DESC") + " OFFSET 0 ROWS FETCH NEXT @top ROWS ONLY; " +
                                  "SELECT COUNT(*) FROM [dbo].[CallsView] c WHERE " + where;
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                DataSet ds = serviceClient.ExecuteQuery(command);
                // Table 1 holds the count and table 0 holds the calls.
                _dbCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                return ReadCalls(ds.Tables[0]);
            }
        }

        /// <summary>
        /// Вызовы по списку идентификаторов (или номеров вызовов, CallLID) через запятую
        /// </summary>
        public List<Call> GetCallsByIDs(string _callIDs)
        {
            var command = new DataCommand { CommandType = CommandType.Text };
            // Guid items and numeric items come from the same string. An item that is neither is
            // dropped.
            var ids = ParseIds(_callIDs).ToList();
            long number;
            // Splits on commas and quotes as ParseIds does, so "'12','34'" yields the numbers 12
            // and 34.
            var numbers = (_callIDs ?? string.Empty).Split(',', '\'').Where(x => long.TryParse(x.Trim(), out number)).Select(x => long.Parse(x.Trim())).ToList();
            // InList uses the separate prefixes @id and @lid so the two lists never clash. An
            // empty list becomes 1 = 0, so the OR still matches through the other list, and when
            // nothing parses no row matches.
            command.CommandText = "SELECT c.* FROM [dbo].[CallsView] c WHERE " + InList("c.[CallID]", ids, command, "@id") + " OR " +
                                  InList("c.[CallLID]", numbers, command, "@lid") + " ORDER BY c.[StartTime] DESC";
            using (DataServiceClient serviceClient = DataServiceClient.Create())
                return ReadCalls(serviceClient.ExecuteQuery(command).Tables[0]);
        }

        /// <summary>
        /// Части вызова (записи с данным CallLID)
        /// </summary>
        public List<Call> GetCallsByCallLID(long _callLID)
        {
            // Sorted oldest first, unlike the other queries, so the parts come back in call order.
            var command = new DataCommand
            {
                CommandText = "SELECT c.* FROM [dbo].[CallsView] c WHERE c.[CallLID] = @callLID ORDER BY c.[StartTime]",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@callLID", _callLID);
            using (DataServiceClient serviceClient = DataServiceClient.Create())
                return ReadCalls(serviceClient.ExecuteQuery(command).Tables[0]);
        }

        /// <summary>
        /// Вызов по идентификатору; время начала - подсказка, где его искать, вызов находится и без нее
        /// </summary>
        public Call GetCall(Guid _callID, DateTime _startTime)
        {
            // _startTime appears only in the exception text, and the lookup uses the ID alone.
            // With no match, an ArgumentException is thrown instead of returning null.
            var calls = GetCallsByIDs(_callID.ToString());
            if (calls.Count == 0)
                throw new ArgumentException(string.Format("Call {0} ({1}) not found", _callID, _startTime), "_callID");
            return calls[0];
        }

        /// <summary>
        /// Записывает поля вызова, которые меняет пользователь
        /// </summary>
        public void UpdateCall(Call _call)
        {
            // Writes only the columns listed here. State, video and CTI columns keep their stored
            // values.
            var command = new DataCommand
            {
                CommandText = "UPDATE [dbo].[Calls] SET [LabelID] = @labelID, [CallDirection] = @direction, [ObjectName] = @objectName, " +
                              "[RemotePhoneNumber] = @remotePhoneNumber, [FirstName1] = @firstName1, [MiddleName1] = @middleName1, " +
                              "[LastName1] = @lastName1, [FirstName2] = @firstName2, [MiddleName2] = @middleName2, [LastName2] = @lastName2, " +
                              "[Comments] = @comments, [Keywords] = @keywords, [IsImportant] = @isImportant, [IsProcessed] = @isProcessed, " +
                              "[IsMissed] = @isMissed, [IsArchived] = @isArchived, [IsTrash] = @isTrash, [IsFax] = @isFax, " +
                              "[IsFaxDecoded] = @isFaxDecoded, [HasTextFile] = @hasTextFile, [FTRState] = @ftrState WHERE [CallID] = @callID",
                CommandType = CommandType.Text
            };
            var p = command.Parameters;
            p.AddWithValue("@callID", _call.m_CallID);
            // Guid.Empty means no label and is stored as NULL. This is the inverse of Read, which
            // turns NULL into Guid.Empty.
            p.AddWithValue("@labelID", _call.m_LabelID == Guid.Empty ? (object)DBNull.Value : _call.m_LabelID);
            p.AddWithValue("@direction", (int)_call.m_CallDirection);
            p.AddWithValue("@objectName", _call.m_ObjectName);
            p.AddWithValue("@remotePhoneNumber", _call.m_RemotePhoneNumber);
            p.AddWithValue("@firstName1", _call.m_FirstName1);
            p.AddWithValue("@middleName1", _call.m_MidName1);
            p.AddWithValue("@lastName1", _call.m_LastName1);
            p.AddWithValue("@firstName2", _call.m_FirstName2);
            p.AddWithValue("@middleName2", _call.m_MidName2);
            p.AddWithValue("@lastName2", _call.m_LastName2);
            p.AddWithValue("@comments", _call.m_Comments);
            p.AddWithValue("@keywords", _call.m_Keywords);
            p.AddWithValue("@isImportant", _call.m_IsImportant);
            p.AddWithValue("@isProcessed", _call.m_IsProcessed);
            p.AddWithValue("@isMissed", _call.m_Missed);
            p.AddWithValue("@isArchived", _call.m_IsArchived);
            p.AddWithValue("@isTrash", _call.m_IsTrash);
            p.AddWithValue("@isFax", _call.m_IsFax);
            // Null is stored as NULL, so an undecided fax state survives a round trip.
            p.AddWithValue("@isFaxDecoded", _call.m_IsFaxDecoded.HasValue ? (object)_call.m_IsFaxDecoded.Value : DBNull.Value);
            p.AddWithValue("@hasTextFile", _call.m_HasTextFile);
            p.AddWithValue("@ftrState", (int)_call.m_FTRState);
            Execute(command);
        }

        /// <summary>
        /// Удаляет вызов из базы безвозвратно (в корзину вызов переносит признак IsTrash)
        /// </summary>
        public void DeleteCall(Guid _callID, DateTime _callStartTime)
        {
            // Both deletes run in one batch, with the CallExtGuideData rows first, so the call row
            // is removed last.
            var command = new DataCommand
            {
                CommandText = "DELETE FROM [dbo].[CallExtGuideData] WHERE [CallID] = @callID; DELETE FROM [dbo].[Calls] WHERE [CallID] = @callID",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@callID", _callID);
            Execute(command);
            // _callStartTime is used only in this log line.
            Log.Instance.Debug("CallDALC.DeleteCall: {0} ({1})", _callID, _callStartTime);
        }

        /// <summary>
        /// Запрашивает запись вызова заново: вызов ждет, пока станция передаст запись
        /// </summary>
        public void MakePendingCall(Guid _callID, DateTime _startTime)
        {
            var command = new DataCommand
            {
                CommandText = "UPDATE [dbo].[Calls] SET [CallState] = @state WHERE [CallID] = @callID",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@callID", _callID);
            // Only CallState changes. The rest of the row stays as it is.
            command.Parameters.AddWithValue("@state", (int)CallBase.CallStateValues.PreviousCallRequestPending);
            Execute(command);
        }

        /// <summary>
        /// Имя папки записей или null, если ее нет
        /// </summary>
        public string GetFolderNameByID(Guid _folderID)
        {
            var command = new DataCommand
            {
                CommandText = "SELECT [Name] FROM [dbo].[Folder] WHERE [Id] = @id",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@id", _folderID);
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                DataSet ds = serviceClient.ExecuteQuery(command);
                // Returns null when no folder has the ID and also when Name is NULL, because as
                // string turns DBNull into null.
                return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] as string : null;
            }
        }

        #region Private methods
        /// <summary>
        /// Used for statements that return no rows.
        /// </summary>
        private static void Execute(DataCommand _command)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
                serviceClient.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// ExternalDictionariesSet is set only when the query returns an ExtGuideData column. A
        /// NULL value there gives an empty set, and a missing column leaves it null.
        /// </summary>
        private static List<Call> ReadCalls(DataTable _table)
        {
            var result = new List<Call>(_table.Rows.Count);
            foreach (DataRow row in _table.Rows)
            {
                var call = new Call();
                call.Read(row);
                if (_table.Columns.Contains("ExtGuideData"))
                    call.ExternalDictionariesSet = new HashSet<Guid>(ParseIds(row["ExtGuideData"] as string));
                result.Add(call);
            }
            return result;
        }

        /// <summary>
        /// Условие WHERE по атрибутам фильтра; значения - параметрами команды
        /// </summary>
        private static string BuildWhere(XElement _row, DataCommand _command)
        {
            // The two date conditions are always present, so the joined WHERE is never empty.
            // Dates that are absent or blank fall back to the wide bounds below.
            var conditions = new List<string> { "c.[StartTime] >= @dateFrom", "c.[StartTime] <= @dateTill" };
            _command.Parameters.AddWithValue("@dateFrom", Date(_row, "DateFrom", new DateTime(1000, 1, 1)));
            _command.Parameters.AddWithValue("@dateTill", Date(_row, "DateTill", new DateTime(9999, 12, 31)));
            int n = 0;
            // Each call adds the value as @p0, @p1 and so on, in order, and returns the name to
            // put into the SQL. Because n is captured, names stay unique across all conditions,
            // including those inside EXISTS subqueries.
            Func<object, string> parameter = x =>
                {
                    string name = "@p" + n++;
                    _command.Parameters.AddWithValue(name, x);
                    return name;
                };

            for (int i = 0; i < FlagColumns.GetLength(0); i++)
            {
                string value = Attr(_row, FlagColumns[i, 0]);
                // "1" requires the flag to be 1, and any other value matches 0 or NULL. For
                // example, IsClientVIP="0" adds (c.[IsVIP] = 0 OR c.[IsVIP] IS NULL).
                if (value != null)
                    conditions.Add(value == "1" ? string.Format("c.[{0}] = 1", FlagColumns[i, 1]) : string.Format("(c.[{0}] = 0 OR c.[{0}] IS NULL)", FlagColumns[i, 1]));
            }
            string hasVideo = Attr(_row, "HasVideo");
            if (hasVideo != null)
                conditions.Add(hasVideo == "1" ? "c.[VideoFolderID] IS NOT NULL" : "c.[VideoFolderID] IS NULL");
            string direction = Attr(_row, "CallDirection");
            if (direction != null)
                conditions.Add("c.[CallDirection] = " + parameter(int.Parse(direction)));

            // Subscriber fields take * and ? as wildcards and several values split by ';'. For
            // example, "ab*;c?d" gives the patterns %ab%% and %c_d%, joined with OR.
            for (int i = 0; i < SubscriberColumns.GetLength(0); i++)
                AddTextCondition(conditions, "c.[" + SubscriberColumns[i, 1] + "]", Attr(_row, SubscriberColumns[i, 0]), parameter, true, ';');
            // Text fields use the attribute named after the field plus "Text". Comments has no
            // separators, so it is searched as one whole phrase.
            foreach (var column in TextColumns)
                AddTextCondition(conditions, "c.[" + column.Key + "]", Attr(_row, column.Key + "Text"), parameter, false, column.Value);

            // Min and Max are independent, and both are parsed as doubles in the invariant
            // culture, so "1.5" works for ratios. DurationMin="30" on its own adds only
            // c.[Duration] >= @pN.
            foreach (string column in RangeColumns)
            {
                string min = Attr(_row, column + "Min");
                if (min != null)
                    conditions.Add("c.[" + column + "] >= " + parameter(double.Parse(min, CultureInfo.InvariantCulture)));
                string max = Attr(_row, column + "Max");
                if (max != null)
                    conditions.Add("c.[" + column + "] <= " + parameter(double.Parse(max, CultureInfo.InvariantCulture)));
            }

            for (int i = 0; i < IdListColumns.GetLength(0); i++)
            {
                string value = Attr(_row, IdListColumns[i, 0]);
                if (value != null)
                {
                    var ids = ParseIds(value).ToList();
                    // A list in which no Guid parses adds no condition at all, rather than one
                    // that matches nothing.
                    if (ids.Count > 0)
                        conditions.Add(IdCondition("c.[" + IdListColumns[i, 1] + "]", ids, parameter));
                }
            }

            string themes = Attr(_row, "ThemeText");
            if (themes != null)
            {
                // byte.Parse throws on an item that is not a number from 0 to 255. Theme 0 stands
                // for calls without a theme, so "0,3" gives (c.[ThemeId] IS NULL OR c.[ThemeId] =
                // @pN).
                var values = themes.Split(',', '\'').Select(x => x.Trim()).Where(x => x.Length > 0).Select(byte.Parse).ToList();
                if (values.Count > 0)
                    conditions.Add("(" + string.Join(" OR ", values.Select(x => x == 0 ? "c.[ThemeId] IS NULL" : "c.[ThemeId] = " + parameter(x))) + ")");
            }

            string callIDs = Attr(_row, "CallIDText");
            if (callIDs != null)
            {
                // Номер вызова ищется по окончанию, без дефисов
                var values = callIDs.Split(',').Select(x => x.Trim().Replace("-", "")).Where(x => x.Length > 0).ToList();
                // For example, "12-34" searches for CallLID LIKE '%1234', so every number that
                // ends in 1234 matches.
                if (values.Count > 0)
                    conditions.Add("(" + string.Join(" OR ", values.Select(x => "c.[CallLID] LIKE " + parameter("%" + Escape(x)) + " ESCAPE '!'")) + ")");
            }

            string initiators = Attr(_row, "CallBreakInitiatorValues");
            if (initiators != null)
                conditions.Add("c.[CallBreakInitiator] IN (" + string.Join(", ", initiators.Split(',').Select(x => parameter(short.Parse(x)))) + ")");

            // Речь: распознанные слова вызова, текстовые пометки операторов, ключевые слова контроля качества
            string ftrPresent = Attr(_row, "IsFTRPresent");
            if (ftrPresent != null)
                conditions.Add((ftrPresent == "1" ? "" : "NOT ") + "EXISTS (SELECT 1 FROM [dbo].[FTRWord] w WHERE w.[CallID] = c.[CallID])");
            var words = new List<string>();
            // Collected into its own list so that the single condition, which uses alias w, can be
            // wrapped in the EXISTS subquery. A blank text matches a word that is NULL or empty.
            AddTextCondition(words, "w.[Word]", Attr(_row, "FTRResultTextText"), parameter, false, new char[0]);
            if (words.Count > 0)
                conditions.Add("EXISTS (SELECT 1 FROM [dbo].[FTRWord] w WHERE w.[CallID] = c.[CallID] AND " + words[0] + ")");
            var labels = new List<string>();
            // Built the same way, with alias t for the TextLabel subquery.
            AddTextCondition(labels, "t.[Description]", Attr(_row, "TextLabelsText"), parameter, false, new char[0]);
            if (labels.Count > 0)
                conditions.Add("EXISTS (SELECT 1 FROM [dbo].[TextLabel] t WHERE t.[CallId] = c.[CallID] AND " + labels[0] + ")");
            // Keyword items that do not parse as Guids are skipped. An absent attribute adds no
            // condition.
            var keywords = ParseIds(Attr(_row, "KeywordsText")).ToList();
            if (keywords.Count > 0)
                conditions.Add("EXISTS (SELECT 1 FROM [QM].[CallWord] w WHERE w.[CallID] = c.[CallID] AND w.[WordID] IN (" +
                               string.Join(", ", keywords.Select(x => parameter(x))) + "))");

            // Клиенты VIP: номер абонента кончается последними цифрами (длина образца) телефона выбранного клиента
            var vips = ParseIds(Attr(_row, "ClientVIPIdText")).ToList();
            // CROSS JOIN pairs each VIP phone with every settings row. RIGHT keeps PatternLength
            // trailing digits of the VIP number for the suffix match.
            if (vips.Count > 0)
                conditions.Add("EXISTS (SELECT 1 FROM [VIP].[VIPPhone] p CROSS JOIN [VIP].[VIPSettings] s WHERE p.[VIPID] IN (" +
                               string.Join(", ", vips.Select(x => parameter(x))) + ") AND c.[RemotePhoneNumber] LIKE " +
                               "CONCAT('%', RIGHT(p.[Number], s.[PatternLength])))");

            // Контроль качества: вызовы из результатов задачи (кроме отклоненных), с оценкой в отмеченных диапазонах
            // баллов; отмечено "выполнено" (состояние 4) - все вызовы результатов
            Guid task;
            // The whole block is skipped unless the task ID parses to a non-empty Guid.
            if (Guid.TryParse(Attr(_row, "QMResultTaskIdText"), out task) && task != Guid.Empty)
            {
                var bounds = (Attr(_row, "QMTaskResultRangeText") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var ranges = new List<string>();
                // Bounds come in pairs, and an odd last bound is ignored. For example,
                // "0,50,80,100" gives Score BETWEEN 0 AND 50 OR BETWEEN 80 AND 100.
                for (int i = 0; i + 1 < bounds.Length; i += 2)
                    ranges.Add("r.[Score] BETWEEN " + parameter(int.Parse(bounds[i])) + " AND " + parameter(int.Parse(bounds[i + 1])));
                // When state 4 is among the chosen states, the score ranges are dropped and every
                // result with State 0 counts.
                bool completed = (Attr(_row, "QMTaskStateText") ?? string.Empty).Split(',').Contains("4");
                conditions.Add("c.[CallID] IN (SELECT r.[CallID] FROM [QM].[TaskResult] r WHERE r.[TaskID] = " + parameter(task) +
                               " AND r.[State] = 0" + (ranges.Count > 0 && !completed ? " AND (" + string.Join(" OR ", ranges) + ")" : "") + ")");
            }

            string extGuide = Attr(_row, "ExternalDictionaries");
            if (extGuide != null)
            {
                // Guid.Empty in the list becomes ExtGuideDataId IS NULL through IdCondition.
                var ids = ParseIds(extGuide).ToList();
                if (ids.Count > 0)
                    conditions.Add("c.[CallID] IN (SELECT e.[CallID] FROM [dbo].[CallExtGuideData] e WHERE " +
                                   IdCondition("e.[ExtGuideDataId]", ids, parameter) + ")");
            }
            return string.Join(" AND ", conditions);
        }

        /// <summary>
        /// Пустой текст - поле пустое; иначе вхождение текста (у абонентов * и ? - шаблоны), несколько значений через
        /// знаки _separators - любое из них
        /// </summary>
        private static void AddTextCondition(List<string> _conditions, string _column, string _value, Func<object, string> _parameter, bool _wildcards,
                                             params char[] _separators)
        {
            // A missing attribute adds nothing. A value that is blank, or made only of separators,
            // matches an empty or NULL field.
            if (_value == null)
                return;
            var items = (_separators.Length == 0 ? new[] { _value } : _value.Split(_separators, StringSplitOptions.RemoveEmptyEntries))
                .Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            if (items.Count == 0)
            {
                _conditions.Add(string.Format("({0} IS NULL OR {0} = '')", _column));
                return;
            }
            // Each item is escaped first, so its own %, _, [ and ! match literally, and then
            // wrapped in % for a contains search. With _wildcards, * and ? become % and _ only
            // after escaping, so they stay wildcards.
            _conditions.Add("(" + string.Join(" OR ", items.Select(x =>
                {
                    string pattern = Escape(x);
                    if (_wildcards)
                        pattern = pattern.Replace('*', '%').Replace('?', '_');
                    return _column + " LIKE " + _parameter("%" + pattern + "%") + " ESCAPE '!'";
                })) + ")");
        }

        /// <summary>
        /// Guid.Empty stands for NULL in the column, and the other IDs go into one IN list. Callers
        /// pass a non-empty list, so at least one part exists; for example, a list holding only
        /// Guid.Empty gives (col IS NULL).
        /// </summary>
        private static string IdCondition(string _column, List<Guid> _ids, Func<object, string> _parameter)
        {
            var parts = new List<string>();
            if (_ids.Contains(Guid.Empty))
                parts.Add(_column + " IS NULL");
            var ids = _ids.Where(x => x != Guid.Empty).ToList();
            if (ids.Count > 0)
                parts.Add(_column + " IN (" + string.Join(", ", ids.Select(x => _parameter(x))) + ")");
            return "(" + string.Join(" OR ", parts) + ")";
        }

        private static string InList<T>(string _column, List<T> _ids, DataCommand _command, string _prefix)
        {
            if (_ids.Count == 0)
                return "1 = 0";
            for (int i = 0; i < _ids.Count; i++)
                _command.Parameters.AddWithValue(_prefix + i, _ids[i]);
            return _column + " IN (" + string.Join(", ", _ids.Select((x, i) => _prefix + i)) + ")";
        }

        /// <summary>
        /// Идентификаторы из списка через запятую, в кавычках или без
        /// </summary>
        private static IEnumerable<Guid> ParseIds(string _list)
        {
            // Splits on commas and quotes, so "'a','b'" and "a, b" give the same Guids. Items that
            // do not parse, and a null list, are skipped.
            Guid id;
            foreach (string item in (_list ?? string.Empty).Split(',', '\''))
                if (Guid.TryParse(item.Trim(), out id))
                    yield return id;
        }

        /// <summary>
        /// Знаки шаблона LIKE в значении - как есть (экранирует "!": LIKE ... ESCAPE '!')
        /// </summary>
        private static string Escape(string _value)
        {
            // ! is doubled first, because doubling it later would also double the ! added for %, _
            // and [. For example, "5%_!" becomes "5!%!_!!".
            return _value.Replace("!", "!!").Replace("%", "!%").Replace("_", "!_").Replace("[", "![");
        }

        /// <summary>
        /// Returns null only when the attribute is absent, so callers can tell "no filter" apart
        /// from an empty value.
        /// </summary>
        private static string Attr(XElement _row, string _name)
        {
            var attribute = _row.Attribute(_name);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// Returns _default when the attribute is absent or not an integer.
        /// </summary>
        private static int Int(XElement _row, string _name, int _default)
        {
            int value;
            return int.TryParse(Attr(_row, _name), out value) ? value : _default;
        }

        /// <summary>
        /// Blank values return _default. Otherwise the exact formats are tried first, and
        /// DateTime.Parse, which throws FormatException on unreadable text, is the fallback.
        /// </summary>
        private static DateTime Date(XElement _row, string _name, DateTime _default)
        {
            string value = Attr(_row, _name);
            if (string.IsNullOrWhiteSpace(value))
                return _default;
            DateTime date;
            if (DateTime.TryParseExact(value.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}

/*
 * Reads and writes report connection settings and score color categories in a database through a
 * data service client, using parameterized SQL text or a stored procedure. A lazily created single
 * instance, guarded by a lock, is the entry point, and each public method hands off to a private
 * Raw counterpart that opens its own client, builds a command and disposes the client when done.
 * Result rows come back as DataSets and are mapped into ReportConfig and ReportScoreInfo objects
 * by looking up column ordinals by name. Writes first check whether a row with the given id exists
 * and then run INSERT or UPDATE. Writes and deletes throw ApplicationException when no row is
 * affected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EnumDescriptors;
using DataClient;
using DataService;
using ReportsBrowser;
using RALMEFEN.Utils;

namespace ReportsBrowserPlugin
{
    /// <summary>
    /// Класс доступа к данным (БД) - плагин для работы с отчетами
    /// </summary>
    internal class ReportsDalc
    {
        #region Constants region

        /// <summary>
        /// Short name of the report settings table; GetTableFullName turns it into
        /// "[report].[Report]" before it is placed into SQL text.
        /// </summary>
        private const string TableNameReports = "Report";
        /// <summary>
        /// Short name of the score color table; GetTableFullName turns it into
        /// "[report].[ScoreCardColor]".
        /// </summary>
        private const string TableNameReportsScores = "ScoreCardColor";
        
        #endregion

        #region Private fields region

        /// <summary>
        /// Holds the single instance; it is created on the first read of Instance and then reused
        /// for the life of the process.
        /// </summary>
        protected static ReportsDalc m_instance;
        /// <summary>
        /// Lock object that makes the check-and-create in Instance atomic across threads.
        /// </summary>
        protected static readonly object m_locker = new object();
        #endregion

        #region Private methods region
        private static readonly string ArrayElementsDelimiter = "];[";
        private static readonly string TableFullName_Users = "[Rights].[User]";

        /// <summary>
        /// Builds a bracketed two-part SQL name in the "report" schema, e.g. "Report" becomes
        /// "[report].[Report]". The result is spliced into SQL text by string.Format rather than
        /// passed as a parameter, so only the constant table names in this class are given to it.
        /// </summary>
        private string GetTableFullName(string _tableName)
        {
            const string tableFullNamePattern = "[{0}].[{1}]";
            return string.Format(tableFullNamePattern, "report", _tableName);
        }
        /// <summary>
        /// Проверка существования таблицы в таблице sysObjects.
        /// </summary>
        /// <param name="_tableName">Имя таблицы</param>
        private bool TableExists(string _tableName)
        {
            // Asks sysObjects for an object whose name matches _tableName. The name is compared
            // with LIKE, so % and _ in the argument act as wildcards, and the schema is not part
            // of the match.
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                                  {
                                      CommandText = @"SELECT name FROM sysObjects WHERE name like @shortTableName",
                                      CommandType = CommandType.Text
                                  };

                command.Parameters.AddWithValue("@shortTableName", _tableName);

                // получение данных по шаблону
                DataSet ds = serviceClient.ExecuteQuery(command);

                // True only when the query returns a table holding at least one row; an empty
                // result set gives false.
                return (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0);
            }
        }
        #endregion

        #region Public properties region

        /// <summary>
        /// Returns the shared instance, creating it on first access. The lock is taken on every
        /// read, not only on the first, so concurrent callers always see the same fully constructed
        /// object.
        /// </summary>
        public static ReportsDalc Instance
        {
            get
            {
                lock (m_locker)
                {
                    if (m_instance == null)
                        m_instance = new ReportsDalc();
                    return m_instance;
                }
            }
        }
        #endregion

        #region Public methods region
        #region Constructor / Destructor region
        /// <summary>
        /// Private so that instances can only be obtained through Instance.
        /// </summary>
        private ReportsDalc()
        {
        }
        #endregion

        #region Handling users parameters region
        /// <summary>
        /// Calls the stored procedure that lists all reports and returns its first result table.
        /// Any exception, including connection failures, is logged and swallowed, and the method
        /// then returns null, as it also does when the call returns no DataSet or no tables.
        /// </summary>
        private DataTable RawGetReportsConfigurations()
        {
            try
            {
                // Извлечение информации обо всех отчетах из таблицы
                using (DataServiceClient serviceClient = DataServiceClient.Create())
                {
                    var command = new DataCommand
                    {
                        CommandText = "Report.uspReports",
                        CommandType = CommandType.StoredProcedure
                    };

                    // Sends the two-letter language code of the current UI culture, e.g. "ru" for
                    // ru-RU or "en" for en-US, so the result depends on the thread's culture at
                    // call time.
                    command.Parameters.Add(new DataCommandParameter
                    {
                        Name = "@Language",
                        Value = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
                    });

                    DataSet ds = serviceClient.ExecuteQuery(command);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        return ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged here; the caller sees a null return and decides
                // whether to fail.
                Log.Instance.Exception(ex).Error("ReportsDalc.RawGetReportsConfigurations");
            }
            return null;
        }

        /// <summary>
        /// Builds one ReportConfig per row returned by RawGetReportsConfigurations. A null table,
        /// which stands for any failure in the raw call, becomes an ApplicationException here,
        /// while an empty table gives an empty list.
        /// </summary>
        public IEnumerable<ReportConfig> GetReportsConfigurations()
        {
            DataTable data = RawGetReportsConfigurations();

            var result = new List<ReportConfig>();
            if (data != null)
            {
                // The reader is used only to translate column names into ordinals through
                // GetOrdinal; the rows themselves are read from data.Rows.
                var reader = data.CreateDataReader();
                foreach (DataRow row in data.Rows)
                {
                    // A direct cast to string, so a DBNull in Password throws
                    // InvalidCastException; only ServerInstanceName is checked for DBNull below.
                    string userPassword = (string)row[reader.GetOrdinal("Password")];
                    if (!string.IsNullOrWhiteSpace(userPassword))
                    {
                        // Replaces every character with the one whose code is XORed with 120,
                        // building a new string of the same length. Applying the same operation
                        // twice returns the input. Empty or whitespace-only values are left as
                        // they are.
                        userPassword = userPassword.Aggregate("", (current, t) => current + ((char)(t ^ 120)));
                    }


                    // Unboxes the column as long before the enum cast, so the column must come
                    // back as a 64-bit integer; a value boxed as int would throw
                    // InvalidCastException.
                    var group = (ReportGroup)(long)row[reader.GetOrdinal("GroupEnumDescriptorValue")];
                    // ServerInstanceName maps DBNull to null; the other string columns are cast
                    // directly and throw on DBNull. ServerPort is unboxed as int and narrowed to
                    // ushort, so in an unchecked context 70000 would become 4464.
                    result.Add(new ReportConfig
                                   {
                                       Id = (Guid)row[reader.GetOrdinal("ReportId")],
                                       Group = group,
                                       ServerName = (string)row[reader.GetOrdinal("ServerName")],
                                       ServerInstanceName =
                                           row[reader.GetOrdinal("ServerInstanceName")] == DBNull.Value
                                               ? null
                                               : (string)row[reader.GetOrdinal("ServerInstanceName")],
                                       ServerPort = (ushort)(int)row[reader.GetOrdinal("ServerPort")],
                                       ReportName = (string)row[reader.GetOrdinal("ReportName")],
                                       ProjectName = (string)row[reader.GetOrdinal("ProjectName")],
                                       UserName = (string)row[reader.GetOrdinal("UserName")],
                                       UserPassword = userPassword,
                                       Name = (string)row[reader.GetOrdinal("Name")],
                                   });
                }
            }
            else
                throw new ApplicationException(
                    string.Format("Не удалось получить информацию об отчетах"));
            return result;
        }

        /// <summary>
        /// Loads one report row joined to dbo.EnumDescriptor so that the group's numeric Value
        /// comes back as GroupEnumDescriptorValue. Returns null when no row matches, and the
        /// add-or-update logic depends on that to tell an insert from an update.
        /// </summary>
        private ReportConfig RawGetReportConfiguration(Guid _reportId)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                string tableName = GetTableFullName(TableNameReports);
                // The join is an inner join, so a report whose GroupEnumDescriptorId has no
                // matching descriptor row is not returned and looks the same as a missing report.
                string scriptPattern =
                    "SELECT R.*, GroupEnumDescriptorValue = ED.Value " +
                    "FROM {0} R, dbo.EnumDescriptor ED " +
                    "WHERE ED.EnumDescriptorID = R.GroupEnumDescriptorId " +
                    "AND R.ReportId = @reportId";
                string script = string.Format(scriptPattern, tableName);
                var command = new DataCommand
                {
                    CommandText = script,
                    CommandType = CommandType.Text
                };

                // The id is passed as a parameter; only the schema-qualified table name is
                // formatted into the text.
                command.Parameters.AddWithValue("@reportId", _reportId);

                DataSet ds = serviceClient.ExecuteQuery(command);
                // A reader over the DataSet starts on its first table, so its ordinals match the
                // columns of Tables[0], which supplies the row below.
                var reader = ds.CreateDataReader();
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    var table = ds.Tables[0]; table.CreateDataReader();
                    var row = ds.Tables[0].Rows[0];
                    // The same casts apply as in GetReportsConfigurations: the group must unbox as
                    // long, the port as int, and every string column except ServerInstanceName
                    // must be non-null.
                    var group = (ReportGroup)(long)row[reader.GetOrdinal("GroupEnumDescriptorValue")];

                    return new ReportConfig
                    {
                        Id = (Guid)row[reader.GetOrdinal("ReportId")],
                        Group = group,
                        ServerName = (string)row[reader.GetOrdinal("ServerName")],
                        ServerInstanceName = row[reader.GetOrdinal("ServerInstanceName")] == DBNull.Value
                            ? null
                            : (string)row[reader.GetOrdinal("ServerInstanceName")],
                        ServerPort = (ushort)(int)row[reader.GetOrdinal("ServerPort")],
                        ReportName = (string)row[reader.GetOrdinal("ReportName")],
                        ProjectName = (string)row[reader.GetOrdinal("ProjectName")],
                        UserName = (string)row[reader.GetOrdinal("UserName")],
                        UserPassword = (string)row[reader.GetOrdinal("Password")],
                        Name = (string)row[reader.GetOrdinal("Name")]
                    };
                }

                // Reached when the query gives no table or no rows for this id.
                return null;
            }
        }

        /// <summary>
        /// Public lookup by id that turns the null "not found" result of the raw method into an
        /// ApplicationException naming the table and the id.
        /// </summary>
        public ReportConfig GetReportConfiguration(Guid _reportId)
        {
            // Извлечение информации об отчете из таблицы
            ReportConfig result = RawGetReportConfiguration(_reportId);
            if (result == null)
                throw new ApplicationException(
                    string.Format("Из таблицы {0} не удалось получить информацию об отчете {1}", TableNameReports,
                                  _reportId));
            return result;
        }

        /// <summary>
        /// Inserts a report row or updates the existing one with the same id, using a single client
        /// for the write. The existence check goes through RawGetReportConfiguration, which opens
        /// its own separate client.
        /// </summary>
        private void RawAddOrUpdateReportConfiguration(
                                                    Guid _id,
                                                    ReportGroup _group,
                                                    string _serverName,
                                                    string _serverInstanceName,
                                                    int _serverPort,
                                                    string _serverProjectName,
                                                    string _serverReportName,
                                                    string _name,
                                                    string _userName,
                                                    string _userPassword,
                                                    Dictionary<string, string> _parameters)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                string tableName = GetTableFullName(TableNameReports);
                // One parameter array serves both statements; only one branch runs per call, so
                // the same parameter objects are added to only one command.
                var commandParameters = new[]
                                            {
                                                new DataCommandParameter
                                                    {
                                                        // The reportId parameter is the key: it is the
                                                        // inserted ReportId or the WHERE value of the
                                                        // UPDATE.
                                                        Name = "@reportId",
                                                        Value = _id
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@group",
                                                        Value = _group
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@serverName",
                                                        Value = _serverName
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@serverInstanceName",
                                                        Value = _serverInstanceName
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@serverPort",
                                                        Value = _serverPort
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@projectName",
                                                        Value = _serverProjectName

                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@reportName",
                                                        Value = _serverReportName
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@name",
                                                        Value = _name
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@userName",
                                                        Value = _userName
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@userPassword",
                                                        Value = _userPassword
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name = "@parameters",
                                                        Value = string.Empty,
                                                    }
                                            };

                // Проверка существования записи
                if (RawGetReportConfiguration(_id) == null)
                {
                    // Добавить новую запись
                    string insertScriptPattern = "INSERT INTO {0}\r\n" +
                                                      "                                                (\r\n" +
                                                      "                                                    ReportId,\r\n" +
                                                      "                                                    GroupEnumDescriptorId,\r\n" +
                                                      "                                                    ServerName,\r\n" +
                                                      "                                                    ServerInstanceName,\r\n" +
                                                      "                                                    ServerPort,\r\n" +
                                                      "                                                    ProjectName,\r\n" +
                                                      "                                                    ReportName,\r\n" +
                                                      "                                                    Name,\r\n" +
                                                      "                                                    UserName,\r\n" +
                                                      "                                                    Password,\r\n" +
                                                      "                                                    Parameters\r\n" +
                                                      "                                                )\r\n" +
                                                      "                                                VALUES (\r\n" +
                                                      "                                                    @reportId,\r\n" +
                                                      "                                                    (SELECT EnumDescriptorID FROM dbo.EnumDescriptor WHERE EnumName = 'ReportGroup' AND Value = @group),\r\n" +
                                                      "                                                    @serverName,\r\n" +
                                                      "                                                    @serverInstanceName,\r\n" +
                                                      "                                                    @serverPort,\r\n" +
                                                      "                                                    @projectName,\r\n" +
                                                      "                                                    @reportName,\r\n" +
                                                      "                                                    @name,\r\n" +
                                                      "                                                    @userName,\r\n" +
                                                      "                                                    @userPassword,\r\n" +
                                                      "                                                    @parameters\r\n" +
                                                      "                                                )";
                    // The group is stored as a descriptor id, resolved inside the statement by a
                    // subquery on EnumName 'ReportGroup' and the enum value sent as @group. If no
                    // descriptor matches, the subquery yields NULL for GroupEnumDescriptorId. The
                    // Parameters column is written with the empty string held in @parameters.
                    var insertScript = string.Format(insertScriptPattern, tableName);

                    var insertCommand = new DataCommand
                    {
                        CommandText = insertScript,
                        CommandType = CommandType.Text
                    };

                    // Adds the shared parameter objects to the insert command.
                    insertCommand.Parameters.AddRange(commandParameters);
                    // ExecuteNonQuery returns the number of affected rows; a successful single-row
                    // insert gives 1.
                    int addCount = serviceClient.ExecuteNonQuery(insertCommand);
                    // Zero affected rows is treated as failure and reported with the record id.
                    if (addCount == 0)
                    {
                        throw new ApplicationException(string.Format("Не удалось добавить запись {0} в базу", _id));
                    }
                }
                else
                {
                    // Обновить данные

                    string updateScriptPattern =
                        "UPDATE {0}\r\n" +
                        "                                                SET\r\n" +
                        "                                                    GroupEnumDescriptorId=(SELECT EnumDescriptorID FROM dbo.EnumDescriptor WHERE EnumName = 'ReportGroup' AND Value = @group),\r\n" +
                        "                                                    ServerName=@serverName,\r\n" +
                        "                                                    ServerInstanceName=@serverInstanceName,\r\n" +
                        "                                                    ServerPort=@serverPort,\r\n" +
                        "                                                    ProjectName=@projectName,\r\n" +
                        "                                                    ReportName=@reportName,\r\n" +
                        "                                                    Name=@name,\r\n" +
                        "                                                    UserName=@userName,\r\n" +
                        "                                                    Password=@userPassword,\r\n" +
                        "                                                    Parameters=@parameters                                                \r\n" +
                        "                                                WHERE ReportId=@reportId";

                    // The UPDATE rewrites every column except ReportId from the same parameters,
                    // using the same group subquery as the insert.
                    var updateScript = string.Format(updateScriptPattern, tableName);

                    var updateCommand = new DataCommand
                    {
                        CommandText = updateScript,
                        CommandType = CommandType.Text
                    };
                    // Adds the same shared parameter objects, this time to the update command.
                    updateCommand.Parameters.AddRange(commandParameters);
                    int updateCount = serviceClient.ExecuteNonQuery(updateCommand);
                    // Zero rows updated, for example when the row is gone by the time the UPDATE
                    // runs, raises an exception instead of passing silently.
                    if (updateCount == 0)
                    {
                        throw new ApplicationException(string.Format("Не удалось обновить запись {0} в базе", _id));
                    }
                }
            }
        }

        /// <summary>
        /// Checks the argument and forwards each property of the report to the raw add-or-update
        /// method. ServerPort widens from ushort to the int parameter without loss.
        /// </summary>
        public void AddOrUpdateReportConfiguration(ReportConfig _report)
        {
            // A null report is rejected before any database call is made.
            if (_report == null)
                throw new ArgumentNullException("_report", "Параметр _report не указан или равен null");

            // Добавление или обновление записи об отчете.
            RawAddOrUpdateReportConfiguration(_report.Id, _report.Group, _report.ServerName, _report.ServerInstanceName,
                                              _report.ServerPort, _report.ProjectName, _report.ReportName, _report.Name,
                                              _report.UserName, _report.UserPassword, _report.Parameters);
        }

        /// <summary>
        /// Deletes the report row with the given id. A delete that affects no row, such as one for
        /// an id that is not present, throws instead of succeeding quietly.
        /// </summary>
        private void RawRemoveReportConfiguration(Guid _reportId)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                string tableName = GetTableFullName(TableNameReports);
                // Удаление записи настроек
                string removeScriptPattern = "DELETE FROM {0}\r\n" +
                                                  "                                            WHERE ReportId=@reportId";
                // Only the table name is formatted in; the id travels as a parameter.
                var deleteScript = string.Format(removeScriptPattern, tableName);

                var deleteCommand = new DataCommand
                {
                    CommandText = deleteScript,
                    CommandType = CommandType.Text
                };

                deleteCommand.Parameters.AddWithValue("@reportId", _reportId);

                // The number of deleted rows decides success; with ReportId as the key this is 0
                // or 1 in normal use.
                int deleteCount = serviceClient.ExecuteNonQuery(deleteCommand);

                if (deleteCount == 0)
                {
                    throw new ApplicationException(string.Format("Не удалось удалить запись {0} из базы", _reportId));
                }
            }
        }

        /// <summary>
        /// Null check and delegation by id; the other fields of the passed report are not used.
        /// </summary>
        public void RemoveReportConfiguration(ReportConfig _report)
        {
            if (_report == null)
                throw new ArgumentNullException("_report", "Параметр _report не указан или равен null");
            RawRemoveReportConfiguration(_report.Id);
        }

        /// <summary>
        /// Maps every row of the score color table into ReportScoreInfo. A null reader from the raw
        /// method becomes an ApplicationException, while an empty table gives an empty list.
        /// </summary>
        public IEnumerable<ReportScoreInfo> GetReportsScores()
        {
            // Извлечение информации обо всех отчетах из таблицы

            DataTableReader reader = RawGetReportsScores();
            var result = new List<ReportScoreInfo>();
            if (reader != null)
            {
                // Read advances through the rows of the first table until it returns false.
                while (reader.Read())
                {
                    // The typed getters expect the columns to be stored as uniqueidentifier, int
                    // and string; a DBNull in any of these columns throws on read.
                    result.Add(new ReportScoreInfo
                    {
                        Id = reader.GetGuid(reader.GetOrdinal("ScoreCardColorId")),
                        Name = reader.GetString(reader.GetOrdinal("CategoryName")),
                        MinScore = reader.GetInt32(reader.GetOrdinal("CategoryMin")),
                        MaxScore = reader.GetInt32(reader.GetOrdinal("CategoryMax")),
                        ScoreColor = reader.GetString(reader.GetOrdinal("CategoryColor")),
                    });
                }
            }
            else
                throw new ApplicationException(
                    string.Format("Не удалось получить информацию об отчетах"));
            return result;
        }

        /// <summary>
        /// Selects all columns of the score color table and returns a reader over the first result
        /// table. The reader reads the in-memory DataTable, so it can still be used after the
        /// client is disposed at the end of the using block. Unlike RawGetReportsConfigurations, it
        /// does not catch exceptions, so service errors reach the caller.
        /// </summary>
        private DataTableReader RawGetReportsScores()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // Извлечение информации обо всех отчетах из таблицы
                string tableName = GetTableFullName(TableNameReportsScores);
                // Selects every column with no WHERE or ORDER BY, so row order is whatever the
                // server returns.
                string script = string.Format("SELECT * FROM {0}", tableName);
                var command = new DataCommand
                {
                    CommandText = script,
                    CommandType = CommandType.Text
                };

                DataSet ds = serviceClient.ExecuteQuery(command);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    // Creating the reader inside the using block is enough, because the data is
                    // already held in the DataSet.
                    return ds.Tables[0].CreateDataReader();
                }
            }
            // Reached when the service returns no DataSet or no tables.
            return null;
        }

        /// <summary>
        /// Reports whether a score color row with this id exists by selecting only its key column.
        /// A null DataSet, no tables or no rows all give false.
        /// </summary>
        private bool RawReportsScoreExists(Guid _scoreColorId)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                string tableName = GetTableFullName(TableNameReportsScores);
                var command = new DataCommand
                {
                    CommandText = string.Format("SELECT ScoreCardColorId FROM {0} WHERE ScoreCardColorId=@scoreColorId", tableName),
                    CommandType = CommandType.Text
                };

                // The id is bound as a parameter in the WHERE clause.
                command.Parameters.AddWithValue("@scoreColorId", _scoreColorId);

                DataSet ds = serviceClient.ExecuteQuery(command);
                return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
            }
        }

        /// <summary>
        /// Inserts a score color category or updates the existing one with the same id, following
        /// the same check-then-write pattern as the report settings. The existence check runs on
        /// its own client before this method's client writes.
        /// </summary>
        private void RawAddOrUpdateReportsScores(
                                                    Guid _scoreColorId,
                                                    string _categoryName,
                                                    int _categoryMin,
                                                    int _categoryMax,
                                                    string _categoryColor)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                string tableName = GetTableFullName(TableNameReportsScores);
                // Shared parameter array for whichever statement runs; the INSERT uses all five
                // parameters, and the UPDATE uses the id in its WHERE clause and sets the other
                // four columns.
                var commandParameters = new[]
                                            {
                                                new DataCommandParameter
                                                    {
                                                        // The category id is the key column for both the
                                                        // insert and the update.
                                                        Name="@scoreColorId", 
                                                        Value=_scoreColorId
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name= "@categoryName", 
                                                        Value= _categoryName
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name= "@categoryMin", 
                                                        Value= _categoryMin
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name= "@categoryMax", 
                                                        Value= _categoryMax
                                                    },
                                                new DataCommandParameter
                                                    {
                                                        Name= "@categoryColor", 
                                                        Value= _categoryColor
                                                    }
                                            };

                // Проверка существования записи
                if (!RawReportsScoreExists(_scoreColorId))
                {
                    // Добавить новую запись
                    string insertScriptPattern = "INSERT INTO {0}\r\n" +
                                                      "                                                (\r\n" +
                                                      "                                                    ScoreCardColorId,\r\n" +
                                                      "                                                    CategoryName,\r\n" +
                                                      "                                                    CategoryMin,\r\n" +
                                                      "                                                    CategoryMax,\r\n" +
                                                      "                                                    CategoryColor\r\n" +
                                                      "                                                )\r\n" +
                                                      "                                                VALUES (\r\n" +
                                                      "                                                    @scoreColorId,\r\n" +
                                                      "                                                    @categoryName,\r\n" +
                                                      "                                                    @categoryMin,\r\n" +
                                                      "                                                    @categoryMax,\r\n" +
                                                      "                                                    @categoryColor\r\n" +
                                                      "                                                )";

                    // A plain five-column insert with no lookups; unlike the report insert, no
                    // columns are resolved through subqueries.
                    var insertScript = string.Format(insertScriptPattern, tableName);
                    var insertCommand = new DataCommand
                    {
                        CommandText = insertScript,
                        CommandType = CommandType.Text
                    };
                    // Adds the shared parameter objects to the insert command.
                    insertCommand.Parameters.AddRange(commandParameters);
                    // The affected row count decides success; zero raises an exception below.
                    int addCount = serviceClient.ExecuteNonQuery(insertCommand);
                    // Zero inserted rows is reported as a failure with the category id.
                    if (addCount == 0)
                    {
                        throw new ApplicationException(string.Format("Не удалось добавить запись {0} в базу", _scoreColorId));
                    }
                }
                else
                {
                    // Обновить данные

                    string updateScriptPattern = 
                        "UPDATE {0}\r\n" +
                        "                                                SET\r\n" +
                        "                                                    CategoryName=@categoryName,\r\n" +
                        "                                                    CategoryMin=@categoryMin,\r\n" +
                        "                                                    CategoryMax=@categoryMax,\r\n" +
                        "                                                    CategoryColor=@categoryColor\r\n" +
                        "                                                WHERE ScoreCardColorId=@scoreColorId";

                    // Updates the name, the bounds and the color, keyed by ScoreCardColorId. The
                    // relation between CategoryMin and CategoryMax is not checked here, so any
                    // pair of ints is written as given.
                    var updateScript = string.Format(updateScriptPattern, tableName);
                    var updateCommand = new DataCommand
                    {
                        CommandText = updateScript,
                        CommandType = CommandType.Text
                    };
                    // Adds the same shared parameter objects to the update command.
                    updateCommand.Parameters.AddRange(commandParameters);
                    int updateCount = serviceClient.ExecuteNonQuery(updateCommand);
                    // Zero rows updated raises an exception, as in the report update.
                    if (updateCount == 0)
                    {
                        throw new ApplicationException(string.Format("Не удалось обновить запись {0} в базе", _scoreColorId));
                    }
                }
            }
        }

        /// <summary>
        /// Checks the argument and forwards the id, name, min and max scores and color to the raw
        /// add-or-update method.
        /// </summary>
        public void AddOrUpdateReportsScore(ReportScoreInfo _reportScoreInfo)
        {
            // A null argument is rejected before any database access.
            if (_reportScoreInfo == null)
                throw new ArgumentNullException("_reportScoreInfo");
            RawAddOrUpdateReportsScores(_reportScoreInfo.Id, _reportScoreInfo.Name, _reportScoreInfo.MinScore, _reportScoreInfo.MaxScore, _reportScoreInfo.ScoreColor);

        }

        /// <summary>
        /// Null check and delegation by id; only Id of the passed object is used.
        /// </summary>
        public void RemoveReportsScore(ReportScoreInfo _scoreInfo)
        {
            if (_scoreInfo == null)
                throw new ArgumentNullException("_scoreInfo");
            RawRemoveReportsScore(_scoreInfo.Id);

        }

        /// <summary>
        /// Deletes the score color row with the given id and throws when nothing was deleted, so
        /// removing a missing id fails.
        /// </summary>
        private void RawRemoveReportsScore(Guid _scoreColorId)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // The table name is fixed; only the id varies and is passed as a parameter.
                string tableName = GetTableFullName(TableNameReportsScores);
                // Удаление записи настроек
                string removeScriptPattern = 
                    "DELETE FROM {0}\r\n" +
                    "                                            WHERE ScoreCardColorId=@scoreColorId";
                var deleteScript = string.Format(removeScriptPattern, tableName);

                var deleteCommand = new DataCommand
                {
                    CommandText = deleteScript,
                    CommandType = CommandType.Text
                };

                deleteCommand.Parameters.AddWithValue("@scoreColorId", _scoreColorId);

                // The number of deleted rows determines success.
                int deleteCount = serviceClient.ExecuteNonQuery(deleteCommand);

                // Zero deleted rows raises an ApplicationException with the id.
                if (deleteCount == 0)
                {
                    throw new ApplicationException(string.Format("Не удалось удалить запись {0} из базы", _scoreColorId));
                }
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Queues calls for speech recognition and reads back their recognized words, each operation using
 * a DataServiceClient that is created and disposed inside it. EnqueueTask marks the call in
 * [dbo].[Calls] and upserts its [SR].[Task] row in one batch. GetFTRResult turns the
 * [dbo].[FTRWord] rows of a call into SRWord items ordered by start offset. The static members
 * need no instance: IsFTRInstalled checks for the SR schema, and InitializeHost keeps a host name
 * in static state.
 */
using System;
using System.Data;
using Dalc;
using DataClient;
using DataService;

namespace SRSvcShared
{
    /// <summary>
    /// Доступ к службе распознавания речи (FTR): очередь заданий на распознавание вызовов (база [SR])
    /// </summary>
    public class SRDalc
    {
        /// <summary>
        /// Created once at type initialization and handed out by Instance, so all callers share one
        /// object and its ConnectionString.
        /// </summary>
        private static readonly SRDalc m_instance = new SRDalc();
        private static string m_host;

        public static SRDalc Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Установлена ли служба распознавания речи: есть ли ее база
        /// </summary>
        public static bool IsFTRInstalled
        {
            get
            {
                // Counts the schemas named SR; any count above zero means installed, and the query
                // runs again on every read of the property.
                return Convert.ToInt32(TextCommands.Query("SELECT COUNT(*) FROM [information_schema].[SCHEMATA] WHERE [SCHEMA_NAME] = @name",
                    "@name", "SR").Tables[0].Rows[0][0]) > 0;
            }
        }

        /// <summary>
        /// Узел DataService, через который идут запросы к службе
        /// </summary>
        public static void InitializeHost(string _host)
        {
            m_host = _host;
        }

        public string ConnectionString { get; set; }

        /// <summary>
        /// Ставит вызов в очередь на распознавание ([SR].[Task], со временем начала и состоянием фонограммы):
        /// вызов переходит в состояние InRecognition
        /// </summary>
        public void EnqueueTask(Guid _callID, DateTime _startTime, short _phonogramState)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // The UPDATE followed by a conditional INSERT acts as an upsert. Re-queuing a call
                // that is already in [SR].[Task] only refreshes StartTime and PhonogramState and
                // keeps its DateCreate, while a new call gets a row stamped with
                // CURRENT_TIMESTAMP.
                var command = new DataCommand
                {
                    CommandText = "UPDATE [dbo].[Calls] SET [FTRState] = @state WHERE [CallID] = @callID; " +
                                  "UPDATE [SR].[Task] SET [StartTime] = @startTime, [PhonogramState] = @phonogramState WHERE [CallID] = @callID; " +
                                  "INSERT INTO [SR].[Task] ([CallID], [StartTime], [PhonogramState], [DateCreate]) " +
                                  "SELECT @callID, @startTime, @phonogramState, CURRENT_TIMESTAMP WHERE NOT EXISTS (SELECT 1 FROM [SR].[Task] WHERE [CallID] = @callID)",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@callID", _callID);
                // The enum is cast so the parameter carries its integer value.
                command.Parameters.AddWithValue("@state", (int)CallBase.DBFTRState.InRecognition);
                command.Parameters.AddWithValue("@startTime", _startTime);
                command.Parameters.AddWithValue("@phonogramState", _phonogramState);
                serviceClient.ExecuteNonQuery(command);
            }
        }
    
        /// <summary>
        /// Результат распознавания вызова: слова из [dbo].[FTRWord] по порядку (нет распознавания - пустой)
        /// </summary>
        public FTRResult GetFTRResult(Guid _callID, DateTime _startTime)
        {
            var command = new DataCommand
            {
                CommandText = "SELECT [Channel], [StartMs], [DurationMs], [Word] FROM [dbo].[FTRWord] WHERE [CallID] = @callID ORDER BY [StartMs]",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@callID", _callID);
            var result = new FTRResult();
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // StartMs and DurationMs become TimeSpan values, e.g. 1500 becomes 1.5 seconds. A
                // NULL Word gives null Text, and with no rows nothing is added to Words.
                foreach (DataRow row in serviceClient.ExecuteQuery(command).Tables[0].Rows)
                    result.Words.Add(new SRWord
                        {
                            Channel = Convert.ToByte(row["Channel"]),
                            Start = TimeSpan.FromMilliseconds(Convert.ToInt64(row["StartMs"])),
                            Duration = TimeSpan.FromMilliseconds(Convert.ToInt64(row["DurationMs"])),
                            Text = row["Word"] as string
                        });
            }
            return result;
        }
    }
}

/*
 * Writes event records to the EventLog table through DataService. DBLogger hands over its
 * collected records. WriteEvents opens one client on the host set by InitializeHost, or on the
 * default host when none is set, and runs one parameterized INSERT per record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataClient;
using DataService;

namespace DBLoggerLib
{
    /// <summary>
    /// Запись журнала событий ([dbo].[EventLog]) через DataService
    /// </summary>
    public static class DALC
    {
        private static string m_host;

        /// <summary>
        /// Узел DataService, через который пишется журнал; пока не задан - узел по умолчанию
        /// </summary>
        public static void InitializeHost(string _dbServiceHostName)
        {
            m_host = _dbServiceHostName;
        }

        internal static void WriteEvents(IEnumerable<EventRecord> _events)
        {
            // One client serves the whole batch. If an INSERT throws, the rows already written
            // stay, the rest of the batch is not written and the exception goes to the caller.
            using (DataServiceClient serviceClient = string.IsNullOrEmpty(m_host) ? DataServiceClient.Create() : DataServiceClient.Create(m_host))
            {
                foreach (var record in _events)
                {
                    var command = new DataCommand
                    {
                        CommandText = "INSERT INTO [dbo].[EventLog] ([EventTime], [Module], [EventType], [MessageID], [UserName], [Computer], [CallID], [ObjectID], [Parameters]) " +
                                      "VALUES (@eventTime, @module, @eventType, @messageId, @userName, @computer, @callId, @objectId, @parameters)",
                        CommandType = CommandType.Text
                    };
                    command.Parameters.AddWithValue("@eventTime", record.Time);
                    command.Parameters.AddWithValue("@module", record.Module);
                    command.Parameters.AddWithValue("@eventType", record.EventType);
                    command.Parameters.AddWithValue("@messageId", record.MessageId);
                    command.Parameters.AddWithValue("@userName", record.UserName);
                    // The computer name is taken at write time from the writing process; it is not
                    // stored in the record.
                    command.Parameters.AddWithValue("@computer", Environment.MachineName);
                    command.Parameters.AddWithValue("@callId", record.CallId);
                    command.Parameters.AddWithValue("@objectId", record.ObjectId);
                    command.Parameters.AddWithValue("@parameters", record.Parameters);
                    serviceClient.ExecuteNonQuery(command);
                }
            }
        }
    }

    /// <summary>
    /// Строка журнала событий
    /// </summary>
    internal class EventRecord
    {
        public DateTime Time;
        /// <summary>
        /// Stays null for records added before DBLogger.Create, which fills it in.
        /// </summary>
        public int? Module;
        public int EventType;
        public int? MessageId;
        public string UserName;
        public long? CallId;
        public Guid? ObjectId;
        /// <summary>
        /// Message parameters joined with the "];[" delimiter, or null when none were given.
        /// </summary>
        public string Parameters;
    }
}

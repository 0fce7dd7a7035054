/*
 * Buffers application events in memory and writes them to the database log through DALC. All Write
 * overloads funnel into Add, which stamps the record and decides whether to flush. Flush moves the
 * pending list out under the lock and writes it outside the lock. Nothing is written until Create
 * has set the module. After that, records are written at once with ForceWrite, or otherwise in
 * batches of PendingLimit. Dispose writes what remains.
 */
using System;
using System.Collections.Generic;
using RALMEFEN.Utils;

namespace DBLoggerLib
{
    /// <summary>
    /// Журнал событий модуля в базе данных. Тип события, сообщение и модуль - значения перечислений EnumDescriptors
    /// (EventType, MessageID, SL2Module); параметры сообщения хранятся через разделитель "];[".
    /// До Create записи копятся и пишутся при Create.
    /// </summary>
    public class DBLogger : IDisposable
    {
        private const string ParametersDelimiter = "];[";
        /// <summary>
        /// Once a module is set, the hundredth buffered record triggers a write.
        /// </summary>
        private const int PendingLimit = 100;

        private static readonly DBLogger m_instance = new DBLogger();
        private readonly object m_locker = new object();
        private readonly List<EventRecord> m_pending = new List<EventRecord>();
        private int? m_module;
        /// <summary>
        /// Used only in the failure message; the writes themselves go to the DALC host.
        /// </summary>
        private string m_connectionString;

        private DBLogger()
        {
        }

        public static DBLogger Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Писать каждое событие сразу; иначе события копятся и пишутся пачкой (по PendingLimit и при Dispose)
        /// </summary>
        public static bool ForceWrite { get; set; }

        /// <summary>
        /// Начинает журнал модуля _module для базы _connectionString и пишет накопленные события
        /// </summary>
        public void Create(Enum _module, string _connectionString)
        {
            lock (m_locker)
            {
                // Convert.ToInt32 takes the numeric value of the enum.
                m_module = Convert.ToInt32(_module);
                m_connectionString = _connectionString;
                // Records buffered before Create get the module now, so they are written with it.
                m_pending.ForEach(x => x.Module = m_module);
            }
            // Called outside the lock because Flush takes the lock itself and does the database
            // work without holding it.
            Flush();
        }

        #region Write
        public void Write(Enum _type, Enum _message)
        {
            Add(null, _type, _message, null, null, null);
        }

        public void Write(string _userName, Enum _type, Enum _message)
        {
            Add(_userName, _type, _message, null, null, null);
        }

        public void Write(Enum _type, Enum _message, params string[] _parameters)
        {
            Add(null, _type, _message, null, null, _parameters);
        }

        public void Write(string _userName, Enum _type, Enum _message, params string[] _parameters)
        {
            Add(_userName, _type, _message, null, null, _parameters);
        }

        public void Write(Enum _type, Enum _message, long _callId, params string[] _parameters)
        {
            Add(null, _type, _message, _callId, null, _parameters);
        }

        public void Write(string _userName, Enum _type, Enum _message, long _callId, params string[] _parameters)
        {
            Add(_userName, _type, _message, _callId, null, _parameters);
        }

        public void Write(Enum _type, Enum _message, Guid _uid, params string[] _parameters)
        {
            Add(null, _type, _message, null, _uid, _parameters);
        }

        public void Write(string _userName, Enum _type, Enum _message, Guid _uid, params string[] _parameters)
        {
            Add(_userName, _type, _message, null, _uid, _parameters);
        }

        public void Write(Enum _type, Enum _message, Guid _uid, long _id, params string[] _parameters)
        {
            Add(null, _type, _message, _id, _uid, _parameters);
        }

        public void Write(string _userName, Enum _type, Enum _message, Guid _uid, long _id, params string[] _parameters)
        {
            Add(_userName, _type, _message, _id, _uid, _parameters);
        }

        /// <summary>
        /// Ошибка: сообщением служит текст исключения
        /// </summary>
        public void Write(Enum _type, Exception _exception)
        {
            // MessageId stays null and the exception text becomes the single parameter.
            Add(null, _type, null, null, null, new[] { _exception == null ? null : _exception.ToString() });
        }
        #endregion

        /// <summary>
        /// Пишет накопленные события
        /// </summary>
        public void Dispose()
        {
            Flush();
        }

        private void Add(string _userName, Enum _type, Enum _message, long? _callId, Guid? _uid, string[] _parameters)
        {
            bool flush;
            lock (m_locker)
            {
                m_pending.Add(new EventRecord
                {
                    Time = DateTime.Now,
                    Module = m_module,
                    EventType = Convert.ToInt32(_type),
                    MessageId = _message == null ? (int?)null : Convert.ToInt32(_message),
                    UserName = _userName,
                    CallId = _callId,
                    ObjectId = _uid,
                    Parameters = _parameters == null || _parameters.Length == 0 ? null : string.Join(ParametersDelimiter, _parameters)
                });
                // The decision is taken under the lock, but the write happens after leaving it.
                flush = m_module.HasValue && (ForceWrite || m_pending.Count >= PendingLimit);
            }
            if (flush)
                Flush();
        }

        private void Flush()
        {
            List<EventRecord> events;
            lock (m_locker)
            {
                // Before Create there is no module, so events stay buffered.
                if (!m_module.HasValue || m_pending.Count == 0)
                    return;
                // Copying and clearing under the lock lets other threads keep adding to an empty
                // buffer while this batch is written.
                events = new List<EventRecord>(m_pending);
                m_pending.Clear();
            }
            try
            {
                DALC.WriteEvents(events);
            }
            catch (Exception ex)
            {
                // A failed batch is not put back into the buffer; only its size is logged.
                Log.Instance.Exception(ex).Error("DBLogger: could not write {0} event(s) to '{1}'", events.Count, m_connectionString);
            }
        }
    }
}

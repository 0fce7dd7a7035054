/*
 * Holds one call row with the names joined from related tables. Raw values sit in public m_ fields
 * that DALC code reads and writes directly. The display properties mostly expose those fields, and
 * the settable properties are filled by Read through reflection from columns of the same name.
 * Read is the only way in from a query row: it copes with missing columns and NULLs by using
 * defaults. CopyFrom clones one instance into another, first field by field and then property by
 * property.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Dalc
{
    /// <summary>
    /// Общее для записи вызова (Call) и составного вызова (ComplexCall): поля строки таблицы [dbo].[Calls]
    /// и свойства, которые показывает таблица вызовов
    /// </summary>
    [Serializable]
    public abstract class CallBase
    {
        #region Enums
        /// <summary>
        /// Кто разорвал соединение
        /// </summary>
        public enum CallBreakInitiator : short
        {
            None = 0,
            Ac = 1,
            Bc = 2
        }

        /// <summary>
        /// Read fills CallState from a column of the same name through Enum.ToObject.
        /// MakePendingCall writes PreviousCallRequestPending (2).
        /// </summary>
        public enum CallStateValues
        {
            Inactive = 0,
            Pending = 1,
            PreviousCallRequestPending = 2,
            Delivered = 3,
            Complete = 4,
            Full = 5,
            CharacteristicReceived = 6,
            Redirected = 7,
            ArchiveIsMissing = 8
        }

        /// <summary>
        /// Set only when the query returns a PhonogramState column, through the reflection loop in
        /// Read.
        /// </summary>
        public enum CallPhonogramState
        {
            None = 0,
            NotCreated = 1,
            Assigned = 2,
            Ready = 3
        }

        /// <summary>
        /// Read casts the FTRState number straight to this type, and UpdateCall writes it back as
        /// an int, so the numbers must match the stored values.
        /// </summary>
        public enum DBFTRState
        {
            NotRequired = 0,
            NotAvailable = 1,
            InRecognition = 2,
            Recognized = 3,
            Finished = 4,
            done = 5
        }

        /// <summary>
        /// Filled like CallState, from a TaskState column when the query has one.
        /// </summary>
        public enum TaskStateValues
        {
            None = 0,
            Opened = 1,
            Closed = 2
        }

        /// <summary>
        /// Stored as an int in CallDirection. The CallDirection property shows that same int.
        /// </summary>
        public enum PhoneCallDirection
        {
            Unknown = 0,
            Incoming = 1,
            Outgoing = 2
        }
        #endregion

        /// <summary>
        /// Таблица вызовов показывает вызовы поручения QM (составные вызовы по поручению)
        /// </summary>
        public static bool QmTaskMode;

        #region Fields
        /// <summary>
        /// Read sets this from the CallID column. UpdateCall and DeleteCall use it as the key.
        /// </summary>
        public Guid m_CallID;
        /// <summary>
        /// GetCallsByCallLID collects every record that shares this number.
        /// </summary>
        public long m_CallLID;
        public Guid m_SourceID;
        public Guid m_OperatorID;
        public Guid m_GroupID;
        public Guid m_FolderID;
        public Guid m_LabelID;
        public string m_LabelName;
        public DateTime m_StartTime;
        /// <summary>
        /// Длительность в секундах
        /// </summary>
        public int m_Duration;
        public PhoneCallDirection m_CallDirection;
        /// <summary>
        /// The string fields start as empty strings, so display properties do not return null
        /// before Read runs. Read also uses empty strings for NULL.
        /// </summary>
        public string m_ObjectName = string.Empty;
        public string m_RemotePhoneNumber = string.Empty;
        public string m_FirstName1 = string.Empty;
        public string m_MidName1 = string.Empty;
        public string m_LastName1 = string.Empty;
        public string m_FirstName2 = string.Empty;
        public string m_MidName2 = string.Empty;
        public string m_LastName2 = string.Empty;
        public string m_Comments = string.Empty;
        public string m_Keywords = string.Empty;
        public string m_Classification = string.Empty;
        public bool m_IsImportant;
        public bool m_IsProcessed;
        public bool m_Missed;
        public bool m_IsArchived;
        public bool m_IsTrash;
        public bool m_IsFax;
        /// <summary>
        /// Null when the column is NULL. UpdateCall writes null back as NULL.
        /// </summary>
        public bool? m_IsFaxDecoded;
        public bool m_HasTextFile;
        public bool m_IsSMS;
        public bool m_IsVIP;
        /// <summary>
        /// Заполнитель составного вызова, пока его части не загружены
        /// </summary>
        public bool m_IsFakeCall;
        /// <summary>
        /// Вызов - часть составного вызова
        /// </summary>
        public bool m_IsComplexCall;
        /// <summary>
        /// Read never sets this field, so it stays true unless other code changes it.
        /// </summary>
        public bool m_Completed = true;
        public DBFTRState m_FTRState;
        /// <summary>
        /// Вызов проверен по черным и белым спискам
        /// </summary>
        public bool m_isBWListProcessed;
        /// <summary>
        /// Guid.Empty, which is also what Read gives for NULL, means the call has no video.
        /// HasVideo tests for exactly that.
        /// </summary>
        public Guid m_VideoFolderID;
        public string m_VideoFileName;
        public DateTime m_VideoStartTime;
        public DateTime m_VideoFileStartTime;
        public int m_VideoOffset;
        public int m_VideoDuration;
        #endregion

        #region Properties shown by the calls table
        public Guid CallID { get { return m_CallID; } set { m_CallID = value; } }
        /// <summary>
        /// Returned as text for the table. For example, 123 shows as "123".
        /// </summary>
        public string CallLID { get { return m_CallLID.ToString(); } }
        public DateTime StartTime { get { return m_StartTime; } set { m_StartTime = value; } }
        /// <summary>
        /// Длительность в виде чч:мм:сс
        /// </summary>
        public string Duration { get { return TimeSpan.FromSeconds(m_Duration).ToString(); } }
        public int CallDirection { get { return (int)m_CallDirection; } }
        public string ObjectName { get { return m_ObjectName; } }
        public string RemotePhoneNumber { get { return m_RemotePhoneNumber; } }
        public string FirstName1 { get { return m_FirstName1; } }
        public string MiddleName1 { get { return m_MidName1; } }
        public string LastName1 { get { return m_LastName1; } }
        public string FirstName2 { get { return m_FirstName2; } }
        public string MiddleName2 { get { return m_MidName2; } }
        public string LastName2 { get { return m_LastName2; } }
        public string Comments { get { return m_Comments; } }
        public string Keywords { get { return m_Keywords; } }
        public string Classification { get { return m_Classification; } }
        public bool IsImportant { get { return m_IsImportant; } }
        public bool IsProcessed { get { return m_IsProcessed; } }
        public bool IsArchived { get { return m_IsArchived; } }
        public bool IsTrash { get { return m_IsTrash; } }
        public bool IsFax { get { return m_IsFax; } }
        /// <summary>
        /// One of the few display properties with a public setter, so Read's reflection loop also
        /// fills it from the IsFaxDecoded column.
        /// </summary>
        public bool? IsFaxDecoded { get { return m_IsFaxDecoded; } set { m_IsFaxDecoded = value; } }
        public bool HasTextFile { get { return m_HasTextFile; } }
        /// <summary>
        /// Derived from m_VideoFolderID, so CopyFrom gets it without setting it.
        /// </summary>
        public bool HasVideo { get { return m_VideoFolderID != Guid.Empty; } }
        public bool IsVIP { get { return m_IsVIP; } }
        public bool IsComplexCall { get { return m_IsComplexCall; } }
        public Guid LabelID { get { return m_LabelID; } }
        public string LabelName { get { return m_LabelName; } }
        public DBFTRState FTRState { get { return m_FTRState; } }
        /// <summary>
        /// The settable properties from here on are filled by Read only when the row has a column
        /// with the same name. Otherwise they keep their current values.
        /// </summary>
        public string SourceName { get; set; }
        public string StationName { get; set; }
        public string OperatorName { get; set; }
        public string GroupName { get; set; }
        public string DepartamentName { get; set; }
        public int ChannelID { get; set; }
        public long RCID { get; set; }
        public CallStateValues CallState { get; set; }
        public CallPhonogramState PhonogramState { get; set; }
        public TaskStateValues TaskState { get; set; }
        public Guid CtiCallID { get; set; }
        public string NativeCtiCallId { get; set; }
        public string TransferredTo { get; set; }
        public CallBreakInitiator BreakInitiator { get; set; }
        /// <summary>
        /// Filled from the UserField1 to UserField5 columns, whose names differ from these
        /// properties.
        /// </summary>
        public string UserDef1 { get; set; }
        public string UserDef2 { get; set; }
        public string UserDef3 { get; set; }
        public string UserDef4 { get; set; }
        public string UserDef5 { get; set; }
        /// <summary>
        /// Filled from the ThemeId column. BuildWhere treats theme 0 as NULL.
        /// </summary>
        public byte? Theme { get; set; }
        public bool? InternalCall { get; set; }
        public bool? IsReCalled { get; set; }
        public bool? CtiCompleted { get; set; }
        public bool? VideoCompleted { get; set; }
        public bool? BreakOnHold { get; set; }
        public int? TimeToHookOff { get; set; }
        public int? HoldDuration { get; set; }
        public int? MaxHoldDuration { get; set; }
        public int? HoldNumber { get; set; }
        public int? MuteDuration { get; set; }
        public int? MaxMuteDuration { get; set; }
        public int? MuteNumber { get; set; }
        public int? CtiCallTransfersNumber { get; set; }
        public int? CallsLastDay { get; set; }
        public int? CallsLastWeek { get; set; }
        public int? CallsLastMonth { get; set; }
        public int? ClientQueueDuration { get; set; }
        public int? ClientSpeechDuration { get; set; }
        public int? OperatorSpeechDuration { get; set; }
        public int? MaxClientSpeechDuration { get; set; }
        public int? MaxOperatorSpeechDuration { get; set; }
        public int? SilenceDuration { get; set; }
        public int? MaxSilenceDuration { get; set; }
        public int? TalkOver { get; set; }
        public int? ClientInterrupted { get; set; }
        public int? OperatorInterrupted { get; set; }
        public double? ClientSpeechRatio { get; set; }
        public double? OperatorSpeechRatio { get; set; }
        public double? OperatorToClientSpeechRatio { get; set; }
        public double? Silence { get; set; }
        public bool? IsSpeechGood { get; set; }
        public bool HasCard { get; set; }
        public string CardName { get; set; }
        public double? TotalScore { get; set; }
        public double? TotalResult { get; set; }
        public double? SemanticResult { get; set; }
        public double? NumericalResult { get; set; }
        public double? EmotionalResult { get; set; }

        /// <summary>
        /// Ключевые слова списком (в поле они через запятую)
        /// </summary>
        public IEnumerable<string> KeywordsList
        {
            // Re-splits m_Keywords on every enumeration, so later edits to the field show up.
            get
            {
                // For example, "a, ,b," yields "a" and "b": blank items are dropped and the others
                // trimmed.
                foreach (var word in (m_Keywords ?? string.Empty).Split(','))
                    if (word.Trim().Length > 0)
                        yield return word.Trim();
            }
        }

        /// <summary>
        /// Элементы внешних справочников, к которым отнесен вызов
        /// </summary>
        public HashSet<Guid> ExternalDictionariesSet { get; set; }
        #endregion

        /// <summary>
        /// Заполняет поля из строки запроса CallDALC (колонки таблицы [dbo].[Calls] и имена из связанных таблиц)
        /// </summary>
        internal void Read(DataRow _row)
        {
            // Named fields are read first through Get, each with a default for a missing column or
            // NULL. For example, a row without IsFaxDecoded leaves m_IsFaxDecoded null.
            m_CallID = Get(_row, "CallID", Guid.Empty);
            m_CallLID = Get(_row, "CallLID", 0L);
            m_SourceID = Get(_row, "SourceID", Guid.Empty);
            m_OperatorID = Get(_row, "OperatorID", Guid.Empty);
            m_GroupID = Get(_row, "GroupID", Guid.Empty);
            m_FolderID = Get(_row, "FolderID", Guid.Empty);
            m_LabelID = Get(_row, "LabelID", Guid.Empty);
            m_LabelName = Get<string>(_row, "LabelName", null);
            m_StartTime = Get(_row, "StartTime", DateTime.MinValue);
            m_Duration = Get(_row, "Duration", 0);
            // Get returns an int, which is cast to the enum with no range check.
            m_CallDirection = (PhoneCallDirection)Get(_row, "CallDirection", 0);
            m_ObjectName = Get(_row, "ObjectName", string.Empty);
            m_RemotePhoneNumber = Get(_row, "RemotePhoneNumber", string.Empty);
            m_FirstName1 = Get(_row, "FirstName1", string.Empty);
            m_MidName1 = Get(_row, "MiddleName1", string.Empty);
            m_LastName1 = Get(_row, "LastName1", string.Empty);
            m_FirstName2 = Get(_row, "FirstName2", string.Empty);
            m_MidName2 = Get(_row, "MiddleName2", string.Empty);
            m_LastName2 = Get(_row, "LastName2", string.Empty);
            m_Comments = Get(_row, "Comments", string.Empty);
            m_Keywords = Get(_row, "Keywords", string.Empty);
            m_IsImportant = Get(_row, "IsImportant", false);
            m_IsProcessed = Get(_row, "IsProcessed", false);
            m_Missed = Get(_row, "IsMissed", false);
            m_IsArchived = Get(_row, "IsArchived", false);
            m_IsTrash = Get(_row, "IsTrash", false);
            m_IsFax = Get(_row, "IsFax", false);
            m_IsFaxDecoded = Get<bool?>(_row, "IsFaxDecoded", null);
            m_HasTextFile = Get(_row, "HasTextFile", false);
            m_IsSMS = Get(_row, "IsSMS", false);
            m_IsVIP = Get(_row, "IsVIP", false);
            m_FTRState = (DBFTRState)Get(_row, "FTRState", 0);
            m_VideoFolderID = Get(_row, "VideoFolderID", Guid.Empty);
            m_VideoFileName = Get<string>(_row, "VideoFileName", null);
            m_VideoStartTime = Get(_row, "VideoStartTime", DateTime.MinValue);
            m_VideoFileStartTime = Get(_row, "VideoFileStartTime", DateTime.MinValue);
            m_VideoOffset = Get(_row, "VideoOffset", 0);
            m_VideoDuration = Get(_row, "VideoDuration", 0);
            // The column name differs from the property name, so the reflection loop below cannot
            // fill this one.
            BreakInitiator = (CallBreakInitiator)Get(_row, "CallBreakInitiator", 0);
            // Остальные свойства - из одноименных колонок, если они есть
            foreach (var property in typeof(CallBase).GetProperties())
            {
                // Skips properties without a public setter and columns that are absent or NULL, so
                // those keep their values. CallID and StartTime are set again here from the same
                // columns.
                if (property.GetSetMethod() == null || !_row.Table.Columns.Contains(property.Name) || _row.IsNull(property.Name))
                    continue;
                // A nullable property such as HoldDuration converts to its underlying int, which
                // then boxes into int?.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = _row[property.Name];
                // For example, a CallState value of 4 becomes CallStateValues.Complete, and a Guid
                // given as text is parsed. A value that cannot be converted throws and stops Read.
                property.SetValue(this, type.IsEnum ? Enum.ToObject(type, value) : type == typeof(Guid) ? new Guid(value.ToString()) : Convert.ChangeType(value, type), null);
            }
            // Runs after the loop because these columns do not match any property name. A missing
            // column sets null.
            UserDef1 = Get<string>(_row, "UserField1", null);
            UserDef2 = Get<string>(_row, "UserField2", null);
            UserDef3 = Get<string>(_row, "UserField3", null);
            UserDef4 = Get<string>(_row, "UserField4", null);
            UserDef5 = Get<string>(_row, "UserField5", null);
            Theme = Get<byte?>(_row, "ThemeId", null);
        }

        /// <summary>
        /// Переносит поля другого вызова (заголовок составного вызова повторяет его первую часть)
        /// </summary>
        protected void CopyFrom(CallBase _other)
        {
            // GetFields also returns the static QmTaskMode, which is skipped so that copying a
            // call leaves the shared mode alone.
            foreach (var field in typeof(CallBase).GetFields())
                if (!field.IsStatic)
                    field.SetValue(this, field.GetValue(_other));
            // Get-only properties are skipped because they derive from the fields already copied.
            // Reference values such as ExternalDictionariesSet end up shared by both objects.
            foreach (var property in typeof(CallBase).GetProperties())
                if (property.CanWrite && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0)
                    property.SetValue(this, property.GetValue(_other, null), null);
        }

        /// <summary>
        /// Returns _default for a missing column or NULL. Guids are taken as they are or parsed
        /// from text. Everything else goes through Convert.ChangeType to T, or to its underlying
        /// type when T is nullable. For example, Get&lt;byte?&gt; on an int 3 yields (byte?)3.
        /// </summary>
        private static T Get<T>(DataRow _row, string _column, T _default)
        {
            if (!_row.Table.Columns.Contains(_column) || _row.IsNull(_column))
                return _default;
            object value = _row[_column];
            if (typeof(T) == typeof(Guid))
                return (T)(object)(value is Guid ? (Guid)value : new Guid(value.ToString()));
            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        public override string ToString()
        {
            // For example, a call numbered 42 shows as its Guid followed by "(42, " and its start
            // time.
            return string.Format("{0} ({1}, {2})", m_CallID, m_CallLID, m_StartTime);
        }
    }
}

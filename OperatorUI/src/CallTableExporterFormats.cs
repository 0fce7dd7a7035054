/*
 * Maps exported call-table column keys to a spreadsheet column type, and each type to a custom
 * number-format string. The builder methods fill two static dictionaries once, when the class is
 * first initialized. GetColumnType does one lookup and GetFormatString chains both. Unknown keys
 * give NONE or null, so callers can leave such columns unformatted.
 */
using System.Collections.Generic;

namespace OperatorUI
{
    public static class CallTableExporterFormats
    {
        /// <summary>
        /// Assigns the field and also returns it, so the initializer stores the same instance.
        /// TIME_HHMMSS and TIME_IN_SECOND share one format string, and NONE gets none.
        /// </summary>
        private static Dictionary<ColumnTypeXLS, string> SetFormat()
        {
            m_formatStringForType = new Dictionary<ColumnTypeXLS, string>();
            // The sections are positive;negative;zero. The quoted % is a literal, so 45 shows as
            // 45% without being scaled by 100, negatives show blank and zero shows 0%.
            m_formatStringForType.Add(ColumnTypeXLS.PERSENT, "#\"%\";;0\"%\"");
            m_formatStringForType.Add(ColumnTypeXLS.TIME_HHMMSS, "hh:mm:ss");
            m_formatStringForType.Add(ColumnTypeXLS.TIME_IN_SECOND, "hh:mm:ss");
            
            return m_formatStringForType;
        }

        private static Dictionary<string, ColumnTypeXLS> SetColumnTypes()
        {
            // The default comparer matches keys case-sensitively, so "duration" is not found.
            m_columnWithType = new Dictionary<string, ColumnTypeXLS>();
            m_columnWithType.Add("Duration", ColumnTypeXLS.TIME_HHMMSS);
            m_columnWithType.Add("ClientSpeechRatio", ColumnTypeXLS.PERSENT);
            m_columnWithType.Add("OperatorSpeechRatio", ColumnTypeXLS.PERSENT);
            m_columnWithType.Add("Silence", ColumnTypeXLS.PERSENT);
            m_columnWithType.Add("TalkOver", ColumnTypeXLS.PERSENT);
            m_columnWithType.Add("ClientSpeechDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("OperatorSpeechDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("SilenceDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("MaxClientSpeechDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("MaxOperatorSpeechDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("MaxSilenceDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("TimeToHookOff", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("HoldDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("MaxHoldDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("MuteDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("MaxMuteDuration", ColumnTypeXLS.TIME_IN_SECOND);
            m_columnWithType.Add("ClientQueueDuration", ColumnTypeXLS.TIME_IN_SECOND);

            return m_columnWithType;
        }

        public static string GetFormatString(string columnKey)
        {
            string result = null;
            // Both lookups must succeed: "Duration" resolves to TIME_HHMMSS and then to
            // "hh:mm:ss", while a key absent from the column map gives null.
            if (m_columnWithType.ContainsKey(columnKey) && m_formatStringForType.ContainsKey(m_columnWithType[columnKey]))
            {
                result = m_formatStringForType[m_columnWithType[columnKey]];
            }
            return result;
        }

        public static ColumnTypeXLS GetColumnType(string columnKey)
        {
            ColumnTypeXLS result = ColumnTypeXLS.NONE;
            if (m_columnWithType.ContainsKey(columnKey))
            {
                result = m_columnWithType[columnKey];   
            }
            return result;
        }

        private static Dictionary<ColumnTypeXLS, string> m_formatStringForType = SetFormat();
        private static Dictionary<string, ColumnTypeXLS> m_columnWithType = SetColumnTypes();
    }
}

namespace DBToolsNew
{
    /// <summary>
    /// Версия базы данных по значению SchemaVersion из [dbo].[Constants]
    /// </summary>
    public static class Versions
    {
        /// <summary>
        /// Версия базы без отметки SchemaVersion
        /// </summary>
        public const string Unknown = "unknown";

        public static string GetVersion(string _schemaVersion)
        {
            return string.IsNullOrEmpty(_schemaVersion) ? Unknown : _schemaVersion.Trim();
        }
    }
}

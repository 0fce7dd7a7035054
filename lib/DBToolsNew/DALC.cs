namespace DBToolsNew
{
    /// <summary>
    /// Средства создания базы данных
    /// </summary>
    public class DALC
    {
        /// <summary>
        /// SchemaVersion, которую скрипт создания базы (db/01_dbo.sql) записывает в [dbo].[Constants]
        /// </summary>
        private const string CreateDatabaseSchemaVersion = "5";

        private static readonly DALC m_instance = new DALC();

        private DALC()
        {
        }

        public static DALC Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Версия базы, которую создает скрипт создания базы этой сборки
        /// </summary>
        public string GetVersionFromCreateDatabase()
        {
            return Versions.GetVersion(CreateDatabaseSchemaVersion);
        }
    }
}

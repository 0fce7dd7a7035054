using System;
using System.Configuration;
using System.IO;
using DataClient;

namespace ConfigLib
{
    /// <summary>
    /// Настройки установки: подключение к DataService, пути к общим и личным файлам конфигурации, редакция
    /// </summary>
    public class Config
    {
        private const string ConfigFolder = "Sl2";
        private static readonly Config m_instance = new Config();
        private string m_connectionString;

        private Config()
        {
        }

        public static Config Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Подключение (имя узла DataService); пока не задано - узел DataService по умолчанию
        /// </summary>
        public string ConnectionString
        {
            get { return string.IsNullOrEmpty(m_connectionString) ? DataServiceClient.DefaultServiceHostname : m_connectionString; }
            set { m_connectionString = value; }
        }

        /// <summary>
        /// Общая для всех пользователей папка конфигурации
        /// </summary>
        public string ConfigPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigFolder); }
        }

        /// <summary>
        /// Папка конфигурации текущего пользователя (создается при первом обращении)
        /// </summary>
        public string PrivateConfigPath
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ConfigFolder);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Редакция S (с дочерними платами): параметр IsSmartLoggerS в appSettings файла конфигурации приложения
        /// </summary>
        public bool IsSmartLoggerS
        {
            get
            {
                bool value;
                return bool.TryParse(ConfigurationManager.AppSettings["IsSmartLoggerS"], out value) && value;
            }
        }
    }
}

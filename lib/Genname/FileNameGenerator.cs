using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Genname
{
    /// <summary>
    /// Имена файлов записей звонков: имя по времени начала и ID звонка, путь в папке записей
    /// (папка \ дата \ источник \ имя) и URL файла на сервере записей
    /// (протокол://пользователь:md5(пользователь+пароль)@сервер/...).
    /// </summary>
    public static class FileNameGenerator
    {
        /// <summary>
        /// Расширения звуковых файлов в порядке поиска.
        /// </summary>
        public static readonly string[] AUDIO_FILE_EXTENSIONS = { ".wav", ".sl2" };

        private static readonly DateTime m_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Миллисекунды от 01.01.1970 UTC (местное и неуказанное время переводится в UTC).
        /// </summary>
        public static long ConvertToMs(DateTime time)
        {
            return (long)(time.ToUniversalTime() - m_Epoch).TotalMilliseconds;
        }

        /// <summary>
        /// Имя файла звонка без расширения.
        /// </summary>
        public static string GetFileName(DateTime startTime, Guid callID)
        {
            return string.Format("{0:yyyyMMdd_HHmmss}_{1:N}", startTime, callID);
        }

        /// <summary>
        /// Полный путь файла звонка без расширения.
        /// </summary>
        public static string CreateFileName(string folder, DateTime startTime, Guid sourceID, Guid callID)
        {
            return Path.Combine(folder, startTime.ToString("yyyy-MM-dd"), sourceID.ToString(), GetFileName(startTime, callID));
        }

        public static string CreateUrlWave(string folder, DateTime startTime, Guid sourceID, Guid callID, string host,
                                           string user, string password, string protocol, bool useSsl)
        {
            return CreateUrl(host, user, password, protocol, useSsl,
                             string.Format("{0}/{1}/{2}.wav", callID, ConvertToMs(startTime.ToUniversalTime()), GetFileName(startTime, callID)));
        }

        public static string CreateUrlVideo(string folder, DateTime startTime, Guid sourceID, Guid callID, string host,
                                            string user, string password, string protocol, bool useSsl)
        {
            return CreateUrl(host, user, password, protocol, useSsl,
                             string.Format("{0}/{1}/video", callID, ConvertToMs(startTime.ToUniversalTime())));
        }

        public static string CreateUrlPermVideo(Guid videoID, string host, string user, string password, string protocol, bool useSsl)
        {
            return CreateUrl(host, user, password, protocol, useSsl, string.Format("video/{0}", videoID));
        }

        private static string CreateUrl(string host, string user, string password, string protocol, bool useSsl, string path)
        {
            string hash;
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(user + password)))
                    sb.Append(b.ToString("x2"));
                hash = sb.ToString();
            }
            return string.Format("{0}://{1}:{2}@{3}/{4}{5}", protocol, user, hash, host, path, useSsl ? "?ssl=1" : "");
        }
    }
}

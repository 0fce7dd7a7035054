/*
 * Holds, in one lazily created instance, how recordings are reached. The protocol is either "file"
 * with an empty host, or "sl2" with a host, together with an SSL flag. Until Update runs, the
 * instance reports file access with SSL on. Update reads the "RecordingAccess" and
 * "RecordingAccessSsl" constants from the database, and a non-empty access value switches to sl2
 * with that value as the host.
 */
using RALMEFEN.Utils;


namespace OperatorUI
{
    /// <summary>
    /// Singleton представление 
    /// </summary>
    public class RecordingAccess
    {
        public const string FILE_ACCESS_PROTOCOL = "file";
        public const string HTTP_ACCESS_PROTOCOL = "sl2";

        private string m_recordingAccessProtocol; //RecordingAccessProtocol
        private string m_recordingAccessHost; //RecordingAccessHost
        private bool m_recordingAccessBySsl; //RecordingAccessBySsl

        private static object m_singletonSyncRoot = new object();
        private static RecordingAccess m_RecordingAccess;

        /// <summary>
        /// The null check is repeated inside the lock, so concurrent first calls create only one
        /// instance.
        /// </summary>
        public static RecordingAccess Instance
        {
            get
            {
                if (m_RecordingAccess == null)
                {
                    lock (m_singletonSyncRoot)
                    {
                        if (m_RecordingAccess == null)
                        {
                            m_RecordingAccess = new RecordingAccess();
                        }
                    }
                }
                return m_RecordingAccess;
            }
        }

        private RecordingAccess()
        {
            m_recordingAccessProtocol = FILE_ACCESS_PROTOCOL;
            m_recordingAccessHost = string.Empty;
            m_recordingAccessBySsl = true;
        }

        public bool IsFileAccessProtocol
        {
            // Any protocol other than "file" counts as HTTP access. The class only ever assigns
            // "file" or "sl2".
            get { return RecordingAccessProtocol.Equals(FILE_ACCESS_PROTOCOL); }
        }

        public bool IsHttpAccessProtocol
        {
            get { return !IsFileAccessProtocol; }
        }

        public string RecordingAccessProtocol
        {
            get { return m_recordingAccessProtocol; }
        }

        public string RecordingAccessHost
        {
            get { return m_recordingAccessHost; }
        }

        public bool RecordingAccessBySsl
        {
            get { return m_recordingAccessBySsl; }
        }

        public void Update()
        {
            string RecordingAccess = string.Empty;
            bool   RecordingAccessBySsl = true;

            // If the first read throws, both locals keep their defaults, giving file access with
            // SSL on. If only the SSL read throws, the host is kept and SSL stays on.
            try
            {
                RecordingAccess       = Dalc.ConstantsDalc.GetConstant("RecordingAccess");
                string ssl            = Dalc.ConstantsDalc.GetConstant("RecordingAccessSsl");
                // Only the exact string "1" enables SSL. For example, "true", "0" or null disable
                // it.
                RecordingAccessBySsl  = "1".Equals(ssl);
            }
            catch (System.Exception e)
            {
                Log.Instance.Debug("RecordingAccess.Update() Can't get RecordingAccess from database: {0}", e.Message);
            }

            // An empty or missing value selects file access and clears any host set by an earlier
            // Update.
            if (string.IsNullOrEmpty(RecordingAccess))
            {
                m_recordingAccessProtocol = FILE_ACCESS_PROTOCOL;
                m_recordingAccessHost = string.Empty;
            }
            else
            {
                m_recordingAccessProtocol = HTTP_ACCESS_PROTOCOL;
                m_recordingAccessHost = RecordingAccess;
            }

            m_recordingAccessBySsl = RecordingAccessBySsl;

            Log.Instance.Debug("RecordingAccess.Update(): recordingAccessProtocol = {0} recordingAccessHost = {1} recordingAccessBySsl = {2}",
                m_recordingAccessProtocol, m_recordingAccessHost, m_recordingAccessBySsl);
        }

    }
}

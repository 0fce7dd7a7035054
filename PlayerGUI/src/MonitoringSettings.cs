/*
 * Holds monitoring connection values: address, port, frame rate, an optimization level, a phone
 * number and a video flag. The parameterless constructor fills every field through Reset, while
 * the other constructor stores the six arguments exactly as given.
 */
using System . Collections . Generic;
using System . Text;

namespace PlayerGUI
{
    public class MonitoringSettings
    {
        private string m_IP;
        private int m_Port;
        private int m_FPS;
        private uint m_VSOptimization;
        private string m_PhoneNumber;
        private bool m_VideoEnabled;

        public string ip { get { return m_IP; } set { m_IP = value; } }
        public uint vsoptimization { get { return m_VSOptimization; } set { m_VSOptimization = value; } }
        public int port { get { return m_Port; } set { m_Port = value; } }
        public int fps { get { return m_FPS; } set { m_FPS = value; } }
        public string phoneNumber { get { return m_PhoneNumber; } set { m_PhoneNumber = value; } }
        public bool VideoEnabled { get { return m_VideoEnabled; } set { m_VideoEnabled = value; } }

        public MonitoringSettings()
        {
            Reset();
        }

        /// <summary>
        /// The argument order (optimization before fps) differs from the field declaration order,
        /// and no value is checked.
        /// </summary>
        public MonitoringSettings(string ip, int port, uint optimization, int fps, string number, bool enabled)
        {
            m_IP = ip;
            m_Port = port;
            m_VSOptimization = optimization;
            m_FPS = fps;
            m_PhoneNumber = number;
            m_VideoEnabled = enabled;
        }

        /// <summary>
        /// Sets empty strings for the IP and phone number, zero for port and fps, video off, and
        /// optimization 2.
        /// </summary>
        public void Reset()
        {
            m_IP = "";
            m_VSOptimization = 2;
            m_Port = 0;
            m_FPS = 0;
            m_PhoneNumber = "";
            m_VideoEnabled = false;
        }

    }
}

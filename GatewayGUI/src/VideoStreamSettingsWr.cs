/*
 * Keeps the video stream records for all sources in a static cached array backed by one XML file
 * in the private configuration folder. GetSetting reloads the file on every call and returns the
 * record for a source id, or an unsaved default record. SetSetting updates or appends a record in
 * the cached array and saves the whole array, so it works on whatever the last GetSetting or
 * SetSetting left in the cache.
 */
using PropertyGridUtils;
using RemoteGatewayInterface;
using ConfigLib;
using GatewayDataSource;
using RALMEFEN.Utils;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.IO;

namespace GatewayGUI
{  
    public class VideoStreamSettingsWr
    {
        /// <summary>
        /// Defaults for sources with no saved record: UseCPU (2) and 5 frames per second.
        /// </summary>
        enum Constants
        {
            VideoStreamOptimization = (int)VideoStreamSettingsObject.VideoStreamOptimizationEnum.VideoStreamOptimizationEnum_UseCPU,
            FPS = (int)VideoStreamSettingsObject.FrameRateEnum.FrameRateEnum_5fps,
        }        

        static string m_SettingsFileName = Path.Combine(Config.Instance.PrivateConfigPath, "VideoStreamSettings.xml");
        static VideoStreamSettings[] m_SettingsArray = null;
        
        private VideoStreamSettingsWr()
        {           
        }

        /// <summary>
        /// Linear search for the first non-null record whose ip equals the argument by ordinal
        /// string comparison; null when nothing is cached or nothing matches.
        /// </summary>
        static VideoStreamSettings FindSetting(string ip)
        {
            if (m_SettingsArray == null)
            {
                return null;
            }

            foreach (VideoStreamSettings mode in m_SettingsArray)
            {
                if (mode != null && mode.ip == ip)
                {
                    return mode;
                }
            }
            return null;
        }

        public static VideoStreamSettings GetSetting(string ip)
        {
            m_SettingsArray = VideoStreamSettings.Load(m_SettingsFileName);
            VideoStreamSettings mode = FindSetting(ip);
            if (mode == null)
            {
                mode = new VideoStreamSettings();
                mode.ip = ip;
                mode.vsoptimization = (uint)Constants.VideoStreamOptimization;
                mode.fps = (int)Constants.FPS;
                mode.enabled = false;
            }
            return mode;
        }

        /// <summary>
        /// If no array is cached, the saved file holds only this record. Appending copies into an
        /// array one longer, e.g. 3 records become 4 with the new one at index 3.
        /// </summary>
        public static void SetSetting(string ip, uint vsopt, int fps, bool enabled)
        {
            VideoStreamSettings mode = FindSetting(ip);
            if (mode != null)
            {
                mode.vsoptimization = vsopt;
                mode.fps = fps;
                mode.enabled = enabled;
            }
            else
            {
                mode = new VideoStreamSettings();
                mode.ip = ip;
                mode.vsoptimization = vsopt;
                mode.fps = fps;
                mode.enabled = enabled;

                VideoStreamSettings[] items = null;

                if (m_SettingsArray == null)
                {
                    items = new VideoStreamSettings[] { mode };
                }
                else
                {
                    items = new VideoStreamSettings[m_SettingsArray.Length + 1];
                    for (int i = 0; i < m_SettingsArray.Length; i++)
                    {
                        items[i] = m_SettingsArray[i];
                    }
                    items[m_SettingsArray.Length] = mode;
                }
                m_SettingsArray = items;
            }
            VideoStreamSettings.Save(m_SettingsFileName, m_SettingsArray);
        }   

    }
}

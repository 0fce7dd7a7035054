/*
 * Loads module definitions from an XML file into a process-wide lookup keyed by module name. Each
 * entry carries a channel-mode bit mask and a list of allowed integer frequencies. The first
 * access to Instance creates the single ConfigModules and loads SrcConfig.xml, resolved against
 * the process's current directory. Later lookups go through Exists and Get. Module.Load parses one
 * module element and returns null on any parse failure, so a bad entry is skipped while the others
 * still load. Errors are logged, never thrown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RALMEFEN.Utils;

namespace GatewayGUI
{
    //<?xml version="1.0" encoding="utf-8" ?>
    //<modulelist>
    //  <module name="CXD4103Y (W)" chanmode="1800">
    //    <freq value="434" />
    //    <freq value="437" />
    //  </module>
    //</modulelist>

    public class ConfigModules
    {
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        private static ConfigModules m_Instance;
        /// <summary>
        /// Keys are the name attribute exactly as written, so lookups are case-sensitive, and the
        /// first module with a given name wins.
        /// </summary>
        private Dictionary<string, Module> m_Modules = new Dictionary<string, Module>();
        private ConfigModules()
        {
        }

        public static ConfigModules Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ConfigModules();
                    m_Instance.Load("SrcConfig.xml");
                }
                return m_Instance;
            }
        }

        public void Load(string filename)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Setting the resolver to null stops the document from fetching external DTDs or
                // entities while loading.
                doc.XmlResolver = null;
                doc.Load(filename);

                // If the root is not modulelist, listnode is null and the next line throws; the
                // catch below logs it and no modules are added from this file.
                XmlNode listnode = doc.SelectSingleNode("modulelist");
                XmlNodeList moduleNodes = listnode.SelectNodes("module");

                foreach (XmlElement moduleElement in moduleNodes)
                {
                    Module module = Module.Load(moduleElement);
                    if (module != null)
                    {
                        if(!m_Modules.ContainsKey(module.Name))
                            m_Modules.Add(module.Name, module);
                    }
                }
            }
            catch (Exception ex)
            {
                // Modules added before an exception stay in the table, so a failure part way
                // through leaves a partial list.
                Log.Error("ConfigModules.Load throw exception: {0}", ex.ToString());
            }
        }
        public bool Exists(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return false;

            return m_Modules.ContainsKey(name);
        }
        public Module Get(string name)
        {
            if (!Exists(name))
                return null;

            return m_Modules[name];
        }
    }

    public class Module
    {
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        public string Name { get; private set; }
        public int ChanMode { get; private set; }
        public List<int> FreqList { get; private set; }

        public bool FreqExists(int freq)
        {
            return FreqList.Contains(freq);
        }
        /// <summary>
        /// Tests for any shared bit. With the sample chanmode 1800 (1024+512+256+8), chan 8 gives
        /// true and chan 4 gives false; chan 0 is always false.
        /// </summary>
        public bool CanModeExists(int chan)
        {
            return (ChanMode & chan) != 0x00;
        }

        private Module()
        {
        }
        public static Module Load(XmlElement element)
        {
            Module newModule = new Module();
            try
            {
                newModule.Name = element.GetAttribute("name");
                // A missing or non-numeric chanmode or freq value makes int.Parse throw, and the
                // catch then returns null instead of a half-filled Module.
                newModule.ChanMode = int.Parse(element.GetAttribute("chanmode"));

                List<int> freqlist = new List<int>();

                XmlNodeList freqNodes = element.SelectNodes("freq");
                if (freqNodes != null)
                {
                    foreach (XmlElement freqElement in freqNodes)
                    {
                        freqlist.Add(int.Parse(freqElement.GetAttribute("value")));
                    }

                }
                newModule.FreqList = freqlist;

            }
            catch (Exception ex)
            {
                Log.Error("ConfigModules.Load throw exception: {0}", ex.ToString());
                newModule = null;
            }

            return newModule;
        }
    }
}

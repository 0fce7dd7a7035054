/*
 * An integer XML setting whose default can be replaced after construction;
 * ChannelSettings.DefaultPort calls SetDefaultPort to give server and client channels different
 * default ports.
 */
using System;

using XmlArmour;
using System.Xml;

namespace SettingsManager
{
    public class PortSettingValue : XmlSettingIntValue
    {
        #region Construction

        public PortSettingValue(XmlAttribute _attribute) : base(_attribute)
        {
        }

        public PortSettingValue(XmlAttribute _attribute, Int32 _default) : base(_attribute, _default)
        {
        }

        #endregion

        #region Operations
        
        internal void SetDefaultPort(Int32 _port)
        {
            Default = _port;
        }

        #endregion
    }
}

/*
 * Holds a remoting channel's port as an XML attribute and, for the server side, the NIC address
 * and the flag for rejecting remote requests. InitStructure gives the port a zero default. Each
 * subclass constructor then replaces it with its own port constant, and ConnectionSettings.Create
 * replaces it again with the caller's ports.
 */
using System;

using XmlArmour;
using System.Xml;

namespace SettingsManager
{
    public abstract class ChannelSettings : XmlSettingGroup
    {
        private PortSettingValue m_port;
        
        public Int32 Port
        {
            get { return m_port.Value; }
            set { m_port.Value = value; }
        }

        public Int32 port
        {
            get { return Port; }
        }

        public Int32 DefaultPort
        {
            get { return m_port.Default; }
            // Only code in this assembly can change the default, through
            // PortSettingValue.SetDefaultPort.
            internal set { m_port.SetDefaultPort(value); }
        }

        public ChannelSettings(XmlNode _node) : base(_node)
        {
        }

        protected override void InitStructure()
        {
            // Zero is a placeholder default that the subclass constructors replace.
            m_port = GetAttribute<PortSettingValue, Int32>("Port", 0);
        }
    }

    public class ServerChannelSettings : ChannelSettings
    {
        private XmlSettingStringValue   m_addressNIC;
        private XmlSettingBoolValue     m_rejectRemoteRequests;

        public String AddressNIC
        {
            get { return m_addressNIC.Value; }
            set { m_addressNIC.Value = value; }
        }

        public Boolean RejectRemoteRequests
        {
            get { return m_rejectRemoteRequests.Value; }
            set { m_rejectRemoteRequests.Value = value; }
        }

        public ServerChannelSettings(XmlNode _node) : base(_node)
        {
            // This runs after base construction, so m_port must already exist here;
            // ConnectionSettings.Create later overwrites this constant with its own server port.
            DefaultPort = ConnectionSettings.ServerDefaultChannelPort;
        }

        protected override void InitStructure()
        {
            base.InitStructure();

            // An empty address and false are exactly the values that
            // ChannelUtils.ChannelProperties leaves out of the channel dictionary.
            m_addressNIC = GetAttribute<XmlSettingStringValue, String>("AddressNIC", String.Empty);
            m_rejectRemoteRequests = GetAttribute<XmlSettingBoolValue, Boolean>("RejectRemoteRequests", false);
        }
    }

    public class ClientChannelSettings : ChannelSettings
    {
        public ClientChannelSettings(XmlNode _node) : base(_node)
        {
            DefaultPort = ConnectionSettings.ClientDefaultChannelPort;
        }
    }
}

/*
 * Loads the remoting connection settings: a version, an ignore flag, the protocol, and one server
 * and one client channel group. Create applies the caller's ports as defaults. Whenever the stored
 * version differs from CurrentVersion, it also rewrites the channel values to those ports, clears
 * the server options and saves. A file already at the current version keeps its edited values.
 */
using System;
using System.Xml;

using XmlArmour;

namespace SettingsManager
{
    public class ConnectionSettings : XmlSettings
    {
        #region Constants

        public const Int32 ServerDefaultChannelPort = 5100;
        public const Int32 ClientDefaultChannelPort = 5101;

        /// <summary>
        /// Any stored Version other than this, including the 0 used when the attribute is absent,
        /// triggers the reset in Create.
        /// </summary>
        public const Int32 CurrentVersion = 3;

        #endregion

        #region Attributes

        private XmlSettingIntValue m_version;
        private XmlSettingBoolValue m_ignore;
        private XmlSettingEnumValue<Protocol> m_protocol;

        #endregion

        #region Groups

        private ServerChannelSettings m_serverChannel;
        private ClientChannelSettings m_clientChannel;

        #endregion

        #region Properties

        public Int32 Version
        {
            get { return m_version.Value; }
        }

        public Boolean Ignore
        {
            get { return m_ignore.Value; }
            set { m_ignore.Value = value; }
        }

        public Protocol Protocol
        {
            get { return m_protocol.Value; }
            set { m_protocol.Value = value; }
        }

        /// <summary>
        /// The names the remoting callers (SbCPWrapperCore, GatewayGUI, SoundBlock) read the settings by.
        /// </summary>
        public Protocol _Protocol
        {
            get { return Protocol; }
        }

        public ServerChannelSettings _RemotingServerChannelSettings
        {
            get { return ServerChannel; }
        }

        public ServerChannelSettings ServerChannel
        {
            get { return m_serverChannel; }
        }

        public ClientChannelSettings ClientChannel
        {
            get { return m_clientChannel; }
        }

        #endregion

        #region Construction

        public ConnectionSettings(XmlNode _node, String _fileName) : base(_node, _fileName)
        {
        }

        protected override void InitStructure()
        {
            m_version = GetAttribute<XmlSettingIntValue, Int32>("Version", 0);
            m_ignore = GetAttribute<XmlSettingBoolValue, Boolean>("Ignore", false);
            // TCP is used when the file names no protocol.
            m_protocol = GetAttribute<XmlSettingEnumValue<Protocol>, Protocol>("Protocol", Protocol.Tcp);

            m_serverChannel = GetNode<ServerChannelSettings>("ServerChannel");
            m_clientChannel = GetNode<ClientChannelSettings>("ClientChannel");
        }

        /// <summary>
        /// A null result from XmlSettings.Create is returned as it is, without any setup.
        /// </summary>
        public static ConnectionSettings Create(String _fileName, Int32 _serverPort, Int32 _clientPort)
        {
            ConnectionSettings settings = XmlSettings.Create<ConnectionSettings>(_fileName);
            if (settings != null)
            {
                // Defaults are applied on every load, before the version check, whatever version
                // the file has.
                settings.ServerChannel.DefaultPort = _serverPort;
                settings.ClientChannel.DefaultPort = _clientPort;

                // Example: a file stored with Version 2 and server port 6000, loaded with ports
                // 5100 and 5101, ends with server port 5100, client port 5101,
                // RejectRemoteRequests false, empty AddressNIC, Ignore false and Version 3, and is
                // then saved.
                if (settings.Version != CurrentVersion)
                {
                    settings.ServerChannel.Port = _serverPort;
                    settings.ServerChannel.RejectRemoteRequests = false;
                    settings.ServerChannel.AddressNIC = String.Empty;

                    settings.ClientChannel.Port = _clientPort;

                    // These are written through the fields because Version has no setter.
                    settings.m_ignore.Value = false;
                    settings.m_version.Value = CurrentVersion;

                    settings.Save();
                }
            }

            return settings;
        }

        #endregion
    }
}

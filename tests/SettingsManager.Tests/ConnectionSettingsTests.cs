/*
 * Tests loading connection settings files and registering remoting channels from them. Each test
 * works in its own temp folder, which Dispose deletes afterwards. ConnectionSettings.Create reads
 * a file and upgrades an older version with the caller's ports and saves it; a missing file is
 * written from defaults. ChannelUtils.RegisterTcpChannel registers a TCP channel from one
 * channel's settings, and disposing the returned wrapper unregisters it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Xml;
using SettingsManager;
using Xunit;

namespace SettingsManager.Tests
{
    public class ConnectionSettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder and no
        /// files are shared.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "sm-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_dir)) Directory.Delete(m_dir, true);
        }

        string Write(string xml)
        {
            // The folder is created only on the first write, so tests that never write leave
            // nothing for Dispose to remove.
            Directory.CreateDirectory(m_dir);
            string file = Path.Combine(m_dir, "ConnectionSettings.xml");
            File.WriteAllText(file, xml);
            return file;
        }

        // Job: an old settings file is upgraded to the current version with the caller's ports, and saved.
        [Fact]
        public void Create_UpgradesOldFileAndSavesIt()
        {
            // Worked upgrade: the version 2 file has ports 7000 and 7001, a NIC and a reject flag.
            // After Create the ports become the caller's 5100 and 5101, the NIC is cleared and the
            // flags are reset, but the Http protocol is kept.
            string file = Write("<ConnectionSettings Version=\"2\" Ignore=\"True\" Protocol=\"Http\">" +
                "<ServerChannel Port=\"7000\" AddressNIC=\"eth9\" RejectRemoteRequests=\"True\"/><ClientChannel Port=\"7001\"/></ConnectionSettings>");

            ConnectionSettings s = ConnectionSettings.Create(file, 5100, 5101);

            Assert.Equal(ConnectionSettings.CurrentVersion, s.Version);
            Assert.Equal(5100, s.ServerChannel.Port);
            Assert.Equal(string.Empty, s.ServerChannel.AddressNIC);
            Assert.False(s.ServerChannel.RejectRemoteRequests);
            Assert.Equal(5101, s.ClientChannel.Port);
            Assert.False(s.Ignore);
            Assert.Equal(Protocol.Http, s.Protocol);

            // Reloading the file from disk shows the upgrade was saved as version 3 with the
            // caller's port.
            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("3", saved.DocumentElement.GetAttribute("Version"));
            Assert.Equal("5100", ((XmlElement)saved.DocumentElement.SelectSingleNode("ServerChannel")).GetAttribute("Port"));
        }

        // A current file keeps what the user set; a missing file starts from the defaults and is written.
        [Fact]
        public void Create_KeepsCurrentFileAndCreatesMissingOne()
        {
            // The current-version file keeps its 6000 port and its NIC, while its client channel
            // has no port and takes the caller's 5113.
            string file = Write("<ConnectionSettings Version=\"3\" Protocol=\"Ipc\"><ServerChannel Port=\"6000\" AddressNIC=\"lo\"/><ClientChannel/></ConnectionSettings>");
            ConnectionSettings s = ConnectionSettings.Create(file, 5112, 5113);
            Assert.Equal(6000, s.ServerChannel.Port);
            Assert.Equal("lo", s.ServerChannel.AddressNIC);
            Assert.Equal(5113, s.ClientChannel.Port);
            Assert.Equal(Protocol.Ipc, s.Protocol);

            // The sub folder does not exist yet, so Create has to make it before writing the
            // defaults.
            string fresh = Path.Combine(m_dir, "sub", "New.xml");
            ConnectionSettings n = ConnectionSettings.Create(fresh, 5100, 5101);
            Assert.Equal(Protocol.Tcp, n.Protocol);
            Assert.Equal(5100, n.ServerChannel.Port);
            Assert.True(File.Exists(fresh));
        }

        // Job: a server channel is registered from the settings and unregistered when its wrapper is disposed.
        [Fact]
        public void RegisterChannel_RegistersAndDisposeUnregisters()
        {
            // Binding to port 0 lets the system pick a free port, which is read back and then
            // released so the channel can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ConnectionSettings s = ConnectionSettings.Create(Path.Combine(m_dir, "c.xml"), port, port + 1);

            ChannelWrapper wrapper = ChannelUtils.RegisterTcpChannel(s.ServerChannel);
            Assert.Contains(wrapper.Channel, ChannelServices.RegisteredChannels);
            // The channel's first URI carries the port from the settings, which shows the settings
            // reached the channel.
            Assert.Equal(port, new Uri(((ChannelDataStore)((IChannelReceiver)wrapper.Channel).ChannelData).ChannelUris[0]).Port);

            wrapper.Dispose();
            Assert.DoesNotContain(wrapper.Channel, ChannelServices.RegisteredChannels);
        }

        // The station's server channel and a console's client channel in one process (as ChannelManager beside SbCPWrapperCore) are both registered.
        [Fact]
        public void RegisterChannel_ServerAndClientChannelsInOneProcess()
        {
            // The server channel takes the free port and the client channel the port after it;
            // both must be registered at the same time.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ConnectionSettings s = ConnectionSettings.Create(Path.Combine(m_dir, "c.xml"), port, port + 1);

            using (ChannelWrapper server = ChannelUtils.RegisterTcpChannel(s.ServerChannel))
            using (ChannelWrapper client = ChannelUtils.RegisterTcpChannel(s.ClientChannel))
            {
                Assert.Contains(server.Channel, ChannelServices.RegisteredChannels);
                Assert.Contains(client.Channel, ChannelServices.RegisteredChannels);
            }
        }
    }
}

/*
 * Checks that the SbRemoteControl facade passes remote calls to whatever object sits in the static
 * RemoteSbConnection.sb. The test publishes the facade on a TCP channel with a port the system
 * picks, reaches it through an ISbConfigurator proxy, and checks both reads and writes against a
 * hand-built station.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using RemoteSbInterface;
using Xunit;

namespace SbRemoteControl.Tests
{
    public class SbRemoteControlTests
    {
        // The station side: what SbCPWrapperCore's Sb puts into RemoteSbConnection.sb.
        class Station : ISbConfigurator
        {
            /// <summary>
            /// These fields are public so the test can see directly what the remote setters wrote.
            /// </summary>
            public int started;
            public string basePath = "/records";
            public ISbState GetChannelStateInterface() { return null; }
            public SimpleChannel[] GetChannelsInfo() { return new[] { new SimpleChannel { ChannelId = 5, LineName = "L5" } }; }
            public ICommonChannel GetChannel(int channelID) { return null; }
            public int SbStarted { get { return started; } set { started = value; } }
            public void GetChannelIDList(out object lst) { lst = new System.Collections.Generic.List<int> { 5 }; }
            public Guid StationID { get; } = Guid.NewGuid();
            public string BasePath { get { return basePath; } set { basePath = value; } }
            public void GetStorageInfo(out int _total, out int _free) { _total = 100; _free = 40; }
            public string AllChannelsState { get { return "5:idle"; } }
            public string StationName { get { return "SB-1"; } }
        }

        // Job: a client reaches the station through the remoting facade as ISbConfigurator
        // (as SoundBlock's SbConfigurator does) and its writes land in the station.
        [Fact]
        public void ClientReachesStationThroughRemotingFacade()
        {
            var station = new Station();
            // The facade uses this static, so it must be set before any call arrives.
            RemoteSbConnection.sb = station;
            // Port 0 lets the system pick a free port, and the real port is read back below from
            // the channel's URIs.
            var channel = new TcpChannel(0);
            // Passing false registers the channel without transport security.
            ChannelServices.RegisterChannel(channel, false);
            try
            {
                var facade = new SbRemoteControl();
                RemotingServices.Marshal(facade, RemoteSbConnection.Uri);
                int port = new Uri(((ChannelDataStore)channel.ChannelData).ChannelUris[0]).Port;

                var sb = (ISbConfigurator)Activator.GetObject(typeof(ISbConfigurator), "tcp://localhost:" + port + "/" + RemoteSbConnection.Uri);
                Assert.Equal("SB-1", sb.StationName);
                Assert.Equal(station.StationID, sb.StationID);
                Assert.Equal(5, sb.GetChannelsInfo()[0].ChannelId);
                sb.GetStorageInfo(out int total, out int free);
                Assert.Equal(40, free);

                // Setters called through the proxy must change the local Station's fields, which
                // shows that the calls really crossed the facade.
                sb.SbStarted = 1;
                sb.BasePath = "/other";
                Assert.Equal(1, station.started);
                Assert.Equal("/other", station.basePath);
                // Unpublishes the facade. The finally block then unregisters the channel, so its
                // port and name are free for the next test.
                RemotingServices.Disconnect(facade);
            }
            finally
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}

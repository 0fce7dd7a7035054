// Stand-in for the VoIP gateway host of the recording stations (a device): a small program that serves
// on the message bus (db/'s BusConnectionString) the gateway of each station db/ holds, with the
// station's sources as its channels and codecs that the gateway settings (GatewayGUI) know. Its bus server
// listens on this machine, which the stations' host in db/ (localhost) points at. A call on a channel
// starts and ends by a line on its input: "call <far number> <channel name>", "end <channel name>". It
// runs until its input ends.
using System;
using System.Collections.Generic;
using System.Linq;
using BusLib;
using BusLib.Config;
using ChannelManager;
using Dalc;
using GatewayDataSource;
using RemoteGatewayInterface;
using RpcRemoteGateway;

namespace GatewayHost
{
    internal static class Program
    {
        /// <summary>Name|sample rate|channels, as GatewayGUI's DefinedCodec reads them.</summary>
        private static readonly string[] Codecs = { "PCM 16 bit|8000|1-Ch", "A-Law|8000|1-Ch", "u-Law|8000|1-Ch" };

        private static void Main()
        {
            BusConnectionFactory.Instance.Initialize(new BusConfig(BusDalc.GetBusConnectionString()));
            var gateway = new GatewayCore("Gateway", Codecs);
            var channels = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            foreach (var station in ChannelsDalc.Instance.GetStationsModel().Where(x => x.HasGateway))
                foreach (var source in station.GWSources.SelectMany(x => x.Sources))
                {
                    gateway.AddChannel(source.Id, station.Id, source.Name);
                    channels[source.Name] = source.Id;
                }
            var server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(gateway);
            gateway.StateChanged += server.UpdateChannelState;
            server.Start();
            Console.WriteLine("Gateway: {0} channels on the bus at {1}", channels.Count, BusConnectionFactory.Instance.LocalHost);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 3);
                Guid channel;
                if (words[0] == "call" && words.Length == 3 && channels.TryGetValue(words[2], out channel))
                    gateway.SetCall(channel, words[1], CallState.Direction.INGOING, Guid.Empty);
                else if (words[0] == "end" && words.Length > 1 && channels.TryGetValue(line.Trim().Substring(4), out channel))
                    gateway.EndCall(channel);
                else
                    Console.WriteLine("call <far number> <channel name> | end <channel name>");
            }
            Environment.Exit(0);
        }
    }
}

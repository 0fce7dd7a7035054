// Example host of a recording station's sound-block service (the host that loads SbCPWrapperCore and SbRemoteControl): the
// sound-card service (stubs/SoundCardPipe, a device) with the sound-block channels of the station db/
// holds, each on an analog card whose channels can be joined, and SbCPWrapperCore's Sb reading it over ManagedRdata's pipe
// client, published by remoting as SbRemoteControl (SettingsManager registers the channel, on the port of
// ConnectionSettings.xml in the working folder, 5100 by default) on this machine, which the station's
// host in db/ (localhost) points at. As a card does, a channel records while its recording is on and
// not paused. It runs until its input ends.
using System;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Threading;
using ChannelManager;
using DomainModel;
using ManagedRdata;
using RemoteSbInterface;
using SbCPWrapperCore;
using SoundCardPipe;

namespace SoundBlockHost
{
    internal static class Program
    {
        private static void Main()
        {
            var station = ChannelsDalc.Instance.GetStationsModel().First(x => x.HasSoundBlock);
            var card = new SoundCardService(station.Id);
            var channels = station.GWSources.SelectMany(x => x.Sources).OfType<SourceSB>().ToList();
            foreach (var source in channels)
                card.AddChannel((uint)source.ChannelId, 0, (uint)source.ChannelId - 1, (uint)CARDSID.CARDSID_4004, 3001);
            card.RegisterWritten += (id, code, value) =>
            {
                if (code == (uint)RegFunc.rsRecordPause || code == (uint)RegFunc.rsRecordingRegime)
                    Record(card, id);
            };
            foreach (var source in channels)
            {
                card.SetInt((uint)source.ChannelId, (uint)RegFunc.rsRecordingRegime, 1);
                Record(card, (uint)source.ChannelId);
            }
            card.Start();
            for (int i = 0; i < 300 && Sb.Instance.SbStarted != 1; i++)
                Thread.Sleep(100);
            Console.WriteLine("Sound block: {0} channels of station {1} by remoting", channels.Count, station.Name);
            Console.In.ReadToEnd();
            // the remoting channel is closed first: Mono's exit hung, spinning, once a console that had been connected was gone
            foreach (var channel in ChannelServices.RegisteredChannels)
                ChannelServices.UnregisterChannel(channel);
            Environment.Exit(0);
        }

        private static void Record(SoundCardService _card, uint _channel)
        {
            bool recording = _card.GetInt(_channel, (uint)RegFunc.rsRecordingRegime) == 1 && _card.GetInt(_channel, (uint)RegFunc.rsRecordPause) == 0;
            if (_card.GetInt(_channel, (uint)RegFunc.rsIsRecordNow) != (recording ? 1 : 0))
                _card.SetInt(_channel, (uint)RegFunc.rsIsRecordNow, recording ? 1 : 0);
        }
    }
}

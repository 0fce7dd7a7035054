/*
 * Contract for a station's sound block reached over COM: activation, per-channel mode, join and
 * recording control, codec and mode queries, and channel listings.
 */
using System;
using System.Collections.Generic;
using DomainModel;
using RemoteSbInterface;
using SoundBlock;
using RALMEFEN.Utils;

namespace ChannelManager
{
    public interface ISoundBlockComWrapper : IDisposable
    {
        bool ComInitialized { get; }

        string Uri { get; }

        ILogTool Log { get; }

        Station Station { get; }

        /// <summary>
        /// State is the sound block's own state object, while ComState is the state of the COM link
        /// itself.
        /// </summary>
        ISbState State { get; }

        WrapperState ComState { get; }

        ISbConfigurator Configurator { get; }

        /// <summary>
        /// StationWrapper calls this only after a successful gateway check, and logs any exception
        /// it throws without changing availability.
        /// </summary>
        bool Ping();

        void Activate();

        void SetChannelsStates(IEnumerable<IActiveChannel> _channels);

        void SetChannelMode(Guid _channelId, bool _enable);

        void SetChannelJoin(Guid _channelId, string joinlist);

        void ChannelStopRecord(Guid _channelId);

        void ChannelResumeRecord(Guid _channelId);

        string GetChannelCodec(Guid _channelId);

        ChannelMode GetChannelMode(Guid _channelId);

        IEnumerable<SbChannel> GetChannelsForSettings();

        List<SbChannelInfo> GetChanelsInfo();

        SoundBlockComWrapper.ChannelEventSection CreateEventSection(IChannelRecordingState _states, bool _clearChannels);
    }
}

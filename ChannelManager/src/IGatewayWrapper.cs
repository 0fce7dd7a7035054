/*
 * Gateway wrapper contract with the same channel operations as the bus wrapper. It adds an
 * explicit Ping, works with an IRemoteGateway endpoint, and returns sound data as raw bytes whose
 * format comes back through out parameters.
 */
using System;
using System.Collections.Generic;
using DomainModel;
using RemoteGatewayInterface;
using RALMEFEN.Utils;

namespace ChannelManager
{
    public interface IGatewayWrapper : IDisposable
    {
        string Uri { get; }

        ILogTool Log { get; }

        Station Station { get; }

        WrapperState State { get; }

        IRemoteGateway RemoteGateway { get; }

        bool Ping();

        /// <summary>
        /// The returned client id is the one that StopMonitoring and GetSoundData expect.
        /// </summary>
        Guid StartMonitoring(Guid _channelId);

        void StopMonitoring(Guid _channelId, Guid _clientId);

        /// <summary>
        /// The byte block alone does not describe itself; _channelsCount and _sampleRate give the
        /// channel count and sample rate needed to interpret it.
        /// </summary>
        byte[] GetSoundData(Guid _channelId, Guid _clientId,
                            out int _channelsCount, out int _sampleRate);

        Guid[] GetChannelsLabels(Guid[] channels);

        void SetChannelsMode(Guid[] channels, ChannelState.Mode _mode);

        void SetChannelsVideoMode(Guid[] channels, ChannelState.Mode _mode);

        void SetChannelsRecordMode(Guid[] channels, ChannelState.RecordMode _mode);

        void SetChannelsVideoRecordingProfiles(VideoRecordingProfile[] profiles);

        void SetChannelsStates(System.Collections.Generic.IEnumerable<IActiveChannel> _channels);

        void SetChannelsCallLabel(Guid[] channels, Guid _labelId, string _labelName);

        VideoRecordingProfile[] GetChannelsVideoRecordingProfiles(Guid[] channels);
    }
}

/*
 * Contract for the gateway wrapper a station holds: starting and stopping channel monitoring,
 * fetching audio, and setting channel modes, record modes, profiles and call labels in batches.
 * StationWrapper judges gateway availability by whether RemoteGateway is non-null and has a
 * non-null DataSourceTextId.
 */
using System;
using DomainModel;
using RemoteGatewayInterface;
using RALMEFEN.Utils;

namespace ChannelManager
{
    public interface IGatewayBusWrapper : IDisposable
    {
        string Uri { get; }

        ILogTool Log { get; }

        Station Station { get; }

        WrapperState State { get; }

        IRemoteGatewayBase RemoteGateway { get; }

        /// <summary>
        /// The returned id names the monitoring client to pass to StopMonitoring and GetSoundData.
        /// </summary>
        Guid StartMonitoring(Guid _channelId);

        void StopMonitoring(Guid _channelId, Guid _clientId);

        AudioData GetSoundData(Guid _channelId, Guid _clientId);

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

// Stand-in for the VoIP gateway's remote interface library (RemoteGatewayInterface): the contract
// between the gateway, its bus server and the consoles, and the channel state it carries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GatewayDataSource;

namespace RemoteGatewayInterface
{
    public interface IServerState
    {
        string DataSourceTextId { get; }
        string DataSourceName { get; }
    }

    public interface IClientIdAttached
    {
        Guid ClientId { get; }
    }

    /// <summary>What a gateway does: channel states (full, or changed since a client's last poll), commands, monitoring.</summary>
    public interface IRemoteGatewayBase : IServerState
    {
        string[] GetCodecList();
        ChannelStatePoco[] GetChangedState(Guid clientId);
        ChannelStatePoco[] GetAllState();
        void SetChannelsMode(Guid[] channels, ChannelState.Mode mode);
        void SetChannelsRecordMode(Guid[] channels, ChannelState.RecordMode record_mode);
        void SetChannelsCodec(Guid[] channels, ChannelState.OutputFormat output_format, string user_defined_codec);
        void SetChannelsAudioContainer(Guid[] channels, ChannelState.AudioContainer audio_container);
        void SetChannelsWatermarkEnabled(Guid[] channels, bool watermark_enabled);
        void SetChannelsCallLabel(Guid[] channels, Guid labelId, string labelName);
        Guid[] GetChannelsCallLabels(Guid[] channels);
        Guid StartMonitoring(Guid channelID);
        void StopMonitoring(Guid channelID, Guid clientID);
        AudioData GetSoundData(Guid channelID, Guid clientId);
        void SetChannelsVideoRecordingProfiles(VideoRecordingProfile[] profiles);
        VideoRecordingProfile[] GetChannelsVideoRecordingProfiles(Guid[] channels);
        void SetChannelsVideoMode(Guid[] channels, ChannelState.Mode mode);
    }

    /// <summary>The name a gateway publishes its remoting object under.</summary>
    public class RemoteGatewayConnection
    {
        public static string Uri = "RemoteGateway.rem";
    }

    /// <summary>The contract a console (client) uses towards the gateway's server.</summary>
    public interface IRemoteGatewayCSC : IRemoteGatewayBase { }

    /// <summary>The contract the gateway uses towards its server.</summary>
    public interface IRemoteGatewayCSGW : IRemoteGatewayBase { }

    /// <summary>The older direct (remoting) contract of a gateway.</summary>
    public interface IRemoteGateway : IRemoteGatewayBase { }

    public enum ChannelStateChangesType
    {
        ADDED,
        CHANGED,
        REMOVED
    }

    /// <summary>One channel's state as it travels over the bus.</summary>
    [Serializable]
    public class ChannelStatePoco
    {
        public Guid ChannelId;
        /// <summary>The channel's address on the gateway (its phone number), as operators' phones name it.</summary>
        public string ChannelSourceId;
        public Guid SourceId;
        public Guid StationId;
        public string Name1;
        public string Name2;
        public int Level;
        public int Duration;
        /// <summary>When the call on the line started.</summary>
        public DateTime StartTime;
        public CallState.LineState LineState;
        public CallState.Direction Direction;
        public ChannelState.Mode ChannelMode;
        public ChannelState.Mode ChannelVideoMode;
        public ChannelState.RecordMode ChannelRecordMode;
        public ChannelState.OutputFormat ChannelOutputFormat;
        public string UserDefinedCodec;
        public ChannelState.AudioContainer AudioContainer;
        public bool WatermarkEnabled;
        public bool Monitoring;
        public Guid CallLabel;
        public Guid OperatorID;
        public Guid GroupID;
        public string Unc;
        public string LocalAddress;

        public ChannelStatePoco Clone() { return (ChannelStatePoco)MemberwiseClone(); }
    }

    /// <summary>A channel's state on the console side, read from the poco the gateway sent.</summary>
    [Serializable]
    public class ChannelState
    {
        /// <summary>A channel's audio or video mode (flags as consoles read them: 4 is "on").</summary>
        [Flags]
        public enum Mode { VideoOff = 0, NORMAL = 1, NORECORD = 2, VideoOn = 4, ERR = 8, SOUNDERR = 16, DESTROY = 32, NET = 64, Control = 128 }
        /// <summary>How a channel records: normally, on a trigger (resource saving), by default on (skipped on demand), by default off (recorded on demand), partly.</summary>
        public enum RecordMode { rsNotRecord, WRITE, TRIGGER, SKIP, PartialOn, PartialOff, Record = WRITE, NORMAL = rsNotRecord, Normal = rsNotRecord, Trigger = TRIGGER, DefaultOn = WRITE, DefaultOff = SKIP }
        public enum OutputFormat { Unknown, OutputFormat_0, Predefined, UserDefined }
        public enum AudioContainer { AudioContainer_WAV, AudioContainer_MP3 }

        public ChannelState(ChannelStatePoco _poco)
        {
            Poco = _poco;
            record_mode_ = _poco.ChannelRecordMode;
            DurationText = TimeSpan.FromSeconds(_poco.Duration).ToString();
        }

        public ChannelState(Guid _channelId, string _channelSourceId, Guid _sourceId, Guid _stationId)
            : this(new ChannelStatePoco { ChannelId = _channelId, ChannelSourceId = _channelSourceId, SourceId = _sourceId, StationId = _stationId })
        {
        }

        /// <summary>Takes the other state when it differs; true when it did.</summary>
        public bool Update(ChannelState _other)
        {
            bool changed = Array.Exists(typeof(ChannelStatePoco).GetFields(), f => !Equals(f.GetValue(Poco), f.GetValue(_other.Poco)));
            if (changed)
            {
                Poco = _other.Poco.Clone();
                record_mode_ = Poco.ChannelRecordMode;
                DurationText = _other.DurationText;
            }
            return changed;
        }

        /// <summary>The channel as the gateway lost it: its ids and name, no call, no monitoring.</summary>
        public void Reset()
        {
            Poco = new ChannelStatePoco { ChannelId = Poco.ChannelId, ChannelSourceId = Poco.ChannelSourceId, SourceId = Poco.SourceId, StationId = Poco.StationId, Name1 = Poco.Name1 };
            record_mode_ = Poco.ChannelRecordMode;
            DurationText = TimeSpan.Zero.ToString();
        }

        public ChannelStatePoco Poco { get; private set; }
        public RecordMode record_mode_;
        public Guid ChannelId { get { return Poco.ChannelId; } }
        public string ChannelSourceId { get { return Poco.ChannelSourceId; } }
        public Guid SourceId { get { return Poco.SourceId; } }
        public Guid StationId { get { return Poco.StationId; } }
        public string Name1 { get { return Poco.Name1; } }
        public string Name2 { get { return Poco.Name2; } }
        public int Level { get { return Poco.Level; } }
        public int Duration { get { return Poco.Duration; } }
        public int duration_ { get { return Poco.Duration; } }
        public DateTime StartTime { get { return Poco.StartTime; } }
        public string DurationText { get; set; }
        public CallState.LineState LineState { get { return Poco.LineState; } }
        public CallState.Direction Direction { get { return Poco.Direction; } }
        public Mode ChannelMode { get { return Poco.ChannelMode; } }
        public Mode ChannelVideoMode { get { return Poco.ChannelVideoMode; } }
        public RecordMode ChannelRecordMode { get { return Poco.ChannelRecordMode; } }
        public OutputFormat ChannelOutputFormat { get { return Poco.ChannelOutputFormat; } set { Poco.ChannelOutputFormat = value; } }
        public string ChannelUserDefinedCodec { get { return Poco.UserDefinedCodec; } set { Poco.UserDefinedCodec = value; } }
        public AudioContainer ChannelAudioContainer { get { return Poco.AudioContainer; } set { Poco.AudioContainer = value; } }
        public bool ChannelWatermarkEnabled { get { return Poco.WatermarkEnabled; } set { Poco.WatermarkEnabled = value; } }
        public bool Monitoring { get { return Poco.Monitoring; } set { Poco.Monitoring = value; } }
        public Guid OperatorID { get { return Poco.OperatorID; } }
        public Guid GroupID { get { return Poco.GroupID; } }
        public string Unc { get { return Poco.Unc; } }
        public string LocalAddress { get { return Poco.LocalAddress; } }
    }

    [Serializable]
    public class AudioData
    {
        public int ChannelsCount;
        public int SampleRate;
        public byte[] Data;
    }

    /// <summary>How a channel's video is recorded; kept per channel by the gateway, read from a profiles file by consoles.</summary>
    [Serializable]
    public class VideoRecordingProfile
    {
        public Guid ChannelID;
        public string Name;
        public uint RecordType;
        public int StopInterval;
        public int Bitrate;
        public int MaxBitrate;
        public int BufferWindow;
        public int FrameRate;
        public bool IsVbr;
        public int VbrQuality;
        public int VideoQuality;
        public int SecondsPerKeyframe;
        public uint VSOptimization;
        /// <summary>The profile channels without one of their own record with.</summary>
        public bool IsDefault;

        public static VideoRecordingProfile DefaultProfile()
        {
            return new VideoRecordingProfile { Name = "Default", RecordType = 2, Bitrate = 256000, MaxBitrate = 512000, BufferWindow = 5000, FrameRate = 5, VideoQuality = 70, SecondsPerKeyframe = 10 };
        }

        /// <summary>The profiles of a profiles file (XML); none when the file is missing.</summary>
        public static VideoRecordingProfile[] Load(string _fileName)
        {
            if (!File.Exists(_fileName)) return new VideoRecordingProfile[0];
            using (var stream = File.OpenRead(_fileName))
                return (VideoRecordingProfile[])new XmlSerializer(typeof(VideoRecordingProfile[])).Deserialize(stream);
        }

        public static void Save(string _fileName, VideoRecordingProfile[] _profiles)
        {
            using (var stream = File.Create(_fileName))
                new XmlSerializer(typeof(VideoRecordingProfile[])).Serialize(stream, _profiles);
        }

        public VideoRecordingProfile Clone() { return (VideoRecordingProfile)MemberwiseClone(); }
    }
}

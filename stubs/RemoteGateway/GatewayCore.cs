// Stand-in for the VoIP gateway itself (its data source, GatewayDataSource): a gateway core holding
// its channels' states, codecs, call labels, video profiles and monitoring sessions. Commands change
// the state and report the change (StateChanged), as the gateway reports to its bus server; polls
// read it. Calls on the channels (a call starts, ends) are made through SetCall / EndCall; a call's
// duration advances each second from its start.
using System;
using System.Collections.Generic;
using System.Linq;
using RemoteGatewayInterface;

namespace GatewayDataSource
{
    public class CallState
    {
        /// <summary>Line state bits: 4 is set while a call is tapped (recorded).</summary>
        [Flags]
        public enum LineState
        {
            FREE = 0,
            NONE = 0,
            wsIdle = 0,
            wsUndefined = 1,
            HOLD = 2,
            ACTIVE = 4,
            Call = 4,
            wsNoConnection = 8,
            wsBreak = 16,
            wsOffline = 32,
        }

        public enum Direction
        {
            UNDEFINED = 0,
            INGOING = 1,
            OUTGOING = 2,
        }

        public enum CallDirection
        {
            cdUndefined = 0,
            cdIncoming = 1,
            cdOutgoing = 2,
        }
    }

    public class GatewayCore : IRemoteGatewayCSGW
    {
        readonly Dictionary<Guid, ChannelStatePoco> m_channels = new Dictionary<Guid, ChannelStatePoco>();
        readonly Dictionary<Guid, VideoRecordingProfile> m_profiles = new Dictionary<Guid, VideoRecordingProfile>();
        readonly Dictionary<Guid, Guid> m_monitoring = new Dictionary<Guid, Guid>();   // client -> channel
        readonly string[] m_codecs;
        readonly object m_sync = new object();
        readonly System.Threading.Timer m_clock;

        public GatewayCore(string _name, params string[] _codecs)
        {
            DataSourceName = _name;
            DataSourceTextId = "gateway:" + _name;
            m_codecs = _codecs;
            m_clock = new System.Threading.Timer(s => Tick(), null, 1000, 1000);
        }

        /// <summary>Raised with the changed channels' states after every change.</summary>
        public event Action<ChannelStatePoco[], ChannelStateChangesType> StateChanged;

        public string DataSourceTextId { get; private set; }
        public string DataSourceName { get; private set; }

        public void AddChannel(Guid _channelId, Guid _stationId, string _name)
        {
            var poco = new ChannelStatePoco { ChannelId = _channelId, ChannelSourceId = _name, SourceId = _channelId, StationId = _stationId, Name1 = _name, ChannelVideoMode = ChannelState.Mode.VideoOff, ChannelOutputFormat = ChannelState.OutputFormat.OutputFormat_0, UserDefinedCodec = string.Empty };
            lock (m_sync) m_channels[_channelId] = poco;
            Report(new[] { poco.Clone() }, ChannelStateChangesType.ADDED);
        }

        /// <summary>A call starts on the channel: the line is tapped, the far party and direction known.</summary>
        public void SetCall(Guid _channelId, string _farName, CallState.Direction _direction, Guid _operatorId)
        {
            Change(new[] { _channelId }, p => { p.LineState = CallState.LineState.ACTIVE; p.Name2 = _farName; p.Direction = _direction; p.OperatorID = _operatorId; p.Duration = 0; p.StartTime = DateTime.Now; });
        }

        public void EndCall(Guid _channelId)
        {
            Change(new[] { _channelId }, p => { p.LineState = CallState.LineState.FREE; p.Name2 = null; p.Direction = CallState.Direction.UNDEFINED; p.CallLabel = Guid.Empty; p.Duration = 0; });
        }

        /// <summary>Once a second: each call's duration in seconds from its start.</summary>
        void Tick()
        {
            Guid[] calls;
            lock (m_sync) calls = m_channels.Values.Where(p => (p.LineState & CallState.LineState.ACTIVE) != 0).Select(p => p.ChannelId).ToArray();
            Change(calls, p => p.Duration = (int)(DateTime.Now - p.StartTime).TotalSeconds);
        }

        public string[] GetCodecList() { return (string[])m_codecs.Clone(); }

        /// <summary>The gateway keeps no per-client history itself: its bus server does; a poll here is the full state.</summary>
        public ChannelStatePoco[] GetChangedState(Guid clientId) { return GetAllState(); }

        public ChannelStatePoco[] GetAllState()
        {
            lock (m_sync) return m_channels.Values.Select(p => p.Clone()).ToArray();
        }

        public void SetChannelsMode(Guid[] channels, ChannelState.Mode mode) { Change(channels, p => p.ChannelMode = mode); }

        public void SetChannelsVideoMode(Guid[] channels, ChannelState.Mode mode) { Change(channels, p => p.ChannelVideoMode = mode); }

        public void SetChannelsRecordMode(Guid[] channels, ChannelState.RecordMode record_mode) { Change(channels, p => p.ChannelRecordMode = record_mode); }

        public void SetChannelsCodec(Guid[] channels, ChannelState.OutputFormat output_format, string user_defined_codec)
        {
            if (output_format == ChannelState.OutputFormat.UserDefined && Array.IndexOf(m_codecs, user_defined_codec) < 0)
                throw new ArgumentException("Unknown codec: " + user_defined_codec);
            Change(channels, p => { p.ChannelOutputFormat = output_format; p.UserDefinedCodec = user_defined_codec; });
        }

        public void SetChannelsAudioContainer(Guid[] channels, ChannelState.AudioContainer audio_container) { Change(channels, p => p.AudioContainer = audio_container); }

        public void SetChannelsWatermarkEnabled(Guid[] channels, bool watermark_enabled) { Change(channels, p => p.WatermarkEnabled = watermark_enabled); }

        public void SetChannelsCallLabel(Guid[] channels, Guid labelId, string labelName) { Change(channels, p => p.CallLabel = labelId); }

        public Guid[] GetChannelsCallLabels(Guid[] channels)
        {
            lock (m_sync) return channels.Select(id => m_channels.ContainsKey(id) ? m_channels[id].CallLabel : Guid.Empty).ToArray();
        }

        /// <summary>Opens a monitoring session on the channel; Guid.Empty for an unknown channel.</summary>
        public Guid StartMonitoring(Guid channelID)
        {
            Guid session = Guid.Empty;
            lock (m_sync)
            {
                if (!m_channels.ContainsKey(channelID)) return Guid.Empty;
                session = Guid.NewGuid();
                m_monitoring[session] = channelID;
            }
            Change(new[] { channelID }, p => p.Monitoring = true);
            return session;
        }

        public void StopMonitoring(Guid channelID, Guid clientID)
        {
            bool last;
            lock (m_sync)
            {
                m_monitoring.Remove(clientID);
                last = !m_monitoring.ContainsValue(channelID);
            }
            if (last) Change(new[] { channelID }, p => p.Monitoring = false);
        }

        /// <summary>
        /// The sound of a monitored channel since the last read: 8 kHz mono 16-bit PCM, 20 ms per read
        /// (a tone while a call is tapped, silence otherwise). No sound without an open session.
        /// </summary>
        public AudioData GetSoundData(Guid channelID, Guid clientId)
        {
            ChannelStatePoco poco;
            lock (m_sync)
            {
                Guid monitored;
                if (!m_monitoring.TryGetValue(clientId, out monitored) || monitored != channelID || !m_channels.TryGetValue(channelID, out poco))
                    return new AudioData { ChannelsCount = 0, SampleRate = 0, Data = new byte[0] };
            }
            byte[] data = new byte[320];
            if ((poco.LineState & CallState.LineState.ACTIVE) != 0)
                for (int i = 0; i < 160; i++)
                    BitConverter.GetBytes((short)(8000 * Math.Sin(2 * Math.PI * 400 * i / 8000.0))).CopyTo(data, 2 * i);
            return new AudioData { ChannelsCount = 1, SampleRate = 8000, Data = data };
        }

        public void SetChannelsVideoRecordingProfiles(VideoRecordingProfile[] profiles)
        {
            lock (m_sync)
                foreach (var profile in profiles)
                    m_profiles[profile.ChannelID] = profile.Clone();
        }

        public VideoRecordingProfile[] GetChannelsVideoRecordingProfiles(Guid[] channels)
        {
            lock (m_sync) return channels.Select(id => m_profiles.ContainsKey(id) ? m_profiles[id].Clone() : null).ToArray();
        }

        void Change(Guid[] _channels, Action<ChannelStatePoco> _change)
        {
            var changed = new List<ChannelStatePoco>();
            lock (m_sync)
                foreach (Guid id in _channels)
                {
                    ChannelStatePoco poco;
                    if (m_channels.TryGetValue(id, out poco))
                    {
                        _change(poco);
                        changed.Add(poco.Clone());
                    }
                }
            if (changed.Count > 0) Report(changed.ToArray(), ChannelStateChangesType.CHANGED);
        }

        void Report(ChannelStatePoco[] _changes, ChannelStateChangesType _type)
        {
            var handler = StateChanged;
            if (handler != null) handler(_changes, _type);
        }
    }
}

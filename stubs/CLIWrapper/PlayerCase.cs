// Stand-in for CLIWrapper.PlayerCase, the audio engine. It opens PCM WAV files (one path, or the
// player's list "file<offsetMs>|file<offsetMs>|", played together; a name may be the recording file server's
// sl2:// address, fetched through the file server client) and plays them against a silent output: a thread
// consumes the samples at real time times the speed set by the stretcher, raises the position, level and end
// events, loops inside the ring while it is on and scales the levels by the gain and balance. Live monitoring
// plays the PCM blocks handed to it.
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace CLIWrapper
{
    public class PlayerCase
    {
        private const int TICK_MS = 50;
        private static readonly double[] m_Speeds = { 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1, 1.1, 1.3, 1.5, 2, 2.5, 3 };

        private readonly object m_Lock = new object();
        private readonly int m_DevNum;
        private sealed class Track
        {
            public byte[] Pcm;         // data chunk
            public int BlockAlign, Channels, SampleRate, Bits, Offset;
        }

        private Track[] m_Tracks;      // null while no file is open
        private double m_Pos;          // ms
        private bool m_Playing;
        private Thread m_Thread;
        private int m_Stretcher;
        private bool m_RingOn;
        private int m_RingStart, m_RingEnd;
        private int m_AgcCoefficient, m_SpeechSearch, m_DenoiserMode, m_DenoiserDepth;
        private int m_Monitoring;
        private readonly int[] m_Objects = new int[3];

        #region events
        public event OnBegConfEventHandler OnBegConf;
        public event OnEndConfEventHandler OnEndConf;
        public event OnOpenEventHandler OnOpenFile;
        public event OnCloseEventHandler OnCloseFile;
        public event OnPlayEventHandler OnPlay;
        public event OnStopEventHandler OnStop;
        public event OnPauseEventHandler OnPause;
        public event OnSetFileSizeEventHandler OnSetFileSize;
        public event OnPositionChangeEventHandler OnPositionChange;
        public event OnLevelChangedEventHandler OnLevelChanged;
        public event OnGainBalanceEventHandler OnGainBalance;
        public event OnRingEventHandler OnRing;
        public event OnRingSizeEventHandler OnRingSize;
        public event OnMixerEventHandler OnMixer;
        public event OnMixerChannelsCounterEventHandler OnMixerChannelsCounter;
        public event OnMixerChannelsLevelEventHandler OnMixerChannelsLevel;
        public event OnSpeechSearchEventHandler OnSpeechSearch;
        public event OnObjectEventHandler OnObject;
        public event OnStretcherEventHandler OnStretcher;
        public event OnAgcEventHandler OnAgc;
        public event OnDenoiserEventHandler OnDenoiser;
        public event OnMonitorEventHandler OnMonitor;
        public event OnEndOfFileEventHandler OnEndOfFile;
        #endregion

        internal PlayerCase(int devNum)
        {
            m_DevNum = devNum;
            Gain = 100;
            RingSize = 5000;
        }

        #region file
        public string FileFormat { get; private set; }
        public int FileChannelCount { get; private set; }
        public int FileSampleRate { get; private set; }
        public int FileBitsPerSample { get; private set; }

        /// <summary>File length, ms.</summary>
        public int MaxPos { get; private set; }

        public void OpenFile(string fileName)
        {
            CloseFile();
            var names = new List<string>();
            var tracks = new List<Track>();
            foreach (string item in fileName.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int lt = item.IndexOf('<');
                string name = lt < 0 ? item : item.Substring(0, lt);
                Track track = ReadWave(name);
                if (lt >= 0)
                    track.Offset = int.Parse(item.Substring(lt + 1, item.IndexOf('>') - lt - 1));
                names.Add(name);
                tracks.Add(track);
            }
            Track first = tracks[0];
            FileFormat = "PCM";
            FileChannelCount = first.Channels;
            FileSampleRate = first.SampleRate;
            FileBitsPerSample = first.Bits;
            MaxPos = tracks.Max(t => t.Offset + (int)((long)t.Pcm.Length / t.BlockAlign * 1000 / t.SampleRate));
            m_Tracks = tracks.ToArray();
            m_Pos = 0;
            if (OnOpenFile != null) OnOpenFile(names.ToArray());
            if (OnSetFileSize != null) OnSetFileSize(MaxPos);
            if (OnMixerChannelsCounter != null) OnMixerChannelsCounter(tracks.Sum(t => t.Channels));
            Configured();
        }

        /// <summary>The begin and end of the configuration the engine took, raised as the engine raises its
        /// events from its own thread: they reach the caller's thread once it goes back to its messages.</summary>
        private void Configured()
        {
            (SynchronizationContext.Current ?? new SynchronizationContext()).Post(state =>
            {
                if (OnBegConf != null) OnBegConf();
                if (OnEndConf != null) OnEndConf();
            }, null);
        }

        private static Track ReadWave(string fileName)
        {
            var track = new Track();
            using (var reader = new BinaryReader(File.OpenRead(NetworkFileLibWrapper.Sl2Address.GetLocalPath(fileName))))
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
                    throw new InvalidDataException("Not a RIFF file: " + fileName);
                reader.ReadInt32();
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE")
                    throw new InvalidDataException("Not a WAVE file: " + fileName);
                int format = 0;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length && track.Pcm == null)
                {
                    string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int size = reader.ReadInt32();
                    long next = reader.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        format = reader.ReadInt16();
                        track.Channels = reader.ReadInt16();
                        track.SampleRate = reader.ReadInt32();
                        reader.ReadInt32();
                        track.BlockAlign = reader.ReadInt16();
                        track.Bits = reader.ReadInt16();
                    }
                    else if (id == "data")
                    {
                        track.Pcm = reader.ReadBytes(Math.Min(size, (int)(reader.BaseStream.Length - reader.BaseStream.Position)));
                    }
                    reader.BaseStream.Position = next;
                }
                if (format != 1 || track.Pcm == null)
                    throw new InvalidDataException("Not a PCM WAV file: " + fileName);
            }
            return track;
        }

        public void CloseFile()
        {
            bool opened;
            StopThread();   // outside the lock: the play thread takes it on its way out
            lock (m_Lock)
            {
                opened = m_Tracks != null;
                m_Tracks = null;
                m_Pos = 0;
                MaxPos = 0;
            }
            if (opened && OnPositionChange != null)
                OnPositionChange(0);   // the time label goes back to 0
            if (opened && OnCloseFile != null)
                OnCloseFile();
        }
        #endregion

        #region transport
        public int CurrentPos
        {
            get { return (int)m_Pos; }
            set
            {
                int sought = Math.Max(0, Math.Min(value, MaxPos));
                m_Pos = sought;
                // Reported as the engine reports a seek, from a thread of its own: a tick later, once the
                // caller has gone on, with the position sought.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Thread.Sleep(TICK_MS);
                    if (OnPositionChange != null) OnPositionChange(sought);
                });
            }
        }

        public void Play()
        {
            lock (m_Lock)
            {
                if (m_Tracks == null && m_Monitoring == 0)
                    throw new InvalidOperationException("No file is open");
                if (m_Playing)
                    return;
                m_Playing = true;
                m_Thread = new Thread(Run) { IsBackground = true, Name = "PlayerCase" + m_DevNum };
                m_Thread.Start();
            }
            if (OnPlay != null) OnPlay(CurrentPos);
        }

        public void Pause()
        {
            if (!StopThread())
                return;
            if (OnPause != null) OnPause(CurrentPos);
        }

        public void Stop()
        {
            bool wasPlaying = StopThread();
            bool moved = m_Pos != 0;
            CurrentPos = 0;
            if ((wasPlaying || moved) && OnStop != null) OnStop(0);
        }

        private bool StopThread()
        {
            Thread thread;
            lock (m_Lock)
            {
                if (!m_Playing)
                    return false;
                m_Playing = false;
                thread = m_Thread;
                m_Thread = null;
            }
            if (thread != Thread.CurrentThread)
                thread.Join();
            return true;
        }

        private void Run()
        {
            var clock = Stopwatch.StartNew();
            double last = 0;
            while (true)
            {
                Thread.Sleep(TICK_MS);
                double now = clock.Elapsed.TotalMilliseconds;
                double from, to;
                bool end = false;
                lock (m_Lock)
                {
                    if (!m_Playing)
                        break;
                    if (m_Tracks == null)
                    {
                        last = now;
                        continue;
                    }
                    from = m_Pos;
                    to = from + (now - last) * m_Speeds[m_Stretcher + 7];
                    if (m_RingOn && m_RingEnd > m_RingStart && to >= m_RingEnd)
                        to = m_RingStart;
                    else if (to >= MaxPos)
                    {
                        to = MaxPos;
                        end = true;
                        m_Playing = false;
                        m_Thread = null;
                    }
                    m_Pos = to;
                }
                last = now;
                ReportLevels(from, Math.Max(from, to));
                if (OnPositionChange != null) OnPositionChange((int)to);
                if (end)
                {
                    if (OnEndOfFile != null) OnEndOfFile();
                    CurrentPos = 0;
                    if (OnStop != null) OnStop(0);
                    break;
                }
            }
            // Stopped, paused or at the end: the engine plays nothing, and reports so.
            if (OnLevelChanged != null) OnLevelChanged(0, 0);
        }

        /// <summary>Peak of each channel of each file over the samples played (0..100, muted channels 0),
        /// and of the first two channels scaled by gain and balance.</summary>
        private void ReportLevels(double fromMs, double toMs)
        {
            Track[] tracks = m_Tracks;
            if (tracks == null)
                return;
            var levels = new List<int>();
            foreach (Track t in tracks)
            {
                var peaks = new int[t.Channels];
                if (t.Bits == 16)
                {
                    int first = Math.Max(0, (int)((long)(fromMs - t.Offset) * t.SampleRate / 1000)) * t.BlockAlign;
                    int last = Math.Min(t.Pcm.Length - t.BlockAlign, (int)((long)(toMs - t.Offset) * t.SampleRate / 1000) * t.BlockAlign);
                    for (int i = first; i <= last; i += t.BlockAlign)
                        for (int c = 0; c < t.Channels; c++)
                            peaks[c] = Math.Max(peaks[c], Math.Abs((int)BitConverter.ToInt16(t.Pcm, i + 2 * c)));
                }
                foreach (int peak in peaks)
                    levels.Add(IsMuted(levels.Count) ? 0 : (int)(peak * 100L / 32768));
            }
            if (OnMixerChannelsLevel != null) OnMixerChannelsLevel(levels.ToArray());
            double gain = Gain / 100.0;
            if (OnLevelChanged != null)
                OnLevelChanged((int)(levels[0] * gain * Math.Min(1, 1 - Balance / 100.0)),
                               (int)(levels[levels.Count > 1 ? 1 : 0] * gain * Math.Min(1, 1 + Balance / 100.0)));
        }

        #region mixer
        private bool[] m_Mute = new bool[0], m_Solo = new bool[0];

        private bool IsMuted(int channel)
        {
            if (channel >= m_Mute.Length)
                return false;
            return m_Mute[channel] || (Array.IndexOf(m_Solo, true) >= 0 && !m_Solo[channel]);
        }

        /// <summary>Mute, solo and output levels of a file channel.</summary>
        public void SetMixer(int channel, bool mute, bool solo, int left, int right)
        {
            if (channel >= m_Mute.Length)
            {
                Array.Resize(ref m_Mute, channel + 1);
                Array.Resize(ref m_Solo, channel + 1);
            }
            m_Mute[channel] = mute;
            m_Solo[channel] = solo;
            if (OnMixer != null) OnMixer(channel, mute, solo, left, right);
        }
        #endregion

        /// <summary>Speed step -7..6 (0.3 to 3 times).</summary>
        public void SetStretcher(int k)
        {
            m_Stretcher = Math.Max(-7, Math.Min(6, k));
            if (OnStretcher != null) OnStretcher(m_Stretcher);
        }
        #endregion

        #region ring
        /// <summary>Loop length that the ring button takes back from the position, ms.</summary>
        public int RingSize { get; set; }

        /// <summary>Sets (or clears) the loop bounds.</summary>
        public void Ring(bool on, int start, int end)
        {
            m_RingStart = start;
            m_RingEnd = end;
            if (!on)
                m_RingOn = false;
            if (OnRing != null) OnRing(m_RingOn, end, start);
        }

        /// <summary>Loops from the ring's start.</summary>
        public void RingOn()
        {
            m_RingOn = true;
            CurrentPos = m_RingStart;
            if (OnRing != null) OnRing(true, m_RingEnd, m_RingStart);
        }
        #endregion

        #region volume
        private int m_Gain, m_Balance;

        /// <summary>Volume, 0..100 percent.</summary>
        public int Gain
        {
            get { return m_Gain; }
            set { m_Gain = value; if (OnGainBalance != null) OnGainBalance(m_Gain, m_Balance); }
        }

        /// <summary>-100 (left only) .. 100 (right only).</summary>
        public int Balance
        {
            get { return m_Balance; }
            set { m_Balance = value; if (OnGainBalance != null) OnGainBalance(m_Gain, m_Balance); }
        }
        #endregion

        #region objects
        public void Object(int index, int enable)
        {
            m_Objects[index] = enable;
            if (OnObject != null) OnObject(index, enable);
        }

        public int GetAgc() { return m_AgcCoefficient; }
        public void SetAgc(int coefficient) { m_AgcCoefficient = coefficient; if (OnAgc != null) OnAgc(coefficient); }
        public int GetSpeechSearch() { return m_SpeechSearch; }
        public void SetSpeechSearch(int threshold) { m_SpeechSearch = threshold; if (OnSpeechSearch != null) OnSpeechSearch(threshold); }
        public int GetDenoiserMode() { return m_DenoiserMode; }
        public int GetDenoiserDepth() { return m_DenoiserDepth; }

        public void SetDenoiser(int mode, int depth)
        {
            m_DenoiserMode = mode;
            m_DenoiserDepth = depth;
            if (OnDenoiser != null) OnDenoiser(mode, depth);
        }
        #endregion

        #region state
        /// <summary>Raises the events that tell the current state.</summary>
        public void GetPlayerState()
        {
            if (OnBegConf != null) OnBegConf();
            if (OnGainBalance != null) OnGainBalance(m_Gain, m_Balance);
            if (OnStretcher != null) OnStretcher(m_Stretcher);
            if (OnRingSize != null) OnRingSize(RingSize);
            if (OnRing != null) OnRing(m_RingOn, m_RingEnd, m_RingStart);
            if (m_Tracks != null && OnSetFileSize != null) OnSetFileSize(MaxPos);
            if (OnPositionChange != null) OnPositionChange(CurrentPos);
            if (OnEndConf != null) OnEndConf();
        }

        /// <summary>Raises the events that tell the processing objects' state.</summary>
        public void GetStateObjects()
        {
            for (int i = 0; i < m_Objects.Length; i++)
                if (OnObject != null) OnObject(i, m_Objects[i]);
            if (OnAgc != null) OnAgc(m_AgcCoefficient);
            if (OnDenoiser != null) OnDenoiser(m_DenoiserMode, m_DenoiserDepth);
            if (OnSpeechSearch != null) OnSpeechSearch(m_SpeechSearch);
        }
        #endregion

        #region monitoring
        /// <summary>Live monitoring of a channel; 0 switches it off.</summary>
        public void SetMonitoring(int channelID)
        {
            m_Monitoring = channelID;
            if (OnMonitor != null) OnMonitor(channelID > 0, channelID);
        }

        /// <summary>A block of live 16-bit PCM: its levels are reported as it is played.</summary>
        public void SetSound(byte[] data, int channelsCount, int sampleRate)
        {
            if (m_Monitoring == 0 || data == null || OnLevelChanged == null)
                return;
            int left = 0, right = 0, align = 2 * channelsCount;
            for (int i = 0; i + align <= data.Length; i += align)
            {
                left = Math.Max(left, Math.Abs((int)BitConverter.ToInt16(data, i)));
                right = Math.Max(right, Math.Abs((int)BitConverter.ToInt16(data, channelsCount > 1 ? i + 2 : i)));
            }
            OnLevelChanged((int)(left * 100L / 32768 * Gain / 100), (int)(right * 100L / 32768 * Gain / 100));
        }
        #endregion
    }
}

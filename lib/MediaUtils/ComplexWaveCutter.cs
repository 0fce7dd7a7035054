/*
 * Mixes several recordings into one WAV file by their start times. WriteComplexWave sorts the
 * parts, takes the sample rate from the first, and adds each part's samples into an int buffer at
 * an offset derived from its start time. It then clamps the sums to 16 bits and writes them
 * through MWaveFileWriter, holding the whole mix in memory until that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MWaveFileLib;
using WaveFileLibWrap;

namespace MediaUtils
{
    /// <summary>
    /// Часть составной записи: файл и время его начала
    /// </summary>
    public class CutInfo
    {
        public CutInfo(string _fileName, DateTime _startTime)
        {
            FileName = _fileName;
            StartTime = _startTime;
        }

        public string FileName { get; private set; }
        public DateTime StartTime { get; private set; }
    }

    /// <summary>
    /// Собирает части записи в один WAV по их времени: часть ложится со смещением от начала первой, промежутки -
    /// тишина, наложения складываются. Формат - частота первой части, 16 бит, каналы - из CompressionInfo
    /// (ChannelsCount &gt; 0) или первой части.
    /// </summary>
    public class ComplexWaveCutter
    {
        private readonly string m_FileName;
        private readonly CompressionInfo m_Compression;
        private readonly List<CutInfo> m_Parts;
        private readonly int m_BufferSize;

        public ComplexWaveCutter(string _fileName, CompressionInfo _compression, List<CutInfo> _parts, int _bufferSize)
        {
            if (_parts == null || _parts.Count == 0)
                throw new ArgumentException("No parts to join", "_parts");
            m_FileName = _fileName;
            m_Compression = _compression;
            m_Parts = _parts;
            // Buffer size is given in bytes and is never below 1024.
            m_BufferSize = Math.Max(_bufferSize, 1024);
        }

        public void WriteComplexWave()
        {
            var parts = m_Parts.OrderBy(x => x.StartTime).ToList();
            WaveFormatEx first = Format(parts[0].FileName);
            int rate = (int)first.nSamplesPerSec;
            // CompressionInfo sets the output channel count only when both its FormatTag and its
            // ChannelsCount are above zero.
            int channels = m_Compression != null && m_Compression.FormatTag > 0 && m_Compression.ChannelsCount > 0 ? m_Compression.ChannelsCount : first.nChannels;
            DateTime start = parts[0].StartTime;
            var mix = new List<int>();
            foreach (CutInfo part in parts)
            {
                // Offset counts interleaved samples from the earliest start. For example, a part
                // starting 1.5 s later at 8000 Hz stereo begins at frame 12000, which is index
                // 24000.
                long offset = (long)Math.Round((part.StartTime - start).TotalSeconds * rate) * channels;
                using (var file = new InSoundFile(part.FileName))
                {
                    var format = new WaveFormatEx();
                    file.GetWaveFormatEx(ref format);
                    // Parts are mixed without resampling, so every part's rate must equal the
                    // first part's.
                    if (format.nSamplesPerSec != rate)
                        throw new NotSupportedException(string.Format("Parts differ in sample rate ({0}: {1}, not {2})", part.FileName, format.nSamplesPerSec, rate));
                    // The read buffer holds whole frames, e.g. 4096 bytes of stereo gives 1024
                    // frames; the result of ReadData is used as a frame count.
                    int frames = m_BufferSize / (2 * format.nChannels);
                    var buffer = new short[frames * format.nChannels];
                    int read;
                    while ((read = file.ReadData(buffer, frames)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            for (int c = 0; c < channels; c++)
                            {
                                // Channel mapping: when the counts are equal, samples are copied
                                // one by one. A mono source is repeated in every output channel.
                                // Otherwise each output channel gets the truncated mean of all
                                // source channels, e.g. stereo samples 100 and 51 mixed into mono
                                // give 75.
                                int value = format.nChannels == channels ? buffer[i * channels + c]
                                          : format.nChannels == 1 ? buffer[i]
                                          : (int)Enumerable.Range(0, format.nChannels).Average(x => buffer[i * format.nChannels + x]);
                                long index = offset + c;
                                // Padding with zeros makes the gaps between parts silent, and
                                // where parts overlap a later part adds onto the samples already
                                // there.
                                while (mix.Count <= index)
                                    mix.Add(0);
                                mix[(int)index] += value;
                            }
                            offset += channels;
                        }
                    }
                }
            }
            var writer = new MWaveFileWriter(m_FileName, rate, channels);
            var bytes = new byte[mix.Count * 2];
            for (int i = 0; i < mix.Count; i++)
            {
                // Sums were kept as int so that overlapping parts cannot wrap around; here they
                // are clamped, e.g. 40000 becomes 32767, and each sample is stored low byte first.
                short value = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, mix[i]));
                bytes[2 * i] = (byte)value;
                bytes[2 * i + 1] = (byte)(value >> 8);
            }
            writer.Write(bytes);
            writer.Close();
        }

        private static WaveFormatEx Format(string _fileName)
        {
            var format = new WaveFormatEx();
            using (var file = new InSoundFile(_fileName))
                file.GetWaveFormatEx(ref format);
            return format;
        }
    }
}

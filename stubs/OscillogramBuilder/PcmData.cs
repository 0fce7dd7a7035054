// Stand-in for OscillogramBuilder's PCM source contract and PcmDataProviders.WaveFileLibDataProvider:
// reads the 16-bit (or 8-bit) PCM samples of a WAV file (or of the recording file server's sl2:// address, fetched
// through the file server client), interleaved, from a sample position.
using System;
using System.IO;
using System.Text;

namespace OscillogramBuilder
{
    public interface IPcmDataProvider
    {
        bool InitSuccessfully { get; }
        string ErrorDescription { get; }
        /// <summary>Moves to a sample (per channel) index.</summary>
        void SetPosition(int _sampleIndex);
        /// <summary>Reads up to _toReadSamples samples per channel, interleaved, into _targetBuff from _startIndex; returns how many per channel were read.</summary>
        int GetData(short[] _targetBuff, int _startIndex, int _toReadSamples);
        byte Channels { get; }
        int SamplesPerChannel { get; }
        int SampleRate { get; }
        /// <summary>Seconds.</summary>
        double Duration { get; }
        string SourceName { get; set; }
    }
}

namespace PcmDataProviders
{
    public class WaveFileLibDataProvider : OscillogramBuilder.IPcmDataProvider
    {
        private readonly short[] m_Samples;
        private int m_Position;

        public WaveFileLibDataProvider(string _fileName)
        {
            SourceName = _fileName;
            try
            {
                using (var reader = new BinaryReader(File.OpenRead(NetworkFileLibWrapper.Sl2Address.GetLocalPath(_fileName))))
                {
                    if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
                        throw new InvalidDataException("Not a RIFF file");
                    reader.ReadBytes(8);
                    int format = 0, bits = 0;
                    while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length && m_Samples == null)
                    {
                        string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        int size = reader.ReadInt32();
                        long next = reader.BaseStream.Position + size + (size & 1);
                        if (id == "fmt ")
                        {
                            format = reader.ReadInt16();
                            Channels = (byte)reader.ReadInt16();
                            SampleRate = reader.ReadInt32();
                            reader.ReadBytes(6);
                            bits = reader.ReadInt16();
                        }
                        else if (id == "data")
                        {
                            byte[] data = reader.ReadBytes(size);
                            if (format != 1 || (bits != 16 && bits != 8))
                                throw new InvalidDataException("Not 8 or 16-bit PCM");
                            m_Samples = new short[bits == 16 ? data.Length / 2 : data.Length];
                            if (bits == 16)
                                Buffer.BlockCopy(data, 0, m_Samples, 0, m_Samples.Length * 2);
                            else
                                for (int i = 0; i < data.Length; i++)
                                    m_Samples[i] = (short)((data[i] - 128) << 8);
                        }
                        reader.BaseStream.Position = next;
                    }
                    if (m_Samples == null)
                        throw new InvalidDataException("No PCM data");
                }
                SamplesPerChannel = m_Samples.Length / Channels;
                Duration = (double)SamplesPerChannel / SampleRate;
                InitSuccessfully = true;
            }
            catch (Exception ex)
            {
                ErrorDescription = ex.Message;
            }
        }

        public bool InitSuccessfully { get; private set; }
        public string ErrorDescription { get; private set; }
        public byte Channels { get; private set; }
        public int SamplesPerChannel { get; private set; }
        public int SampleRate { get; private set; }
        public double Duration { get; private set; }
        public string SourceName { get; set; }

        public void SetPosition(int _sampleIndex)
        {
            m_Position = Math.Max(0, Math.Min(_sampleIndex, SamplesPerChannel));
        }

        public int GetData(short[] _targetBuff, int _startIndex, int _toReadSamples)
        {
            int count = Math.Min(_toReadSamples, Math.Min(SamplesPerChannel - m_Position, (_targetBuff.Length - _startIndex) / Channels));
            Array.Copy(m_Samples, m_Position * Channels, _targetBuff, _startIndex, count * Channels);
            m_Position += count;
            return count;
        }
    }
}

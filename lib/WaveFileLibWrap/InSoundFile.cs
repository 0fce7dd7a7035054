/*
 * Opens a RIFF/WAVE file, walks its chunks up to the data chunk, and then streams that chunk out
 * as signed 16-bit samples. The constructor reads the fmt chunk into m_Format. It leaves the
 * reader at the first data byte, with m_DataLeft holding the bytes that can still be read.
 * ReadData then takes whole frames from that position, widening 8-bit unsigned samples to 16-bit
 * on the way. GetWaveFormatEx hands out a copy of the parsed format, and Dispose closes the file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace WaveFileLibWrap
{
    /// <summary>
    /// Формат звука файла (как WAVEFORMATEX)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WaveFormatEx
    {
        public ushort wFormatTag;
        public ushort nChannels;
        public uint nSamplesPerSec;
        public uint nAvgBytesPerSec;
        public ushort nBlockAlign;
        public ushort wBitsPerSample;
        /// <summary>
        /// The reader never sets this field, so it stays 0 in the format that GetWaveFormatEx
        /// returns.
        /// </summary>
        public ushort cbSize;
    }

    /// <summary>
    /// Чтение звукового файла записи: PCM WAV (8 или 16 бит), отсчеты отдаются 16-битными
    /// </summary>
    public class InSoundFile : IDisposable
    {
        private const ushort WAVE_FORMAT_PCM = 1;
        private readonly BinaryReader m_Reader;
        private readonly WaveFormatEx m_Format;
        /// <summary>
        /// Bytes of the data chunk not yet read, capped at what the file really holds; ReadData
        /// counts it down.
        /// </summary>
        private long m_DataLeft;

        public InSoundFile(string _fileName)
        {
            m_Reader = new BinaryReader(File.OpenRead(_fileName));
            if (ReadId() != "RIFF")
                throw new InvalidDataException("Not a RIFF file: " + _fileName);
            // The RIFF size field is skipped; the chunk loop is bounded by the stream length
            // instead.
            m_Reader.ReadInt32();
            if (ReadId() != "WAVE")
                throw new InvalidDataException("Not a WAVE file: " + _fileName);
            bool hasFormat = false;
            // Each chunk header is 8 bytes (a 4-byte id and a 4-byte size), so the loop stops when
            // fewer than 8 bytes remain.
            while (m_Reader.BaseStream.Position + 8 <= m_Reader.BaseStream.Length)
            {
                string id = ReadId();
                // The size is read unsigned into a long, so sizes above 2 GB stay positive.
                long size = m_Reader.ReadUInt32();
                if (id == "fmt ")
                {
                    // The chunk end is taken before the 16 bytes of fields are read, so any
                    // extension bytes of a longer fmt chunk (18 or 40 bytes) are skipped.
                    long end = m_Reader.BaseStream.Position + size;
                    m_Format.wFormatTag = m_Reader.ReadUInt16();
                    m_Format.nChannels = m_Reader.ReadUInt16();
                    m_Format.nSamplesPerSec = m_Reader.ReadUInt32();
                    m_Format.nAvgBytesPerSec = m_Reader.ReadUInt32();
                    m_Format.nBlockAlign = m_Reader.ReadUInt16();
                    m_Format.wBitsPerSample = m_Reader.ReadUInt16();
                    // RIFF pads odd-sized chunks with one byte; for example, size 17 moves 18
                    // bytes past the chunk start.
                    m_Reader.BaseStream.Position = end + (size & 1);
                    hasFormat = true;
                }
                else if (id == "data")
                {
                    // A data chunk that comes before any fmt chunk ends the search, which leads to
                    // the "No sound data" exception below.
                    if (!hasFormat)
                        break;
                    // Guards against truncated files: if the header claims 100000 bytes but only
                    // 60000 remain, 60000 are readable.
                    m_DataLeft = Math.Min(size, m_Reader.BaseStream.Length - m_Reader.BaseStream.Position);
                    // The format is checked only after the data chunk is found; on success the
                    // reader is left at the first sample byte.
                    if (m_Format.wFormatTag != WAVE_FORMAT_PCM || (m_Format.wBitsPerSample != 8 && m_Format.wBitsPerSample != 16))
                        throw new NotSupportedException(string.Format("Only PCM 8/16 bit sound is read ({0}: format {1}, {2} bit)", _fileName, m_Format.wFormatTag, m_Format.wBitsPerSample));
                    return;
                }
                else
                {
                    // Other chunks (LIST, fact and so on) are skipped, including their pad byte.
                    m_Reader.BaseStream.Position += size + (size & 1);
                }
            }
            throw new InvalidDataException("No sound data: " + _fileName);
        }

        public void GetWaveFormatEx(ref WaveFormatEx _format)
        {
            _format = m_Format;
        }

        /// <summary>
        /// Читает до _samples отсчетов (на все каналы) 16-битными в буфер; возвращает число прочитанных отсчетов, 0 в конце
        /// </summary>
        public int ReadData(short[] _buffer, int _samples)
        {
            // Despite its name, this is bytes per frame across all channels: 16-bit stereo gives
            // 16/8*2 = 4.
            int bytesPerSample = m_Format.wBitsPerSample / 8 * m_Format.nChannels;
            // Counts frames, not values. For example, 10 bytes left with 4-byte frames gives 2,
            // and the trailing 2 bytes are never read; the result is 0 once less than a frame
            // remains.
            int samples = (int)Math.Min(_samples, m_DataLeft / bytesPerSample);
            // Interleaved values to write, so _buffer must hold at least _samples * nChannels
            // shorts.
            int values = samples * m_Format.nChannels;
            byte[] data = m_Reader.ReadBytes(samples * bytesPerSample);
            // The count actually read is subtracted, so a short read at the end of the stream
            // cannot drive the counter past the data.
            m_DataLeft -= data.Length;
            // 16-bit WAV data is little-endian and is copied raw. 8-bit data is unsigned around
            // 128 and is shifted into 16-bit range: 0 becomes -32768, 128 becomes 0 and 255
            // becomes 32512.
            if (m_Format.wBitsPerSample == 16)
                Buffer.BlockCopy(data, 0, _buffer, 0, values * 2);
            else
                for (int i = 0; i < values; i++)
                    _buffer[i] = (short)((data[i] - 128) << 8);
            // Returns frames, as _samples counts them, not the number of shorts written.
            return samples;
        }

        public void Dispose()
        {
            // Closing the BinaryReader also closes the file stream that it wraps.
            m_Reader.Close();
        }

        private string ReadId()
        {
            // A chunk id is 4 ASCII bytes; near the end of the file ReadBytes gives fewer, so the
            // id matches no expected name.
            return Encoding.ASCII.GetString(m_Reader.ReadBytes(4));
        }
    }
}

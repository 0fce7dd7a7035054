/*
 * Reads only the header of a RIFF/WAVE file. Open checks the RIFF and WAVE tags, then walks chunks
 * by tag and size until it reaches the fmt chunk. It fills the format properties from that chunk
 * and leaves the stream open until Close.
 */
using System;
using System.IO;
using System.Text;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Reads the format of a RIFF/WAVE file: Open reads the header, SampleRate and ChannelsCount
    /// tell the format; Close releases the file.
    /// </summary>
    public class WavFileReader
    {
        private BinaryReader m_reader;

        public int SampleRate { get; private set; }
        public int ChannelsCount { get; private set; }
        public int BitsPerSample { get; private set; }

        public void Open(string _fileName)
        {
            // Releases any file left open by an earlier Open.
            Close();
            m_reader = new BinaryReader(File.OpenRead(_fileName));
            if (ReadTag() != "RIFF") throw new InvalidDataException("Not a RIFF file: " + _fileName);
            m_reader.ReadInt32();
            if (ReadTag() != "WAVE") throw new InvalidDataException("Not a WAVE file: " + _fileName);
            while (true)
            {
                string tag = ReadTag();
                int size = m_reader.ReadInt32();
                if (tag == "fmt ")
                {
                    // The fmt fields come in this order: format code (skipped), channels, sample
                    // rate, byte rate and block align (both skipped), then bits per sample.
                    m_reader.ReadInt16();
                    ChannelsCount = m_reader.ReadInt16();
                    SampleRate = m_reader.ReadInt32();
                    m_reader.ReadInt32();
                    m_reader.ReadInt16();
                    BitsPerSample = m_reader.ReadInt16();
                    return;
                }
                // Chunk data is padded to an even length, so an odd size such as 5 skips 6 bytes.
                m_reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
            }
        }

        public void Close()
        {
            if (m_reader != null)
            {
                m_reader.Close();
                m_reader = null;
            }
        }

        private string ReadTag()
        {
            byte[] tag = m_reader.ReadBytes(4);
            // A short read means the file ended before an fmt chunk, which stops the chunk walk.
            if (tag.Length < 4) throw new EndOfStreamException("WAVE file without a format chunk");
            return Encoding.ASCII.GetString(tag);
        }
    }
}

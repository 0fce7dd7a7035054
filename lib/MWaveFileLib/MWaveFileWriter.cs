/*
 * Writes a 16-bit PCM WAV file in three steps. The constructor writes a 44-byte header with zero
 * sizes, Write appends sample bytes and counts them, and Close appends the extra chunks, patches
 * the sizes and closes the file, so Close must come last.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MWaveFileLib
{
    /// <summary>
    /// Запись 16-битного PCM WAV-файла с дополнительными блоками после данных.
    /// </summary>
    public class MWaveFileWriter
    {
        private readonly BinaryWriter m_Writer;
        private readonly List<MWaveChunk> m_Chunks = new List<MWaveChunk>();
        private int m_DataSize;

        public MWaveFileWriter(string fileName, int sampleRate, int channels)
        {
            m_Writer = new BinaryWriter(File.Create(fileName));
            m_Writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            m_Writer.Write(0);
            m_Writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            m_Writer.Write(16);
            m_Writer.Write((short)1);
            m_Writer.Write((short)channels);
            m_Writer.Write(sampleRate);
            // Byte rate and block align for 2-byte samples, e.g. 8000 Hz stereo gives 32000 bytes
            // per second and 4 bytes per frame.
            m_Writer.Write(sampleRate * channels * 2);
            m_Writer.Write((short)(channels * 2));
            m_Writer.Write((short)16);
            m_Writer.Write(Encoding.ASCII.GetBytes("data"));
            m_Writer.Write(0);
        }

        public void Write(byte[] data)
        {
            m_Writer.Write(data);
            m_DataSize += data.Length;
        }

        public void AddCustomChunks(List<MWaveChunk> chunks)
        {
            m_Chunks.AddRange(chunks);
        }

        /// <summary>
        /// Дописывает блоки, проставляет размеры и закрывает файл.
        /// </summary>
        public void Close()
        {
            // RIFF chunks start on even offsets, so an odd data or chunk size is followed by one
            // zero pad byte that the stored size leaves out.
            if ((m_DataSize & 1) != 0)
                m_Writer.Write((byte)0);
            foreach (MWaveChunk chunk in m_Chunks)
            {
                m_Writer.Write(Encoding.ASCII.GetBytes(chunk.Id));
                m_Writer.Write(chunk.Data.Length);
                m_Writer.Write(chunk.Data);
                if ((chunk.Data.Length & 1) != 0)
                    m_Writer.Write((byte)0);
            }
            // Offset 4 holds the RIFF size, which is the file length minus the 8 bytes of RIFF id
            // and size; offset 40 holds the data size.
            m_Writer.Seek(4, SeekOrigin.Begin);
            m_Writer.Write((int)m_Writer.BaseStream.Length - 8);
            m_Writer.Seek(40, SeekOrigin.Begin);
            m_Writer.Write(m_DataSize);
            m_Writer.Close();
        }
    }
}

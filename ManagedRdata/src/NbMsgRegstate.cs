/*
 * Carries a registration-state message for one channel and converts it both ways. The byte[]
 * constructor parses LocalChannelId (16 bytes), regFunc uint32, an int32 data length and the data
 * bytes, and Serialize writes the same layout, so the two round-trip. The other constructor builds
 * a message to send from its parts.
 */
using System;
using System.IO;

namespace ManagedRdata
{
  sealed class NbMsgRegstate
  {
    /// <summary>
    /// The fixed part is 16 + 4 + 4 = 24 bytes, and the data bytes follow it.
    /// </summary>
    internal const int MIN_SIZE = LocalChannelId.SIZE + sizeof(uint) + sizeof(uint);
    internal readonly LocalChannelId m_LocalChannelId;
    internal readonly uint m_RegFunc;
    internal readonly byte[] m_Data;

    internal NbMsgRegstate(uint regFunc, byte[] data, LocalChannelId localChannelId)
    {
      m_LocalChannelId = localChannelId;
      m_RegFunc = regFunc;
      m_Data = data;
    }

    internal NbMsgRegstate(byte[] buf)
    {
      if (buf.Length < MIN_SIZE)
      {
        throw new System.ApplicationException(String.Format("Content is too small size = {0}", buf.Length));
      }

      m_LocalChannelId = new LocalChannelId(buf, 0);

      int index = LocalChannelId.SIZE;
      Stream stream = new MemoryStream(buf, index, buf.Length - index);
      using (BinaryReader reader = new BinaryReader(stream))
      {
        m_RegFunc = reader.ReadUInt32();
        int localLength = reader.ReadInt32();

        m_Data = new byte[localLength];
        // Read on a MemoryStream returns fewer bytes when the buffer ends early, so a declared
        // length larger than the remaining data is caught by the check below; bytes after the data
        // are ignored.
        int length = reader.Read(m_Data, 0, localLength);
        if (localLength != length)
        {
          throw new System.ApplicationException(String.Format("Wrong data size {0:X}hex != {1:X}hex", localLength, length));
        }
      }
    }

    public override string ToString()
    {
      return String.Format("{0} regFunc = {1} dataSize = {2}", m_LocalChannelId, m_RegFunc, m_Data.Length);
    }

    internal byte[] Serialize()
    {
      // For example, 3 data bytes give a 27-byte result.
      int totalSize = MIN_SIZE + m_Data.Length;
      byte[] result = new byte[totalSize];

      Stream stream = new MemoryStream(result);
      using (BinaryWriter writer = new BinaryWriter(stream))
      {
        writer.Write(m_LocalChannelId.m_Id);
        writer.Write(m_LocalChannelId.m_CardNumber);
        writer.Write(m_LocalChannelId.m_ChanNumber);
        writer.Write(m_LocalChannelId.m_NetworkId);
        writer.Write(m_RegFunc);
        writer.Write(m_Data.Length);
        writer.Write(m_Data);
      }

      return result;
    }
  }
}

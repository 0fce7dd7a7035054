/*
 * Decodes one 24-byte channel record from a buffer at a given offset: a 16-byte LocalChannelId
 * followed by two little-endian uint values, the channel type and then the serial number.
 */
using System.IO;

namespace ManagedRdata
{
  sealed class ChanInfo
  {
    internal const int SIZE = 24;
    internal readonly LocalChannelId m_LocalChannelId;
    internal readonly uint m_ChanType;
    internal readonly uint m_SerialNumber;

    internal ChanInfo(byte[] buf, int index)
    {
      // Fewer than 24 bytes from index onward raises ApplicationException; the message reports the
      // whole buffer length, not the remaining bytes.
      if (buf.Length - index < SIZE)
      {
        throw new System.ApplicationException(string.Format("Content is too small size = {0}", buf.Length));
      }

      m_LocalChannelId = new LocalChannelId(buf, index);
      Stream stream = new MemoryStream(buf, index + LocalChannelId.SIZE, 2 * sizeof(uint));
      using (BinaryReader reader = new BinaryReader(stream))
      {
        m_ChanType = reader.ReadUInt32();
        m_SerialNumber = reader.ReadUInt32();
      }
    }

    public override string ToString()
    {
      return string.Format("{0} chanType = 0x{1:X} serialNumber = {2}", m_LocalChannelId, m_ChanType, m_SerialNumber);
    }
  }
}

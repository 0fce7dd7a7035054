/*
 * Holds a channel address made of four uint fields and can read it from 16 bytes of a buffer, each
 * field little-endian in the order id, card, channel, network. NbMsgRegstate.Serialize writes the
 * fields in that same order, so its output reads back through this constructor.
 */
using System;
using System.IO;

namespace ManagedRdata
{
  class LocalChannelId
  {
    internal const int SIZE = 16;

    internal readonly uint m_Id;
    internal readonly uint m_CardNumber;
    internal readonly uint m_ChanNumber;
    internal readonly uint m_NetworkId;

    internal LocalChannelId(uint id, uint cardNumber, uint chanNumber, uint networkId)
    {
      m_Id = id;
      m_CardNumber = cardNumber;
      m_ChanNumber = chanNumber;
      m_NetworkId = networkId;
    }

    internal LocalChannelId(byte[] buf, int index)
    {
      // Needs 16 bytes from index onward; otherwise it throws ApplicationException before anything
      // is read.
      if (buf.Length - index < SIZE)
      {
        throw new System.ApplicationException(String.Format("Content is too small size = {0}", buf.Length));
      }

      Stream stream = new MemoryStream(buf, index, SIZE);
      using (BinaryReader reader = new BinaryReader(stream))
      {
        m_Id = reader.ReadUInt32();
        m_CardNumber = reader.ReadUInt32();
        m_ChanNumber = reader.ReadUInt32();
        m_NetworkId = reader.ReadUInt32();
      }
    }

    public override string ToString()
    {
      return String.Format("id = {0} cardNumber = {1} chanNumber = {2} networkId = {3}", m_Id, m_CardNumber, m_ChanNumber, m_NetworkId);
    }
  }
}

/*
 * Parses a station channel-list message: a 16-byte station GUID, an int32 record count at offset
 * 16, then that many 24-byte ChanInfo records starting at offset 20. The GUID is kept as raw parts
 * in RdataGuid and turned into text or a System.Guid only on request. ToString prints the station
 * and one line per channel.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ManagedRdata
{
  sealed class NbChanInfoMsg
  {
    internal const int MIN_SIZE = 16;
    internal readonly RdataGuid m_StationGuid = new RdataGuid();

    internal readonly List<ChanInfo> m_ChanList = new List<ChanInfo>();

    /// <summary>
    /// Mirrors the binary GUID layout: data1 as uint32, data2 and data3 as uint16, all read
    /// little-endian, then data4 as eight single bytes.
    /// </summary>
    internal class RdataGuid
    {
      internal const int SIZE = 16;
      internal uint data1;
      internal ushort data2;
      internal ushort data3;
      internal byte[] data4 = new byte[8];

      internal System.Guid GetGuid()
      {
        return System.Guid.Parse(ToString());
      }

      public override string ToString()
      {
        string s_data1 = data1.ToString("x8");
        string s_data2 = data2.ToString("x4");
        string s_data3 = data3.ToString("x4");
        string[] s_data4 = new string[8];
        for (int ii = 0; ii < 8; ii++)
        {
          s_data4[ii] = this.data4[ii].ToString("x2");
        }

        // Produces the usual 8-4-4-4-12 hex form, with data4 split into two bytes and then six,
        // which is the text Guid.Parse in GetGuid accepts.
        return string.Format("{0}-{1}-{2}-{3}{4}-{5}{6}{7}{8}{9}{10}",
          s_data1,
          s_data2,
          s_data3,
          s_data4[0],
          s_data4[1],
          s_data4[2],
          s_data4[3],
          s_data4[4],
          s_data4[5],
          s_data4[6],
          s_data4[7]
        );
      }
    }

    internal NbChanInfoMsg(byte[] buf)
    {
      if (buf.Length < NbChanInfoMsg.MIN_SIZE)
      {
        throw new System.ApplicationException(string.Format("Content is too small size = {0}", buf.Length));
      }

      Stream stream = new MemoryStream(buf);
      using (BinaryReader reader = new BinaryReader(stream))
      {
        m_StationGuid.data1 = reader.ReadUInt32();
        m_StationGuid.data2 = reader.ReadUInt16();
        m_StationGuid.data3 = reader.ReadUInt16();
        for (int ii = 0; ii < 8; ii++)
        {
          m_StationGuid.data4[ii] = reader.ReadByte();
        }

        int count = reader.ReadInt32();
        // Records are found by the fixed offset 20 + 24 * ii rather than by reader position. A
        // zero or negative count gives an empty list, and a record running past the buffer end
        // makes ChanInfo throw.
        for (int ii = 0; ii < count; ++ii)
        {
          ChanInfo chanInfo = new ChanInfo(buf, 16 + 4 + 24 * ii);
          m_ChanList.Add(chanInfo);
        }
      }
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder("StationID = ");
      sb.Append(m_StationGuid.ToString()).Append("\n");
      foreach (ChanInfo chanInfo in m_ChanList)
      {
        sb.Append(chanInfo).Append("\n");
      }

      return sb.ToString();
    }
  }
}

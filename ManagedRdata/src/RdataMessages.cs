/*
 * Carries Rdata connection events to subscribers and converts values to and from bytes.
 * RdataMessageEventArgs holds a message type; for group messages it also holds the group, channel
 * and voltage. SerializeUtils packs an int as four little-endian bytes, and a string as a
 * fixed-size code page 1251 field.
 */
using System;
using System.Text; 

namespace ManagedRdata
{
    public class RdataMessageEventArgs
    {
        public readonly MessageType m_MessageType;
        /// <summary>
        /// Sentinel defaults stay in place when the one-argument constructor is used, so only group
        /// messages carry a real group, channel and voltage.
        /// </summary>
        public readonly uint m_ChanId = uint.MaxValue;
        public readonly FuncGroups m_Group = FuncGroups.UNDEFINED;
        public readonly int m_Voltage = int.MinValue;

        internal RdataMessageEventArgs(MessageType messageType)
        {
            this.m_MessageType = messageType;
        }

        internal RdataMessageEventArgs(FuncGroups group, uint chanId, int voltage)
        {
            this.m_MessageType = MessageType.ON_GROUP_MSG;
            this.m_Group = group;
            this.m_ChanId = chanId;
            this.m_Voltage = voltage;
        }

        public enum MessageType
        {
            UNDEFINED,
            ON_CONNECT,
            ON_READY,
            ON_GROUP_MSG,
            ON_DISCONNECT,
            // The names the station adapter (SbCPWrapperCore) uses; the last names ON_DISCONNECT, so
            // ON_ERROR below keeps its value.
            ERaIsReady = ON_READY,
            EGroupMessage = ON_GROUP_MSG,
            EError = ON_ERROR,
            EConnectionStateChanged = ON_DISCONNECT,
            ON_ERROR
        }
    }

    internal sealed class SerializeUtils
    {
        private SerializeUtils()
        { }

        internal static int ConvertBytesToInt(byte[] data)
        {
            // Fewer than four bytes throws; bytes past index 3 are ignored.
            if (data.Length < 4)
            {
                throw new System.ApplicationException("ConvertBytesToInt");
            }
            int val = 0;
            // Reads from the high byte down, so data[0] ends lowest: {0x01,0x02,0,0} gives 0x0201
            // = 513.
            for (int i = 3; i >= 0; i--)
            {
                val <<= 8;
                val |= data[i];
            }
            return val;
        }

        internal static byte[] ConvertToBytes(int integer)
        {
            byte[] data = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                data[i] = (byte)(integer & 0xFF);
                // Each step stores only the low byte, so -1 yields four 0xFF bytes.
                integer >>= 8;
            }
            return data;
        }

        internal static byte[] ConvertToBytes(string text, int size)
        {
            byte[] arrText = System.Text.Encoding.GetEncoding(1251).GetBytes(text);
            byte[] result = new byte[size];
            // Longer text is cut at size; shorter is zero-padded, e.g. "ab" with size 4 gives
            // 'a','b',0,0.
            for (int i = 0; i < size; i++)
            {
                if (i >= arrText.Length)
                {
                    result[i] = 0;
                }
                else
                {
                    result[i] = arrText[i];
                }
            }
            return result;
        }

        internal static string ConvertBytesToString(byte[] data)
        {
            // Padding zeros decode too, leaving trailing NUL characters in the result.
            return System.Text.Encoding.GetEncoding(1251).GetString(data);
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace NetUtils
{
    /// <summary>
    /// bool в int (1 / 0) и обратно (не 0 - true), как их хранят настройки каналов.
    /// </summary>
    public static class Bool2IntConverter
    {
        public static int ToInt(bool _value)
        {
            return _value ? 1 : 0;
        }

        public static bool ToBool(int _value)
        {
            return _value != 0;
        }
    }

    public enum WindowsMessages
    {
        WM_COPYDATA = 0x004A,
    }

    /// <summary>Данные сообщения WM_COPYDATA.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }
}

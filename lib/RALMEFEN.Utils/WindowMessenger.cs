using System;
using System.Runtime.InteropServices;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Hands a string command to the window of another running copy through WM_COPYDATA.
    /// </summary>
    public static class WindowMessenger
    {
        /// <summary>
        /// The command: its id and its text.
        /// </summary>
        public struct Message
        {
            public int id;
            public string message;
        }

        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string _className, string _windowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr _hWnd, int _msg, IntPtr _wParam, ref COPYDATASTRUCT _lParam);

        /// <summary>
        /// The top-level window of that class and title; IntPtr.Zero when there is none (or no
        /// window system to ask, as under Mono on X11).
        /// </summary>
        public static IntPtr GetWindowId(string _className, string _windowName)
        {
            try
            {
                return FindWindow(_className, _windowName);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return IntPtr.Zero;
            }
        }

        public static void SendWindowsStringMessage(int _hWnd, int _id, string _message)
        {
            IntPtr text = Marshal.StringToHGlobalUni(_message);
            try
            {
                COPYDATASTRUCT data = new COPYDATASTRUCT
                {
                    dwData = (IntPtr)_id,
                    cbData = (_message.Length + 1) * 2,
                    lpData = text
                };
                SendMessage((IntPtr)_hWnd, WM_COPYDATA, IntPtr.Zero, ref data);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }

        /// <summary>
        /// The command that a WM_COPYDATA message carries (its LParam).
        /// </summary>
        public static Message GetMessage(IntPtr _lParam)
        {
            COPYDATASTRUCT data = (COPYDATASTRUCT)Marshal.PtrToStructure(_lParam, typeof(COPYDATASTRUCT));
            Message msg;
            msg.id = (int)data.dwData;
            msg.message = Marshal.PtrToStringUni(data.lpData);
            return msg;
        }
    }
}

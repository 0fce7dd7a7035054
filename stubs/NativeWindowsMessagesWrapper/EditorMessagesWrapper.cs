// A plain stand-in for the native sender of messages to the transcriber's editor window (WM_COPYDATA with a
// command code): the editor is an outside program that is not started here, so nothing is sent; a message
// finds no window and is dropped, as the native sender does when the editor is closed.
using System;

namespace NativeWindowsMessagesWrapper
{
    public static class EditorMessagesWrapper
    {
        public enum EditorCommands
        {
            PASS_CHANNEL_LIST_MESSAGE = 1,
            PASS_META_INFO_MESSAGE = 2
        }

        /// <summary>
        /// Sends the data to the editor window, when there is one
        /// </summary>
        public static void SendMessageToEditor(EditorCommands _command, byte[] _data, int _length)
        {
        }

        /// <summary>
        /// Whether the editor runs: it does not run here
        /// </summary>
        public static bool IsEditorStarted()
        {
            return false;
        }
    }
}

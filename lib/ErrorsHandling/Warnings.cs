using System.Windows.Forms;
using NetUIResources;
using RALMEFEN.Utils;

namespace ErrorsHandling
{
    /// <summary>
    /// Warnings and notices for the user: a key of the string table (or a text of its own) shown in
    /// a message box and written to the log.
    /// </summary>
    public static class Warnings
    {
        public static void ShowWarning(string _message)
        {
            ShowWarning(_message, null);
        }

        public static void ShowWarning(string _message, IWin32Window _owner)
        {
            string text = ResStringLoader.LoadString(_message);
            Log.Instance.Warning(text);
            MessageBox.Show(_owner, text, ResStringLoader.LoadString("WarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The warning with the detail it concerns (a file name, ...) on a line of its own.
        /// </summary>
        public static void ShowWarningAndInfo(string _message, string _info)
        {
            ShowWarning(ResStringLoader.LoadString(_message) + "\n" + _info);
        }

        public static void ShowInformation(string _message)
        {
            string text = ResStringLoader.LoadString(_message);
            Log.Instance.Information(text);
            MessageBox.Show(text, ResStringLoader.LoadString("INFORMATION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

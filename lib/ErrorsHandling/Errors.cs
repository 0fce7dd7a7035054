/*
 * Error messages are built by looking up a string-table key with ResStringLoader.LoadString,
 * adding optional details on a new line through Join, and then passing the text to the log, a
 * message box, or both. The LogAndShow overloads log at error level and then show the box. The
 * Show overloads only show it, and LogError only logs. The Modules overloads pass the enum
 * member's name as the key, so a module's text comes from the string table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetUIResources;
using RALMEFEN.Utils;

namespace ErrorsHandling
{
    /// <summary>
    /// Errors of the program: written to the log and shown to the user in a message box. A message
    /// is a key of the string table (ResStringLoader) or a text of its own.
    /// </summary>
    public static class Errors
    {
        /// <summary>
        /// The module an error comes from; its name heads the message.
        /// </summary>
        public enum Modules
        {
            Common,
            Config,
            Core,
            DalC,
            DesktopLogger,
            Form,
            General,
            GUI,
            HostModule,
            Log,
            LogView,
            MODULE_MIXER,
            Net,
            NetComponents,
            OperatorUI,
            Player,
            PlayerGUI,
            ProprietaryLevel,
            QM,
            Registration,
            SoundBlock,
            UCCallsTable,
            UI,
            User,
            UserInterface,
            Voip2Desktop
        }

        #region LogAndShow
        public static void LogAndShow(string _message)
        {
            string text = ResStringLoader.LoadString(_message);
            Log.Instance.Error(text);
            ShowBox(text);
        }

        public static void LogAndShow(string _message, string _details)
        {
            string text = Join(ResStringLoader.LoadString(_message), _details);
            Log.Instance.Error(text);
            ShowBox(text);
        }

        /// <summary>
        /// _exception must not be null, because its Message is read before anything is logged or
        /// shown.
        /// </summary>
        public static void LogAndShow(string _message, Exception _exception)
        {
            string text = Join(ResStringLoader.LoadString(_message), _exception.Message);
            Log.Instance.Exception(_exception).Error(text);
            ShowBox(text);
        }

        public static void LogAndShow(Modules _module, string _details)
        {
            // This goes through the string overload, so the module name is looked up as a
            // string-table key just like any other message.
            LogAndShow(_module.ToString(), _details);
        }

        public static void LogAndShow(Modules _module, Exception _exception)
        {
            LogAndShow(_module.ToString(), _exception);
        }
        #endregion

        #region Show
        public static void Show(string _message, Exception _exception)
        {
            ShowBox(Join(ResStringLoader.LoadString(_message), _exception.Message));
        }

        public static void Show(string _message, Exception _exception, Icon _icon)
        {
            Show(_message, _exception);
        }

        public static void Show(string _message, string _details, Icon _icon)
        {
            ShowBox(Join(ResStringLoader.LoadString(_message), _details));
        }

        public static void Show(Modules _module, string _details)
        {
            ShowBox(Join(ResStringLoader.LoadString(_module.ToString()), _details));
        }
        #endregion

        /// <summary>
        /// Writes the error to the log only; the caller shows what it wants.
        /// </summary>
        public static void LogError(string _caption, string _message, Exception _exception)
        {
            // The caption and message are written as given, with no string-table lookup: caption
            // "Net" and message "timeout" log as "Net: timeout".
            Log.Instance.Exception(_exception).Error("{0}: {1}", _caption, _message);
        }

        private static string Join(string _message, string _details)
        {
            // Null or empty details leave the message alone. Otherwise, "A" and "B" become "A\nB".
            return string.IsNullOrEmpty(_details) ? _message : _message + "\n" + _details;
        }

        private static void ShowBox(string _text)
        {
            // The caption comes from the "ERROR" key. MessageBox.Show is modal, so the caller
            // waits until the user presses OK.
            MessageBox.Show(_text, ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

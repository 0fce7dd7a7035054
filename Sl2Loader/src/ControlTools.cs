/*
 * Extension helpers that check a WinForms control's input, warn with a message box and move focus
 * back to a failing control. The TextBox and combo overloads both pass a non-whitespace text check
 * to the generic predicate version.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Sl2Loader
{
    public static class ControlTools
    {
        public static bool CheckInput(this TextBox _textbox, string _message)
        {
            return CheckInput(_textbox, x => !string.IsNullOrWhiteSpace(x.Text), _message);
        }

        public static bool CheckInput(this UltraComboEditor _combo, string _message)
        {
            return CheckInput(_combo, x => !string.IsNullOrWhiteSpace(x.Text), _message);
        }

        public static bool CheckInput<T>(this T _control, Func<T, bool> _predicate, string _message) where T : Control
        {
            var result = _predicate(_control);
            // An empty or whitespace message skips both the warning and the focus change, so only
            // the false result remains.
            if (!result && !string.IsNullOrWhiteSpace(_message))
            {
                MessageBox.Show(_message, Sl2Loader.Properties.Resources.WarningHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _control.Select();
            }

            return result;
        }
    }
}

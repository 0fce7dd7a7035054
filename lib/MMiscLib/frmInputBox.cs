/*
 * Builds a small modal input dialog entirely in code. The constructor lays out a message label, a
 * text box and OK/Cancel buttons. It then wires KeyPress to filter characters by CharacterMask,
 * and the OK click to check the whole text with ValueValidator before closing.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MMiscLib
{
    /// <summary>
    /// Ввод строки: сообщение, поле ввода, OK/Отмена. CharacterMask - какие символы можно вводить (остальные
    /// не принимаются), ValueValidator - каким должно быть все значение (иначе OK показывает
    /// ValidationErrorMessage и окно не закрывается).
    /// </summary>
    public class frmInputBox : Form
    {
        private readonly Label m_message;
        private readonly TextBox m_value;

        public frmInputBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 96);
            m_message = new Label { Dock = DockStyle.Top, Height = 28, Padding = new Padding(6, 6, 6, 0) };
            m_value = new TextBox { Dock = DockStyle.Top };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = NetUIResources.ResStringLoader.LoadString("Cancel"), DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own, so clicking it does not close the form; only the
            // click handler closes it, after validation passes.
            var ok = new Button { Text = NetUIResources.ResStringLoader.LoadString("OK") };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Docked controls are laid out from the last added to the first, so adding the label
            // last puts it at the very top with the text box under it.
            Controls.Add(buttons);
            Controls.Add(m_value);
            Controls.Add(m_message);
            // Enter triggers the OK click handler, and Esc triggers the Cancel button.
            AcceptButton = ok;
            CancelButton = cancel;
            m_value.KeyPress += (s, e) =>
                {
                    // Each typed character is tested on its own, e.g. a mask of [0-9] blocks
                    // letters; control characters such as Backspace always pass.
                    if (CharacterMask != null && !char.IsControl(e.KeyChar) && !CharacterMask.IsMatch(e.KeyChar.ToString()))
                        e.Handled = true;
                };
            ok.Click += (s, e) =>
                {
                    // IsMatch succeeds on a match anywhere in the text, so a validator must be
                    // anchored with ^ and $ to check the whole value.
                    if (ValueValidator != null && !ValueValidator.IsMatch(m_value.Text))
                    {
                        MessageBox.Show(this, ValidationErrorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DialogResult = DialogResult.OK;
                };
        }

        public Regex CharacterMask { get; set; }
        public Regex ValueValidator { get; set; }
        public string ValidationErrorMessage { get; set; }

        public string Message
        {
            get { return m_message.Text; }
            set { m_message.Text = value; }
        }

        public string Value
        {
            get { return m_value.Text; }
            set { m_value.Text = value ?? string.Empty; }
        }
    }
}

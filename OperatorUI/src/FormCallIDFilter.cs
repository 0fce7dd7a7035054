/*
 * Lets the user type call IDs as free text and turns them into a list of GUIDs. Every edit re-runs
 * Parse, and OK is enabled only while Parse succeeds. CallIds runs the same Parse again when read,
 * so the caller gets exactly the list that enabled OK, or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Search for recordings by call IDs: IDs separated by commas, semicolons, spaces or on new
    /// lines. OK is enabled when everything entered is IDs.
    /// </summary>
    public class FormCallIDFilter : Form
    {
        private readonly TextBox m_text;
        private readonly Button m_ok;

        public FormCallIDFilter()
        {
            Text = ResStringLoader.LoadString("FormCallIDFilter");
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(420, 200);
            m_text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = ResStringLoader.LoadString("Cancel"), DialogResult = DialogResult.Cancel };
            m_ok = new Button { Text = ResStringLoader.LoadString("OK"), DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(m_ok);
            // The filled text box is added before the docked button strip, so the strip takes the
            // bottom edge first and the text box fills what remains.
            Controls.Add(m_text);
            Controls.Add(buttons);
            AcceptButton = m_ok;
            CancelButton = cancel;
            // OK starts enabled and is first re-checked on the first text change, including a
            // change made through InitString.
            m_text.TextChanged += (s, e) => m_ok.Enabled = Parse(m_text.Text) != null;
        }

        /// <summary>
        /// The text entered
        /// </summary>
        public string InitString
        {
            get { return m_text.Text; }
            set { m_text.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Call IDs from the text
        /// </summary>
        public IEnumerable<Guid> CallIds
        {
            get { return Parse(m_text.Text) ?? new List<Guid>(); }
        }

        /// <summary>
        /// Returns null as soon as one token is not a GUID, and an empty list for empty or
        /// whitespace-only text; duplicates are kept. For example, "x, y" gives null, while two
        /// GUIDs split by a semicolon and a newline give a list of two.
        /// </summary>
        private static List<Guid> Parse(string _text)
        {
            var result = new List<Guid>();
            foreach (string item in (_text ?? string.Empty).Split(new[] { ',', ';', ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Guid id;
                if (!Guid.TryParse(item, out id))
                    return null;
                result.Add(id);
            }
            return result;
        }
    }
}

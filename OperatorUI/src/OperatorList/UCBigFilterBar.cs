/*
 * Shows the four operator counts as one line of text in a label that fills the control, and
 * rebuilds that text on every count change.
 */
using System.Windows.Forms;

namespace OperatorUI.OperatorList
{
    /// <summary>
    /// The operators list's filter bar: the number of operators in each state, with captions
    /// </summary>
    public class UCBigFilterBar : UserControl
    {
        private readonly Label m_Label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private int m_RecordingCount, m_ReadyCount, m_RecOffCount, m_LoggedOffCount;

        public UCBigFilterBar()
        {
            Controls.Add(m_Label);
            // Called once so the label shows all zeros before any count is set.
            UpdateText();
        }

        /// <summary>the width the bar fits in whole (narrower - UCSmallFilterBar is shown)</summary>
        public int MinWidth { get { return TextRenderer.MeasureText(m_Label.Text, m_Label.Font).Width + Padding.Horizontal; } }

        public int RecordingCount { get { return m_RecordingCount; } set { m_RecordingCount = value; UpdateText(); } }
        public int ReadyCount { get { return m_ReadyCount; } set { m_ReadyCount = value; UpdateText(); } }
        public int RecOffCount { get { return m_RecOffCount; } set { m_RecOffCount = value; UpdateText(); } }
        public int LoggedOffCount { get { return m_LoggedOffCount; } set { m_LoggedOffCount = value; UpdateText(); } }

        /// <summary>
        /// The counts fill {0} to {3} in the order recording, ready, rec off, logged off, so an
        /// override must keep that order. MinWidth measures the current text, so it grows with the
        /// counts' digits.
        /// </summary>
        protected virtual string Format { get { return "Recording: {0}   Ready: {1}   Rec off: {2}   Logged off: {3}"; } }

        private void UpdateText()
        {
            m_Label.Text = string.Format(Format, m_RecordingCount, m_ReadyCount, m_RecOffCount, m_LoggedOffCount);
        }
    }
}

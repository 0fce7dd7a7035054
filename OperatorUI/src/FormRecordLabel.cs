using System;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// The record label card's window (UCRecordLabel), one per main window: the calls tabs load the current call into it.
    /// Closing the window only hides it.
    /// </summary>
    public class FormRecordLabel : Form
    {
        private readonly UCRecordLabel m_ucRecordLabel;

        public FormRecordLabel()
        {
            Text = ResStringLoader.LoadString("FormRecordLabel");
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            m_ucRecordLabel = new UCRecordLabel { Dock = DockStyle.Fill };
            ClientSize = m_ucRecordLabel.Size;
            Controls.Add(m_ucRecordLabel);
            CancelButton = m_ucRecordLabel.ultraButtonClose;
            m_ucRecordLabel.ultraButtonClose.Click += (s, e) => Hide();
        }

        public UCRecordLabel UCRecordLabel
        {
            get { return m_ucRecordLabel; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}

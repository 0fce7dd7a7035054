using System;
using System.Threading;
using System.Windows.Forms;
using NetUIResources;
using RALMEFEN.Utils;

namespace OperatorUI
{
    /// <summary>
    /// Progress of deleting calls: the deletion work runs in its own thread, calling MakeIncrement (through Invoke) after each
    /// call and checking ShouldStop; "Cancel" stops it after the current call, and so does closing the window.
    /// The window closes by itself when the deletion thread ends.
    /// </summary>
    public class FormCallsErasingProgress : Form
    {
        public delegate void delegateIncrement();

        private readonly UCCallsTable.delegateMakeDelete m_work;
        private readonly ProgressBar m_progress;
        private readonly Label m_label;
        private volatile bool m_shouldStop;
        private volatile bool m_workDone;

        public FormCallsErasingProgress(UCCallsTable.delegateMakeDelete _work, int _count)
        {
            if (_work == null)
                throw new ArgumentNullException("_work");
            m_work = _work;
            Text = ResStringLoader.LoadString("FormCallsErasingProgress");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 90);
            m_label = new Label { Dock = DockStyle.Top, Height = 24 };
            m_progress = new ProgressBar { Dock = DockStyle.Top, Maximum = Math.Max(_count, 1) };
            var cancel = new Button { Text = ResStringLoader.LoadString("Cancel"), Dock = DockStyle.Bottom };
            cancel.Click += (s, e) => m_shouldStop = true;
            Controls.Add(cancel);
            Controls.Add(m_progress);
            Controls.Add(m_label);
            UpdateLabel();
        }

        /// <summary>
        /// The user cancelled the deletion
        /// </summary>
        public bool ShouldStop
        {
            get { return m_shouldStop; }
        }

        /// <summary>
        /// One more call deleted
        /// </summary>
        public void MakeIncrement()
        {
            if (m_progress.Value < m_progress.Maximum)
                m_progress.Value++;
            UpdateLabel();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var thread = new Thread(() =>
                {
                    try
                    {
                        m_work();
                    }
                    catch (Exception ex)
                    {
                        Log.Instance.Exception(ex).Error("FormCallsErasingProgress: deleting failed");
                    }
                    finally
                    {
                        m_workDone = true;
                        BeginInvoke(new MethodInvoker(Close));
                    }
                }) { IsBackground = true, Name = "CallsErasing" };
            thread.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window asks the same as "Cancel": it stays until the deletion thread ends and closes it
            if (!m_workDone)
            {
                m_shouldStop = true;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void UpdateLabel()
        {
            m_label.Text = string.Format("{0} / {1}", m_progress.Value, m_progress.Maximum);
        }
    }
}

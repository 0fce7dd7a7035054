using System;
using System.Windows.Forms;

namespace OperatorUI
{
    /// <summary>
    /// Shown while the console closes and the transcriber's editor is still open: waits for the editor to
    /// report its exit through FormNetUIListener.OnExit. The editor closed gives OK, the editor refusing
    /// or the user pressing Cancel gives Cancel, and the console stays open.
    /// </summary>
    public class FormEditorClosingProgress : Form
    {
        private readonly ProgressBar progressBar;
        private readonly Button buttonCancel;

        public FormEditorClosingProgress()
        {
            progressBar = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top };
            buttonCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Text = "Закрытие редактора...";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 60);
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Controls.Add(progressBar);
            Controls.Add(buttonCancel);
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The editor's answer: cancel when it did not close
        /// </summary>
        public void OnExit(bool cancel)
        {
            DialogResult = cancel ? DialogResult.Cancel : DialogResult.OK;
        }
    }
}

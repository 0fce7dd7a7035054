/*
 * Shows a player's download progress in a small top-most window that is hidden rather than closed,
 * so it can be shown again. The player's progress events are marshalled onto the UI thread to move
 * the bar. Reaching 100, the close button, Escape and a user close all stop the download and hide
 * the window. The subscription made in the constructor is removed when the window handle is
 * destroyed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PlayerGUI;

namespace OperatorUI
{
    public partial class FormDownloadProgress : Form
    {
        public FormDownloadProgress()
        {
            InitializeComponent();
            // Escape triggers the close button, which hides the window rather than closing it.
            this.CancelButton = buttonClose;
        }

        public FormDownloadProgress(UCPlayer _player)
            : this()
        {
            if (_player == null)
                throw new ArgumentNullException("_player");

            Player = _player;

            // The handler is removed again in OnHandleDestroyed.
            Player.DownloadProgressChanged += Player_DownloadProgressChanged;
        }

        UCPlayer Player { get; set; }

        /// <summary>
        /// A user close is cancelled so the window can be hidden and reused; the download is still
        /// stopped.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            FormClosingEventArgs closingArgs = e as FormClosingEventArgs;
            if (closingArgs == null || closingArgs.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            // Runs on every close, whether or not it was cancelled.
            Player.StopDownloadingFiles();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            Player.DownloadProgressChanged -= Player_DownloadProgressChanged;
        }

        private void FormDownloadProgress_Load(object sender, EventArgs e)
        {

        }

        private void Player_DownloadProgressChanged(int _value)
        {
            // The event may arrive on another thread, so the update is marshalled to the UI thread
            // with BeginInvoke.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // Reaching 100 hides the window instead of showing a full bar.
                if (_value == 100)
                {
                    Player.StopDownloadingFiles();
                    this.Hide();
                }
                else
                {
                    progressBar.Value = _value;
                    this.Refresh();
                }
            }));
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Hide();
            Player.StopDownloadingFiles();
        }
    }
}

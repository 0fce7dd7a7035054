/*
 * Shows history text in a read-only box, and restores the window's layout from the shared user
 * profile on load and stores it again on close.
 */
using System;
using System.Windows.Forms;
using System.Media;
using UserProfile;

namespace ScoreCardUI
{
    public partial class FormCardHistory : Form
    {
        public FormCardHistory()
        {
            InitializeComponent();
        }

        private void FormCardHistory_Load(object sender, EventArgs e)
        {
            UserProfileConfig.Instance.Load(this);
        }

        private void FormCardHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfileConfig.Instance.Save(this);
        }

        public string History
        {
            get { return this.tbHistory.Text; }
            set
            {
                // A null or empty value is ignored, so the box keeps whatever text it already
                // showed.
                if (!string.IsNullOrEmpty(value))
                {
                    // Lone "\n" breaks are turned into "\r\n" for the Windows text box, e.g.
                    // "a\nb" becomes "a\r\nb".
                    this.tbHistory.Text = value.Replace("\n", "\r\n");
                }
            }
        }
    }
}

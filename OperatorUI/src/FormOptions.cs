/*
 * Builds a tabbed options dialog, copies the current profile options into _Options, and writes the
 * General page's values back into that copy on OK. FullVersion removes or restores the Recording
 * page, and that page's control is asked to save only while FullVersion is true. The calls labels
 * pass through CallLabels for the caller to store. AddPages lets further pages join after the
 * built-in ones.
 */
using System;
using System.Windows.Forms;
using Dalc;
using UserProfile;

namespace OperatorUI
{
    /// <summary>
    /// The options dialog of the main window (NetUIForm.OnOptions): the user's options, the calls labels,
    /// the recording options (full version) and the start page; a page per part. On OK the pages that
    /// keep their own settings save them; the caller saves the labels and takes _Options.
    /// </summary>
    public partial class FormOptions : Form
    {
        /// <summary>
        /// The user's options as edited here (a copy of UserProfileConfig.Instance.Options)
        /// </summary>
        public ProfileOptions _Options;

        private bool m_FullVersion;

        private TabControl m_Tabs;
        private TabPage m_PageRecordOptions;
        private NumericUpDown m_NumMaxRecordings;
        private NumericUpDown m_NumMaxJournalRecords;
        private CheckBox m_ChkDownloadBeforePlay;
        private UCCallsLabels ucCallsLabels;
        private UCRecordOptions ucRecordOptions;
        private UCStartPageOptions ucStartPageOptions;
        private Button m_BtnOk;
        private Button m_BtnCancel;

        public FormOptions()
        {
            InitializeComponent();
            AddPages();

            // A new ProfileOptions holding only these copied fields, so the dialog edits its own
            // object rather than the shared one.
            ProfileOptions options = UserProfileConfig.Instance.Options;
            _Options = new ProfileOptions
            {
                WavDevsOutput = options.WavDevsOutput,
                MaxRecordingsCountThousands = options.MaxRecordingsCountThousands,
                MaxJournalRecordsCountThousands = options.MaxJournalRecordsCountThousands,
                DownloadFileBeforePlay = options.DownloadFileBeforePlay,
                FaxReaderPath = options.FaxReaderPath,
                FaxReaderMode1Args = options.FaxReaderMode1Args,
                FaxReaderMode2Args = options.FaxReaderMode2Args
            };
            // Clamped to the spin box maximum of 1000 because Value rejects anything above it. A
            // stored 2500 shows as 1000 and is written back as 1000 on OK.
            m_NumMaxRecordings.Value = Math.Min(m_NumMaxRecordings.Maximum, _Options.MaxRecordingsCountThousands);
            m_NumMaxJournalRecords.Value = Math.Min(m_NumMaxJournalRecords.Maximum, _Options.MaxJournalRecordsCountThousands);
            m_ChkDownloadBeforePlay.Checked = _Options.DownloadFileBeforePlay;
        }

        /// <summary>
        /// The recording options are the full version's only
        /// </summary>
        public bool FullVersion
        {
            get { return m_FullVersion; }
            set
            {
                m_FullVersion = value;
                // Inserting at index 2 puts the page back after General and Calls labels; the
                // Contains check stops it being added twice when true is set again.
                if (!value)
                    m_Tabs.TabPages.Remove(m_PageRecordOptions);
                else if (!m_Tabs.TabPages.Contains(m_PageRecordOptions))
                    m_Tabs.TabPages.Insert(2, m_PageRecordOptions);
            }
        }

        public CallLabel[] CallLabels
        {
            get { return ucCallsLabels.CallLabels; }
            set { ucCallsLabels.CallLabels = value; }
        }

        /// <summary>
        /// Pages whose files wait to join the build add themselves here
        /// </summary>
        partial void AddPages();

        /// <summary>
        /// Docks the control to fill a new tab, appends the tab and returns it, so a caller can
        /// keep it for later removal, as is done with the Recording page.
        /// </summary>
        private TabPage AddPage(string _text, Control _page)
        {
            var tab = new TabPage(_text);
            _page.Dock = DockStyle.Fill;
            tab.Controls.Add(_page);
            m_Tabs.TabPages.Add(tab);
            return tab;
        }

        /// <summary>
        /// m_BtnOk has no DialogResult of its own, so the form closes only when this handler sets
        /// OK at the end, after the values are copied and saved.
        /// </summary>
        private void m_BtnOk_Click(object sender, EventArgs e)
        {
            _Options.MaxRecordingsCountThousands = (int)m_NumMaxRecordings.Value;
            _Options.MaxJournalRecordsCountThousands = (int)m_NumMaxJournalRecords.Value;
            _Options.DownloadFileBeforePlay = m_ChkDownloadBeforePlay.Checked;
            if (m_FullVersion)
                ucRecordOptions.SaveOptions();
            m_LdapController.Save();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.m_Tabs = new TabControl();
            this.m_NumMaxRecordings = new NumericUpDown();
            this.m_NumMaxJournalRecords = new NumericUpDown();
            this.m_ChkDownloadBeforePlay = new CheckBox();
            this.ucCallsLabels = new UCCallsLabels();
            this.ucRecordOptions = new UCRecordOptions();
            this.ucStartPageOptions = new UCStartPageOptions();
            this.m_BtnOk = new Button();
            this.m_BtnCancel = new Button();
            this.SuspendLayout();

            var general = new TableLayoutPanel { ColumnCount = 2, RowCount = 3, Padding = new Padding(8) };
            general.Controls.Add(new Label { Text = "Calls shown at most, thousands", AutoSize = true }, 0, 0);
            general.Controls.Add(this.m_NumMaxRecordings, 1, 0);
            general.Controls.Add(new Label { Text = "Events shown at most, thousands", AutoSize = true }, 0, 1);
            general.Controls.Add(this.m_NumMaxJournalRecords, 1, 1);
            general.Controls.Add(this.m_ChkDownloadBeforePlay, 0, 2);
            general.SetColumnSpan(this.m_ChkDownloadBeforePlay, 2);
            this.m_NumMaxRecordings.Minimum = this.m_NumMaxJournalRecords.Minimum = 1;
            this.m_NumMaxRecordings.Maximum = this.m_NumMaxJournalRecords.Maximum = 1000;
            this.m_ChkDownloadBeforePlay.Text = "Download a record before playing it";
            this.m_ChkDownloadBeforePlay.AutoSize = true;

            this.m_Tabs.Dock = DockStyle.Fill;
            AddPage("General", general);
            AddPage("Calls labels", this.ucCallsLabels);
            this.m_PageRecordOptions = AddPage("Recording", this.ucRecordOptions);
            AddPage("Start page", this.ucStartPageOptions);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            this.m_BtnCancel.Text = NetUIResources.ResStringLoader.LoadString("Cancel");
            this.m_BtnCancel.DialogResult = DialogResult.Cancel;
            this.m_BtnOk.Text = NetUIResources.ResStringLoader.LoadString("OK");
            this.m_BtnOk.Click += new EventHandler(this.m_BtnOk_Click);
            buttons.Controls.Add(this.m_BtnCancel);
            buttons.Controls.Add(this.m_BtnOk);

            this.AcceptButton = this.m_BtnOk;
            this.CancelButton = this.m_BtnCancel;
            this.ClientSize = new System.Drawing.Size(560, 440);
            this.Controls.Add(this.m_Tabs);
            this.Controls.Add(buttons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
        }
    }
}

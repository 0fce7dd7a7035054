/*
 * A panel for collecting logs: two pickers give the time window and the text box gives the target
 * folder. The button passes these, with LogsFolder, to LogsGatherer.Gather and shows either the
 * file count or the error text in the result label.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RALMEFEN.LogsGatherer
{
    /// <summary>
    /// The logs to gather: the time window and the folder they go to; Gather copies them there.
    /// </summary>
    public class UCLogsGatherer : UserControl
    {
        private DateTimePicker m_StartPicker;
        private DateTimePicker m_EndPicker;
        private TextBox m_TargetBox;
        private Button m_GatherButton;
        private Label m_ResultLabel;

        public UCLogsGatherer()
        {
            InitializeComponent();
            LogsFolder = LogsGatherer.DefaultLogsFolder;
            // The default target is a new folder on the desktop named Logs_ followed by the
            // current time as yyyyMMdd_HHmm, so each session suggests its own folder.
            m_TargetBox.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                                            "Logs_" + DateTime.Now.ToString("yyyyMMdd_HHmm"));
        }

        public DateTime FilterStartTime
        {
            get { return m_StartPicker.Value; }
            set { m_StartPicker.Value = value; }
        }

        public DateTime FilterEndTime
        {
            get { return m_EndPicker.Value; }
            set { m_EndPicker.Value = value; }
        }

        /// <summary>
        /// The folder the logs are read from
        /// </summary>
        public string LogsFolder { get; set; }

        private void m_GatherButton_Click(object sender, EventArgs e)
        {
            // Any failure from Gather is shown in the label instead of being thrown.
            try
            {
                int count = LogsGatherer.Gather(LogsFolder, FilterStartTime, FilterEndTime, m_TargetBox.Text).Count;
                m_ResultLabel.Text = string.Format("{0} file(s) gathered into {1}", count, m_TargetBox.Text);
            }
            catch (Exception ex)
            {
                m_ResultLabel.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            m_StartPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Width = 140 };
            m_EndPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Width = 140 };
            m_TargetBox = new TextBox { Width = 300 };
            m_GatherButton = new Button { Text = "Gather", AutoSize = true };
            m_GatherButton.Click += m_GatherButton_Click;
            m_ResultLabel = new Label { AutoSize = true };
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            layout.Controls.Add(new Label { Text = "From", AutoSize = true }, 0, 0);
            layout.Controls.Add(m_StartPicker, 1, 0);
            layout.Controls.Add(new Label { Text = "To", AutoSize = true }, 0, 1);
            layout.Controls.Add(m_EndPicker, 1, 1);
            layout.Controls.Add(new Label { Text = "Folder", AutoSize = true }, 0, 2);
            layout.Controls.Add(m_TargetBox, 1, 2);
            layout.Controls.Add(m_GatherButton, 1, 3);
            layout.Controls.Add(m_ResultLabel, 0, 4);
            layout.SetColumnSpan(m_ResultLabel, 2);
            Controls.Add(layout);
            Name = "UCLogsGatherer";
            Size = new System.Drawing.Size(460, 180);
        }
    }
}

/*
 * Shows one row of controls per mixer channel and keeps the rows in step with a MyMixer in both
 * directions. Build recreates the rows and then calls Fill, which copies each channel's state into
 * its row while m_Updating is set, so the control events this raises are ignored. A user change in
 * a row goes through OnRowChanged, which writes the row into the channel's state and calls Apply.
 * When the mixer reports new values, OnMixerValuesChanged moves to the UI thread and either
 * rebuilds, if the row count no longer matches, or only refills.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mixer
{
    /// <summary>
    /// The mixer panel: a row per channel - "mute", "solo", levels of the left and right output and
    /// the signal level indicator. A change is applied at once (MyMixer.Apply).
    /// </summary>
    public class UCMixer : UserControl
    {
        private const int ROW_HEIGHT = 28;
        private MyMixer m_Mixer;
        private int m_ChannelsCount;
        /// <summary>
        /// Set only while Fill writes into the controls, so OnRowChanged does not apply those
        /// programmatic changes back to the mixer.
        /// </summary>
        private bool m_Updating;

        /// <summary>The panel shows no more than this many channel rows (setting MaxMixerChannelsCount).</summary>
        public static int MaxChannelsCount = int.MaxValue;

        public int ChannelsCount
        {
            get { return m_ChannelsCount; }
            set { m_ChannelsCount = value; Build(); }
        }

        public MyMixer Mixer
        {
            get { return m_Mixer; }
            set
            {
                if (m_Mixer != null)
                    m_Mixer.OnValuesChanged -= OnMixerValuesChanged;
                m_Mixer = value;
                if (m_Mixer != null)
                {
                    m_Mixer.OnValuesChanged += OnMixerValuesChanged;
                    // Attaching a mixer resets ChannelsCount to the mixer's channel count, so a
                    // smaller ChannelsCount must be set after Mixer.
                    m_ChannelsCount = m_Mixer.Count;
                }
                Build();
            }
        }

        private void OnMixerValuesChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnMixerValuesChanged), sender, e);
                return;
            }
            // Controls holds exactly one panel per row, so this compares rows with mixer channels.
            // When ChannelsCount or MaxChannelsCount caps the rows below the channel count, every
            // notification rebuilds.
            if (m_Mixer != null && m_Mixer.Count != Controls.Count)
                Build();
            else
                Fill();
        }

        private void Build()
        {
            Controls.Clear();
            // The row count is the smallest of the three limits: ChannelsCount 8, a 4-channel
            // mixer and MaxChannelsCount 2 give 2 rows. Without a mixer no rows are built and the
            // panel keeps one row's height.
            int count = m_Mixer != null ? Math.Min(Math.Min(m_ChannelsCount, m_Mixer.Count), MaxChannelsCount) : 0;
            for (int i = 0; i < count; i++)
            {
                var row = new Panel { Location = new Point(0, i * ROW_HEIGHT), Size = new Size(260, ROW_HEIGHT), Tag = i };
                row.Controls.Add(new CheckBox { Text = "M", Location = new Point(2, 4), Width = 36 });
                row.Controls.Add(new CheckBox { Text = "S", Location = new Point(40, 4), Width = 36 });
                row.Controls.Add(new TrackBar { Location = new Point(78, 0), Width = 70, Maximum = 100, TickStyle = TickStyle.None });
                row.Controls.Add(new TrackBar { Location = new Point(150, 0), Width = 70, Maximum = 100, TickStyle = TickStyle.None });
                // Fill and OnRowChanged read a row's children by index, so this order must stay as
                // is: mute 0, solo 1, left 2, right 3, level 4.
                row.Controls.Add(new ProgressBar { Location = new Point(222, 6), Size = new Size(34, 14), Maximum = 100 });
                foreach (Control c in row.Controls)
                {
                    if (c is CheckBox)
                        ((CheckBox)c).CheckedChanged += OnRowChanged;
                    else if (c is TrackBar)
                        ((TrackBar)c).ValueChanged += OnRowChanged;
                }
                Controls.Add(row);
            }
            Size = new Size(260, Math.Max(ROW_HEIGHT, count * ROW_HEIGHT));
            Fill();
        }

        private void Fill()
        {
            m_Updating = true;
            foreach (Panel row in Controls)
            {
                ChannelState state = m_Mixer[(int)row.Tag];
                ((CheckBox)row.Controls[0]).Checked = state.IsMute;
                ((CheckBox)row.Controls[1]).Checked = state.IsSolo;
                ((TrackBar)row.Controls[2]).Value = Math.Max(0, Math.Min(100, state.Left));
                ((TrackBar)row.Controls[3]).Value = Math.Max(0, Math.Min(100, state.Right));
                ((ProgressBar)row.Controls[4]).Value = Math.Max(0, Math.Min(100, state.Level));
            }
            m_Updating = false;
        }

        private void OnRowChanged(object sender, EventArgs e)
        {
            if (m_Updating)
                return;
            Control row = ((Control)sender).Parent;
            int index = (int)row.Tag;
            ChannelState state = m_Mixer[index];
            state.ChannelID = index;
            state.IsMute = ((CheckBox)row.Controls[0]).Checked;
            state.IsSolo = ((CheckBox)row.Controls[1]).Checked;
            // The signal level is not written back; only mute, solo and the two output levels come
            // from the row.
            state.Left = ((TrackBar)row.Controls[2]).Value;
            state.Right = ((TrackBar)row.Controls[3]).Value;
            m_Mixer.Apply();
        }
    }
}

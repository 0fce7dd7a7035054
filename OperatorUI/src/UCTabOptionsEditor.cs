/*
 * Edits a tab's auto-refresh flag and period through a check box and a numeric box bound to one
 * OperatorTabOptions instance. Assigning Options copies its values into the controls while
 * m_filling is set, so the change handlers call Apply without writing back or raising
 * OptionsChanged. Later user edits go through Apply, which writes both values into the same
 * instance and raises OptionsChanged with it. A null Options disables the whole control.
 */
using System;
using System.Windows.Forms;
using MMiscLib;
using NetUIResources;
using UserProfile;

namespace OperatorUI
{
    /// <summary>
    /// The calls tab's settings on its panel: auto refresh and its period (seconds). Changes are written straight to
    /// Options and reported by OptionsChanged.
    /// </summary>
    public class UCTabOptionsEditor : UserControl
    {
        private readonly CheckBox m_autoRefresh;
        private readonly NumericUpDown m_period;
        private OperatorTabOptions m_options;
        /// <summary>
        /// True only inside the Options setter, so filling the controls from code is not taken for
        /// a user edit.
        /// </summary>
        private bool m_filling;

        public event EventHandler<EventArgs<OperatorTabOptions>> OptionsChanged;

        public UCTabOptionsEditor()
        {
            m_autoRefresh = new CheckBox { Text = ResStringLoader.LoadString("UCTabOptionsEditor_AutoRefresh"), AutoSize = true, Dock = DockStyle.Left };
            m_period = new NumericUpDown { Minimum = 1, Maximum = 3600, Width = 60, Dock = DockStyle.Left };
            Controls.Add(m_period);
            Controls.Add(m_autoRefresh);
            Height = 24;
            m_autoRefresh.CheckedChanged += (s, e) => Apply();
            m_period.ValueChanged += (s, e) => Apply();
        }

        /// <summary>
        /// The tab's settings the element edits
        /// </summary>
        public OperatorTabOptions Options
        {
            get { return m_options; }
            set
            {
                m_options = value;
                m_filling = true;
                try
                {
                    Enabled = value != null;
                    if (value != null)
                    {
                        m_autoRefresh.Checked = value.AutoRefreshEnabled;
                        // The period is clamped to the box's 1..3600 range first, since setting
                        // Value outside Minimum..Maximum throws: 7200 seconds shows as 3600 and
                        // zero shows as 1. The stored option keeps its own value until the next
                        // edit writes the clamped one back.
                        m_period.Value = Math.Max(m_period.Minimum, Math.Min(m_period.Maximum, (decimal)value.AutoRefreshPeriod.TotalSeconds));
                    }
                }
                finally
                {
                    m_filling = false;
                }
            }
        }

        private void Apply()
        {
            if (m_filling || m_options == null)
                return;
            m_options.AutoRefreshEnabled = m_autoRefresh.Checked;
            m_options.AutoRefreshPeriod = TimeSpan.FromSeconds((double)m_period.Value);
            // Copying the handler to a local lets the null check and the call see the same
            // delegate.
            var handler = OptionsChanged;
            if (handler != null)
                handler(this, new EventArgs<OperatorTabOptions>(m_options));
        }
    }
}

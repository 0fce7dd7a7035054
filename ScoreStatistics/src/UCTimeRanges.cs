/*
 * A page control that lets the user pick a time interval for statistics, either one of four preset
 * intervals from a combo or a custom from–to pair of date-time editors. Two radio buttons choose
 * which panel is enabled through ToggleGroupBoxState, which also records the mode in
 * m_GroupBoxState. CheckInput asks GetTimeInterval for the interval of that mode, stores it and
 * rejects it unless From is strictly before To. Apply should follow a successful CheckInput: it
 * copies the stored interval into the caller-supplied ValuesTable under the key "TimeInterval".
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using ScoreStatistics.Classes;
using NetUIResources;
using System.Threading;
using NetUtils;
using System.ComponentModel;

namespace ScoreStatistics
{
    public partial class UCTimeRanges : UserControl, PageInterface
    {
        #region Data Members
        /// <summary>
        /// Backs the combo's data source; the constructor fills it once with the four preset
        /// intervals.
        /// </summary>
        private BindingList<TimeInterval> m_TimeRanges = new BindingList<TimeInterval>();
        private Hashtable m_ValuesTable;
        /// <summary>
        /// Cleared on ShowPage and on each CheckInput, so only the latest validation's marker
        /// remains.
        /// </summary>
        private ErrorHelper m_ErrorHelper = new ErrorHelper();
        /// <summary>
        /// Set by CheckInput and read by Apply; null when the current mode yields no interval.
        /// </summary>
        private TimeInterval m_SelectedTimeInterval;

        /// <summary>
        /// Defaults to ExistingTimeRange (0), matching the radio button the designer checks first.
        /// </summary>
        private GroupBoxState m_GroupBoxState;

        public enum GroupBoxState
        {
            ExistingTimeRange = 0, CustomTimeRange = 1
        }
        #endregion

        #region Properties
        /// <summary>
        /// Shared map of page results supplied by the caller; Apply writes into it, so it must be
        /// assigned before Apply runs.
        /// </summary>
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set
            {
                m_ValuesTable = value;
            }
        }
        #endregion

        #region Events
        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;
        #endregion

        #region Event Handlers
        public void ShowPage()
        {
            m_ErrorHelper.Clear();
            this.Visible = true;
        }
        public void HidePage()
        {
            this.Visible = false;
        }
        public bool NeedToShow()
        {
            return true;
        }
        public bool CheckInput()
        {
            m_ErrorHelper.Clear();
            m_SelectedTimeInterval = GetTimeInterval();

            // The comparison is strict, so equal endpoints fail too; e.g. From 10:00 and To 10:00
            // is rejected.
            if (m_SelectedTimeInterval != null && m_SelectedTimeInterval.From < m_SelectedTimeInterval.To)
            {
                return true;
            }
            else
            {
                // The error marker goes on the combo in either mode.
                m_ErrorHelper.Add(cmbTimeRange);
                return false;
            }
        }
        public void Apply()
        {
            // Stores whatever the last CheckInput kept, which is null if no interval was produced.
            m_ValuesTable["TimeInterval"] = m_SelectedTimeInterval;
        }
        public void OnBusy()
        {
            // Raised only when a handler is subscribed.
            if (OnBusyEvent != null)
            {
                OnBusyEvent();
            }
        }
        public void OnIdle()
        {
            if (OnIdleEvent != null)
            {
                OnIdleEvent();
            }
        }
        #endregion

        public UCTimeRanges()
        {
            InitializeComponent();

            System.Globalization.DateTimeFormatInfo info = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;

            // The US default pattern is swapped for day-first order; e.g. en-US gives "dd/MM/yyyy"
            // plus " h:mm tt", which is lowercased below to "dd/mm/yyyy h:mm tt".
            string shortDateFormat = info.ShortDatePattern == "M/d/yyyy" ? "dd/MM/yyyy" : info.ShortDatePattern;

            String format = shortDateFormat + " " + info.ShortTimePattern;
            // Lowercased to follow the lowercase token style of the designer's default mask.
            format = format.ToLower();

            this.dteStartTo.MaskInput = format;
            this.dteStartFrom.MaskInput = format;

            // Today plus 24 hours minus one second is 23:59:59 today, so the default end covers
            // the whole current day; the start keeps its designer value.
            this.dteStartTo.DateTime = DateTime.Today.AddHours(24).AddSeconds(-1);

            m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousDay,
                ResStringLoader.LoadString("FormParametersSelection_PreviousDay")));

            m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousWeek,
                ResStringLoader.LoadString("FormParametersSelection_PreviousWeek")));

            m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousMonth,
                 ResStringLoader.LoadString("FormParametersSelection_PreviousMonth")));

            m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousQuarter,
                 ResStringLoader.LoadString("FormParametersSelection_PreviousQuarter")));

            // Binding the list lets GetTimeInterval read each selected item's ListObject back as a
            // TimeInterval.
            this.cmbTimeRange.DataSource = m_TimeRanges;
        }

        public void ToggleGroupBoxState(GroupBoxState _state)
        {
            // Only one panel is enabled at a time, and the stored mode decides which source
            // GetTimeInterval reads.
            if (_state == GroupBoxState.CustomTimeRange)
            {
                this.pnlExistingTimeRange.Enabled = false;
                this.pnlCustomTimeRange.Enabled = true;
            }
            else
            {
                this.pnlCustomTimeRange.Enabled = false;
                this.pnlExistingTimeRange.Enabled = true;
            }

            m_GroupBoxState = _state;
        }

        private void rbExistingTimeRange_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both buttons when the choice flips, so only the newly
            // checked one acts.
            if (rbExistingTimeRange.Checked)
            {
                ToggleGroupBoxState(GroupBoxState.ExistingTimeRange);
            }
        }

        private void rbCustomTimeRange_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCustomTimeRange.Checked)
            {
                ToggleGroupBoxState(GroupBoxState.CustomTimeRange);
            }
        }

        private TimeInterval GetTimeInterval()
        {
            switch (m_GroupBoxState)
            {
                case GroupBoxState.ExistingTimeRange:
                    // A missing selection or a list object that is not a TimeInterval falls
                    // through to the final null.
                    if (cmbTimeRange.SelectedItem != null)
                    {
                        object listObject = this.cmbTimeRange.SelectedItem.ListObject;

                        if (listObject is TimeInterval)
                        {
                            return (TimeInterval)listObject;
                        }
                    }
                    break;
                case GroupBoxState.CustomTimeRange:
                    // The editor values are copied as entered; their order is checked by
                    // CheckInput, not here.
                    TimeInterval interval = new TimeInterval();

                    interval.From = dteStartFrom.DateTime;
                    interval.To = dteStartTo.DateTime;

                    return interval;
            }

            return null;
        }
    }
}

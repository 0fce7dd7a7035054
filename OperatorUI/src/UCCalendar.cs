using System;
using System.Windows.Forms;

namespace OperatorUI
{
    /// <summary>
    /// The period of the calls table and the event log: whole days picked on a month calendar, or an exact
    /// time range set in code. DateTo is the end of the period (exclusive).
    /// </summary>
    public class UCCalendar : UserControl
    {
        public delegate void DateChangedEventHandler(object sender, EventArgs e);

        public event DateChangedEventHandler OnDateChanged;

        private MonthCalendar m_Calendar;
        private DateTime m_DateFrom;
        private DateTime m_DateTo;

        public UCCalendar()
        {
            m_Calendar = new MonthCalendar { Dock = DockStyle.Top, MaxSelectionCount = 366 };
            m_Calendar.DateSelected += (s, e) => SetRange(e.Start.Date, e.End.Date.AddDays(1));
            Controls.Add(m_Calendar);
            m_DateFrom = DateTime.Today;
            m_DateTo = DateTime.Today.AddDays(1);
        }

        public DateTime DateFrom
        {
            get { return m_DateFrom; }
        }

        public DateTime DateTo
        {
            get { return m_DateTo; }
        }

        /// <summary>
        /// Selects the days from _from to _to (both included)
        /// </summary>
        public void SelectRange(DateTime _from, DateTime _to)
        {
            m_Calendar.SelectionRange = new SelectionRange(_from.Date, _to.Date);
            SetRange(_from.Date, _to.Date.AddDays(1));
        }

        /// <summary>
        /// Sets the period to the exact times given
        /// </summary>
        public void SetPrecisionDateTimeRange(DateTime _from, DateTime _to)
        {
            m_Calendar.SelectionRange = new SelectionRange(_from.Date, _to.Date);
            SetRange(_from, _to);
        }

        private void SetRange(DateTime _from, DateTime _to)
        {
            if (_from == m_DateFrom && _to == m_DateTo)
                return;
            m_DateFrom = _from;
            m_DateTo = _to;
            if (OnDateChanged != null)
                OnDateChanged(this, EventArgs.Empty);
        }
    }
}

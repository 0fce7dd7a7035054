/*
 * Presents one schedule day to a property grid by passing its ID, assignment, weekday and time
 * fields straight through to an embedded ScheduleDay, while keeping a display name and an active
 * flag of its own. Only DayName, FromTimeText and ToTimeText lack Browsable(false), so the grid
 * shows just the name and the two formatted times, and those times are blank unless IsActive is
 * set.
 */
using System;
using Dalc.AR;
using EnumDescriptors;
using System.ComponentModel;

namespace ArGui
{
    /// <summary>
    /// Wrapped class of ScheduleDay (Embeded a ScheduleDay DAL object).
    /// Used to simplify the Property Grid where it is shown.
    /// </summary>
    public class ScheduleDayWrapper
    {
        private bool isActive;
        /// <summary>
        /// Starts as a fresh ScheduleDay so the pass-through properties work before any day is
        /// assigned; the ScheduleDay setter replaces it.
        /// </summary>
        private ScheduleDay m_scheduleDay = new ScheduleDay();
        private string dayName;

        public ScheduleDayWrapper(string _Name)
        {
            this.dayName = _Name;
        }
        public ScheduleDayWrapper()
        {
        }

        [Browsable(false)]
        public ScheduleDay ScheduleDay
        {
            get { return m_scheduleDay; }
            set { m_scheduleDay = value; }
        }

        [Browsable(false)]
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        [Browsable(false)]
        public Guid ID
        {
            get { return m_scheduleDay.ID; }
            set { m_scheduleDay.ID = value; }
        }

        [Browsable(false)]
        public Guid AssignmentID
        {
            get { return m_scheduleDay.AssignmentID; }
            set { m_scheduleDay.AssignmentID = value; }
        }

        [Browsable(false)]
        public DayOfWeek DayOfWeek
        {
            get { return m_scheduleDay.DayOfWeek; }
            set { m_scheduleDay.DayOfWeek = value; }
        }

        public string DayName
        {
            get { return dayName; }
            set { dayName = value; }
        }

        [Browsable(false)]
        public int FromTime
        {
            get { return m_scheduleDay.FromTime; }
            set { m_scheduleDay.FromTime = value; }
        }

        public string FromTimeText
        {
            get
            {
                // FromTime holds seconds from midnight; e.g. 30600 gives a span of 8 h 30 min and
                // the text "08:30". Only Hours and Minutes are read, so seconds are dropped and
                // 86400 shows as "00:00".
                if (isActive)
                {
                    TimeSpan span = TimeSpan.FromSeconds(m_scheduleDay.FromTime);
                    return String.Format("{0:00}:{1:00}", span.Hours, span.Minutes);
                }
                else
                    return "";
            }
        }

        [Browsable(false)]
        public int ToTime
        {
            get { return m_scheduleDay.ToTime; }
            set { m_scheduleDay.ToTime = value; }
        }

        public string ToTimeText
        {
            get
            {
                if (isActive)
                {
                    TimeSpan span = TimeSpan.FromSeconds(m_scheduleDay.ToTime);
                    return String.Format("{0:00}:{1:00}", span.Hours, span.Minutes);
                }
                else
                    return "";
            }
        }
    }
}

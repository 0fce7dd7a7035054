/*
 * Holds a from/to date pair with an optional caption and formats it as short dates for display.
 * Pairs are compared and hashed by their two dates alone, so the caption never affects equality.
 */
using System;
using System.Windows.Forms;
using System.Security;
using ArGui;
using Dalc;
using Dalc.Score;
using ArControls=ArGui;
using Entity=Dalc.Score;


namespace ScoreCardUI
{
    /// <summary>
    /// Моделирует пару дат
    /// </summary>
    public class DatePair
    {
        /// <summary>
        /// Optional caption appended to the text form. Null or empty means no caption.
        /// </summary>
        private string m_AdditionalText;

        private DateTime m_DateFrom;
        [System.ComponentModel.Browsable(false)]
        public DateTime DateFrom
        {
            get { return m_DateFrom; }
            set { m_DateFrom = value; }
        }

        private DateTime m_DateTo;
        [System.ComponentModel.Browsable(false)]
        public DateTime DateTo
        {
            get { return m_DateTo; }
            set { m_DateTo = value; }
        }

        public DatePair(DateTime _dateFrom, DateTime _dateTo)
        {
            m_DateFrom = _dateFrom;
            m_DateTo = _dateTo;
        }

        public DatePair(DateTime _dateFrom, DateTime _dateTo, string _AdditionalText)
            : this(_dateFrom, _dateTo)
        {
            m_AdditionalText = _AdditionalText;
        }

        public string DateText
        {
            get { return ToString(); }
        }

        public override string ToString()
        {
            // Both dates use the current culture's short date pattern. With caption "Q1" the
            // result is "<from> - <to>, Q1"; without a caption it is just "<from> - <to>".
            if (m_AdditionalText != null && m_AdditionalText != "")
                return m_DateFrom.ToString("d") + " - " + m_DateTo.ToString("d") + ", " + m_AdditionalText;
            else
                return m_DateFrom.ToString("d") + " - " + m_DateTo.ToString("d");
        }

        /// <summary>
        /// Pairs with equal dates but different captions are equal. Any object that is not a
        /// DatePair falls back to object reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DatePair)
            {
                DatePair temp = (DatePair)obj;
                if (m_DateFrom == temp.m_DateFrom && m_DateTo == temp.m_DateTo)
                    return true;
                return false;
            }
            else
                return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Adds the two date hashes and ignores the caption, which keeps it consistent with
            // Equals. Swapped from/to dates give the same hash but are not equal.
            return m_DateFrom.GetHashCode() + m_DateTo.GetHashCode();
        }
    }
}

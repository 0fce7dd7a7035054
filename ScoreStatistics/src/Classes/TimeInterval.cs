/*
 * Works out the start and end of the previous day, week, month or quarter, counted back from
 * today, and keeps a name for the interval. The type constructor calls one Init method, which sets
 * both bounds so that the end falls one second before the next period begins. Any other type
 * leaves both bounds at DateTime.MinValue. The week case reads the first weekday from a stored
 * constant.
 */
using System;
using System.Globalization;
using Dalc;

namespace ScoreStatistics.Classes
{
	/// <summary>
	/// Класс временного интервала
	/// </summary>
	public class TimeInterval
	{
		/// <summary>
		/// Начало интервала
		/// </summary>
		private DateTime         m_From;
		/// <summary>
		/// Конец интервала
		/// </summary>
		private DateTime         m_To;
		/// <summary>
		/// Имя интервала (для колонок таблиц)
		/// </summary>
		private string           m_Name;

		/// <summary>
		/// Начало интервала
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DateTime From
		{
			get {return m_From;}
			set {m_From = value;}
		}
		/// <summary>
		/// Конец интервала
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DateTime To
		{
			get {return m_To;}
			set {m_To = value;}
		}
		/// <summary>
		/// Имя интервала
		/// </summary>
		public string Name
		{
			get{return m_Name;}
			set {m_Name = value;}
		}

		public TimeInterval()
		{
		}

		public TimeInterval(TimeIntervalType _Type)
		{
			switch (_Type)
			{
				case TimeIntervalType.PreviousDay:
					InitPreviousDay(); break;
				case TimeIntervalType.PreviousWeek:
					InitPreviousWeek(); break;
				case TimeIntervalType.PreviousMonth:
					InitPreviousMonth(); break;
				case TimeIntervalType.PreviousQuarter:
					InitPreviousQuarter(); break;
				// Types not listed above leave From and To unset.
				default :
					break;
			}
		}

		public TimeInterval(TimeIntervalType _Type, string _IntervalName) : this(_Type)
		{
			// The name is set after the type constructor has already filled in the bounds.
			m_Name = _IntervalName;
		}

		/// <summary>
		/// Инициализировать предыдущий день
		/// </summary>
		private void InitPreviousDay()
		{
			m_To   = DateTime.Today.AddSeconds(-1);
			m_From = DateTime.Today.AddDays(-1);
		}

		private int GetDayOfWeekNumber(DayOfWeek _DayOfWeek)
		{
			// int.Parse throws if the constant is not numeric. With a constant from 0 to 6, the
			// result is a day offset from 0 to 6: Wednesday (3) with a first day of 1 gives 2.
			int FirstWeekDay = int.Parse(ConstantsDalc.GetConstant("FirstDayWeek"));
			int result = (int)_DayOfWeek - FirstWeekDay;
			if (result < 0)
			{
				result += 7;
			}
			return result;
		}

		/// <summary>
		/// Инициализировать предыдущую неделю
		/// </summary>
		private void InitPreviousWeek()
		{
			// m_To first holds midnight at the start of the current week. From is then set seven
			// days earlier, and To is moved back by one second.
			m_To = DateTime.Today.AddDays(-1 * GetDayOfWeekNumber(DateTime.Today.DayOfWeek));
			m_From = m_To.AddDays(-7);
			m_To = m_To.AddSeconds(-1);
		}

		/// <summary>
		/// Инициализировать предыдущий месяц
		/// </summary>
		private void InitPreviousMonth()
		{
			Calendar cal = CultureInfo.InvariantCulture.Calendar;
			DateTime dt  = DateTime.Today.AddMonths(-1);
			// Today 15 Mar gives dt 15 Feb and From 1 Feb. To becomes 1 Feb plus 28 days, which is
			// 1 Mar, minus one second.
			m_From = dt.AddDays(dt.Day*-1 + 1);
			m_To   = m_From.AddDays (cal.GetDaysInMonth(m_From.Year, m_From.Month));
			m_To   = m_To.AddSeconds (-1);
		}

		/// <summary>
		/// Инициализировать предыдущий квартал
		/// </summary>
		private void InitPreviousQuarter()
		{
			// Today 20 May gives the 1st of May, then goes back (4%3)+3=4 months to 1 Jan. To is 1
			// Apr minus one second.
			m_From = DateTime.Today.AddDays (-1 * DateTime.Today.Day + 1).AddMonths(-1*((DateTime.Today.Month - 1) % 3 + 3));
			m_To = m_From.AddMonths(3);
			m_To = m_To.AddSeconds (-1);
		}
	}
}

/*
 * Decides whether two assignments have the same schedule and the same privileges. Compare sorts
 * each assignment's schedule into a kind with GetType. It then handles each kind in its own way:
 * day lists are compared item by item in order, intervals are compared by their bounds, and two
 * assignments with no schedule count as equal. In every case it finally requires equal Privileges.
 */
using System;
using Dalc.AR;

namespace ArGui
{
    public class AssignmentComparator
  {
    private enum ScheduleType { None, Days, Interval };

    public AssignmentComparator()
    {
    }

    /// <summary>
    /// Day lists win when both are set, so an assignment with both SheduleDays and ScheduleInterval
    /// counts as Days, and the final else branch is never reached.
    /// </summary>
    ScheduleType GetType(Assignment _a)
    {
      if (_a.SheduleDays == null && _a.ScheduleInterval == null)
        return ScheduleType.None;
      else if (_a.SheduleDays != null)
        return ScheduleType.Days;
      else if (_a.ScheduleInterval != null)
        return ScheduleType.Interval;
      else return ScheduleType.None;
    }

    public bool Compare(Assignment _a1, Assignment _a2)
    {
      bool result = true;

      ScheduleType l_type1 = GetType(_a1);
      ScheduleType l_type2 = GetType(_a2);

      // Different schedule kinds make the result false; Privileges is still compared below but
      // cannot turn it back to true.
      if (l_type1 == l_type2)
      {
        switch (l_type1)
        {
          case ScheduleType.None:
            {
              result &= result;
              break;
            }
          case ScheduleType.Days:
            {
              System.Collections.IEnumerator l_days2 = _a2.SheduleDays.GetEnumerator();
              // Walks both lists in step, so order matters: [Mon 9-17, Tue 9-17] and [Tue 9-17,
              // Mon 9-17] are unequal. The first differing day returns false at once, before
              // Privileges is looked at.
              foreach (ScheduleDay l_day1 in _a1.SheduleDays)
              {
                if (!l_days2.MoveNext())
                  return false;
                ScheduleDay l_day2 = (ScheduleDay)l_days2.Current;
                {
                  result &= l_day1.DayOfWeek == l_day2.DayOfWeek;
                  result &= l_day1.FromTime == l_day2.FromTime;
                  result &= l_day1.ToTime == l_day2.ToTime;

                  if (!result)
                    return result;
                }
              }
              // A leftover item here means the second list is longer, for example one day against
              // two, so the assignments differ.
              if (l_days2.MoveNext())
                return false;
              break;
            }
          case ScheduleType.Interval:
            result &= (_a1.ScheduleInterval.FromDate == _a2.ScheduleInterval.FromDate)
              && (_a1.ScheduleInterval.ToDate == _a2.ScheduleInterval.ToDate);
            break;
        }
      }
      else
        result = false;

      result &= _a1.Privileges == _a2.Privileges;
      return result;
    }
  }
}

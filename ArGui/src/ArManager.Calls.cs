using System;
using System.Collections.Generic;
using Dalc;
using Dalc.AR;
using EnumDescriptors;

namespace ArGui
{
    public partial class ArManager
    {
        #region Rights on one call

        /// <summary>
        /// The call is visible through the assignments when one of them is in force at the call's start
        /// </summary>
        private static bool TestResourceAssignmentPrivileges(List<ResourceAssignment> _assignments, Call _call)
        {
            foreach (ResourceAssignment ra in _assignments)
            {
                if (IsInForce(ra, _call.m_StartTime))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the privileges of the assignments in force at the call's start
        /// </summary>
        private static void ApplyResourceAssignmentPrivileges(ref ResourcePrivileges _privileges, List<ResourceAssignment> _assignments, Call _call)
        {
            foreach (ResourceAssignment ra in _assignments)
            {
                if (IsInForce(ra, _call.m_StartTime))
                    _privileges |= ra.m_Privileges;
            }
        }

        private static bool IsInForce(ResourceAssignment _ra, DateTime _time)
        {
            switch (_ra.m_Type)
            {
                case ResourceAssignment.Type.Interval:
                    return _ra.m_FromDate <= _time && _ra.m_ToDate >= _time;
                case ResourceAssignment.Type.DaysOfWeek:
                    int timeOfDay = (int)Math.Floor((_time - _time.Date).TotalSeconds);
                    return _ra.m_DayOfWeek == _time.DayOfWeek && _ra.m_FromTime <= timeOfDay && _ra.m_ToTime >= timeOfDay;
                default:
                    return true;
            }
        }

        #endregion
    }
}

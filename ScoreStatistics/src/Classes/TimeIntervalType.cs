/*
 * Names the preset time intervals that the time range page offers in its combo.
 */
namespace ScoreStatistics.Classes
{
    public enum TimeIntervalType
    {
        PreviousDay = 0, PreviousWeek, PreviousMonth, PreviousQuarter
    }
}

/*
 * Enumerates the scopes statistics cover, from operator up to whole station.
 */
using NetUtils;

namespace ScoreStatistics.Classes
{
    public enum EnumStatisticsPersonType
    {
        Operator = 0, Group = 1, Departament = 2, WholeStation = 3
    }
}

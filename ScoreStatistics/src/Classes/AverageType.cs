/*
 * Lists averaging modes: none, per group, or per department.
 */
using NetUtils;

namespace ScoreStatistics.Classes
{
    public enum AverageType
    {
        None = 0, Groups, Departament 
    }
}

/*
 * Selects the granularity of statistics: parameter, block or score card.
 */
namespace ScoreStatistics.Classes
{
    public enum StatisticsParameter
    {
        Parameter = 0, Block = 1, ScoreCard = 2
    }
}

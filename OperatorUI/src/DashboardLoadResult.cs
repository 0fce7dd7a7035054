/*
 * Bundles the data of one dashboard load into a single object: four statistics tables and four
 * counters typed by DashboardDALC.
 */
using System.Data;
using Dalc;

namespace OperatorUI
{
    public class DashboardLoadResult
    {
        public DataTable TypeStatistics;
        public DataTable CallCountStatistics;
        public DataTable ChannelsStatistics;
        public DataTable AvgDurationStatistics;
        public DashboardDALC.Counter CallsCurrent;
        public DashboardDALC.Counter CallsLast;
        public DashboardDALC.Counter AvgCurrent;
        public DashboardDALC.Counter AvgLast;
    }
}

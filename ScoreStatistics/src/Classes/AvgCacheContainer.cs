/*
 * Holds a StatisticsPerson with two Guid-keyed dictionaries, one of averages and one of maxima.
 * The properties only store and return references, and all three stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace ScoreStatistics.Classes
{
    class AvgCacheContainer
    {
        private StatisticsPerson m_Person;
        private Dictionary<Guid, Double> m_Average;
        private Dictionary<Guid, Double> m_Max;
        
        //
        // Properties
        //
        public Dictionary<Guid, Double> Average
        {
            get { return m_Average; }
            set { m_Average = value; }
        }
        public Dictionary<Guid, Double> Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }
        public StatisticsPerson Person
        {
            get { return m_Person; }
            set { m_Person = value; }
        }
    }
}

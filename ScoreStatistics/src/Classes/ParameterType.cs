/*
 * Pairs a StatisticsParameter kind with its display name. A new instance defaults to
 * StatisticsParameter.Parameter with a null name, and the two-argument constructor sets both.
 */
using System;

namespace ScoreStatistics.Classes
{
    /// <summary>
    /// Вид параметра статистики и его название
    /// </summary>
    public class ParameterType
    {
        private StatisticsParameter m_StatisticsParameter;
        private String m_Name;

        public ParameterType()
        {
            m_StatisticsParameter = StatisticsParameter.Parameter;
        }

        public ParameterType(StatisticsParameter _ParameterType, String _ParameterName)
        {
            m_Name = _ParameterName;
            m_StatisticsParameter = _ParameterType;
        }

        /// <summary>
        /// Browsable(false) keeps the enum out of property grids, so Name is the only property
        /// shown there.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public StatisticsParameter StatisticsParameter
        {
            get { return m_StatisticsParameter; }
            set { m_StatisticsParameter = value; }
        }

        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}

/*
 * Identifies whose statistics are shown by a person type and a Guid, with a display name that is
 * set separately.
 */
using System;

namespace ScoreStatistics.Classes
{
    public class StatisticsPerson
    {
        private EnumStatisticsPersonType m_PersonType;
        private Guid m_PersonId;
        private Dalc.CTIGroup m_Group;
        private string m_PersonName;
        public StatisticsPerson() 
        {
        }

        /// <summary>
        /// Sets the type and ID only, so PersonName stays null until it is assigned.
        /// </summary>
        public StatisticsPerson(EnumStatisticsPersonType _PersonType, Guid _PersonId)
            : this()
        {
            m_PersonType = _PersonType;
            m_PersonId = _PersonId;
        }

        public EnumStatisticsPersonType PersonType
        {
            get { return m_PersonType; }
            set { m_PersonType = value; }
        }

        public Guid PersonId
        {
            get { return m_PersonId; }
            set { m_PersonId = value; }
        }

        public string PersonName
        {
            get { return m_PersonName; }
            set { m_PersonName = value; }
        }
    }
}

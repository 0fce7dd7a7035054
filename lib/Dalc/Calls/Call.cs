using System;

namespace Dalc
{
    /// <summary>
    /// Звонок (запись): источник, оператор и группа, к которым он относится, и время начала
    /// </summary>
    [Serializable]
    public class Call
    {
        public Guid m_SourceID;
        public Guid m_OperatorID;
        public Guid m_GroupID;
        public DateTime m_StartTime;
        /// <summary>
        /// Звонок проверен по черным и белым спискам
        /// </summary>
        public bool m_isBWListProcessed;
    }
}

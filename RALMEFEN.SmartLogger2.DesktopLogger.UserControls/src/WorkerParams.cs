using System;
using Dalc;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls
{
    /// <summary>
    /// What the operator statistics worker loads: one operator's work from StartTime to EndTime.
    /// </summary>
    internal class WorkerParams
    {
        public WorkerParams(CTIOperator ctiOperator, DateTime startTime, DateTime endTime)
        {
            OperatorId = ctiOperator.ID;
            OperatorName = ctiOperator.OperatorNameEx;
            StartTime = startTime;
            EndTime = endTime;
        }

        public Guid OperatorId { get; private set; }
        public string OperatorName { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
    }
}

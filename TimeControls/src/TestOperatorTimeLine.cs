using System;
using System.Collections.Generic;
using Dalc;

namespace TimeControls
{
    /// <summary>
    /// An operator's scale of the test model: name, ID and video recordings
    /// </summary>
    public class TestOperatorTimeLine : IOperatorTimeLine
    {
        public string OperatorName { get; set; }

        public Guid OperatorId { get; set; }

        public IEnumerable<IVideo> Video { get; set; }
    }
}

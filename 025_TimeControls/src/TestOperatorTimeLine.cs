using System;
using System.Collections.Generic;
using Dalc;

namespace TimeControls
{
    /// <summary>
    /// Шкала оператора тестовой модели: имя, идентификатор и видеозаписи
    /// </summary>
    public class TestOperatorTimeLine : IOperatorTimeLine
    {
        public string OperatorName { get; set; }

        public Guid OperatorId { get; set; }

        public IEnumerable<IVideo> Video { get; set; }
    }
}

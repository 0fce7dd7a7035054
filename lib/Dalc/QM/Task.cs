using System;
using System.Collections.Generic;

namespace Dalc.QM
{
    /// <summary>
    /// Состояние задачи оценки качества
    /// </summary>
    public enum TaskState
    {
        New = 0,
        Expectation = 1,
        InWork = 2,
        Paused = 3,
        Finished = 4,
        Closed = 5
    }

    /// <summary>
    /// Направления звонков, которые отбирает задача (биты: несколько направлений складываются)
    /// </summary>
    [Flags]
    public enum CallDirection
    {
        Inbound = 1,
        Outbound = 2,
        Internal = 4
    }

    /// <summary>
    /// Как значение параметра сравнивается с порогом ограничения
    /// </summary>
    public enum TaskConstraintExplanation
    {
        Less = 0,
        Equal = 1,
        More = 2
    }

    /// <summary>
    /// Отметка звонка в результатах задачи
    /// </summary>
    public enum TaskResultState
    {
        Correct = 0,
        Rejected = 1
    }

    /// <summary>
    /// Виды отчетов оценки качества
    /// </summary>
    public enum ReportType
    {
        TotalQM = 0,
        DetailedQM = 1,
        ByDaysQM = 2,
        CombinedTotal = 3,
        CombinedDetailed = 4
    }

    /// <summary>
    /// Задача оценки качества ([QM].[Task]): шаблон, период, отбор звонков и ограничения параметров
    /// </summary>
    public class Task
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public Guid TemplateID { get; set; }
        public string TemplateName { get; set; }
        public int TemplateVersion { get; set; }
        public Guid UserID { get; set; }
        public string UserName { get; set; }
        public DateTime DateCreate { get; set; }
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public bool AutoProlongation { get; set; }
        public int DurationMin { get; set; }
        public int DurationMax { get; set; }
        public CallDirection Direction { get; set; }
        public TaskState State { get; set; }
        /// <summary>
        /// Сериализованный фильтр звонков
        /// </summary>
        public string Filter { get; set; }
        /// <summary>
        /// Сколько звонков уже отмечено в результатах задачи
        /// </summary>
        public int Processed { get; set; }
        /// <summary>
        /// Сколько звонков задача должна отметить (0 - не ограничено)
        /// </summary>
        public int LimitCount { get; set; }
        /// <summary>
        /// null - отбор не ограничен сотрудниками (группами, отделами)
        /// </summary>
        public List<Guid> Operators { get; set; }
        public List<Guid> Groups { get; set; }
        public List<Guid> Departaments { get; set; }
        public List<TaskConstraint> Constraints { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Ограничение значения параметра шаблона в задаче
    /// </summary>
    public class TaskConstraint
    {
        public Guid TaskID { get; set; }
        public Guid ParameterID { get; set; }
        public TaskConstraintExplanation Explanation { get; set; }
        public int Threshold { get; set; }
    }
}

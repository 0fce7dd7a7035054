using System;
using System.Collections.Generic;

namespace Dalc.QM
{
    /// <summary>
    /// Шаблон задачи оценки качества ([QM].[TemplateTask]) и станции, которым он назначен
    /// </summary>
    public class TemplateTask
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        public DateTime DataCreate { get; set; }
        public string Creator { get; set; }
        /// <summary>
        /// Диапазоны баллов оценок (см. XmlScoreViewer) или null
        /// </summary>
        public string GroupRanges { get; set; }
        public List<Guid> AssignedStations { get; set; }
        public List<Parameter> Parameters { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Параметр шаблона задачи: параметр оценки из справочника, включенный в шаблон
    /// </summary>
    public class Parameter
    {
        public Guid ID { get; set; }
        public Guid TemplateParameterID { get; set; }
    }

    /// <summary>
    /// Справочник параметров оценки по группам
    /// </summary>
    public class TemplateTaskParameters
    {
        public List<ParameterGroup> Groups { get; set; }
    }

    public class ParameterGroup
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public List<TemplateParameter> TemplateParameters { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class TemplateParameter
    {
        public Guid ID { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Ключевое слово, найденное в звонках
    /// </summary>
    public class Word
    {
        public Guid ID { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

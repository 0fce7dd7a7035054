using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Dalc.QM
{
    /// <summary>
    /// Итог оценки звонка в задаче QM: оценки по диапазонам суммы баллов, выполнена без оценки, не выполнена,
    /// исключена из оценки
    /// </summary>
    public enum QmTaskResult
    {
        Uncompleted = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Completed = 4,
        Ignored = 5
    }

    /// <summary>
    /// По какой величине группы параметров шаблона заданы диапазоны оценок
    /// </summary>
    public enum ParameterGroupEnum
    {
        Sum = 0,
        Average = 1
    }

    /// <summary>
    /// Диапазон баллов [Lower, Upper] и оценка, которую он дает
    /// </summary>
    public class ScoreRange
    {
        public ScoreRange(int _lower, int _upper, QmTaskResult _score)
        {
            Lower = _lower;
            Upper = _upper;
            Score = _score;
        }

        public int Lower { get; private set; }
        public int Upper { get; private set; }
        public QmTaskResult Score { get; private set; }
    }

    /// <summary>
    /// Диапазоны оценок шаблона задачи (TemplateTask.GroupRanges):
    /// &lt;ranges&gt;&lt;group type="Sum"&gt;&lt;range lower="0" upper="10" score="Low"/&gt;...&lt;/group&gt;&lt;/ranges&gt;
    /// </summary>
    public class XmlScoreViewer
    {
        private readonly XElement m_root;

        public XmlScoreViewer(string _xml)
        {
            m_root = XElement.Parse(_xml);
        }

        /// <summary>
        /// Диапазоны оценок для величины группы (пустой список, если их нет)
        /// </summary>
        public List<ScoreRange> GetScores(ParameterGroupEnum _group)
        {
            return m_root.Elements("group")
                         .Where(x => string.Equals((string)x.Attribute("type"), _group.ToString(), StringComparison.OrdinalIgnoreCase))
                         .Elements("range")
                         .Select(x => new ScoreRange(int.Parse((string)x.Attribute("lower"), CultureInfo.InvariantCulture),
                                                     int.Parse((string)x.Attribute("upper"), CultureInfo.InvariantCulture),
                                                     (QmTaskResult)Enum.Parse(typeof(QmTaskResult), (string)x.Attribute("score"), true)))
                         .ToList();
        }
    }
}

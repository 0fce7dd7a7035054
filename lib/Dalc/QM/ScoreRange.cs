using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Dalc.QM
{
    /// <summary>
    /// Итог оценки звонка в задаче: оценка по диапазону баллов, или звонок не оценен, оценен без баллов, пропущен
    /// </summary>
    public enum QmTaskResult
    {
        Uncompleted = 0,
        Bad = 1,
        Satisfactory = 2,
        Good = 3,
        Completed = 4,
        Ignored = 5
    }

    /// <summary>
    /// Чьи баллы сравниваются с диапазонами шаблона
    /// </summary>
    public enum ParameterGroupEnum
    {
        /// <summary>
        /// Сумма баллов всех групп параметров
        /// </summary>
        Sum = 0
    }

    /// <summary>
    /// Диапазон баллов [Lower, Upper], дающий оценку Score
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
    /// Диапазоны баллов шаблона (TemplateTask.GroupRanges):
    /// &lt;Ranges&gt;&lt;Range group="Sum" lower="0" upper="40" score="Bad"/&gt;...&lt;/Ranges&gt;
    /// </summary>
    public class XmlScoreViewer
    {
        private readonly XElement m_ranges;

        public XmlScoreViewer(string _xml)
        {
            m_ranges = XElement.Parse(_xml);
        }

        /// <summary>
        /// Диапазоны группы по возрастанию нижней границы
        /// </summary>
        public List<ScoreRange> GetScores(ParameterGroupEnum _group)
        {
            return m_ranges.Elements("Range")
                .Where(x => (string)x.Attribute("group") == _group.ToString())
                .Select(x => new ScoreRange((int)x.Attribute("lower"), (int)x.Attribute("upper"),
                    (QmTaskResult)Enum.Parse(typeof(QmTaskResult), (string)x.Attribute("score"))))
                .OrderBy(x => x.Lower)
                .ToList();
        }
    }
}

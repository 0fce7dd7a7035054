// ScoreDalc has no GetCardTemplates() over every department, which 020's statistics wizard (UCParameters) calls; it
// stands here as an extension until ScoreDalc gets the member (then this file goes).
using System;
using System.Collections.Generic;
using Dalc.AR;

namespace Dalc.Score
{
    public static class ScoreDalcAllCardTemplates
    {
        /// <summary>
        /// Шаблоны всех отделов и общие шаблоны, и закрытые, без блоков и параметров
        /// </summary>
        public static List<CardTemplate> GetCardTemplates(this ScoreDalc _dalc)
        {
            List<CardTemplate> result = _dalc.GetCardTemplates(Guid.Empty);
            foreach (Departament departament in ArDalc.Instance.GetDepartaments())
                result.AddRange(_dalc.GetCardTemplates(departament.ID));
            return result;
        }
    }
}

/*
 * Describes a quality-assessment station by ID and name, plus the IDs of the operators, groups and
 * departments it covers. ToString shows the name, and the Fill methods add to resource lists that
 * start out empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalc.QM
{
    /// <summary>
    /// Станция (место) оценки качества и ее ресурсы
    /// </summary>
    public class StationInfo
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public StationResources Resources { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Сотрудники, группы и отделы станции
    /// </summary>
    public class StationResources
    {
        public List<Guid> Operators { get; set; }
        public List<Guid> Groups { get; set; }
        public List<Guid> Departaments { get; set; }

        public StationResources()
        {
            Operators = new List<Guid>();
            Groups = new List<Guid>();
            Departaments = new List<Guid>();
        }

        /// <summary>
        /// Appends only the IDs and never clears the list. Calling it twice, or passing repeats,
        /// keeps duplicate IDs.
        /// </summary>
        public void FillOperators(List<CTIOperator> _operators)
        {
            Operators.AddRange(_operators.Select(x => x.ID));
        }

        public void FillGroup(List<CTIGroup> _groups)
        {
            Groups.AddRange(_groups.Select(x => x.ID));
        }
    }
}

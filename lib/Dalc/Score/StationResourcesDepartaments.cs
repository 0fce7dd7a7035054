using System.Collections.Generic;
using System.Linq;

namespace Dalc.QM
{
    /// <summary>
    /// Отделы ресурсов станции: Dalc.AR стоит над Lib, где лежит Dalc.QM, поэтому отделы добавляются отсюда
    /// </summary>
    public static class StationResourcesDepartaments
    {
        public static void FillDepartaments(this StationResources _resources, List<Dalc.AR.Departament> _departaments)
        {
            _resources.Departaments.AddRange(_departaments.Select(x => x.ID));
        }
    }
}

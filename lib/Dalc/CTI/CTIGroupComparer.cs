using System;
using System.Collections;

namespace Dalc
{
    /// <summary>
    /// Порядок групп операторов в списках: по имени, без учета регистра
    /// </summary>
    public class CTIGroupComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(x is CTIGroup ? ((CTIGroup)x).Name : null, y is CTIGroup ? ((CTIGroup)y).Name : null, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

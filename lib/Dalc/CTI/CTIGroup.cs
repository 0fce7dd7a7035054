/*
 * Holds one operator group row: its ID, its name and its description, with the name also serving
 * as its display text.
 */
using System;

namespace Dalc
{
    /// <summary>
    /// Группа операторов ([dbo].[Group])
    /// </summary>
    [Serializable]
    public partial class CTIGroup
    {
        public Guid ID;
        public string Name { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

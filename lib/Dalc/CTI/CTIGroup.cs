using System;

namespace Dalc
{
    /// <summary>
    /// Группа операторов ([dbo].[Group])
    /// </summary>
    [Serializable]
    public class CTIGroup
    {
        public Guid ID;
        public string Name;
        public string Description;

        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Serializable role record pairing an ID and a name with a GlobalPrivileges value; ToString
 * returns the role name.
 */
using System;
using EnumDescriptors;

namespace Dalc.AR
{
    /// <summary>
    /// Роль ([Rights].[Role])
    /// </summary>
    [Serializable]
    public class Role
    {
        public Guid ID;
        public string RoleName;
        public GlobalPrivileges Privileges;

        public override string ToString()
        {
            return RoleName;
        }
    }
}

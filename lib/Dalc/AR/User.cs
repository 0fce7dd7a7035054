using System;
using System.Collections.Generic;
using EnumDescriptors;

namespace Dalc.AR
{
    /// <summary>
    /// Пользователь системы разграничения доступа ([Rights].[User])
    /// </summary>
    [Serializable]
    public class User
    {
        public Guid ID;
        public string UserName;
        public string Password;
        public string Email;
        public GlobalPrivileges Privileges;
        public bool IsBlocked;
        public bool IsOnline;
        /// <summary>
        /// Пользователь не удален и не заблокирован
        /// </summary>
        public bool IsActual = true;
        public string LastLoginHostName;
        public DateTime LastLoginDate = DateTime.MinValue;
        public List<Role> Roles = new List<Role>();

        /// <summary>
        /// Назначения прав на ресурсы (заполняет ArDalc.GetUserResourcePrivileges): по источнику, оператору, группе
        /// </summary>
        public Dictionary<Guid, List<ResourceAssignment>> SourcePriveleges = new Dictionary<Guid, List<ResourceAssignment>>();
        public Dictionary<Guid, List<ResourceAssignment>> OperatorPriveleges = new Dictionary<Guid, List<ResourceAssignment>>();
        public Dictionary<Guid, List<ResourceAssignment>> GroupPriveleges = new Dictionary<Guid, List<ResourceAssignment>>();

        public override string ToString()
        {
            return UserName;
        }
    }
}

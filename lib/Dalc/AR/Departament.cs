/*
 * Serializable department record holding its ID and name plus the users and operators that belong
 * to it; ToString shows the name.
 */
using System;
using System.Collections.Generic;

namespace Dalc.AR
{
    /// <summary>
    /// Отдел: его пользователи и операторы ([Rights].[Departament])
    /// </summary>
    [Serializable]
    public class Departament
    {
        public Guid ID;
        public string Name;
        public List<User> Users = new List<User>();
        public List<CTIOperator> Operators = new List<CTIOperator>();

        public override string ToString()
        {
            return Name;
        }
    }
}

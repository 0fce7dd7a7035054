using System;
using System.Collections.Generic;
using EnumDescriptors;

namespace Dalc.AR
{
    /// <summary>
    /// Назначение прав пользователю или роли на источники, операторов, группы или отделы, по расписанию
    /// ([Rights].[Assignment]). Без дней и без интервала назначение действует всегда.
    /// </summary>
    [Serializable]
    public class Assignment
    {
        public enum ResourceType
        {
            Source = 0,
            Operator = 1,
            Group = 2,
            Departament = 3,
            // Те же виды под именами, которыми их называют редакторы прав
            None = Source, AssignmentFideo = Source, AssignmentOperator = Operator,
            AssignmentGroup = Group, ioGroups = Group, AssignmentDepartament = Departament, Departaments = Departament
        }

        public Guid ID;
        public Guid UserID;
        public Guid RoleID;
        public string Name;
        public ResourcePrivileges Privileges;
        public ResourceType Type;
        public List<ScheduleDay> SheduleDays;
        public ScheduleInterval ScheduleInterval;
        public List<Source> Sources;
        public List<CTIOperator> Operators;
        public List<CTIGroup> Groups;
        public List<Departament> Departaments;
    }
}

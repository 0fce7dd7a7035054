/*
 * Reads and writes the access-control data of the Rights schema: users, roles, departments and
 * their members, rights assignments with schedules, login sessions and LDAP group mappings. Every
 * method builds a parameterized DataCommand with Command and runs it through Query or Execute,
 * each of which opens its own DataService client. Writes that can be grouped also have
 * Get...SqlCommandText variants. These build the same command under a unique parameter prefix,
 * park the values in m_BatchParameters and return only the text, which ExecuteWithLogger later
 * runs as one command and logs. Upserts run an UPDATE followed by an INSERT guarded by NOT EXISTS.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DataClient;
using DataService;
using EnumDescriptors;

namespace Dalc.AR
{
    /// <summary>
    /// Разграничение доступа: пользователи, роли, отделы, назначения прав, сеансы, домены LDAP (база [Rights])
    /// </summary>
    public partial class ArDalc : BasicDalc<ArDalc>
    {
        /// <summary>
        /// Значения параметров текстов команд, собранных Get...SqlCommandText, до их выполнения в ExecuteWithLogger
        /// </summary>
        private readonly ConcurrentDictionary<string, object> m_BatchParameters = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Raised with Interlocked.Increment by NextBatchPrefix, so concurrent builders never share
        /// a prefix.
        /// </summary>
        private long m_BatchParameterNumber;

        /// <summary>
        /// Queries using this list must alias the user table as u. IsOnline is true while the user
        /// has a session with no LogoutTime.
        /// </summary>
        private const string UserColumns = "[ID], [UserName], [Password], [Email], [Privileges], [IsBlocked], [IsDeleted], [LastLoginHostName], [LastLoginDate], " +
            "EXISTS (SELECT 1 FROM [Rights].[Session] s WHERE s.[UserID] = u.[ID] AND s.[LogoutTime] IS NULL) AS [IsOnline]";

        private ArDalc()
        {
        }

        #region Users
        public List<User> GetUsers()
        {
            return Query("SELECT " + UserColumns + " FROM [Rights].[User] u WHERE [IsDeleted] = 0 ORDER BY [UserName]").Select(ReadUser).ToList();
        }

        /// <summary>
        /// Пользователь (и удаленный), null - если его нет
        /// </summary>
        public User GetUser(Guid _userId)
        {
            return Query("SELECT " + UserColumns + " FROM [Rights].[User] u WHERE [ID] = @id", "@id", _userId).Select(ReadUser).FirstOrDefault();
        }

        /// <summary>
        /// Добавляет или изменяет пользователя (новому назначается ID)
        /// </summary>
        public void SetUser(User _user)
        {
            // The plain "@" prefix gives names such as @id and @name for an immediate single
            // command.
            Execute(SetUserCommand(_user, "@"));
        }

        public void SetUserRole(User _user)
        {
            Execute(SetUserRoleCommand(_user, "@"));
        }

        public string GetSetUserSqlCommandText(User _user)
        {
            // With prefix @b1_ the same command uses @b1_id, @b1_name and so on; those values wait
            // in m_BatchParameters until ExecuteWithLogger runs the text.
            return ToBatch(SetUserCommand(_user, NextBatchPrefix()));
        }

        public string GetSetUserRoleSqlCommandText(User _user)
        {
            return ToBatch(SetUserRoleCommand(_user, NextBatchPrefix()));
        }

        /// <summary>
        /// Удаляет пользователя: он остается в базе для журнала, но больше не входит и не показывается
        /// </summary>
        public void DeleteUser(Guid _userId)
        {
            // Department membership is removed together with the soft delete, so the user no
            // longer appears in any department.
            Execute(Command("UPDATE [Rights].[User] SET [IsDeleted] = 1 WHERE [ID] = @id; DELETE FROM [Rights].[DepartamentUser] WHERE [UserID] = @id", "@id", _userId));
        }

        /// <summary>
        /// Схема базы хранит удаленных пользователей
        /// </summary>
        public bool CanDeleteUser()
        {
            // True when the schema has the IsDeleted column in Rights.User.
            return Query("SELECT 1 FROM [information_schema].[COLUMNS] WHERE [TABLE_SCHEMA] = @schema AND [TABLE_NAME] = @table AND [COLUMN_NAME] = @column",
                "@schema", "Rights", "@table", "User", "@column", "IsDeleted").Any();
        }

        private DataCommand SetUserCommand(User _user, string _prefix)
        {
            // The caller's object receives the new ID and IsActual = true, so it matches the
            // stored row afterwards.
            if (_user.ID == Guid.Empty)
                _user.ID = Guid.NewGuid();
            _user.IsActual = true;
            // The UPDATE also clears IsDeleted, so saving with a deleted user's ID restores that
            // user. The INSERT runs only when no row has this ID. A null password is stored as an
            // empty string.
            return Command(string.Format("UPDATE [Rights].[User] SET [UserName] = {0}name, [Password] = {0}password, [Email] = {0}email, " +
                "[Privileges] = {0}privileges, [IsBlocked] = {0}blocked, [IsDeleted] = 0 WHERE [ID] = {0}id; " +
                "INSERT INTO [Rights].[User] ([ID], [UserName], [Password], [Email], [Privileges], [IsBlocked]) " +
                "SELECT {0}id, {0}name, {0}password, {0}email, {0}privileges, {0}blocked WHERE NOT EXISTS (SELECT 1 FROM [Rights].[User] WHERE [ID] = {0}id);", _prefix),
                _prefix + "id", _user.ID, _prefix + "name", _user.UserName, _prefix + "password", _user.Password ?? string.Empty,
                _prefix + "email", _user.Email, _prefix + "privileges", (long)_user.Privileges, _prefix + "blocked", _user.IsBlocked);
        }

        private DataCommand SetUserRoleCommand(User _user, string _prefix)
        {
            // Replaces the whole role set: all links of the user are deleted first, and a null
            // Roles list leaves the user with no roles.
            var command = Command(string.Format("DELETE FROM [Rights].[UserRole] WHERE [UserID] = {0}user;", _prefix), _prefix + "user", _user.ID);
            var text = new StringBuilder(command.CommandText);
            int i = 0;
            foreach (Role role in _user.Roles ?? new List<Role>())
            {
                // Each role gets its own parameter; with prefix @ the roles are @role0, @role1 and
                // so on, all sharing @user.
                string name = string.Format("{0}role{1}", _prefix, i++);
                text.AppendFormat(" INSERT INTO [Rights].[UserRole] ([UserID], [RoleID]) VALUES ({0}user, {1});", _prefix, name);
                command.Parameters.AddWithValue(name, role.ID);
            }
            command.CommandText = text.ToString();
            return command;
        }

        private static User ReadUser(DataRow _row)
        {
            var user = new User
            {
                ID = ToGuid(_row["ID"]),
                UserName = _row["UserName"] as string,
                Password = _row["Password"] as string ?? string.Empty,
                Email = _row["Email"] as string,
                Privileges = (GlobalPrivileges)Convert.ToInt64(_row["Privileges"]),
                IsBlocked = Convert.ToBoolean(_row["IsBlocked"]),
                IsOnline = Convert.ToBoolean(_row["IsOnline"]),
                LastLoginHostName = _row["LastLoginHostName"] as string,
                LastLoginDate = _row["LastLoginDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(_row["LastLoginDate"])
            };
            // IsActual is false for soft-deleted users, which GetUser can return.
            user.IsActual = !Convert.ToBoolean(_row["IsDeleted"]);
            return user;
        }
        #endregion

        #region Roles
        public List<Role> GetRoles()
        {
            return Query("SELECT [ID], [RoleName], [Privileges] FROM [Rights].[Role] ORDER BY [RoleName]").Select(ReadRole).ToList();
        }

        public List<Role> GetUserRoles(Guid _userId)
        {
            return Query("SELECT r.[ID], r.[RoleName], r.[Privileges] FROM [Rights].[Role] r JOIN [Rights].[UserRole] ur ON ur.[RoleID] = r.[ID] " +
                         "WHERE ur.[UserID] = @user ORDER BY r.[RoleName]", "@user", _userId).Select(ReadRole).ToList();
        }

        public void SetRole(Role _role)
        {
            if (_role.ID == Guid.Empty)
                _role.ID = Guid.NewGuid();
            Execute(Command("UPDATE [Rights].[Role] SET [RoleName] = @name, [Privileges] = @privileges WHERE [ID] = @id; " +
                            "INSERT INTO [Rights].[Role] ([ID], [RoleName], [Privileges]) SELECT @id, @name, @privileges " +
                            "WHERE NOT EXISTS (SELECT 1 FROM [Rights].[Role] WHERE [ID] = @id)",
                            "@id", _role.ID, "@name", _role.RoleName, "@privileges", (long)_role.Privileges));
        }

        /// <summary>
        /// Удаляет роль, ее назначения прав и ее связи с пользователями
        /// </summary>
        public void DeleteRole(Guid _roleId)
        {
            // The links in UserRole, LdapGroupRole and Assignment are deleted before the role row,
            // so no row is left pointing at the removed role ID.
            Execute(Command("DELETE FROM [Rights].[UserRole] WHERE [RoleID] = @id; DELETE FROM [Rights].[LdapGroupRole] WHERE [RoleID] = @id; " +
                            "DELETE FROM [Rights].[Assignment] WHERE [RoleID] = @id; DELETE FROM [Rights].[Role] WHERE [ID] = @id", "@id", _roleId));
        }

        private static Role ReadRole(DataRow _row)
        {
            return new Role { ID = ToGuid(_row["ID"]), RoleName = _row["RoleName"] as string, Privileges = (GlobalPrivileges)Convert.ToInt64(_row["Privileges"]) };
        }
        #endregion

        #region Departaments
        public List<Departament> GetDepartaments()
        {
            return Query("SELECT [ID], [Name] FROM [Rights].[Departament] ORDER BY [Name]").Select(ReadDepartament).ToList();
        }

        public Departament GetDepartamentByUser(Guid _userId)
        {
            // When the user has several DepartamentUser rows, the first row returned wins.
            return Query("SELECT d.[ID], d.[Name] FROM [Rights].[Departament] d JOIN [Rights].[DepartamentUser] du ON du.[DepartamentID] = d.[ID] " +
                         "WHERE du.[UserID] = @user", "@user", _userId).Select(ReadDepartament).FirstOrDefault();
        }

        public Departament GetDepartamentByOperator(Guid _operatorId)
        {
            return Query("SELECT d.[ID], d.[Name] FROM [Rights].[Departament] d JOIN [Rights].[DepartamentOperator] dop ON dop.[DepartamentID] = d.[ID] " +
                         "WHERE dop.[OperatorID] = @operator", "@operator", _operatorId).Select(ReadDepartament).FirstOrDefault();
        }

        /// <summary>
        /// Пользователи отдела; для Guid.Empty - пользователи, не состоящие ни в одном отделе
        /// </summary>
        public List<User> GetDepartamentUsers(Guid _departamentId)
        {
            // The LEFT JOIN keeps users with no department row. They pass only when @departament
            // equals Guid.Empty, because then du.DepartamentID is NULL.
            return Query("SELECT " + UserColumns + " FROM [Rights].[User] u LEFT JOIN [Rights].[DepartamentUser] du ON du.[UserID] = u.[ID] " +
                         "WHERE u.[IsDeleted] = 0 AND (du.[DepartamentID] = @departament OR (@departament = @empty AND du.[DepartamentID] IS NULL)) ORDER BY u.[UserName]",
                         "@departament", _departamentId, "@empty", Guid.Empty).Select(ReadUser).ToList();
        }

        /// <summary>
        /// Операторы отдела; для Guid.Empty - операторы, не состоящие ни в одном отделе
        /// </summary>
        public List<CTIOperator> GetDepartamentOperators(Guid _departamentId, bool _onlyActual)
        {
            // For Guid.Empty the OR makes this read every operator ID that belongs to any
            // department.
            var ids = new HashSet<Guid>(Query("SELECT [OperatorID] FROM [Rights].[DepartamentOperator] WHERE [DepartamentID] = @departament OR @departament = @empty",
                                              "@departament", _departamentId, "@empty", Guid.Empty).Select(x => ToGuid(x[0])));
            // The comparison flips the filter: for a real department it keeps the operators in the
            // set, and for Guid.Empty it keeps those outside it. Example: ids {X} read for
            // department D give X. For Guid.Empty, ids {X, Y} read from all departments give every
            // operator except X and Y.
            return CTIDALC.Instance.GetOperators(_onlyActual).Where(x => ids.Contains(x.ID) != (_departamentId == Guid.Empty)).ToList();
        }

        /// <summary>
        /// Пользователи отдела, в котором состоит пользователь (пусто, если он ни в каком)
        /// </summary>
        public List<User> GetDepartamentUsersByUser(Guid _userId)
        {
            Departament departament = GetDepartamentByUser(_userId);
            return departament == null ? new List<User>() : GetDepartamentUsers(departament.ID);
        }

        public List<CTIOperator> GetDepartamentOperatorsByUser(Guid _userId)
        {
            Departament departament = GetDepartamentByUser(_userId);
            // Asks for all operators, not only actual ones.
            return departament == null ? new List<CTIOperator>() : GetDepartamentOperators(departament.ID, false);
        }

        public void SetDepartament(Departament _departament)
        {
            if (_departament.ID == Guid.Empty)
                _departament.ID = Guid.NewGuid();
            Execute(Command("UPDATE [Rights].[Departament] SET [Name] = @name WHERE [ID] = @id; " +
                            "INSERT INTO [Rights].[Departament] ([ID], [Name]) SELECT @id, @name WHERE NOT EXISTS (SELECT 1 FROM [Rights].[Departament] WHERE [ID] = @id)",
                            "@id", _departament.ID, "@name", _departament.Name));
        }

        public void DeleteDepartament(Guid _departamentId)
        {
            // Member links are deleted first, then the department row.
            Execute(Command("DELETE FROM [Rights].[DepartamentUser] WHERE [DepartamentID] = @id; DELETE FROM [Rights].[DepartamentOperator] WHERE [DepartamentID] = @id; " +
                            "DELETE FROM [Rights].[Departament] WHERE [ID] = @id", "@id", _departamentId));
        }

        /// <summary>
        /// Состав отдела - его пользователи (пользователь состоит не более чем в одном отделе)
        /// </summary>
        public void SetDepartamentUsers(Departament _departament)
        {
            // A null Users list empties the department.
            Execute(SetLinks("DepartamentUser", "UserID", _departament.ID, (_departament.Users ?? new List<User>()).Select(x => x.ID)));
        }

        public void SetDepartamentOperators(Departament _departament)
        {
            Execute(SetLinks("DepartamentOperator", "OperatorID", _departament.ID, (_departament.Operators ?? new List<CTIOperator>()).Select(x => x.ID)));
        }

        private static DataCommand SetLinks(string _table, string _column, Guid _departamentId, IEnumerable<Guid> _ids)
        {
            // All current links of the department are removed first. _table and _column are
            // written into the SQL text, and the callers pass fixed names.
            var command = Command(string.Format("DELETE FROM [Rights].[{0}] WHERE [DepartamentID] = @departament;", _table), "@departament", _departamentId);
            var text = new StringBuilder(command.CommandText);
            int i = 0;
            foreach (Guid id in _ids)
            {
                string name = "@id" + i++;
                // Before the insert, each member is also removed from any department it was in,
                // which keeps one department per member. Example: with user U in A, saving B with
                // U deletes B's links, deletes U's link to A and inserts (B, U).
                text.AppendFormat(" DELETE FROM [Rights].[{0}] WHERE [{1}] = {2}; INSERT INTO [Rights].[{0}] ([DepartamentID], [{1}]) VALUES (@departament, {2});", _table, _column, name);
                command.Parameters.AddWithValue(name, id);
            }
            command.CommandText = text.ToString();
            return command;
        }

        private static Departament ReadDepartament(DataRow _row)
        {
            return new Departament { ID = ToGuid(_row["ID"]), Name = _row["Name"] as string };
        }
        #endregion

        #region Assignments
        public List<Assignment> GetUserAssignments(Guid _userId)
        {
            // The column name is placed into the SQL text by GetAssignments.
            return GetAssignments("[UserID]", _userId);
        }

        public List<Assignment> GetRoleAssignments(Guid _roleId)
        {
            return GetAssignments("[RoleID]", _roleId);
        }

        public List<Source> GetAssignmentSources(Guid _assignmentId)
        {
            var ids = GetAssignmentResources(_assignmentId);
            // The resource IDs filter the full source list from SourceDALC, so IDs with no
            // matching source are dropped.
            return SourceDALC.Instance.GetSources().Where(x => ids.Contains(x.SourceID)).ToList();
        }

        public List<CTIOperator> GetAssignmentOperators(Guid _assignmentId, bool _onlyActual)
        {
            var ids = GetAssignmentResources(_assignmentId);
            return CTIDALC.Instance.GetOperators(_onlyActual).Where(x => ids.Contains(x.ID)).ToList();
        }

        public List<CTIGroup> GetAssignmentGroups(Guid _assignmentId)
        {
            var ids = GetAssignmentResources(_assignmentId);
            return CTIDALC.Instance.GetGroups().Where(x => ids.Contains(x.ID)).ToList();
        }

        public List<Departament> GetAssignmentDepartaments(Guid _assignmentId)
        {
            var ids = GetAssignmentResources(_assignmentId);
            return GetDepartaments().Where(x => ids.Contains(x.ID)).ToList();
        }

        /// <summary>
        /// Записывает назначение с его расписанием и ресурсами (прежние расписание и ресурсы заменяются)
        /// </summary>
        public void SetAssignment(Assignment _assignment)
        {
            Execute(SetAssignmentCommand(_assignment, "@"));
        }

        public void DeleteAssignment(Guid _assignmentId)
        {
            Execute(DeleteAssignmentCommand(_assignmentId, "@"));
        }

        public string GetSetAssignmentSqlCommandText(Assignment _assignment)
        {
            return ToBatch(SetAssignmentCommand(_assignment, NextBatchPrefix()));
        }

        public string GetDeleteAssignmentSqlCommandText(Guid _assignmentId)
        {
            return ToBatch(DeleteAssignmentCommand(_assignmentId, NextBatchPrefix()));
        }

        /// <summary>
        /// Заполняет права пользователя на ресурсы по его назначениям и назначениям его ролей:
        /// назначение на отдел дает права на операторов отдела
        /// </summary>
        public void GetUserResourcePrivileges(User _user)
        {
            // The three maps are rebuilt from scratch on every call.
            _user.SourcePriveleges = new Dictionary<Guid, List<ResourceAssignment>>();
            _user.OperatorPriveleges = new Dictionary<Guid, List<ResourceAssignment>>();
            _user.GroupPriveleges = new Dictionary<Guid, List<ResourceAssignment>>();

            var assignments = GetUserAssignments(_user.ID);
            // Roles already on the object are used as given; only a null list is read from the
            // database.
            foreach (Role role in _user.Roles ?? GetUserRoles(_user.ID))
                assignments.AddRange(GetRoleAssignments(role.ID));

            foreach (Assignment assignment in assignments)
            {
                var schedule = ToResourceAssignments(assignment);
                var ids = GetAssignmentResources(assignment.ID);
                Dictionary<Guid, List<ResourceAssignment>> target;
                switch (assignment.Type)
                {
                    case Assignment.ResourceType.Source:
                        target = _user.SourcePriveleges;
                        break;
                    case Assignment.ResourceType.Group:
                        target = _user.GroupPriveleges;
                        break;
                    case Assignment.ResourceType.Departament:
                        target = _user.OperatorPriveleges;
                        // Department resources are expanded into the operator IDs of each
                        // department, with one query per department, and land in the operator map.
                        ids = new HashSet<Guid>(ids.SelectMany(x => Query("SELECT [OperatorID] FROM [Rights].[DepartamentOperator] WHERE [DepartamentID] = @id", "@id", x))
                                                   .Select(x => ToGuid(x[0])));
                        break;
                    default:
                        // Operator assignments, and any other type, go to the operator map.
                        target = _user.OperatorPriveleges;
                        break;
                }
                foreach (Guid id in ids)
                {
                    List<ResourceAssignment> list;
                    if (!target.TryGetValue(id, out list))
                        target[id] = list = new List<ResourceAssignment>();
                    // Entries accumulate per resource. Example: a direct assignment on operator X
                    // with no schedule and a role assignment on department D, which contains X,
                    // with two schedule days give OperatorPriveleges[X] three entries. One is All
                    // and two are DaysOfWeek.
                    list.AddRange(schedule);
                }
            }
        }

        /// <summary>
        /// Права назначения по его расписанию: по одному на каждый день недели, один на промежуток или один на все время
        /// </summary>
        private static IEnumerable<ResourceAssignment> ToResourceAssignments(Assignment _assignment)
        {
            // Schedule days take precedence over an interval, and an interval over the unlimited
            // All entry.
            if (_assignment.SheduleDays != null && _assignment.SheduleDays.Count > 0)
                return _assignment.SheduleDays.Select(x => new ResourceAssignment
                    {
                        m_Type = ResourceAssignment.Type.DaysOfWeek,
                        m_Privileges = _assignment.Privileges,
                        m_DayOfWeek = x.DayOfWeek,
                        m_FromTime = x.FromTime,
                        m_ToTime = x.ToTime
                    }).ToList();
            if (_assignment.ScheduleInterval != null)
                return new[] { new ResourceAssignment
                    {
                        m_Type = ResourceAssignment.Type.Interval,
                        m_Privileges = _assignment.Privileges,
                        m_FromDate = _assignment.ScheduleInterval.FromDate,
                        m_ToDate = _assignment.ScheduleInterval.ToDate
                    } };
            return new[] { new ResourceAssignment { m_Type = ResourceAssignment.Type.All, m_Privileges = _assignment.Privileges } };
        }

        private List<Assignment> GetAssignments(string _ownerColumn, Guid _ownerId)
        {
            // _ownerColumn is inserted into the SQL text, and callers pass [UserID] or [RoleID].
            // NULL owner columns become Guid.Empty through ToGuid, and a non-NULL FromDate alone
            // decides that an interval is read.
            var assignments = Query("SELECT [ID], [UserID], [RoleID], [Name], [Privileges], [Type], [FromDate], [ToDate] FROM [Rights].[Assignment] " +
                                    "WHERE " + _ownerColumn + " = @owner ORDER BY [Name]", "@owner", _ownerId)
                .Select(x => new Assignment
                    {
                        ID = ToGuid(x["ID"]),
                        UserID = ToGuid(x["UserID"]),
                        RoleID = ToGuid(x["RoleID"]),
                        Name = x["Name"] as string,
                        Privileges = (ResourcePrivileges)Convert.ToInt64(x["Privileges"]),
                        Type = (Assignment.ResourceType)Convert.ToInt32(x["Type"]),
                        ScheduleInterval = x["FromDate"] == DBNull.Value ? null
                            : new ScheduleInterval { FromDate = Convert.ToDateTime(x["FromDate"]), ToDate = Convert.ToDateTime(x["ToDate"]) }
                    }).ToList();
            // Schedule days cost one more query per assignment; SheduleDays is set only when there
            // are some.
            foreach (Assignment assignment in assignments)
            {
                var days = Query("SELECT [ID], [AssignmentID], [DayOfWeek], [FromTime], [ToTime] FROM [Rights].[ScheduleDay] WHERE [AssignmentID] = @id ORDER BY [DayOfWeek]",
                                 "@id", assignment.ID)
                    .Select(x => new ScheduleDay
                        {
                            ID = ToGuid(x["ID"]),
                            AssignmentID = assignment.ID,
                            DayOfWeek = (DayOfWeek)Convert.ToInt32(x["DayOfWeek"]),
                            FromTime = Convert.ToInt32(x["FromTime"]),
                            ToTime = Convert.ToInt32(x["ToTime"])
                        }).ToList();
                if (days.Count > 0)
                    assignment.SheduleDays = days;
            }
            return assignments;
        }

        private HashSet<Guid> GetAssignmentResources(Guid _assignmentId)
        {
            return new HashSet<Guid>(Query("SELECT [ResourceID] FROM [Rights].[AssignmentResource] WHERE [AssignmentID] = @id", "@id", _assignmentId).Select(x => ToGuid(x[0])));
        }

        private static DataCommand DeleteAssignmentCommand(Guid _assignmentId, string _prefix)
        {
            // Children are deleted first, schedule days and resources, then the assignment row.
            return Command(string.Format("DELETE FROM [Rights].[ScheduleDay] WHERE [AssignmentID] = {0}id; DELETE FROM [Rights].[AssignmentResource] WHERE [AssignmentID] = {0}id; " +
                                         "DELETE FROM [Rights].[Assignment] WHERE [ID] = {0}id;", _prefix), _prefix + "id", _assignmentId);
        }

        private static DataCommand SetAssignmentCommand(Assignment _assignment, string _prefix)
        {
            if (_assignment.ID == Guid.Empty)
                _assignment.ID = Guid.NewGuid();
            // Starting from the delete command makes saving a full replace. It also adds the
            // {prefix}id parameter that every later statement reuses.
            var command = DeleteAssignmentCommand(_assignment.ID, _prefix);
            var text = new StringBuilder(command.CommandText);
            text.AppendFormat(" INSERT INTO [Rights].[Assignment] ([ID], [UserID], [RoleID], [Name], [Privileges], [Type], [FromDate], [ToDate]) " +
                              "VALUES ({0}id, {0}user, {0}role, {0}name, {0}privileges, {0}type, {0}from, {0}to);", _prefix);
            // Names and values alternate in this list and are added as parameters once the text is
            // built. An empty UserID or RoleID is stored as NULL.
            var parameters = new List<object>
                {
                    _prefix + "user", _assignment.UserID == Guid.Empty ? null : (object)_assignment.UserID,
                    _prefix + "role", _assignment.RoleID == Guid.Empty ? null : (object)_assignment.RoleID,
                    _prefix + "name", _assignment.Name ?? string.Empty,
                    _prefix + "privileges", (long)_assignment.Privileges,
                    _prefix + "type", (int)_assignment.Type,
                    _prefix + "from", _assignment.ScheduleInterval == null ? null : (object)_assignment.ScheduleInterval.FromDate,
                    _prefix + "to", _assignment.ScheduleInterval == null ? null : (object)_assignment.ScheduleInterval.ToDate
                };
            int i = 0;
            foreach (ScheduleDay day in _assignment.SheduleDays ?? new List<ScheduleDay>())
            {
                // Each day gets a name such as @day0, giving parameters @day0id, @day0d, @day0f
                // and @day0t; with a batch prefix they read @b2_day0id and so on.
                string name = string.Format("{0}day{1}", _prefix, i++);
                text.AppendFormat(" INSERT INTO [Rights].[ScheduleDay] ([ID], [AssignmentID], [DayOfWeek], [FromTime], [ToTime]) VALUES ({0}id, {1}id, {0}d, {0}f, {0}t);", name, _prefix);
                parameters.AddRange(new object[] { name + "id", Guid.NewGuid(), name + "d", (int)day.DayOfWeek, name + "f", day.FromTime, name + "t", day.ToTime });
            }
            IEnumerable<Guid> resources;
            switch (_assignment.Type)
            {
                case Assignment.ResourceType.Source:
                    resources = (_assignment.Sources ?? new List<Source>()).Select(x => x.SourceID);
                    break;
                case Assignment.ResourceType.Group:
                    resources = (_assignment.Groups ?? new List<CTIGroup>()).Select(x => x.ID);
                    break;
                case Assignment.ResourceType.Departament:
                    resources = (_assignment.Departaments ?? new List<Departament>()).Select(x => x.ID);
                    break;
                default:
                    resources = (_assignment.Operators ?? new List<CTIOperator>()).Select(x => x.ID);
                    break;
            }
            i = 0;
            // Distinct keeps a resource listed twice from being inserted twice; the parameters are
            // @res0, @res1 and so on.
            foreach (Guid resource in resources.Distinct())
            {
                string name = string.Format("{0}res{1}", _prefix, i++);
                text.AppendFormat(" INSERT INTO [Rights].[AssignmentResource] ([AssignmentID], [ResourceID]) VALUES ({0}id, {1});", _prefix, name);
                parameters.AddRange(new object[] { name, resource });
            }
            command.CommandText = text.ToString();
            // Steps two at a time over the name/value pairs.
            for (int p = 0; p < parameters.Count; p += 2)
                command.Parameters.AddWithValue((string)parameters[p], parameters[p + 1]);
            return command;
        }
        #endregion

        #region Sessions
        /// <summary>
        /// Открывает сеанс пользователя в модуле и отмечает его последний вход; возвращает ID сеанса
        /// </summary>
        public Guid Login(Guid _userId, SL2Module _module)
        {
            Guid sessionId = Guid.NewGuid();
            // HostName is the machine running this code. The LoginTime of the session and the
            // LastLoginDate of the user get the same local time.
            Execute(Command("INSERT INTO [Rights].[Session] ([ID], [UserID], [Module], [HostName], [LoginTime]) VALUES (@id, @user, @module, @host, @now); " +
                            "UPDATE [Rights].[User] SET [LastLoginHostName] = @host, [LastLoginDate] = @now WHERE [ID] = @user",
                            "@id", sessionId, "@user", _userId, "@module", (int)_module, "@host", Environment.MachineName, "@now", DateTime.Now));
            return sessionId;
        }

        /// <summary>
        /// Закрывает сеанс через минуту, не задерживая вызывающего
        /// </summary>
        public void LogoutDelayed(Guid _sessionId)
        {
            // Runs on a thread-pool thread so the caller returns at once; the catch keeps a
            // database error from escaping that thread.
            ThreadPool.QueueUserWorkItem(x =>
                {
                    Thread.Sleep(LogoutDelay);
                    try
                    {
                        // LogoutTime is the time after the delay. The IS NULL check keeps a second
                        // call from overwriting the first logout.
                        Execute(Command("UPDATE [Rights].[Session] SET [LogoutTime] = @now WHERE [ID] = @id AND [LogoutTime] IS NULL", "@id", _sessionId, "@now", DateTime.Now));
                    }
                    catch (Exception ex)
                    {
                        ((RALMEFEN.Utils.IExceptionLogger)RALMEFEN.Utils.Log.Instance).Exception(ex).Error("ArDalc>LogoutDelayed - error!");
                    }
                });
        }

        /// <summary>
        /// In milliseconds; read when each queued logout starts waiting.
        /// </summary>
        public static int LogoutDelay = 60000;
        #endregion

        #region Batches
        /// <summary>
        /// Выполняет пакет команд, собранный из Get...SqlCommandText, одной командой и пишет в журнал, кто и что изменил
        /// </summary>
        public void ExecuteWithLogger(SL2Module _module, string _userName, Guid userId = default(Guid), string parameters = null)
        {
            // Empty text runs nothing and writes no event.
            if (string.IsNullOrWhiteSpace(parameters))
                return;
            var command = new DataCommand { CommandText = parameters, CommandType = CommandType.Text };
            // Finds every batch parameter name in the text. For example, text joined from a @b1_
            // user batch and a @b2_ assignment batch yields @b1_id, @b1_name, @b2_id and the rest.
            // Each name is added once, and its stored value is removed so the store does not keep
            // it.
            foreach (Match match in Regex.Matches(parameters, @"@b\d+_\w+"))
            {
                object value;
                if (command.Parameters.All(x => x.Name != match.Value) && m_BatchParameters.TryRemove(match.Value, out value))
                    command.Parameters.AddWithValue(match.Value, value);
            }
            // The joined batches run as one command; the stored values are already removed even if
            // it throws.
            Execute(command);
            // Logged only after the command succeeds, with userId as the object and the module
            // name as the single parameter.
            DBLoggerLib.DBLogger.Instance.Write(_userName, EventType.UserAction, MessageID.SecurityUserUpdate, userId, _module.ToString());
        }

        private string NextBatchPrefix()
        {
            // Example: the first call returns @b1_ and the next @b2_; this form matches the
            // pattern ExecuteWithLogger searches for.
            return string.Format("@b{0}_", Interlocked.Increment(ref m_BatchParameterNumber));
        }

        private string ToBatch(DataCommand _command)
        {
            // Values are parked by name; the returned text carries no values of its own.
            foreach (DataCommandParameter parameter in _command.Parameters)
                m_BatchParameters[parameter.Name] = parameter.Value;
            return _command.CommandText;
        }
        #endregion

        #region LDAP
        public List<LdapDomain> GetLdapDomainList()
        {
            return Query("SELECT [Id], [Name], [Settings] FROM [Rights].[LdapDomain] ORDER BY [Name]")
                .Select(x => new LdapDomain { Id = Convert.ToInt32(x["Id"]), Name = x["Name"] as string, Settings = x["Settings"] as string }).ToList();
        }

        public int AddLdapDomain(LdapDomain _domain)
        {
            return Convert.ToInt32(Query("INSERT INTO [Rights].[LdapDomain] ([Name], [Settings]) VALUES (@name, @settings); SELECT LAST_INSERT_ID()",
                                         "@name", _domain.Name, "@settings", _domain.Settings).First()[0]);
        }

        public void UpdateLdapDomain(LdapDomain _domain)
        {
            Execute(Command("UPDATE [Rights].[LdapDomain] SET [Name] = @name, [Settings] = @settings WHERE [Id] = @id",
                            "@id", _domain.Id, "@name", _domain.Name, "@settings", _domain.Settings));
        }

        public void DeleteLdapDomain(int _id)
        {
            Execute(Command("DELETE FROM [Rights].[LdapDomain] WHERE [Id] = @id", "@id", _id));
        }

        /// <summary>
        /// Группы LDAP и роли, которым они соответствуют
        /// </summary>
        public Dictionary<string, Guid> GetLdapGroupRoles()
        {
            // Group names are compared ignoring case; two rows whose names differ only in case
            // make ToDictionary throw.
            return Query("SELECT [GroupName], [RoleID] FROM [Rights].[LdapGroupRole]").ToDictionary(x => (string)x[0], x => ToGuid(x[1]), StringComparer.InvariantCultureIgnoreCase);
        }

        public void SetLdapGroupRoles(Dictionary<string, Guid> _groupRoles)
        {
            // Replaces the whole mapping: all rows are deleted, then one INSERT runs per pair,
            // with parameters @g0/@r0, @g1/@r1 and so on.
            var command = Command("DELETE FROM [Rights].[LdapGroupRole];");
            var text = new StringBuilder(command.CommandText);
            int i = 0;
            foreach (var pair in _groupRoles)
            {
                text.AppendFormat(" INSERT INTO [Rights].[LdapGroupRole] ([GroupName], [RoleID]) VALUES (@g{0}, @r{0});", i);
                command.Parameters.AddWithValue("@g" + i, pair.Key);
                command.Parameters.AddWithValue("@r" + i++, pair.Value);
            }
            command.CommandText = text.ToString();
            Execute(command);
        }

        /// <summary>
        /// Роли пользователя LDAP по его группам ("ДОМЕН\группа"): роли, сопоставленные группам, и роли с именем группы.
        /// Пользователя, которого еще нет, заводит, если хоть одна группа дает ему роль.
        /// </summary>
        public void SyncLdapUserRole(string _userName, string[] _groups)
        {
            var matching = GetLdapGroupRoles();
            var roles = GetRoles();
            // A role is picked when a group equals its name or is mapped to its ID. Example:
            // groups {"D\Ops"} with the mapping D\ops → R1 and a role named D\Ops pick both R1 and
            // that role.
            var groupRoles = roles.Where(r => _groups.Any(g => g.Equals(r.RoleName, StringComparison.InvariantCultureIgnoreCase) ||
                                                               (matching.ContainsKey(g) && matching[g] == r.ID))).ToList();
            // Only non-deleted users are searched, by name, ignoring case.
            User user = GetUsers().FirstOrDefault(u => u.UserName.Equals(_userName, StringComparison.InvariantCultureIgnoreCase));
            if (user == null)
            {
                if (groupRoles.Count == 0)
                    return;
                user = new User { UserName = _userName };
                // SetUser gives the new user an ID and an empty password before the roles are
                // written.
                SetUser(user);
            }
            // Existing users have their role set replaced, so a user with no matching group loses
            // all roles.
            user.Roles = groupRoles;
            SetUserRole(user);
        }
        #endregion

        #region Commands
        private static DataCommand Command(string _text, params object[] _parameters)
        {
            var command = new DataCommand { CommandText = _text, CommandType = CommandType.Text };
            // Parameters come as alternating names and values; ("@id", x, "@name", y) adds @id and
            // @name.
            for (int i = 0; i < _parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)_parameters[i], _parameters[i + 1]);
            return command;
        }

        private static IEnumerable<DataRow> Query(string _text, params object[] _parameters)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                DataSet ds = serviceClient.ExecuteQuery(Command(_text, _parameters));
                // The rows of the last result table are copied into a list before the client is
                // disposed; a result with no table gives an empty list.
                return ds.Tables.Count > 0 ? ds.Tables[ds.Tables.Count - 1].Rows.Cast<DataRow>().ToList() : new List<DataRow>();
            }
        }

        private static void Execute(DataCommand _command)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                serviceClient.ExecuteNonQuery(_command);
            }
        }

        private static Guid ToGuid(object _value)
        {
            if (_value == null || _value == DBNull.Value)
                return Guid.Empty;
            // Other values are parsed from their string form.
            return _value is Guid ? (Guid)_value : new Guid(_value.ToString());
        }
        #endregion
    }
}

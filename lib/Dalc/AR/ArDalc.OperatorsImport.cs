/*
 * Imports operators read from a file into the operator tables. OperatorsInfoList carries the
 * operator records and the names of the fields to apply. SetOperatorsInfo walks the records in
 * order, finding or creating each operator by name and updating only the chosen columns. It then
 * links the group and the department when those fields are chosen. Each lookup and each write is a
 * separate DataService call through Query and Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalc.AR
{
    /// <summary>
    /// Оператор из файла импорта (CSV)
    /// </summary>
    [Serializable]
    public class Operator
    {
        public string Name;
        public string LocalizedName;
        public string Departament;
        public string Direction;
        public string Section;
        public string Group;
        public string Email;
        public string Login;
        public DateTime DateHire;
    }

    /// <summary>
    /// Операторы для импорта и поля, которые у них обновляются (Name, LocalName, Departament, Office, Section, Group, Mail, Login, DateHire)
    /// </summary>
    [Serializable]
    public class OperatorsInfoList
    {
        /// <summary>
        /// Checked with List.Contains, so the keys are case-sensitive; Name is never updated
        /// because it is the match key.
        /// </summary>
        public List<string> UpdateItems = new List<string>();
        public Operator[] Operators = new Operator[0];
    }

    public partial class ArDalc
    {
        /// <summary>
        /// Импорт операторов: оператор с тем же именем обновляется, иначе заводится новый; группа - по имени (новая, если ее нет),
        /// отдел - по имени. Возвращает имена операторов, чей отдел не найден (права отдела им не назначены)
        /// </summary>
        public string[] SetOperatorsInfo(OperatorsInfoList _info)
        {
            var mismatched = new List<string>();
            var items = _info.UpdateItems;
            foreach (Operator op in _info.Operators)
            {
                // Only non-deleted operators match. With no row, FirstOrDefault yields Guid.Empty,
                // which means the operator is created.
                Guid id = Query("SELECT [Id] FROM [dbo].[Operator] WHERE [Name] = @name AND [IsDeleted] = 0", "@name", op.Name)
                    .Select(x => ToGuid(x[0])).FirstOrDefault();
                if (id == Guid.Empty)
                {
                    id = Guid.NewGuid();
                    // A new operator gets only its name and a fresh CTI_ID string; all other
                    // columns come from the UPDATE below.
                    Execute(Command("INSERT INTO [dbo].[Operator] ([Id], [Name], [IsDeleted], [CTI_ID]) VALUES (@id, @name, 0, @ctiId)",
                        "@id", id, "@name", op.Name, "@ctiId", Guid.NewGuid().ToString()));
                }
                // Each column is overwritten only when its flag is 1, so one statement serves any
                // set of chosen fields. Keys and columns differ: Office sets Direction, LocalName
                // sets LocalizedName, Mail sets MailAddress and Login sets OperatorAddress.
                // Example: UpdateItems {"Mail"} changes only MailAddress.
                Execute(Command("UPDATE [dbo].[Operator] SET " +
                                "[LocalizedName] = CASE WHEN @setLocal = 1 THEN @local ELSE [LocalizedName] END, " +
                                "[Direction] = CASE WHEN @setOffice = 1 THEN @office ELSE [Direction] END, " +
                                "[Section] = CASE WHEN @setSection = 1 THEN @section ELSE [Section] END, " +
                                "[MailAddress] = CASE WHEN @setMail = 1 THEN @mail ELSE [MailAddress] END, " +
                                "[OperatorAddress] = CASE WHEN @setLogin = 1 THEN @login ELSE [OperatorAddress] END, " +
                                "[DateHire] = CASE WHEN @setHire = 1 THEN @hire ELSE [DateHire] END WHERE [Id] = @id",
                    "@id", id, "@setLocal", items.Contains("LocalName"), "@local", op.LocalizedName, "@setOffice", items.Contains("Office"), "@office", op.Direction,
                    "@setSection", items.Contains("Section"), "@section", op.Section, "@setMail", items.Contains("Mail"), "@mail", op.Email,
                    "@setLogin", items.Contains("Login"), "@login", op.Login, "@setHire", items.Contains("DateHire"), "@hire", op.DateHire));

                // The first statement creates the group when no group has that name, using one new
                // Guid as both Id and CTI_ID. The second links the operator to one group of that
                // name, the first by Id, unless that link exists. Links to other groups are kept.
                if (items.Contains("Group") && !string.IsNullOrEmpty(op.Group))
                    Execute(Command("INSERT INTO [dbo].[Group] ([Id], [Name], [CTI_ID]) SELECT @groupId, @group, @groupId " +
                                    "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[Group] WHERE [Name] = @group); " +
                                    "INSERT INTO [dbo].[OperatorGroup] ([Id], [OperatorId], [GroupId]) SELECT @linkId, @id, g.[Id] FROM [dbo].[Group] g " +
                                    "WHERE g.[Name] = @group AND NOT EXISTS (SELECT 1 FROM [dbo].[OperatorGroup] og WHERE og.[OperatorId] = @id AND og.[GroupId] = g.[Id]) " +
                                    "ORDER BY g.[Id] OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY",
                        "@groupId", Guid.NewGuid(), "@group", op.Group, "@linkId", Guid.NewGuid(), "@id", id));

                // An empty department name is skipped without being reported.
                if (items.Contains("Departament") && !string.IsNullOrEmpty(op.Departament))
                {
                    Guid departamentId = Query("SELECT [ID] FROM [Rights].[Departament] WHERE [Name] = @name", "@name", op.Departament)
                        .Select(x => ToGuid(x[0])).FirstOrDefault();
                    // Unknown department names are reported back instead of failing the import.
                    // Otherwise the existing link is moved to this department, or one is inserted
                    // when the operator has none, so each operator stays in a single department.
                    if (departamentId == Guid.Empty)
                        mismatched.Add(op.Name);
                    else
                        Execute(Command("UPDATE [Rights].[DepartamentOperator] SET [DepartamentID] = @departamentId WHERE [OperatorID] = @id; " +
                                        "INSERT INTO [Rights].[DepartamentOperator] ([DepartamentID], [OperatorID]) SELECT @departamentId, @id " +
                                        "WHERE NOT EXISTS (SELECT 1 FROM [Rights].[DepartamentOperator] WHERE [OperatorID] = @id)",
                                        "@departamentId", departamentId, "@id", id));
                }
            }
            return mismatched.ToArray();
        }
    }
}

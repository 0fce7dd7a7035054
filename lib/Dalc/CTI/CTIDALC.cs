/*
 * Reads operator groups, operators with their phone data, and operator-to-group links through the
 * data service, using a new client for each query. GetOperators is the main path. It runs one
 * filtered operator query, then loads all groups and all links in two more queries, and gives each
 * operator the group of its first link. The other operator methods build on GetOperators or on the
 * link list. Query and ToGuid are shared helpers that the SourceDALC code in the phone file also
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Операторы и группы операторов
    /// </summary>
    public partial class CTIDALC : BasicDalc<CTIDALC>
    {
        /// <summary>
        /// Private, so code outside the class cannot create instances with new.
        /// </summary>
        private CTIDALC()
        {
        }

        /// <summary>
        /// Все группы
        /// </summary>
        public CTIGroup[] GetGroups()
        {
            var command = new DataCommand { CommandText = "SELECT [Id], [Name], [Description], [CTI_ID] FROM [dbo].[Group] ORDER BY [Name]" };
            // Rows come back sorted by name, and each one goes through ReadGroup.
            return Query(command).Select(ReadGroup).ToArray();
        }

        /// <summary>
        /// Все операторы (только действующие, если _onlyActual), каждый со своей первой группой
        /// </summary>
        public CTIOperator[] GetOperators(bool _onlyActual)
        {
            // Guid.Empty means no group filter, so every operator is returned.
            return GetOperators(Guid.Empty, _onlyActual);
        }

        /// <summary>
        /// Операторы группы (все операторы, если _groupId пуст)
        /// </summary>
        public CTIOperator[] GetOperators(Guid _groupId, bool _onlyActual)
        {
            var command = new DataCommand
            {
                CommandText = "SELECT o.*, p.[Address] AS [PhoneAddress], p.[Number] AS [PhoneNumber], p.[OperatorAddress] AS [PhoneOperatorAddress] FROM [dbo].[Operator] o " +
                              "LEFT JOIN [dbo].[Phone] p ON p.[Id] = o.[PhoneId] " +
                              "WHERE (@onlyActual = 0 OR o.[IsDeleted] = 0) AND (@groupId IS NULL OR EXISTS " +
                              "(SELECT 1 FROM [dbo].[OperatorGroup] og WHERE og.[OperatorId] = o.[Id] AND og.[GroupId] = @groupId)) ORDER BY o.[Name]"
            };
            // False returns deleted operators as well; true keeps only rows with IsDeleted = 0.
            command.Parameters.AddWithValue("@onlyActual", _onlyActual);
            // Guid.Empty becomes NULL, which switches off the EXISTS filter in the SQL above.
            command.Parameters.AddWithValue("@groupId", _groupId == Guid.Empty ? (object)null : _groupId);
            // Groups and links are fetched in full on every call, separately from the filtered
            // operator query.
            var groups = GetGroups().ToDictionary(x => x.ID);
            // Only the first link per operator, in the order the link query returns it, is kept.
            var firstGroup = GetOperatorGroupLinks().GroupBy(x => x.Key).ToDictionary(x => x.Key, x => x.First().Value);
            return Query(command).Select(x =>
                {
                    var op = ReadOperator(x);
                    Guid groupId;
                    // The operator's Group stays null if it has no link or if its linked group is
                    // not among the loaded groups.
                    if (firstGroup.TryGetValue(op.ID, out groupId) && groups.ContainsKey(groupId))
                        op.Group = groups[groupId];
                    return op;
                }).ToArray();
        }

        /// <summary>
        /// Операторы, состоящие хотя бы в одной группе
        /// </summary>
        public CTIOperator[] GetOperatorsByGroups(bool _onlyActual)
        {
            // Operators with no group, or whose group could not be resolved, are dropped.
            return GetOperators(_onlyActual).Where(x => x.Group != null).ToArray();
        }

        /// <summary>
        /// Группы оператора
        /// </summary>
        public Guid[] GetOperatorGroups(Guid _operatorId)
        {
            // Returns an empty array when the operator has no links.
            return GetOperatorGroupLinks().Where(x => x.Key == _operatorId).Select(x => x.Value).ToArray();
        }

        /// <summary>
        /// Each pair holds the operator ID as Key and the group ID as Value.
        /// </summary>
        private List<KeyValuePair<Guid, Guid>> GetOperatorGroupLinks()
        {
            var command = new DataCommand { CommandText = "SELECT [OperatorId], [GroupId] FROM [dbo].[OperatorGroup]" };
            return Query(command).Select(x => new KeyValuePair<Guid, Guid>(ToGuid(x[0]), ToGuid(x[1]))).ToList();
        }

        /// <summary>
        /// PhoneAddress is read only when the query joined the Phone table. Rows from other queries
        /// leave it null.
        /// </summary>
        internal static CTIOperator ReadOperator(DataRow _row)
        {
            var op = new CTIOperator
            {
                ID = ToGuid(_row["Id"]),
                OperatorNameEx = _row["Name"] as string,
                MailAddress = _row["MailAddress"] as string,
                IsSupervisor = Convert.ToBoolean(_row["IsSupervisor"]),
                IsActual = !Convert.ToBoolean(_row["IsDeleted"]),
                PhoneAddress = _row.Table.Columns.Contains("PhoneAddress") ? _row["PhoneAddress"] as string : null
            };
            // Receives the same object and row after the base fields are set.
            ReadOperatorDetails(op, _row);
            return op;
        }

        internal static CTIGroup ReadGroup(DataRow _row)
        {
            // CTI_ID stays null when the query has no such column.
            return new CTIGroup { ID = ToGuid(_row["Id"]), Name = _row["Name"] as string, Description = _row["Description"] as string,
                CTI_ID = _row.Table.Columns.Contains("CTI_ID") ? _row["CTI_ID"] as string : null };
        }

        /// <summary>
        /// The rows are copied into a list before the client is disposed. With no result table, the
        /// list is empty.
        /// </summary>
        internal static IEnumerable<DataRow> Query(DataCommand _command)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                DataSet ds = serviceClient.ExecuteQuery(_command);
                return ds.Tables.Count > 0 ? ds.Tables[0].Rows.Cast<DataRow>().ToList() : new List<DataRow>();
            }
        }

        internal static Guid ToGuid(object _value)
        {
            if (_value == null || _value == DBNull.Value)
                return Guid.Empty;
            // A Guid is passed through unchanged. Any other value is parsed from its text, and bad
            // text makes the Guid constructor throw.
            return _value is Guid ? (Guid)_value : new Guid(_value.ToString());
        }
    }
}

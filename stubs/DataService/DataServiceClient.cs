// Stand-in for the DataService client and its server (DataClient.DataServiceClient): the server ran the client's
// commands on its SQL Server database and checked the licence of each session. Here each command runs on MariaDB
// (sql_mode=MSSQL, one database per SQL Server schema, [dbo] the default one) as the server's own database login,
// and the licence check always refuses: there is no licence key on this machine.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DataService;
using MySqlConnector;

namespace DataClient
{
    public class DataServiceClient : IDisposable
    {
        #region Server settings
        // The server's database login and default schema; db/ creates them.
        private const string DatabaseUser = "dataservice";
        private const string DatabasePassword = "dataservice";
        private const string DefaultSchema = "dbo";
        #endregion

        private static string s_hostname;
        private static UserInfo s_user;
        private readonly string m_hostname;

        public static event EventHandler AccessDenied;
        public static event EventHandler ConnectionLost;

        private DataServiceClient(string _hostname)
        {
            m_hostname = string.IsNullOrEmpty(_hostname) ? DBServiceConnection.LocalHost : _hostname;
        }

        /// <summary>
        /// Host of the DataService the clients connect to: the one set by InitializeDefaults, else the default profile's.
        /// </summary>
        public static string DefaultServiceHostname
        {
            get
            {
                if (!string.IsNullOrEmpty(s_hostname))
                    return s_hostname;
                var item = DBServiceConnection.LoadDefault();
                return item != null && !string.IsNullOrEmpty(item.Name) ? item.Name : DBServiceConnection.LocalHost;
            }
        }

        public static void InitializeDefaults(string _hostname, UserInfo _user)
        {
            s_hostname = _hostname;
            s_user = _user;
        }

        public static DataServiceClient Create()
        {
            return new DataServiceClient(DefaultServiceHostname);
        }

        public static DataServiceClient Create(string _hostname)
        {
            return new DataServiceClient(_hostname);
        }

        /// <summary>
        /// Opens a licensed session for the session tag of the default user. The licence check finds no key for
        /// any tag: it raises AccessDenied and the login fails.
        /// </summary>
        public bool Login()
        {
            var handler = AccessDenied;
            if (handler != null)
                handler(this, EventArgs.Empty);
            return false;
        }

        /// <summary>
        /// Ends the session; no session is ever opened (see Login), so there is nothing to close.
        /// </summary>
        public void Logout()
        {
        }

        /// <summary>
        /// The connection string of the server's database.
        /// </summary>
        public string GetConnectionString()
        {
            return string.Format("Server={0};Database={1};User ID={2};Password={3}", m_hostname, DefaultSchema,
                                 DatabaseUser, DatabasePassword);
        }

        public DataSet ExecuteQuery(DataCommand _command)
        {
            var result = new DataSet();
            Run(_command, x =>
                {
                    using (var reader = x.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                                result.Tables.Add(ReadTable(reader, result));
                        } while (reader.NextResult());
                    }
                    return 0;
                });
            return result;
        }

        public int ExecuteNonQuery(DataCommand _command)
        {
            return Run(_command, x => x.ExecuteNonQuery());
        }

        public void Dispose()
        {
        }

        #region Running a command on MariaDB
        private int Run(DataCommand _command, Func<MySqlCommand, int> _execute)
        {
            var builder = new MySqlConnectionStringBuilder(GetConnectionString())
                {
                    AllowUserVariables = true,
                    CharacterSet = "utf8mb4"
                };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (MySqlException)
                {
                    var handler = ConnectionLost;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                    throw;
                }
                using (var mode = new MySqlCommand("SET sql_mode = 'MSSQL'", connection))
                    mode.ExecuteNonQuery();

                using (var command = new MySqlCommand { Connection = connection })
                {
                    if (_command.CommandType == CommandType.StoredProcedure)
                        return RunProcedure(_command, command, _execute);
                    return RunText(_command, command, _execute);
                }
            }
        }

        /// <summary>
        /// A stored procedure: MariaDB's procedure of that name, its arguments bound by name.
        /// </summary>
        private static int RunProcedure(DataCommand _command, MySqlCommand _target, Func<MySqlCommand, int> _execute)
        {
            _target.CommandType = CommandType.StoredProcedure;
            _target.CommandText = _command.CommandText;
            var map = _command.Parameters.ToDictionary(x => x, x => _target.Parameters.Add(new MySqlParameter
                {
                    ParameterName = x.Name,
                    Value = x.Value ?? DBNull.Value,
                    Direction = x.Direction
                }));
            var result = _execute(_target);
            foreach (var pair in map.Where(x => x.Key.Direction != ParameterDirection.Input))
                pair.Key.Value = pair.Value.Value;
            return result;
        }

        /// <summary>
        /// A text command, as written; T-SQL that MariaDB reads otherwise is put in its form: an output parameter
        /// becomes a session variable (@p = x assigns to it), "name = expression" in a select list becomes
        /// "expression AS name", IF ... ELSE ... becomes IF ... THEN ... END IF, BEGIN TRANSACTION becomes
        /// START TRANSACTION, SCOPE_IDENTITY() LAST_INSERT_ID() and ORDER BY NEWID() (random order) ORDER BY RAND().
        /// </summary>
        private static int RunText(DataCommand _command, MySqlCommand _target, Func<MySqlCommand, int> _execute)
        {
            var outputs = _command.Parameters.Where(x => x.Direction != ParameterDirection.Input).ToList();
            var text = new StringBuilder();
            var sql = _command.CommandText;
            foreach (var parameter in outputs)
            {
                var name = Variable(parameter.Name);
                sql = Regex.Replace(sql, Regex.Escape(name) + @"\b\s*=(?!=)", name + " :=", RegexOptions.IgnoreCase);
                text.AppendFormat("SET {0} = @in_{1};\n", name, name.Substring(1));
                _target.Parameters.AddWithValue("@in_" + name.Substring(1),
                    parameter.Direction == ParameterDirection.InputOutput ? parameter.Value ?? DBNull.Value : DBNull.Value);
            }
            foreach (var parameter in _command.Parameters.Except(outputs))
                _target.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);

            sql = Regex.Replace(sql, @"\bBEGIN\s+TRAN(SACTION)?\b", "START TRANSACTION", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bORDER\s+BY\s+NEWID\(\)", "ORDER BY RAND()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\(\)", "LAST_INSERT_ID()", RegexOptions.IgnoreCase);
            _target.CommandText = text + IfElse(Aliases(sql));
            var result = _execute(_target);

            if (outputs.Count > 0)
            {
                _target.Parameters.Clear();
                _target.CommandText = "SELECT " + string.Join(", ", outputs.Select(x => Variable(x.Name)));
                using (var reader = _target.ExecuteReader())
                {
                    reader.Read();
                    for (int i = 0; i < outputs.Count; i++)
                        outputs[i].Value = reader.GetValue(i);
                }
            }
            return result;
        }

        private static string Variable(string _name)
        {
            return _name.StartsWith("@") ? _name : "@" + _name;
        }

        private static readonly string[] StatementWords = { "SELECT", "SET", "INSERT", "UPDATE", "DELETE", "CALL", "IF" };

        /// <summary>
        /// T-SQL "IF cond statement [ELSE statement]" (nested in the ELSE part) to MariaDB's IF ... THEN ... END IF.
        /// </summary>
        private static string IfElse(string _sql)
        {
            var sql = _sql.Trim();
            if (!Regex.IsMatch(sql, @"^IF\b", RegexOptions.IgnoreCase))
                return _sql;
            int then = FindWord(sql, 2, StatementWords);
            if (then < 0)
                return _sql;
            int otherwise = FindWord(sql, then, "ELSE");
            var result = new StringBuilder("IF ").Append(sql, 2, then - 2).Append(" THEN ")
                .Append(IfElse(otherwise < 0 ? sql.Substring(then) : sql.Substring(then, otherwise - then))).Append(';');
            if (otherwise >= 0)
                result.Append(" ELSE ").Append(IfElse(sql.Substring(otherwise + 4))).Append(';');
            return result.Append(" END IF").ToString();
        }

        /// <summary>
        /// T-SQL "name = expression" in a select list to "expression AS name".
        /// </summary>
        private static string Aliases(string _sql)
        {
            var sql = _sql;
            for (int at = FindWord(sql, 0, "SELECT"); at >= 0; at = FindWord(sql, at + 6, "SELECT"))
            {
                int start = at + 6;
                int end = FindWord(sql, start, "FROM", "WHERE", "INTO", "UNION", "ELSE", "SELECT", "SET", "INSERT", "UPDATE", "DELETE");
                if (end < 0)
                    end = sql.Length;
                var items = new List<string>();
                int from = start;
                foreach (int i in TopLevel(sql, start).TakeWhile(x => x < end).Where(x => sql[x] == ',').Concat(new[] { end }))
                {
                    var item = sql.Substring(from, i - from);
                    var alias = Regex.Match(item, @"^(\s*)(\[[^\]]+\]|[A-Za-z_]\w*)\s*=(?!=)\s*(.*?)(\s*)$", RegexOptions.Singleline);
                    items.Add(alias.Success ? alias.Groups[1].Value + alias.Groups[3].Value + " AS " + alias.Groups[2].Value + alias.Groups[4].Value : item);
                    from = i + 1;
                }
                sql = sql.Substring(0, start) + string.Join(",", items) + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>
        /// Position of the first of _words standing as a word outside brackets, parentheses and quotes, or -1.
        /// </summary>
        private static int FindWord(string _sql, int _start, params string[] _words)
        {
            foreach (int i in TopLevel(_sql, _start))
            {
                if (!char.IsLetter(_sql[i]) || i > 0 && (char.IsLetterOrDigit(_sql[i - 1]) || _sql[i - 1] == '@' || _sql[i - 1] == '_'))
                    continue;
                foreach (var word in _words)
                    if (string.Compare(_sql, i, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                        && (i + word.Length == _sql.Length || !char.IsLetterOrDigit(_sql[i + word.Length]) && _sql[i + word.Length] != '_'))
                        return i;
            }
            return -1;
        }

        /// <summary>
        /// Positions from _start on that stand outside brackets, parentheses and quotes.
        /// </summary>
        private static IEnumerable<int> TopLevel(string _sql, int _start)
        {
            int depth = 0;
            for (int i = _start; i < _sql.Length; i++)
            {
                char c = _sql[i];
                if (c == '\'' || c == '[' || c == '"')
                {
                    i = _sql.IndexOf(c == '[' ? ']' : c, i + 1);
                    if (i < 0)
                        yield break;
                }
                else if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;
                else if (depth == 0)
                    yield return i;
            }
        }

        /// <summary>
        /// One result set as a table named after the table its first column comes from.
        /// </summary>
        private static DataTable ReadTable(MySqlDataReader _reader, DataSet _set)
        {
            var schema = _reader.GetSchemaTable();
            var name = schema != null && schema.Rows.Count > 0 ? schema.Rows[0]["BaseTableName"] as string : null;
            if (string.IsNullOrEmpty(name))
                name = "Table";
            var unique = name;
            for (int n = 1; _set.Tables.Contains(unique); n++)
                unique = name + n;

            var table = new DataTable(unique);
            for (int i = 0; i < _reader.FieldCount; i++)
            {
                var column = _reader.GetName(i);
                var columnName = column;
                for (int n = 1; table.Columns.Contains(columnName); n++)
                    columnName = column + n;
                table.Columns.Add(columnName, _reader.GetFieldType(i));
            }
            var values = new object[_reader.FieldCount];
            while (_reader.Read())
            {
                _reader.GetValues(values);
                table.Rows.Add(values);
            }
            return table;
        }
        #endregion
    }
}

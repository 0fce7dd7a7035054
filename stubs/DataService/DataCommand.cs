// Stand-in for the DataService server's command contract (DataService.DataCommand and its parameters):
// a command the client hands to the server, which runs it on the database (here MariaDB).
using System.Collections.Generic;
using System.Data;

namespace DataService
{
    /// <summary>
    /// A text or stored-procedure command for the DataService.
    /// </summary>
    public class DataCommand
    {
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public DataCommandParameterCollection Parameters { get; } = new DataCommandParameterCollection();
    }

    /// <summary>
    /// One named parameter; output parameters get their value back after the command has run.
    /// </summary>
    public class DataCommandParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public SqlDbType DbType { get; set; } = SqlDbType.Variant;
        public int Size { get; set; }
    }

    public class DataCommandParameterCollection : List<DataCommandParameter>
    {
        public DataCommandParameter AddWithValue(string _name, object _value)
        {
            var parameter = new DataCommandParameter { Name = _name, Value = _value };
            Add(parameter);
            return parameter;
        }
    }

    public static class DataCommandTools
    {
        /// <summary>
        /// Adds a typed parameter without value (for output parameters).
        /// </summary>
        public static DataCommandParameter Add(DataCommandParameterCollection _parameters, string _name, SqlDbType _type, int _size)
        {
            var parameter = new DataCommandParameter { Name = _name, DbType = _type, Size = _size };
            _parameters.Add(parameter);
            return parameter;
        }
    }
}

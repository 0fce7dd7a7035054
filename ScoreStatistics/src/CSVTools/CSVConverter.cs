using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ScoreStatistics.CSVTools
{
    /// <summary>
    /// A table for export to CSV: a header row and rows of values. Addition appends the second table after
    /// an empty row. The separator is the current culture's list separator (Excel expects it); a value with the separator,
    /// a quote or a line break is put in quotes.
    /// </summary>
    public class CSVConverter
    {
        private readonly List<List<string>> m_Rows = new List<List<string>>();

        public void AddHeader(params string[] _columns)
        {
            AddHeader(new List<string>(_columns));
        }

        /// <summary>The header is always the table's first row.</summary>
        public void AddHeader(List<string> _columns)
        {
            m_Rows.Insert(0, new List<string>(_columns));
        }

        public void Add(params string[] _values)
        {
            Add(new List<string>(_values));
        }

        public void Add(List<string> _values)
        {
            m_Rows.Add(new List<string>(_values));
        }

        public static CSVConverter operator +(CSVConverter _first, CSVConverter _second)
        {
            CSVConverter result = new CSVConverter();
            result.m_Rows.AddRange(_first.m_Rows);
            if (_first.m_Rows.Count > 0 && _second.m_Rows.Count > 0)
                result.m_Rows.Add(new List<string>());
            result.m_Rows.AddRange(_second.m_Rows);
            return result;
        }

        public override string ToString()
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            StringBuilder sb = new StringBuilder();
            foreach (List<string> row in m_Rows)
            {
                List<string> cells = row.ConvertAll(x => Quote(x, separator));
                sb.Append(string.Join(separator, cells.ToArray())).Append("\r\n");
            }
            return sb.ToString();
        }

        private static string Quote(string _value, string _separator)
        {
            _value = _value ?? string.Empty;
            if (_value.Contains(_separator) || _value.Contains("\"") || _value.Contains("\n") || _value.Contains("\r"))
                return "\"" + _value.Replace("\"", "\"\"") + "\"";
            return _value;
        }

        public void Save(string _FilePath)
        {
            File.WriteAllText(_FilePath, ToString(), Encoding.UTF8);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// One data line of a CSV file: its values by column name, its line number and its text.
    /// </summary>
    public class CsvRecord
    {
        private readonly Dictionary<string, string> m_values;

        public CsvRecord(int _stringNumber, string _sourceString, Dictionary<string, string> _values)
        {
            StringNumber = _stringNumber;
            SourceString = _sourceString;
            m_values = _values;
        }

        public int StringNumber { get; private set; }
        public string SourceString { get; private set; }

        public string this[string _column]
        {
            get { return m_values[_column]; }
        }
    }

    /// <summary>
    /// A CSV file whose first line names the columns. Values may be quoted ("a;b", "" for a quote).
    /// Load reads the records; a line with another number of values than the header is invalid.
    /// </summary>
    public class CsvFile
    {
        private readonly string m_fileName;
        private readonly char m_separator;

        public CsvFile(string _fileName, char _separator)
        {
            m_fileName = _fileName;
            m_separator = _separator;
            Columns = new string[0];
            Records = new CsvRecord[0];
        }

        public string[] Columns { get; private set; }
        public CsvRecord[] Records { get; private set; }

        /// <summary>
        /// Reads the file. _invalids gets the invalid lines as "number :text", or null when every line is valid.
        /// </summary>
        public void Load(out string[] _invalids)
        {
            string[] lines = File.ReadAllLines(m_fileName, Encoding.UTF8);
            List<string> invalids = new List<string>();
            List<CsvRecord> records = new List<CsvRecord>();
            Columns = lines.Length > 0 ? Split(lines[0]) : new string[0];
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0) continue;
                string[] values = Split(lines[i]);
                if (values == null || values.Length != Columns.Length)
                {
                    invalids.Add(string.Format("{0} :{1}", i + 1, lines[i]));
                    continue;
                }
                Dictionary<string, string> byColumn = new Dictionary<string, string>();
                for (int c = 0; c < Columns.Length; c++) byColumn[Columns[c]] = values[c];
                records.Add(new CsvRecord(i + 1, lines[i], byColumn));
            }
            Records = records.ToArray();
            _invalids = invalids.Count > 0 ? invalids.ToArray() : null;
        }

        /// <summary>
        /// The values of one line; null when a quote is left open.
        /// </summary>
        private string[] Split(string _line)
        {
            List<string> values = new List<string>();
            StringBuilder value = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < _line.Length; i++)
            {
                char ch = _line[i];
                if (quoted)
                {
                    if (ch != '"') value.Append(ch);
                    else if (i + 1 < _line.Length && _line[i + 1] == '"') { value.Append('"'); i++; }
                    else quoted = false;
                }
                else if (ch == '"') quoted = true;
                else if (ch == m_separator) { values.Add(value.ToString()); value.Clear(); }
                else value.Append(ch);
            }
            if (quoted) return null;
            values.Add(value.ToString());
            return values.ToArray();
        }
    }
}

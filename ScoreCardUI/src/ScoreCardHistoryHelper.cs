/*
 * Keeps an ordered list of score-card history records, each a record type plus a list of values.
 * The History property turns that list into text and back, so it can be stored as one string.
 * ToString renders each record through a localized format string looked up by its type. Setting
 * History replaces all records; Add appends to them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NetUIResources;

namespace ScoreCardUI
{
    public class ScoreCardHistoryHelper
    {
        public string History
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each record becomes one line with its type name, then "|value" for each value.
                // For example, a record of type T with values 3 and "a" gives "T|3|a\n".
                foreach (Record record in m_Records)
                {
                    sb.Append(record.RecordType);
                    foreach (object value in record.Values)
                    {
                        sb.AppendFormat("|{0}", value);
                    }

                    sb.Append('\n');
                }

                return sb.ToString();
            }

            set
            {
                // Clearing comes first, so a null or empty string leaves the history empty.
                m_Records.Clear();
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                foreach( string str in value.Split( new char[] {'\n'},  StringSplitOptions.RemoveEmptyEntries) )
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        Record record = null;
                        // Empty parts are dropped, so an empty value is lost and later values move
                        // up. Parsed values come back as strings, whatever their type was when
                        // added.
                        foreach (string part in str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (record == null)
                            {
                                // The first part must be a type name. Enum.Parse throws
                                // ArgumentException if it is not one.
                                record = new Record((ScoreCardHistoryRecordType)Enum.Parse(typeof(ScoreCardHistoryRecordType), part));
                            } else
                            {
                                record.Values.Add(part);
                            }
                        }
                        m_Records.Add(record);
                    }
                }
            }
        }

        public bool IsEmpty
        {
            get
            {
                return m_Records.Count == 0;
            }
        }
        
        public void Add(ScoreCardHistoryRecordType recordType, params object[] values)
        {
            m_Records.Add(new Record(recordType, values));
        }

        public void Add(ScoreCardHistoryHelper helper)
        {
            // The same Record objects end up in both helpers.
            m_Records.AddRange(helper.m_Records);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            string resourceId;
            foreach (Record record in m_Records)
            {
                // The resource key is the type name with a prefix. The loaded string's {0}, {1}, …
                // placeholders take the values in order. Records are joined with no separator.
                resourceId = string.Format("ScoreCardHistoryRecordType_{0}", record.RecordType);
                sb.AppendFormat(ResStringLoader.LoadString(resourceId), record.Values.ToArray());
            }

            return sb.ToString(); 
        }


        class Record
        {
            public ScoreCardHistoryRecordType RecordType;
            public List< object > Values = new List<object>();

            public Record( ScoreCardHistoryRecordType recordType )
            {
                this.RecordType = recordType;
            }

            public Record( ScoreCardHistoryRecordType recordType, params object[] values )
            {
                this.RecordType = recordType;
                this.Values.AddRange(values);
            }

        }

        List< Record > m_Records = new List<Record>(); 
    }
}

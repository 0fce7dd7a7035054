/*
 * Holds the options for exporting calls (which media kinds to include, compression, an output file
 * name and per-column grid settings) and round-trips them through an XML string. Serialize writes
 * the whole object with XmlSerializer, and Deserialize reads it back, yielding a default instance
 * whenever parsing fails. ExportedColumn records one column's key, caption, visibility, order and
 * width, and can be ordered by position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace OperatorUI
{
    [Serializable]
    public class CallsExportSettings
    {
        public bool ExportFiles = true;
        public bool JoinComplexCalls = true;
        public bool ExportAudio = true;
        public bool ExportVideo = true;
        public bool ExportFax = true;
        public bool ExportTranscription = true;
        public bool ExportAsrResults = true;
        public bool ExportSlavic = true;

        public MediaUtils.CompressionInfo CompressionInfo;
        public string FileName;
        public List<ExportedColumn> ExportedColumns = new List<ExportedColumn>();
        
        public static String Serialize(CallsExportSettings settings)
        {
            using (StringWriter writer = new StringWriter())
            {
                XmlSerializer ser = new XmlSerializer(typeof(CallsExportSettings));
                ser.Serialize(writer, settings);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Any exception, including one from null or malformed input, is swallowed, and a fresh
        /// instance with every flag true is returned instead.
        /// </summary>
        public static CallsExportSettings Deserialize(String xml)
        {
            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    System.Xml.XmlTextReader xr = new System.Xml.XmlTextReader(reader);
                    // DTDs are refused and no resolver is set, so the XML cannot pull in external
                    // entities or documents while being read.
                    xr.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    xr.XmlResolver = null;
                    XmlSerializer ser = new XmlSerializer(typeof(CallsExportSettings));
                    return ser.Deserialize(xr) as CallsExportSettings;
                }
            }
            catch (Exception)
            {
            }

            return new CallsExportSettings();
        }

        [Serializable]
        public class ExportedColumn
        {
            public string Key;
            public string Name;
            public bool IsVisible;
            public bool IsExported;
            public int VisiblePosition;
            public int Width;
            /// <summary>
            /// XmlSerializer skips Transfers, so it comes back null on columns rebuilt by
            /// Deserialize.
            /// </summary>
            [XmlIgnore]
            public Dictionary<string, string> Transfers;
            public ExportedColumn(string key, string name, bool isExported,
                int pos, int wd, Dictionary<string, string> transfers)
            {
                Key = key;
                Name = name;
                // The exported flag also sets the initial visibility; the two fields can differ
                // only if changed afterwards.
                IsVisible = isExported;
                IsExported = isExported;
                VisiblePosition = pos;
                Width = wd;
                Transfers = transfers;
            }

            /// <summary>
            /// XmlSerializer needs this parameterless constructor to rebuild columns from XML.
            /// </summary>
            public ExportedColumn() { }
            public override string ToString()
            {
                return this.Name;
            }

            // sorter for lists of ExportedColumns
            public static int SortByPosition(ExportedColumn ec1, ExportedColumn ec2)
            {
                // A position of -1 maps to the largest int so such columns sort last; positions 3,
                // -1, 0 order as 0, 3, -1.
                int pos1 = ec1.VisiblePosition == -1 ? Int32.MaxValue : ec1.VisiblePosition;
                int pos2 = ec2.VisiblePosition == -1 ? Int32.MaxValue : ec2.VisiblePosition;

                return pos1.CompareTo(pos2);
            }
        }
    }
}

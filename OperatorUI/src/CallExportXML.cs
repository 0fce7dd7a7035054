/*
 * Writes a call table to an XML file and builds a folder beside it with an XSLT page, a stylesheet
 * and script files, so a browser can render the XML as an HTML table. Init copies the page files,
 * generates the XSLT from the export columns and opens the root export element with its labels.
 * ExportRow then runs once per top-level row, and Close ends the document. The XSLT generator and
 * the row writer both read m_exportColumns and m_fileNamesColumn, so the generated cell rules
 * match the attributes and file elements written for each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Dalc;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Linq;
using System.Security;
namespace OperatorUI
{
    public class CallExportXML : ICallTableExport
    {
        #region Instance variables
        XmlDocument m_xslt = new XmlDocument();
        string m_fileName;
        bool m_fileNamesColumn;
        /// <summary>
        /// Open from Init until Close; ExportRow and the Add helpers write into it, so they may
        /// only run between those two calls.
        /// </summary>
        XmlTextWriter m_xmlWriter;
        CallLabel[] m_labels;
        List<CallsExportSettings.ExportedColumn> m_exportColumns;
        #endregion
        #region Methods
        public void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns, bool _fileNamesColumn, CallLabel[] _labels, bool isMultiBand)
        {
            m_fileName = _fileName;
            m_fileNamesColumn = _fileNamesColumn;
            m_labels = _labels;
            m_exportColumns = _exportColumns;
            // Runs before the writer opens the file because it creates the <name>\page folder and
            // writes the export.xsl that the processing instruction below points at.
            CopyHelpFiles();
            m_xmlWriter = new XmlTextWriter(_fileName, Encoding.UTF8);
            m_xmlWriter.Formatting = Formatting.Indented;
            m_xmlWriter.Indentation = 4;
            m_xmlWriter.WriteStartDocument();
            // The href is relative to the XML file: for C:\out\calls.xml the page files are in
            // C:\out\calls\page and the instruction reads href="calls/page/export.xsl".
            string xlsPath = string.Format("type=\"text/xsl\" href=\"{0}/page/export.xsl\"", Path.GetFileNameWithoutExtension(m_fileName));
            m_xmlWriter.WriteProcessingInstruction("xml-stylesheet", xlsPath);          
            // The export root stays open until Close, where WriteEndDocument closes it.
            m_xmlWriter.WriteStartElement("export");
            DateTime date = DateTime.Now;
            m_xmlWriter.WriteAttributeString("date_time", date.ToString());
            foreach (CallLabel label in m_labels)
            {
                AddLabel(label);
            }
        }
        /// <summary>
        /// With children, the parent call element is left open, a calls element holding each child
        /// call is nested inside it, and both are then closed. Without children the row is written
        /// as a single closed call. An empty child sequence counts as no children.
        /// </summary>
        public void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
        {
            if (_childRows != null && _childRows.Count() > 0)
            {
                this.AddCallRecord(_parentRow, false);
                m_xmlWriter.WriteStartElement("calls");
                foreach (CallExportRow row in _childRows)
                {
                    this.AddCallRecord(row, true);
                }
                m_xmlWriter.WriteFullEndElement();
                // Uses the same cell test as AddCallRecord, so an end tag is written only for a
                // call element that was actually opened.
                if (_parentRow.RowCells != null && _parentRow.RowCells.Count > 0)
                {
                    m_xmlWriter.WriteFullEndElement();
                }
            }
            else
            {
                this.AddCallRecord(_parentRow, true);
            }
        }
        public void Close()
        {
            m_xmlWriter.WriteEndDocument();
            m_xmlWriter.Close();
        }
        #region Private methods
        /// <summary>
        /// Call elements refer to this id through label_id. Colors keep only the low 24 bits as six
        /// hex digits, so 0xFF336699 becomes "#336699".
        /// </summary>
        private void AddLabel(CallLabel label)
        {
            m_xmlWriter.WriteStartElement("label");
            m_xmlWriter.WriteAttributeString("id", label.ID.ToString());
            m_xmlWriter.WriteAttributeString("name", label.LocalizedName);
            m_xmlWriter.WriteAttributeString("back_color", string.Format("#{0:X6}", label.BackColor & 0xFFFFFF));
            m_xmlWriter.WriteAttributeString("fore_color", string.Format("#{0:X6}", label.ForeColor & 0xFFFFFF));
            m_xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// A row with no cells writes nothing, and then ExportRow still writes the calls element
        /// but closes only that element for that parent.
        /// </summary>
        private void AddCallRecord(CallExportRow _row, bool _addEndElement)
        {
            // Writes label_id, then one attribute per cell named by its key, which the generated
            // XSLT rules read by column key. With _addEndElement false the element stays open so
            // the caller can nest child calls in it.
            if (_row.RowCells != null && _row.RowCells.Count > 0)
            {
                m_xmlWriter.WriteStartElement("call");
                m_xmlWriter.WriteAttributeString("label_id", _row.LabelID.ToString());
                foreach (CallExportCell cell in _row.RowCells)
                {
                    m_xmlWriter.WriteAttributeString(cell.Key, cell.Value);
                }
                if (m_fileNamesColumn && _row.Files != null && _row.Files.Count > 0)
                {
                    AddFilesRecord(_row.Files);
                    if (_addEndElement) // close call element
                    {
                        m_xmlWriter.WriteFullEndElement();
                    }
                }
                else if (_addEndElement)
                {
                    m_xmlWriter.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// ext is the extension without its dot: "rec\a.wav" gives "wav", and a path without an
        /// extension gives an empty string.
        /// </summary>
        private void AddFilesRecord(List<string> _files)
        {
            foreach (string file in _files)
            {
                m_xmlWriter.WriteStartElement("file");
                m_xmlWriter.WriteAttributeString("path", file);
                m_xmlWriter.WriteAttributeString("ext", Path.GetExtension(file).TrimStart(new char[] { '.' }));
                m_xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Creates &lt;directory&gt;\&lt;name&gt;\page beside the output file, writes export.xsl
        /// there, and copies style.css and every file from the application's page\js folder,
        /// overwriting existing copies. The js files go into the page folder itself, which matches
        /// the script paths built in ReadAndAddReferences.
        /// </summary>
        private void CopyHelpFiles()
        {
            string cssPath = Path.Combine(Path.GetDirectoryName(m_fileName),
                string.Format(@"{0}\page", Path.GetFileNameWithoutExtension(m_fileName)));
            if (!Directory.Exists(cssPath))
            {
                Directory.CreateDirectory(cssPath);
            }
            WriteXSLT(cssPath);
            File.Copy(Application.StartupPath + @"\page\style.css", cssPath + @"\style.css", true);
            string[] jsFiles = Directory.GetFiles(Application.StartupPath + @"\page\js\", "*");
            foreach (string f in jsFiles)
            {
                File.Copy(f, Path.Combine(cssPath, Path.GetFileName(f)), true);
            }
        }
        /// <summary>
        /// Creates xlst style for export result
        /// </summary>
        /// <param name="_cssFolder">folder for xlst style</param>
        private void WriteXSLT(string _cssFolder)
        {
            string sourceFileName = Application.StartupPath + @"\page\export.xsl";
            string culture = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            string file = Application.StartupPath + string.Format(@"\page\export.xsl");
            if (!File.Exists(file))
            {
                file = sourceFileName;
            }
            GenerateXSLT(file);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            string xsltName = string.Format(@"\export.xsl");
            // The generated XSLT is saved indented as export.xsl in the target folder, replacing
            // any earlier file.
            using (XmlWriter writer = XmlWriter.Create(_cssFolder + xsltName, settings))
            {
                m_xslt.WriteTo(writer);
            }
        }
        /// <summary>
        /// Both placeholders are replaced in the raw template text before LoadXml parses it, so the
        /// inserted fragments and the template together must form well-formed XML.
        /// </summary>
        private void GenerateXSLT(string _source)
        {
            // REferences insertion
            string xml = ReadAndAddReferences(_source);
            // Value translate rules insertion
            xml = AddValueTranslateRules(xml);
            m_xslt.LoadXml(xml);
            // Only tables whose class is exactly "inner" or "outter" get a header row.
            XmlNodeList nodes = m_xslt.GetElementsByTagName("table");
            foreach (XmlElement element in nodes)
            {
                string tableClass = element.GetAttribute("class");
                switch(tableClass)
                {
                    case "inner" :
                        AddHeaders(element);
                        // Columns span amount correction
                        XmlElement td = (element.ParentNode as XmlElement);
                        td.SetAttribute("colspan", null, Convert.ToString(m_exportColumns.Count));
                        break;
                    case "outter" :
                        AddHeaders(element);
                        break;
                }
            }
        }
        /// <summary>
        /// Header cells follow m_exportColumns order with the files header last, the same order
        /// AddValueTranslateRules emits data cells, so headers and values line up.
        /// </summary>
        private void AddHeaders(XmlElement _element)
        {
            // Create and fill tr element with headers
            XmlElement tr = m_xslt.CreateElement("tr");
            foreach (CallsExportSettings.ExportedColumn column in m_exportColumns)
            {
                XmlElement th = m_xslt.CreateElement("th");
                th.InnerText = column.Name;
                tr.AppendChild(th);
            }
            // files path column header
            if(m_fileNamesColumn)
            {
                XmlElement th = m_xslt.CreateElement("th");
                th.InnerText = Localization.CallExportColumnFiles;
                tr.AppendChild(th);
            }
            XmlElement thead = m_xslt.CreateElement("thead");
            thead.AppendChild(tr);
            _element.AppendChild(thead);

        }
        /// <summary>
        /// Builds one td rule per export column, plus one for files, and splices them in place of
        /// the "&lt;!-- insert rules here --&gt;" comment. If the template lacks that exact text,
        /// nothing is inserted.
        /// </summary>
        private string AddValueTranslateRules(string _xml)
        {
            StringBuilder builder = new StringBuilder();
            foreach (CallsExportSettings.ExportedColumn column in m_exportColumns)
            {
                if (column.Transfers != null && column.Transfers.Count > 0)
                {
                    AppendConditionalRule(builder, column.Key, column.Transfers);
                }
                else
                {
                    AppendSimpleRule(builder, column.Key);
                }
            }
            if (m_fileNamesColumn)
            {
                AppendFilesRule(builder);
            }
            return _xml.Replace("<!-- insert rules here -->", builder.ToString());
        }
        private void AppendSimpleRule(StringBuilder _builder, string _key)
        {
            // The key "Duration" yields <td><xsl:value-of select="@Duration" /></td>, which reads
            // that attribute of the current call element.
            string rule = string.Format(@"<td><xsl:value-of select=""@{0}"" /></td>", _key);
            _builder.AppendLine(rule);
        }
        /// <summary>
        /// Values with no matching when give an empty cell, since no otherwise branch is written.
        /// Translation keys and values are XML-escaped before they are inserted.
        /// </summary>
        private void AppendConditionalRule(StringBuilder _builder, string _key, Dictionary<string, string> _transfers)
        {
            _builder.AppendLine("<td>");
            _builder.AppendLine("\t<xsl:choose>");
            string temp;
            foreach (string key in _transfers.Keys)
            {
                // The key "Dir" with translation "1" to "Incoming" yields <xsl:when
                // test="@Dir[.='1']">Incoming</xsl:when>.
                temp = string.Format("\t\t<xsl:when test=\"@{0}[.='{1}']\">{2}</xsl:when>",
                    _key, SecurityElement.Escape(key), SecurityElement.Escape(_transfers[key]));
                _builder.AppendLine(temp);
            }
            _builder.AppendLine("\t</xsl:choose>");
            _builder.AppendLine("</td>");
        }
        /// <summary>
        /// Emits one link per file child of the call, using its path attribute as the target and
        /// its ext attribute as the text.
        /// </summary>
        private void AppendFilesRule(StringBuilder _builder)
        {
            _builder.AppendLine("<td>");
            _builder.AppendLine(@"<xsl:for-each select=""file"">");
            _builder.AppendLine("<p><a>");
            _builder.AppendLine(@"<xsl:attribute name=""href""><xsl:value-of select=""@path"" /></xsl:attribute>");
            _builder.AppendLine(@"<xsl:value-of select=""@ext"" />");
            _builder.AppendLine("</a></p>");
            _builder.AppendLine(@"</xsl:for-each>");
            _builder.AppendLine("</td>");
        }
        /// <summary>
        /// Puts the stylesheet and two script references, each relative to the XML file as
        /// ./&lt;name&gt;/page/..., in place of the "&lt;!--insert references here--&gt;" comment
        /// of the template read from _source.
        /// </summary>
        private string ReadAndAddReferences(string _source)
        {
            StringBuilder builder = new StringBuilder();
            string relativePath = Path.GetFileNameWithoutExtension(m_fileName);
            builder.AppendFormat("<link rel=\"stylesheet\" type=\"text/css\" href=\"./{0}/page/style.css\" />", relativePath);
            builder.AppendFormat("<script type=\"text/javascript\" src=\"./{0}/page/jquery-1.7.min.js\"></script>", relativePath);
            builder.AppendFormat("<script type=\"text/javascript\" src=\"./{0}/page/jquery.subrows.min.js\"></script>", relativePath);
            string sourceXLST = File.ReadAllText(_source);
            return sourceXLST.Replace("<!--insert references here-->", builder.ToString());
        }
        #endregion
        #endregion
    }
}

/*
 * Produces an HTML export by passing Init and ExportRow to an XML exporter that writes into a temp
 * folder beside the output. On Close it turns that XML into HTML with an export.xsl from the temp
 * folder, moves the remaining page files into the output's page folder, and deletes the temp
 * folder.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Dalc;
using System.IO;
using Infragistics.Shared;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Collections;
using NetUIResources;

namespace OperatorUI
{
	public class CallExportHTML : ICallTableExport
	{
		private string m_fileName;
		private string m_subFileName;
		private CallExportXML m_subExportRealizer;

		public void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns, bool _fileNamesColumn, CallLabel[] _labels, bool isMultiBand)
		{
			m_fileName = _fileName;
			// For "C:/out/report.html" the intermediate XML is "C:/out/report/temp/report.xml".
			m_subFileName = string.Format("{0}/{1}/temp/{1}.xml", Path.GetDirectoryName(_fileName), Path.GetFileNameWithoutExtension(_fileName));
			m_subExportRealizer = new CallExportXML();
			m_subExportRealizer.Init(m_subFileName, _exportColumns, _fileNamesColumn, _labels, isMultiBand);
		}

		public void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
		{
			m_subExportRealizer.ExportRow(_parentRow, _childRows);
		}

		public void Close()
		{
			m_subExportRealizer.Close();
			// Resolved from the temp XML path, so for the example it is
			// "C:/out/report/temp/report/page/export.xsl".
			string _xsltFile = string.Format("{0}/{1}/page/export.xsl", Path.GetDirectoryName(m_subFileName), Path.GetFileNameWithoutExtension(m_subFileName));
			TransformXmlToHtml(_xsltFile, m_subFileName, m_fileName);
			// The stylesheet and the XML are deleted before the loop, so only the other files in
			// that page folder are moved to the output.
			File.Delete(_xsltFile);
			File.Delete(m_subFileName);
			foreach (string _filePath in Directory.GetFiles(Path.GetDirectoryName(_xsltFile)))
			{
				string _fileName = Path.GetFileName(_filePath);
				string _destFile = string.Format("{0}/{1}/page/{2}", Path.GetDirectoryName(m_fileName), Path.GetFileNameWithoutExtension(m_fileName), _fileName);
				// File.Move throws if the target exists, so an older copy is removed first.
				if (File.Exists(_destFile))
				{
					File.Delete(_destFile);
				}
				
				if (!Directory.Exists(Path.GetDirectoryName(_destFile)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(_destFile));
				}

				File.Move(_filePath, _destFile);
			}
			// Removes "C:/out/report/temp" and everything left under it.
			Directory.Delete(Path.Combine(Path.GetDirectoryName(m_fileName), string.Format("{0}/temp", Path.GetFileNameWithoutExtension(m_fileName))), true);
		}

		private void TransformXmlToHtml(string _xsltFileName, string _xmlFileName, string _htmlFileName)
		{
			XmlReaderSettings _settings = new XmlReaderSettings();
			_settings.DtdProcessing = DtdProcessing.Parse;
			// DTDs are parsed, but with no resolver, external references are not fetched.
			_settings.XmlResolver = null;
			XslTransform _xslTrans = new XslTransform();
			using (XmlReader _xslReader = XmlReader.Create(_xsltFileName, _settings))
			{
				_xslTrans.Load(_xslReader, new XmlUrlResolver());
			}
			XPathDocument _Doc;
			using (XmlReader _xmlReader = XmlReader.Create(_xmlFileName, _settings))
			{
				_Doc = new XPathDocument(_xmlReader);
			}
			using (XmlTextWriter writ = new XmlTextWriter(new StreamWriter(_htmlFileName, false, Encoding.UTF8)))
			{
				writ.Formatting = Formatting.Indented;
				_xslTrans.Transform(_Doc, null, writ, null);
			}
		}
	}
}

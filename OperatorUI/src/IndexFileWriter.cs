/*
 * Writes an XML index of exported calls and their files, then turns it into an HTML page. The
 * constructor opens the document and its root element. Labels and call records are then streamed
 * into the root in the order they are called. Close ends the root and closes the file, then copies
 * the stylesheet, CSS and script files into a "page" folder beside the output. Finally it renders
 * an .html file with the same base name, so every Add call must come before Close.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using RALMEFEN.Utils;
using Dalc;
using ColorLines;


namespace OperatorUI
{
	public class IndexFileWriter
	{
		string m_fileName;
		XmlTextWriter m_xmlWriter;

		public string FileName
		{
			get { return m_fileName;}
		}
		public IndexFileWriter( string file_name)
		{
			m_fileName = file_name;
			// Creating the writer from a file name creates the file at once, overwriting any
			// existing one.
			m_xmlWriter = new XmlTextWriter(file_name, Encoding.UTF8);
			m_xmlWriter.Formatting = System.Xml.Formatting.Indented;
			m_xmlWriter.WriteStartDocument();
			// The root "export" element stays open until Close, so every label and call element
			// lands inside it.
			m_xmlWriter.WriteStartElement("export");
			DateTime t = DateTime.Now;
			m_xmlWriter.WriteAttributeString("date_time", t.ToString());
		}
		public void AddLabel(CallLabel label)
		{
			m_xmlWriter.WriteStartElement("label");
			m_xmlWriter.WriteAttributeString("id", label.ID.ToString());
			m_xmlWriter.WriteAttributeString("name", label.LocalizedName);

			// Masking with 0x00ffffff drops the highest byte so X6 yields six hex digits; for
			// example 0x12336699 becomes "#336699".
			m_xmlWriter.WriteAttributeString("back_color", 
				string.Format("#{0:X6}", label.BackColor&0x00ffffff));
			m_xmlWriter.WriteAttributeString("fore_color", 
				string.Format("#{0:X6}", label.ForeColor&0x00ffffff));
			m_xmlWriter.WriteEndElement();
		}
		public void AddRecord(CallBase _call, object[] _files)
		{
			// AddCallRecord leaves the call element open, so the file elements nest inside it and
			// the final WriteEndElement closes it.
			AddCallRecord(_call);
				// The foreach casts each element of _files to string, so a non-string element
				// throws InvalidCastException.
				foreach( string szFile in _files)
				{
					m_xmlWriter.WriteStartElement("file");
						m_xmlWriter.WriteAttributeString("href", 
							System.IO.Path.GetFileName(szFile));
						// For "c:\rec\a.wav" this gives href "a.wav" and ext "wav"; a name without
						// an extension gives an empty ext.
						m_xmlWriter.WriteAttributeString("ext", 
							System.IO.Path.GetExtension(szFile).TrimStart(new char[]{'.'}));
					m_xmlWriter.WriteEndElement();
				}
			m_xmlWriter.WriteEndElement();
		}
		public void BeginComplexRecord(ComplexCall _compositeCall)
		{
			AddCallRecord(_compositeCall);
			// Both call and calls stay open, so records added before EndComplexRecord nest as
			// children of this call.
			m_xmlWriter.WriteStartElement("calls");
		}
		public void EndComplexRecord()
		{
			// The first end closes calls and the second closes the call opened by AddCallRecord;
			// this must pair with BeginComplexRecord.
			m_xmlWriter.WriteEndElement();
			m_xmlWriter.WriteEndElement();
		}
		/// <summary>
		/// Opens a call element without closing it; callers must write the matching end.
		/// </summary>
		private void AddCallRecord(CallBase _call)
		{	
			m_xmlWriter.WriteStartElement("call");
			m_xmlWriter.WriteAttributeString("call_id", _call.CallID.ToString());
			m_xmlWriter.WriteAttributeString("channel_id", _call.ChannelID.ToString());
			m_xmlWriter.WriteAttributeString("date_time", _call.StartTime.ToString("G"));
			m_xmlWriter.WriteAttributeString("duration", _call.Duration);
			m_xmlWriter.WriteAttributeString("direction", _call.CallDirection.ToString());
			m_xmlWriter.WriteAttributeString("abonent1", _call.ObjectName);
			m_xmlWriter.WriteAttributeString("abonent2", _call.RemotePhoneNumber);
			m_xmlWriter.WriteAttributeString("station", _call.StationName);
			m_xmlWriter.WriteAttributeString("channel_name", _call.SourceName);
			m_xmlWriter.WriteAttributeString("processed", _call.IsProcessed?"1":"0");
			m_xmlWriter.WriteAttributeString("important", _call.IsImportant ? "1" : "0");
			m_xmlWriter.WriteAttributeString("comment", _call.Comments);
			m_xmlWriter.WriteAttributeString("keywords", _call.Keywords);
			m_xmlWriter.WriteAttributeString("rcid", _call.RCID.ToString());
			m_xmlWriter.WriteAttributeString("label_id", _call.LabelID.ToString());
			m_xmlWriter.WriteAttributeString("operator", _call.OperatorName);
			m_xmlWriter.WriteAttributeString("group", _call.GroupName);
		}
		public void Close()
		{
			m_xmlWriter.WriteEndElement();
			m_xmlWriter.WriteEndDocument();
			// The XML file is closed before the transform, which reads it back from disk.
			m_xmlWriter.Close();

			// Copy XSL stuff
			CopyXslFile();
		}
		private void CopyXslFile()
		{
			try
			{
				// Create page directory if it doesn't exist
				string targetDirectory = Path.Combine(Path.GetDirectoryName(m_fileName), "page");							
				if (!Directory.Exists(targetDirectory))
				{
					Directory.CreateDirectory(targetDirectory);
				}
				// Default xsl file
				string xslFile = System.Windows.Forms.Application.StartupPath + @"\page\export.xsl";

				// A culture such as "de" makes the code look for export.de.xsl and fall back to
				// export.xsl when that file is absent.
				string LANG = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
				string xslTemplateFile = System.Windows.Forms.Application.StartupPath + string.Format(@"\page\export.{0}.xsl", LANG);
				// File localized for current culture doesn't exists
				// use default
				if( !File.Exists(xslTemplateFile))
				{
					xslTemplateFile = xslFile;
				}

				File.Copy(xslTemplateFile, 
					
					targetDirectory + @"\export.xsl", true);
				File.Copy(System.Windows.Forms.Application.StartupPath + @"\page\style.css",
					targetDirectory + @"\style.css", true);

				// Copy page directory files
				string[] files = Directory.GetFiles(
					System.Windows.Forms.Application.StartupPath + @"\page\js\", 
					"*");
				foreach (string s in files)
				{
					// Script files are copied flat into the page folder rather than into a js
					// subfolder.
					File.Copy(s, Path.Combine(targetDirectory, 
						Path.GetFileName(s)), true);
				}
				// Transform XML file into HTML
				TransformXmlToHtml(xslTemplateFile, m_fileName, 
					Path.ChangeExtension(m_fileName, "html"));
			}
			catch (Exception ex)
			{
				((IExceptionLogger)Log.Instance).Exception(ex).Error("Exception occured");
			}
		}

		// Transforms XML to HTML for viewing it from DVD-VCD player.
		private void TransformXmlToHtml(string _xsltFileName, string _xmlFileName, 
			string _htmlFileName)
		{
			// Create XSL Transformer
			XslTransform xslTrans = new XslTransform();
			
			// Load XSLT style
			xslTrans.Load(_xsltFileName);

			// Create XPathDocument object source for XML document to transform.
			XPathDocument xPathSource = new XPathDocument(_xmlFileName);

			// Create XmlTextWriter to output HTML
			XmlTextWriter xmlWriter = new XmlTextWriter( 
				new StreamWriter(_htmlFileName, false, Encoding.UTF8) );
			xmlWriter.Formatting = Formatting.Indented;
			
			// Transform!
			xslTrans.Transform(xPathSource, null, xmlWriter, null);
			xmlWriter.Close();
		}
	}
}

/*
 * Chooses a call-table exporter from the output file's extension, compared in lower case, so
 * ".XLS" also matches; Create only constructs it, and the caller still calls Init.
 */
using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.IO;

namespace OperatorUI
{
	public static class CallExportFactory
	{
		public static ICallTableExport Create(string _filename, List<CallsExportSettings.ExportedColumn> _exportColumns)
		{
			switch (Path.GetExtension(_filename.ToLower()))
			{
				case ".html" : return new CallExportHTML();
				case ".xls": return new CallExportExcel();
				case ".xlsx": return new CallExportExcel();
				case ".xml": return new CallExportXML();
				case ".csv": return new CallExportCsv();
				case ".clip": return new CallExportClipboard();
				// Any other extension, or none, gets CallExportFake.
				default: return new CallExportFake();
			}
		}
	}
}

/*
 * Streams the export to a Unicode file: Init writes the header the base built, then each row is
 * built in the shared builder and written straight away.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OperatorUI
{
	internal class CallExportCsv : CallExportCsvBase, ICallTableExport
	{
		StreamWriter m_Writer;
		
		public new void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns,
			               bool _fileNamesColumn, Dalc.CallLabel[] _labels,bool isMultiBand)
		{
			base.Init(_fileName, _exportColumns, _fileNamesColumn, _labels,isMultiBand);
			m_Writer = new StreamWriter(_fileName, false, Encoding.Unicode);
			m_Writer.Write(m_Builder.ToString());
		}
		
		public new void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
		{
			// Clearing first keeps the header and earlier rows from being written again.
			m_Builder.Clear();
			base.ExportRow(_parentRow, _childRows);
			m_Writer.Write(m_Builder.ToString());
		}
		
		/// <summary>
		/// A second call does nothing because the writer is set to null.
		/// </summary>
		public new void Close()
		{
			if (m_Writer != null)
			{
				m_Writer.Close();
				m_Writer = null;
			}
		}
	}
}

/*
 * Builds the same quoted rows as the file export but separated by tabs, and on Close puts all the
 * accumulated text on the clipboard as Unicode.
 */
using System.Collections.Generic;

namespace OperatorUI
{
	/// <summary>
	/// Because it re-lists ICallTableExport, interface calls reach these hiding methods, while
	/// calls through a CallExportCsvBase reference reach the base ones.
	/// </summary>
	internal class CallExportClipboard : CallExportCsvBase, ICallTableExport
	{
		public new void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns,
			                bool _fileNamesColumn, Dalc.CallLabel[] _labels,bool isMultiBand)
		{
			m_ColumnSeparator = '\t';
			// Forced off so the header never gets a files column.
			_fileNamesColumn = false;
			base.Init(_fileName, _exportColumns, _fileNamesColumn, _labels,isMultiBand);
		}
		public new void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
		{
			base.ExportRow(_parentRow, _childRows);
		}
		public new void Close()
		{
			// The builder is never cleared, so the header and every row since Init are copied at
			// once.
			string _str = m_Builder.ToString();
			System.Windows.Forms.Clipboard.SetText(_str,
			                                       System.Windows.Forms.TextDataFormat.UnicodeText);
		}
	}
}

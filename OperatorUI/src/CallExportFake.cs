/*
 * Stands in for a real call exporter: it takes the same Init, ExportRow and Close calls and only
 * writes a debug log line for each, so nothing is written to the given file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalc;
using RALMEFEN.Utils;
namespace OperatorUI
{
	/// <summary>
	/// Реализация интерфейса ICallTableExport в заглушку, служащую для отладки.
	/// </summary>
	class CallExportFake : ICallTableExport
	{
		#region constructors
		public CallExportFake() 
		{
			Log.Instance.Debug("Instance of CallExportFake was created.");
		}
		#endregion

		#region public methods

		public void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns, bool _fileNamesColumn, CallLabel[] _labels, bool isMultiBand)
		{
			// A null column list is logged as the text "null" instead of a count, so Init does not
			// dereference it.
			Log.Instance.Debug("CallExportFake.Init(): filename '{0}', '{1}' export columns", _fileName, _exportColumns != null ? Convert.ToString(_exportColumns.Count) : "null");
		}

		public void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
		{
			// Calling Count() on _childRows runs through the whole sequence once just for the log.
			Log.Instance.Debug("CallExportFake.ExportRow(): '{0}' non inserted row's cells on export, '{1}' inserted rows on export", (_parentRow != null && _parentRow.RowCells != null) ? Convert.ToString(_parentRow.RowCells.Count) : "null", (_childRows != null) ? Convert.ToString(_childRows.Count()) : "null");
		}

		public void Close()
		{
			// Close has nothing to save or release, since Init opened no workbook or file.
			Log.Instance.Debug("CallExportFake.Close()");
		}

		#endregion

	}
}

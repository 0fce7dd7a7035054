/*
 * Formats call rows as quoted, separator-terminated text in a shared StringBuilder, and subclasses
 * decide where the text goes. Init must run first to write the header and record the multi-band
 * flag, then ExportRow is called once for each parent row with its child rows, and Close ends the
 * export.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OperatorUI
{
	public interface ICallTableExport
	{
		void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns,
			          bool _fileNamesColumn, Dalc.CallLabel[] _labels,bool isMultiBand);
		void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows);
		void Close();
	}
	
	internal class CallExportCsvBase :ICallTableExport
	{
	
		/// <summary>
		/// Shared output buffer; subclasses either drain it per row or read it all at the end.
		/// </summary>
		protected StringBuilder m_Builder = new StringBuilder();
		protected bool m_IsMultiBand;
		protected string m_ComplexParentChar = "+";
		protected string m_ComplexChildChar = "└";
		protected string m_SimpleChar = " ";
		protected char m_ColumnSeparator = ';';
		protected string m_RowSeparator = System.Environment.NewLine;
		protected string m_FileSeparator = ",";
		/// <summary>
		/// With multi-band on, the header gains a leading marker column before the column names.
		/// </summary>
		public void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns,
			               bool _fileNamesColumn, Dalc.CallLabel[] _labels, bool isMultiBand)
		{
			m_IsMultiBand = isMultiBand;
			if(m_IsMultiBand)
			{
				m_Builder.AppendFormat("\"{0}\"{1}", m_ComplexParentChar, m_ColumnSeparator);
			}
			foreach (CallsExportSettings.ExportedColumn _column in _exportColumns)
			{
				// Embedded quotes are doubled and every cell, the last included, is followed by
				// the separator: names a and b"c give "a";"b""c";.
				m_Builder.AppendFormat("\"{0}\"{1}", string.Format("{0}", _column.Name).Replace("\"", "\"\""), m_ColumnSeparator);
			}
			if (_fileNamesColumn)
			{
				m_Builder.AppendFormat("\"{0}\"{1}", Localization.CallExportColumnFiles, m_ColumnSeparator);
			}
			m_Builder.Append(m_RowSeparator);
		}
	
		public void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
		{
			// The child sequence is enumerated here to count it and again below, so it must yield
			// the same items both times.
			int _childrenCount = _childRows == null ? 0 : _childRows.Count();
			// The marker column holds + for a parent with children, or a blank for a multi-band
			// row without any.
			if (_childrenCount > 0)
			{
				m_Builder.AppendFormat("\"{0}\"{1}", m_ComplexParentChar, m_ColumnSeparator);
			}
			else if(m_IsMultiBand)
			{
				m_Builder.AppendFormat("\"{0}\"{1}", m_SimpleChar, m_ColumnSeparator);
			}
			foreach (CallExportCell _cell in _parentRow.RowCells)
			{
				m_Builder.AppendFormat("\"{0}\"{1}", string.Format("{0}", _cell.VisibleValue).Replace("\"", "\"\""), m_ColumnSeparator);
			}
			// File names follow the last separator unterminated, joined by commas inside one
			// quoted field.
			if (_parentRow.Files != null && _parentRow.Files.Count > 0)
			{
				m_Builder.AppendFormat("\"{0}\"", string.Join(m_FileSeparator, _parentRow.Files));
			}
			if (_childRows != null)
			{
				int _countIndex = 0;
				foreach (CallExportRow _childRow in _childRows)
				{
					// Each child goes on its own line and starts with the child marker, so it sits
					// under the parent's marker column.
					m_Builder.Append(m_RowSeparator);
					if (++_countIndex >= _childrenCount)
					{
						m_Builder.AppendFormat("\"{0}\"{1}", m_ComplexChildChar, m_ColumnSeparator);
					}
					else
					{
						m_Builder.AppendFormat("\"{0}\"{1}", m_ComplexChildChar, m_ColumnSeparator);
					}
					foreach (CallExportCell _cell in _childRow.RowCells)
					{
						m_Builder.AppendFormat("\"{0}\"{1}", string.Format("{0}", _cell.VisibleValue).Replace("\"", "\"\""), m_ColumnSeparator);
					}
					if (_childRow.Files != null && _childRow.Files.Count > 0)
					{
						m_Builder.AppendFormat("\"{0}\"", string.Join(m_FileSeparator, _childRow.Files));
					}
				}
			}
			m_Builder.Append(m_RowSeparator);
		}
		
		public void Close() { }
	}
}

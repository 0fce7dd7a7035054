using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Dalc;
using System.IO;
using Infragistics.Shared;
using Infragistics.Excel;
using System.Windows;
using NetUIResources;


namespace OperatorUI
{
	/// <summary>
	/// Writes calls to one "Calls" worksheet; call Init first, then ExportRow for each call, then
	/// Close, which is the only point the workbook is saved to disk.
	/// </summary>
	public class CallExportExcel : ICallTableExport
	{
		#region constants
		/// <summary>
		/// Header key of the extra files column; row cells are matched to columns by key, so this
		/// must not collide with a real column key.
		/// </summary>
		const string FILES_KEY = "exported_files";
		#endregion

		#region fields

		string m_fileName;
		bool m_fileNameColumn;
		CallLabel[] m_labels;
		string[] m_headers;
		/// <summary>
		/// Index of the next row to write; row 0 holds the headers, so it starts at 1 and grows by
		/// one row per call, or by one per file when a call has several files.
		/// </summary>
		int m_firstEmptyRow;
		Workbook m_book;
		Worksheet m_sheet;
		#endregion

		#region public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		public CallExportExcel()
		{
		}

		/// <summary>
		/// Method initialize the exporter realizer.
		/// </summary>
		/// <param name="_fileName">Filename.</param>
		/// <param name="_exportColumns">Export columns.</param>
		/// <param name="_fileNameColumn">'true' if file-name column needed.</param>
		/// <param name="_labels">Call labelse.</param>
		/// <param name="isMultiBand">'trud' if calls multiband.</param>
		public void Init(string _fileName, List<CallsExportSettings.ExportedColumn> _exportColumns, bool _fileNameColumn, CallLabel[] _labels, bool isMultiBand)
		{
			m_fileName = _fileName;
			m_fileNameColumn = _fileNameColumn;
			m_labels = _labels;
			// Инициализируем нужный массив заголовков.
			m_headers = _fileNameColumn ? new string[_exportColumns.Count + 1] : new string[_exportColumns.Count];
			// Инициализируем таблицу.
			m_book = new Workbook();
			m_sheet = m_book.Worksheets.Add("Calls");
			// Only a .xlsx name switches the workbook to Excel 2007 format; every other name keeps
			// the default format, which also changes how file links are written in FillRow.
			if (string.Equals(Path.GetExtension(m_fileName), ".xlsx", StringComparison.OrdinalIgnoreCase))
				m_book.SetCurrentFormat(WorkbookFormat.Excel2007);
			int i = 0;
			foreach (CallsExportSettings.ExportedColumn column in _exportColumns)
			{
				m_sheet.Rows[0].Cells[i].Value = column.Name;
				// Width comes from the longest word or word pair plus 4 characters of padding, at
				// 320 width units per character; for a 10-letter header the width is (10 + 4) *
				// 320 = 4480.
				m_sheet.Columns[i].Width = (LongestWord(column.Name) + 4) * 320;
				m_headers[i] = column.Key;
				i++;
			}

			if (_fileNameColumn)
			{
				// The files column gets no explicit width.
				m_sheet.Rows[0].Cells[i].Value = Localization.CallExportColumnFiles;
				m_headers[i] = FILES_KEY;
			}

			m_sheet.Rows[0].Height = 600;
			m_sheet.Rows[0].CellFormat.FillPatternForegroundColor = Color.LightBlue;
			m_sheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			m_sheet.Rows[0].CellFormat.WrapText = ExcelDefaultableBoolean.True;
			m_sheet.Rows[0].CellFormat.VerticalAlignment = VerticalCellAlignment.Center;
			m_sheet.Rows[0].CellFormat.Alignment = HorizontalCellAlignment.Center;
			m_firstEmptyRow = 1;
		}

		/// <summary>
		/// Method export call to Excel.
		/// </summary>
		/// <param name="_parentRow">Call.</param>
		/// <param name="_childRows">Inserted rows.</param>
		public void ExportRow(CallExportRow _parentRow, IEnumerable<CallExportRow> _childRows)
		{
			FillRow(_parentRow);
			foreach (CallExportRow _row in _childRows)
			{
				if (_row.Files != null && _row.Files.Count > 1)
				{
					// The child row takes one sheet row per file, so every one of those rows must
					// be grouped and hidden, not only the first.
					for (int i = _row.Files.Count, j = 0; j < i; j++)
					{
						m_sheet.Rows[m_firstEmptyRow + j].OutlineLevel = 1;
						m_sheet.Rows[m_firstEmptyRow + j].Hidden = true;
					}
				}
				else
				{
					// Child rows are set to outline level 1 and hidden before they are filled, so
					// they sit as a collapsed group under the parent call.
					m_sheet.Rows[m_firstEmptyRow].OutlineLevel = 1;
					m_sheet.Rows[m_firstEmptyRow].Hidden = true;
				}
				FillRow(_row);
			}
		}

		/// <summary>
		/// Method closes exported file.
		/// </summary>
		public void Close()
		{
			m_book.Save(m_fileName);
		}

		#endregion

		#region private methods

		/// <summary>
		/// Method fill 'Excel' with values of call on row.
		/// </summary>
		/// <param name="_row">Row for filling.</param>
		void FillRow(CallExportRow _row)
		{
			// Заполняем строку первыми ячейками.
			WorksheetRow _currentRow = m_sheet.Rows[m_firstEmptyRow];
			foreach (CallExportCell _exportCell in _row.RowCells)
			{
				string _key = _exportCell.Key;
				string _value = _exportCell.Value;
				// A cell whose key is not in m_headers gives index -1, so each key in RowCells
				// must match an exported column key.
				WorksheetCell _formatingCell = _currentRow.Cells[Array.IndexOf(m_headers, _key)];
				// Подвигаем формат
				// Устанавливаем значение.
				_formatingCell.Value = _exportCell.VisibleValue;
				string _cellFormat = GetCellFormat(_formatingCell, _key, _value);
				if (_cellFormat != null)
				{
					_formatingCell.CellFormat.FormatString = _cellFormat;
				}

				_formatingCell.CellFormat.Alignment = HAlgnment(_exportCell.Align);
				_formatingCell.CellFormat.VerticalAlignment = VerticalCellAlignment.Center;
			}


			/** Процентовки растягиваем на весь диапазон, если файлов больше одного,
			  * заполняем ссылки на файлы.
			  **/
			if (m_fileNameColumn && _row.Files != null && _row.Files.Count > 0)
			{
				// Растягиваем процентовки.
				if (_row.Files.Count > 1)
				{
					// With more than one file, every other column is merged down across all the
					// file rows, so the call's values span its whole block.
					for (int i = 0; i < m_headers.Count(); i++)
					{
						if (m_headers[i] != FILES_KEY)
						{
							m_sheet.MergedCellsRegions.Add(m_firstEmptyRow, i,
											m_firstEmptyRow + _row.Files.Count - 1, i);
						}
					}
				}

				// Заполняем все файлы.
				for (int i = 0; i < _row.Files.Count; i++)
				{
					WorksheetRow _fileRow = m_sheet.Rows[m_firstEmptyRow + i];
					WorksheetCell cell = _fileRow.Cells[Array.IndexOf(m_headers, FILES_KEY)];
					// In Excel 2007 format the cell holds only the file name text; in the older
					// format a HYPERLINK formula is written, joining the export file's directory
					// with the file's name.
					if (m_book.CurrentFormat == WorkbookFormat.Excel2007)
					{
						cell.Value = _row.Files[i];
					}
					else
					{
						string url = string.Format("=HYPERLINK(\"{0}\\{1}\";\"{2}\")", Path.GetDirectoryName(m_fileName), _row.Files[i], Path.GetFileName(_row.Files[i]));
						cell.ApplyFormula(url);
					}
				}

				// Skips past the extra file rows; the final increment below moves past the last
				// one. Three files make the next empty row 3 further down.
				m_firstEmptyRow += _row.Files.Count - 1;
			}
			// Если существует метка.
			if (m_labels.Any(l => l.ID == _row.LabelID))
			{
				var _label = m_labels.First(l => l.ID == _row.LabelID);
				// Only the first sheet row of the call is coloured, even when the call spans
				// several file rows.
				_currentRow.CellFormat.FillPatternForegroundColor = Color.FromArgb(_label.BackColor);
				_currentRow.CellFormat.Font.Color = Color.FromArgb(_label.ForeColor);
			} 
			m_firstEmptyRow++;
		}

		/// <summary>
		/// Method return cell format.
		/// </summary>
		/// <param name="_formatingCell">Worksheet cell.</param>
		/// <param name="_columnKey">Column key.</param>
		/// <param name="_columnValue">Column value.</param>
		/// <returns>Format.</returns>
		private static string GetCellFormat(WorksheetCell _formatingCell, string _columnKey, object _columnValue)
		{
			// Only time columns get special handling; every other type returns just the column's
			// format string.
			ColumnTypeXLS _ctype = CallTableExporterFormats.GetColumnType(_columnKey);

			switch (_ctype)
			{
				case ColumnTypeXLS.TIME_HHMMSS:
				case ColumnTypeXLS.TIME_IN_SECOND:
					int _timeInSeconds;
					// Для колонки в секундах, время в секундах записано в формате int.
					if (_ctype == ColumnTypeXLS.TIME_IN_SECOND)
					{
						_timeInSeconds = Convert.ToInt32(_columnValue);
					}
					else
					{
						// А для колонки в формате времени, записано в формате стринга TimeSpan (hh:mm:ss).
						_timeInSeconds = (int)TimeSpan.Parse((string)_columnValue).TotalSeconds;
					}

					Formula _formula;
					// Записываем задавая специальное формулой.
					// TIME takes at most 32767 in an argument, so the seconds are given as hours,
					// minutes and seconds.
					if (Formula.TryParse(string.Format("=TIME({0},{1},{2})", _timeInSeconds / 3600, _timeInSeconds / 60 % 60, _timeInSeconds % 60), Infragistics.Excel.CellReferenceMode.A1, System.Globalization.CultureInfo.GetCultureInfo("en"), out _formula))
					{
						_formula.ApplyTo(_formatingCell);
						// This assignment only changes the local parameter; the caller never sees
						// it.
						_columnValue = _formatingCell.Value;
					}

					break;
				default:
					break;
			}

			return CallTableExporterFormats.GetFormatString(_columnKey);
		}

		/// <summary>
		/// Method convert Infragistics alignment to Excel alignment.
		/// </summary>
		/// <param name="_align">Infragistics.Win.UltraWinGrid.HAlign.</param>
		/// <returns>Cell Alignment in Excel.Table.</returns>
		private static HorizontalCellAlignment HAlgnment(HAlign _align)
		{
			switch (_align)
			{
				case HAlign.Default:
					return HorizontalCellAlignment.Default;
				case HAlign.Right:
					return HorizontalCellAlignment.Right;
				case HAlign.Center:
					return HorizontalCellAlignment.Center;
				case HAlign.Left:
					return HorizontalCellAlignment.Left;
				default:
					return HorizontalCellAlignment.Default;
			}
		}

		/// <summary>
		/// Method takes maximum length of words in headers (needed for auto size of column).
		/// </summary>
		/// <param name="_words">Words.</param>
		/// <returns>Length of longest word.</returns>
		private int LongestWord(string _words)
		{
			var _splitedWords = _words.Split(' ');
			// With more than two words a header can wrap as two adjacent words per line, so the
			// longest adjacent pair is taken too. For "Call start time" this gives 5 + 5 = 10.
			if (_splitedWords.Count() > 2)
			{
				int _maxLength = _splitedWords.Max(w => w.ToCharArray().Count());
				for (int i = 0; i < _splitedWords.Length - 1; i++)
				{
					if (_splitedWords[i].Length + _splitedWords[i + 1].Length > _maxLength)
					{
						_maxLength = _splitedWords[i].Length + _splitedWords[i + 1].Length;
					}
				}

				return _maxLength;
			}
			var _wordsList = _words.Split(' ');
			return _wordsList.Max(w => w.ToCharArray().Count());
		}
		#endregion
	}
}

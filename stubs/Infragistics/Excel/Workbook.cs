// Stands in for the Infragistics Excel workbook (Infragistics.Excel): worksheets, rows, cells, formats,
// formulas and merged regions are kept, and Save writes them through NPOI as .xls (Excel97To2003, the
// default) or .xlsx (Excel2007).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Infragistics.Excel
{
	public enum WorkbookFormat { Excel97To2003, Excel2007 }
	public enum ExcelDefaultableBoolean { Default, True, False }
	public enum HorizontalCellAlignment { Default, General, Left, Center, Right, Fill, Justify }
	public enum VerticalCellAlignment { Default, Top, Center, Bottom, Justify }
	public enum CellReferenceMode { A1, R1C1 }

	public class Workbook
	{
		public Workbook() { }
		public Workbook(WorkbookFormat format) { CurrentFormat = format; }
		public WorkbookFormat CurrentFormat { get; private set; }
		public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
		public void SetCurrentFormat(WorkbookFormat format) { CurrentFormat = format; }

		public void Save(string fileName)
		{
			using (FileStream fs = File.Create(fileName)) Save(fs);
		}

		/// <summary>Writes every sheet: row heights, outline and hidden rows, column widths, merged regions,
		/// cell values or formulas, each cell styled by its row's format overlaid with its own.</summary>
		public void Save(Stream stream)
		{
			IWorkbook book = CurrentFormat == WorkbookFormat.Excel2007 ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
			var styles = new Dictionary<string, ICellStyle>();
			foreach (Worksheet ws in Worksheets)
			{
				ISheet sheet = book.CreateSheet(ws.Name);
				foreach (KeyValuePair<int, WorksheetColumn> c in ws.Columns.Items)
					if (c.Value.Width > 0) sheet.SetColumnWidth(c.Key, Math.Min(c.Value.Width, 255 * 256));
				foreach (WorksheetRow r in ws.Rows.Items.Values.OrderBy(r => r.Index))
				{
					IRow row = sheet.CreateRow(r.Index);
					if (r.Height > 0) row.Height = (short)r.Height;
					if (r.Hidden) row.ZeroHeight = true;
					var indexes = new SortedSet<int>(r.Cells.Items.Keys);
					if (!r.CellFormat.IsEmpty) foreach (int i in ws.Columns.Items.Keys.Concat(r.Cells.Items.Keys)) indexes.Add(i);
					foreach (int i in indexes)
					{
						ICell cell = row.CreateCell(i);
						r.Cells.Items.TryGetValue(i, out WorksheetCell wc);
						WorksheetCellFormat format = WorksheetCellFormat.Merge(r.CellFormat, wc?.CellFormat);
						if (!format.IsEmpty) cell.CellStyle = format.GetStyle(book, styles);
						if (wc == null) continue;
						if (wc.Formula != null) cell.SetCellFormula(wc.Formula);
						else SetValue(cell, wc.Value);
					}
				}
				// GroupRow raises a row's outline by one step per call, so every row with
				// OutlineLevel above zero ends at level 1. For example, OutlineLevel 3 is written
				// as 1, while Infragistics writes the level it was given.
				foreach (WorksheetRow r in ws.Rows.Items.Values.Where(r => r.OutlineLevel > 0)) sheet.GroupRow(r.Index, r.Index);
				foreach (int[] m in ws.MergedCellsRegions.Regions) sheet.AddMergedRegion(new CellRangeAddress(m[0], m[2], m[1], m[3]));
			}
			book.Write(stream);
		}

		static void SetValue(ICell cell, object value)
		{
			switch (value)
			{
				case null: break;
				case DBNull _: break;
				case string s: cell.SetCellValue(s); break;
				case bool b: cell.SetCellValue(b); break;
				case DateTime d: cell.SetCellValue(d); break;
				case TimeSpan t: cell.SetCellValue(t.TotalDays); break;
				case IConvertible n when value.GetType().IsPrimitive || value is decimal: cell.SetCellValue(n.ToDouble(CultureInfo.InvariantCulture)); break;
				default: cell.SetCellValue(value.ToString()); break;
			}
		}
	}

	public class WorksheetCollection : List<Worksheet>
	{
		public Worksheet this[string name] => Find(w => w.Name == name);
		/// <summary>
		/// This accepts a name already in use. The clash only surfaces when Save passes both sheets
		/// to NPOI's CreateSheet, which rejects duplicate sheet names; Infragistics refuses the
		/// name at Add.
		/// </summary>
		public Worksheet Add(string name) { var w = new Worksheet(name); Add(w); return w; }
	}

	public class Worksheet
	{
		internal Worksheet(string name) { Name = name; }
		public string Name { get; set; }
		public WorksheetRowCollection Rows { get; } = new WorksheetRowCollection();
		public WorksheetColumnCollection Columns { get; } = new WorksheetColumnCollection();
		public WorksheetMergedCellsRegionCollection MergedCellsRegions { get; } = new WorksheetMergedCellsRegionCollection();
	}

	public class WorksheetRowCollection
	{
		internal readonly Dictionary<int, WorksheetRow> Items = new Dictionary<int, WorksheetRow>();
		public WorksheetRow this[int index] { get { if (!Items.TryGetValue(index, out WorksheetRow r)) Items[index] = r = new WorksheetRow(index); return r; } }
	}

	public class WorksheetRow
	{
		internal WorksheetRow(int index) { Index = index; }
		public int Index { get; }
		public int Height { get; set; }
		public int OutlineLevel { get; set; }
		public bool Hidden { get; set; }
		public WorksheetCellFormat CellFormat { get; } = new WorksheetCellFormat();
		public WorksheetCellCollection Cells { get; } = new WorksheetCellCollection();
	}

	public class WorksheetCellCollection
	{
		internal readonly Dictionary<int, WorksheetCell> Items = new Dictionary<int, WorksheetCell>();
		public WorksheetCell this[int index]
		{
			get
			{
				if (index < 0) throw new ArgumentOutOfRangeException(nameof(index));
				if (!Items.TryGetValue(index, out WorksheetCell c)) Items[index] = c = new WorksheetCell();
				return c;
			}
		}
	}

	public class WorksheetColumnCollection
	{
		internal readonly Dictionary<int, WorksheetColumn> Items = new Dictionary<int, WorksheetColumn>();
		public WorksheetColumn this[int index] { get { if (!Items.TryGetValue(index, out WorksheetColumn c)) Items[index] = c = new WorksheetColumn(); return c; } }
	}

	public class WorksheetColumn
	{
		/// <summary>Width in 1/256 of a character.</summary>
		public int Width { get; set; }
	}

	public class WorksheetMergedCellsRegionCollection
	{
		internal readonly List<int[]> Regions = new List<int[]>();
		public void Add(int firstRow, int firstColumn, int lastRow, int lastColumn) { Regions.Add(new[] { firstRow, firstColumn, lastRow, lastColumn }); }
	}

	public class WorksheetCell
	{
		object m_value;
		internal string Formula;
		public WorksheetCellFormat CellFormat { get; } = new WorksheetCellFormat();
		/// <summary>Setting a value takes the place of a formula.</summary>
		public object Value { get => m_value; set { m_value = value; Formula = null; } }

		/// <summary>Sets a formula given as Excel shows it ("=..."); ';' may separate arguments as in a localized Excel.</summary>
		public void ApplyFormula(string formula)
		{
			if (!Infragistics.Excel.Formula.TryParse(formula, CellReferenceMode.A1, CultureInfo.CurrentCulture, out Formula f))
				throw new FormatException("Invalid formula: " + formula);
			f.ApplyTo(this);
		}
	}

	public class Formula
	{
		static readonly HSSFEvaluationWorkbook s_parseBook = HSSFEvaluationWorkbook.Create(new HSSFWorkbook());
		readonly string m_text;
		Formula(string text) { m_text = text; }

		public static bool TryParse(string value, CellReferenceMode mode, CultureInfo culture, out Formula formula)
		{
			formula = null;
			if (string.IsNullOrEmpty(value) || value[0] != '=') return false;
			var text = new System.Text.StringBuilder();
			bool quoted = false;
			// The mode and culture arguments are ignored here. The text is always parsed as A1,
			// and every ';' outside double quotes becomes ','. For example, "=SUM(A1;B1)" is kept
			// as "SUM(A1,B1)". Infragistics parses by the given reference mode and the culture's
			// separators.
			foreach (char ch in value.Substring(1))
			{
				if (ch == '"') quoted = !quoted;
				text.Append(!quoted && ch == ';' ? ',' : ch);
			}
			try { NPOI.SS.Formula.FormulaParser.Parse(text.ToString(), s_parseBook, NPOI.SS.Formula.FormulaType.Cell, 0); }
			catch (Exception) { return false; }
			formula = new Formula(text.ToString());
			return true;
		}

		public void ApplyTo(WorksheetCell cell) { cell.Value = null; cell.Formula = m_text; }
		public override string ToString() => "=" + m_text;
	}

	public class WorkbookFont
	{
		public ExcelDefaultableBoolean Bold { get; set; }
		public Color Color { get; set; }
	}

	public class WorksheetCellFormat
	{
		public string FormatString { get; set; }
		public HorizontalCellAlignment Alignment { get; set; }
		public VerticalCellAlignment VerticalAlignment { get; set; }
		public Color FillPatternForegroundColor { get; set; }
		public Color FillPatternBackgroundColor { get; set; }
		public ExcelDefaultableBoolean WrapText { get; set; }
		public WorkbookFont Font { get; } = new WorkbookFont();

		internal bool IsEmpty => FormatString == null && Alignment == HorizontalCellAlignment.Default && VerticalAlignment == VerticalCellAlignment.Default
			&& FillPatternForegroundColor.IsEmpty && FillPatternBackgroundColor.IsEmpty && WrapText == ExcelDefaultableBoolean.Default && Font.Bold == ExcelDefaultableBoolean.Default && Font.Color.IsEmpty;

		/// <summary>The cell's own settings over its row's.</summary>
		internal static WorksheetCellFormat Merge(WorksheetCellFormat row, WorksheetCellFormat cell)
		{
			if (cell == null) return row;
			var f = new WorksheetCellFormat
			{
				FormatString = cell.FormatString ?? row.FormatString,
				Alignment = cell.Alignment != HorizontalCellAlignment.Default ? cell.Alignment : row.Alignment,
				VerticalAlignment = cell.VerticalAlignment != VerticalCellAlignment.Default ? cell.VerticalAlignment : row.VerticalAlignment,
				FillPatternForegroundColor = !cell.FillPatternForegroundColor.IsEmpty ? cell.FillPatternForegroundColor : row.FillPatternForegroundColor,
				FillPatternBackgroundColor = !cell.FillPatternBackgroundColor.IsEmpty ? cell.FillPatternBackgroundColor : row.FillPatternBackgroundColor,
				WrapText = cell.WrapText != ExcelDefaultableBoolean.Default ? cell.WrapText : row.WrapText,
			};
			f.Font.Bold = cell.Font.Bold != ExcelDefaultableBoolean.Default ? cell.Font.Bold : row.Font.Bold;
			f.Font.Color = !cell.Font.Color.IsEmpty ? cell.Font.Color : row.Font.Color;
			return f;
		}

		internal ICellStyle GetStyle(IWorkbook book, Dictionary<string, ICellStyle> styles)
		{
			string key = string.Join("|", FormatString, Alignment, VerticalAlignment, FillPatternForegroundColor.ToArgb(), FillPatternBackgroundColor.ToArgb(), WrapText, Font.Bold, Font.Color.ToArgb());
			if (styles.TryGetValue(key, out ICellStyle style)) return style;
			style = book.CreateCellStyle();
			if (FormatString != null) style.DataFormat = book.CreateDataFormat().GetFormat(FormatString);
			if (Alignment != HorizontalCellAlignment.Default) style.Alignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), Alignment.ToString());
			if (VerticalAlignment != VerticalCellAlignment.Default) style.VerticalAlignment = (NPOI.SS.UserModel.VerticalAlignment)Enum.Parse(typeof(NPOI.SS.UserModel.VerticalAlignment), VerticalAlignment.ToString());
			style.WrapText = WrapText == ExcelDefaultableBoolean.True;
			if (!FillPatternForegroundColor.IsEmpty || !FillPatternBackgroundColor.IsEmpty)
			{
				style.FillPattern = FillPattern.SolidForeground;
				SetColor(book, style, FillPatternForegroundColor, true);
				SetColor(book, style, FillPatternBackgroundColor, false);
			}
			if (Font.Bold == ExcelDefaultableBoolean.True || !Font.Color.IsEmpty)
			{
				IFont font = book.CreateFont();
				font.IsBold = Font.Bold == ExcelDefaultableBoolean.True;
				if (!Font.Color.IsEmpty)
				{
					if (font is XSSFFont xf) xf.SetColor(new XSSFColor(new[] { Font.Color.R, Font.Color.G, Font.Color.B }));
					else font.Color = ((HSSFWorkbook)book).GetCustomPalette().FindSimilarColor(Font.Color.R, Font.Color.G, Font.Color.B).Indexed;
				}
				style.SetFont(font);
			}
			return styles[key] = style;
		}

		static void SetColor(IWorkbook book, ICellStyle style, Color color, bool foreground)
		{
			if (color.IsEmpty) return;
			if (style is XSSFCellStyle x)
			{
				var c = new XSSFColor(new[] { color.R, color.G, color.B });
				if (foreground) x.SetFillForegroundColor(c); else x.SetFillBackgroundColor(c);
				return;
			}
			short index = ((HSSFWorkbook)book).GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
			if (foreground) style.FillForegroundColor = index; else style.FillBackgroundColor = index;
		}
	}
}

namespace Infragistics.Documents.Excel
{
	/// <summary>The namespace the newer Infragistics releases put the workbook in; the callers name it only.</summary>
	internal static class NamespaceMarker { }
}

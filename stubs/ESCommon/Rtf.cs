// Stands in for the ESCommon RTF writer library (ESCommon, ESCommon.Rtf): the members the console calls to
// build a document of formatted paragraphs and tables, written out as RTF by RtfWriter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace ESCommon
{
    public enum MetricUnit { Centimeter, Millimeter, Inch, Point }

    public static class TwipConverter
    {
        public static int ToTwip(float _value, MetricUnit _unit)
        {
            switch (_unit)
            {
                case MetricUnit.Centimeter: return (int)Math.Round(_value * 1440 / 2.54);
                case MetricUnit.Millimeter: return (int)Math.Round(_value * 144 / 2.54);
                case MetricUnit.Inch: return (int)Math.Round(_value * 1440);
                default: return (int)Math.Round(_value * 20);
            }
        }
    }
}

namespace ESCommon.Rtf
{
    public enum RtfCodePage { CP1251 = 1251, CP1252 = 1252 }
    public enum RtfTextAlign { left, center, right, justify }
    public enum RtfTableAlign { left, center, right }
    public enum RtfBorderSetting { None, All }

    public class RtfFont
    {
        public RtfFont(string _name) { Name = _name; }
        public string Name { get; private set; }
    }

    public class RtfColor
    {
        public RtfColor(Color _color) { Color = _color; }
        public Color Color { get; private set; }
    }

    public class RtfParagraphFormatting
    {
        /// <summary>_width: font size in half-points (0 - the document's)</summary>
        public RtfParagraphFormatting(int width = 0, RtfTextAlign align = RtfTextAlign.left)
        {
            FontSize = width;
            Align = align;
            TextColorIndex = -1;
        }

        public int FontSize { get; set; }
        public RtfTextAlign Align { get; set; }
        public int IndentLeft { get; set; }
        public int IndentRight { get; set; }
        public int TextColorIndex { get; set; }

        internal string ToRtf()
        {
            var sb = new StringBuilder();
            sb.Append(Align == RtfTextAlign.center ? "\\qc" : Align == RtfTextAlign.right ? "\\qr" : Align == RtfTextAlign.justify ? "\\qj" : "\\ql");
            if (IndentLeft != 0) sb.Append("\\li").Append(IndentLeft);
            if (IndentRight != 0) sb.Append("\\ri").Append(IndentRight);
            if (FontSize > 0) sb.Append("\\fs").Append(FontSize);
            if (TextColorIndex >= 0) sb.Append("\\cf").Append(TextColorIndex);
            return sb.Append(' ').ToString();
        }
    }

    public abstract class RtfDocumentContentBase
    {
        internal abstract void Write(StringBuilder _sb, RtfDocument _doc);

        internal static string Escape(string _text, Encoding _encoding)
        {
            var sb = new StringBuilder();
            foreach (char c in _text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\line ");
                else if (c == '\r') continue;
                else if (c < 128) sb.Append(c);
                else sb.Append("\\u").Append((short)c).Append('?');
            }
            return sb.ToString();
        }
    }

    public class RtfFormattedParagraph : RtfDocumentContentBase
    {
        private readonly StringBuilder m_text = new StringBuilder();

        public RtfFormattedParagraph() : this(new RtfParagraphFormatting()) { }
        public RtfFormattedParagraph(RtfParagraphFormatting _formatting) { Formatting = _formatting; }
        public RtfFormattedParagraph(string _text) : this() { m_text.Append(_text); }

        public RtfParagraphFormatting Formatting { get; set; }

        public void AppendText(string _text) { m_text.Append(_text); }
        public void AppendParagraph() { m_text.Append('\n'); }
        public void AppendParagraph(string _text) { m_text.Append('\n').Append(_text); }

        internal string Text { get { return m_text.ToString(); } }

        internal override void Write(StringBuilder _sb, RtfDocument _doc)
        {
            _sb.Append("{\\pard").Append((Formatting ?? new RtfParagraphFormatting()).ToRtf())
               .Append(Escape(Text, null)).Append("\\par}\r\n");
        }
    }

    public class RtfTableCellStyle
    {
        public RtfTableCellStyle(RtfBorderSetting _borders, RtfParagraphFormatting _formatting)
        {
            Borders = _borders;
            Formatting = _formatting;
        }

        public RtfBorderSetting Borders { get; private set; }
        public RtfParagraphFormatting Formatting { get; private set; }
    }

    public class RtfTableColumn
    {
        public int Width { get; set; }
        public RtfTableCellStyle DefaultCellStyle { get; set; }
    }

    public class RtfTableCell : RtfFormattedParagraph
    {
        internal RtfTableCell() : base((RtfParagraphFormatting)null) { }
    }

    public class RtfTableRow
    {
        private readonly RtfTableCell[] m_cells;
        internal RtfTableRow(int _columns)
        {
            m_cells = new RtfTableCell[_columns];
            for (int i = 0; i < _columns; i++) m_cells[i] = new RtfTableCell();
        }

        public int Height { get; set; }
        public RtfTableCell this[int _index] { get { return m_cells[_index]; } }
        internal RtfTableCell[] Cells { get { return m_cells; } }
    }

    public class RtfTable : RtfDocumentContentBase
    {
        public RtfTable(int _columns, int _rows)
        {
            Columns = new List<RtfTableColumn>();
            Rows = new List<RtfTableRow>();
            for (int i = 0; i < _columns; i++) Columns.Add(new RtfTableColumn());
            for (int i = 0; i < _rows; i++) Rows.Add(new RtfTableRow(_columns));
        }

        public int Width { get; set; }
        public RtfTableAlign Align { get; set; }
        public List<RtfTableColumn> Columns { get; private set; }
        public List<RtfTableRow> Rows { get; private set; }

        internal override void Write(StringBuilder _sb, RtfDocument _doc)
        {
            foreach (RtfTableRow row in Rows)
            {
                _sb.Append("\\trowd").Append(Align == RtfTableAlign.center ? "\\trqc" : Align == RtfTableAlign.right ? "\\trqr" : "\\trql");
                if (row.Height > 0) _sb.Append("\\trrh").Append(row.Height);
                int right = 0;
                for (int i = 0; i < Columns.Count; i++)
                {
                    int width = Columns[i].Width > 0 ? Columns[i].Width : (Width > 0 ? Width / Columns.Count : 2000);
                    right += width;
                    var style = Columns[i].DefaultCellStyle;
                    if (style != null && style.Borders == RtfBorderSetting.All)
                        _sb.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs");
                    _sb.Append("\\cellx").Append(right);
                }
                _sb.Append("\r\n");
                for (int i = 0; i < Columns.Count; i++)
                {
                    var cell = row[i];
                    var style = Columns[i].DefaultCellStyle;
                    var formatting = cell.Formatting ?? (style != null ? style.Formatting : null) ?? new RtfParagraphFormatting();
                    _sb.Append("\\pard\\intbl").Append(formatting.ToRtf()).Append(Escape(cell.Text, null)).Append("\\cell\r\n");
                }
                _sb.Append("\\row\r\n");
            }
            _sb.Append("\\pard\r\n");
        }
    }

    public class RtfDocument
    {
        public RtfDocument(RtfCodePage _codePage)
        {
            CodePage = _codePage;
            FontTable = new List<RtfFont>();
            ColorTable = new List<RtfColor>();
            Contents = new List<RtfDocumentContentBase>();
        }

        public RtfCodePage CodePage { get; private set; }
        public List<RtfFont> FontTable { get; private set; }
        public List<RtfColor> ColorTable { get; private set; }
        public int DefaultFont { get; set; }
        public List<RtfDocumentContentBase> Contents { get; private set; }
    }

    public class RtfWriter
    {
        public void Write(TextWriter _writer, RtfDocument _document)
        {
            var sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi\\ansicpg").Append((int)_document.CodePage).Append("\\deff").Append(_document.DefaultFont).Append("\r\n{\\fonttbl");
            for (int i = 0; i < _document.FontTable.Count; i++)
                sb.Append("{\\f").Append(i).Append("\\fnil ").Append(_document.FontTable[i].Name).Append(";}");
            sb.Append("}\r\n{\\colortbl ;");
            foreach (RtfColor color in _document.ColorTable)
                sb.Append("\\red").Append(color.Color.R).Append("\\green").Append(color.Color.G).Append("\\blue").Append(color.Color.B).Append(';');
            sb.Append("}\r\n");
            foreach (RtfDocumentContentBase content in _document.Contents)
                content.Write(sb, _document);
            sb.Append("}");
            _writer.Write(sb.ToString());
        }
    }
}

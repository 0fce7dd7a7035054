// Stand-in for Infragistics.Win.UltraWinChart.UltraChart and the Infragistics.UltraChart appearance types the
// callers set: a control that draws its bound table as a pie, (stacked) bar or column chart with a title and a
// legend; the axis and label settings are kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum ChartType { ColumnChart, BarChart, StackBarChart, StackColumnChart, PieChart, LineChart, AreaChart }
    public enum PaintElementType { None, SolidFill, Gradient, Hatch, Image, Texture }
    public enum GradientStyle { None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Circular, DiagonalLeft, DiagonalRight }
    public enum ColorModels { LinearRange, CustomLinear, CustomRandom, CustomSkin, Office2007Style, PureRandom }
    public enum LineDrawStyle { Solid, Dash, Dot, DashDot, DashDotDot }
    public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing, Custom }
    public enum AxisTickStyle { Smart, Percentage, DataInterval }
    public enum AxisLabelLayoutBehaviors { None, Auto, UseCollection }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class PaintElement
    {
        public PaintElementType ElementType { get; set; }
        public Color Fill { get; set; }
        public Color FillStopColor { get; set; }
        public byte FillOpacity { get; set; } = 255;
        public byte FillStopOpacity { get; set; } = 255;
        public GradientStyle FillGradientStyle { get; set; }
        public Color Stroke { get; set; }
    }

    public class GradientEffect
    {
    }
}

namespace Infragistics.Win.UltraWinChart
{
    public class ChartMargin { public double Value { get; set; } }
    public class ChartMargins { public ChartMargin Near { get; } = new ChartMargin(); public ChartMargin Far { get; } = new ChartMargin(); public int Left { get; set; } public int Bottom { get; set; } }
    public class LabelLayout { public AxisLabelLayoutBehaviors Behavior { get; set; } }

    public class SeriesLabels
    {
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public string FormatString { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public TextOrientation Orientation { get; set; }
        public LabelLayout Layout { get; } = new LabelLayout();
    }

    public class AxisLabels : SeriesLabels
    {
        public string ItemFormatString { get; set; }
        public bool Visible { get; set; } = true;
        public SeriesLabels SeriesLabels { get; } = new SeriesLabels();
    }

    public class GridLines
    {
        public bool Visible { get; set; }
        public LineDrawStyle DrawStyle { get; set; }
        public Color Color { get; set; }
        public byte AlphaLevel { get; set; }
    }

    public class AxisItem
    {
        public int Extent { get; set; }
        public bool Visible { get; set; } = true;
        public int LineThickness { get; set; }
        public AxisLabels Labels { get; } = new AxisLabels();
        public ChartMargins Margin { get; } = new ChartMargins();
        public GridLines MajorGridLines { get; } = new GridLines();
        public GridLines MinorGridLines { get; } = new GridLines();
        public AxisTickStyle TickmarkStyle { get; set; }
        public double TickmarkInterval { get; set; }
    }

    public class AxisAppearance
    {
        public AxisItem X { get; } = new AxisItem();
        public AxisItem X2 { get; } = new AxisItem();
        public AxisItem Y { get; } = new AxisItem();
        public AxisItem Y2 { get; } = new AxisItem();
        public AxisItem Z { get; } = new AxisItem();
        public AxisItem Z2 { get; } = new AxisItem();
        public Color BackColor { get; set; }
        public PaintElement PE { get; set; }
    }

    public class TitleAppearance
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public ChartMargins Margins { get; } = new ChartMargins();
    }

    public class LegendAppearance
    {
        public bool Visible { get; set; }
        public Font Font { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        public LineDrawStyle BorderStyle { get; set; }
        public int BorderThickness { get; set; }
        public ChartMargins Margins { get; } = new ChartMargins();
    }

    public class ColorAppearance
    {
        public ColorModels ModelStyle { get; set; }
        public Color ColorBegin { get; set; } = Color.LightBlue;
        public Color ColorEnd { get; set; } = Color.DarkBlue;
        public byte AlphaLevel { get; set; } = 255;
    }

    public class BorderAppearance { public Color Color { get; set; } }
    public class TooltipsAppearance { public Color HighlightFillColor { get; set; } public Color HighlightOutlineColor { get; set; } }
    public class EffectsAppearance { public List<object> Effects { get; } = new List<object>(); }

    public class DataAppearance
    {
        readonly UltraChart m_Chart;
        internal DataAppearance(UltraChart chart) { m_Chart = chart; }
        public int RowLabelsColumn { get; set; } = -1;
        /// <summary>
        /// SwapRowsAndColumns is never read in this stub, so the rows always stay the items, unlike
        /// Infragistics, which makes the columns the items when it is set. DataBind below only
        /// repaints, since the table is read again on every paint.
        /// </summary>
        public bool SwapRowsAndColumns { get; set; }
        /// <summary>Reads the data source again and draws it.</summary>
        public void DataBind() { m_Chart.Invalidate(); }
    }

    public class UltraChart : Control, ISupportInitialize
    {
        public UltraChart() { Data = new DataAppearance(this); DoubleBuffered = true; BackColor = Color.White; }

        public ChartType ChartType { get; set; }
        public object DataSource { get; set; }
        public DataAppearance Data { get; private set; }
        public AxisAppearance Axis { get; } = new AxisAppearance();
        public TitleAppearance TitleTop { get; } = new TitleAppearance();
        /// <summary>
        /// TitleBottom is kept but never drawn in this stub, unlike Infragistics, which draws it
        /// under the chart.
        /// </summary>
        public TitleAppearance TitleBottom { get; } = new TitleAppearance();
        public LegendAppearance Legend { get; } = new LegendAppearance();
        /// <summary>
        /// Only ColorBegin, ColorEnd and AlphaLevel are used here, blended evenly from the first
        /// item to the last whatever ModelStyle says, whereas Infragistics picks the colours by
        /// ModelStyle. Border, Tooltips and Effects are never drawn either.
        /// </summary>
        public ColorAppearance ColorModel { get; } = new ColorAppearance();
        public BorderAppearance Border { get; } = new BorderAppearance();
        public TooltipsAppearance Tooltips { get; } = new TooltipsAppearance();
        public EffectsAppearance Effects { get; } = new EffectsAppearance();
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The labels and the numeric series of the bound table (rows as items; columns when swapped).</summary>
        void ReadData(out List<string> labels, out List<string> series, out double[,] values)
        {
            labels = new List<string>(); series = new List<string>(); values = new double[0, 0];
            // Only a DataTable or a DataView is read in this stub, so any other data source draws
            // nothing but the title. Infragistics also binds other sources, such as lists and
            // arrays.
            var table = DataSource as DataTable ?? (DataSource as DataView)?.Table;
            if (table == null) return;
            // without RowLabelsColumn the rows are labelled by the first column that is not a number (a name, a day)
            int labelColumn = Data.RowLabelsColumn >= 0 ? Data.RowLabelsColumn
                : table.Columns.Cast<DataColumn>().Where(c => !IsNumber(c.DataType)).Select(c => c.Ordinal).DefaultIfEmpty(-1).First();
            var numeric = table.Columns.Cast<DataColumn>().Where(c => c.Ordinal != labelColumn && IsNumber(c.DataType)).ToList();
            series = numeric.Select(c => c.Caption).ToList();
            values = new double[table.Rows.Count, numeric.Count];
            for (int r = 0; r < table.Rows.Count; r++)
            {
                object label = labelColumn >= 0 ? table.Rows[r][labelColumn] : r;
                labels.Add(label is DateTime && ((DateTime)label).TimeOfDay == TimeSpan.Zero ? ((DateTime)label).ToShortDateString() : Convert.ToString(label));
                for (int c = 0; c < numeric.Count; c++)
                    values[r, c] = table.Rows[r][numeric[c]] is DBNull ? 0 : Convert.ToDouble(table.Rows[r][numeric[c]]);
            }
        }

        static bool IsNumber(Type t) { return t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(decimal) || t == typeof(float) || t == typeof(short); }

        Color ColorAt(int i, int count)
        {
            Color a = ColorModel.ColorBegin, b = ColorModel.ColorEnd;
            float f = count > 1 ? (float)i / (count - 1) : 0;
            return Color.FromArgb(ColorModel.AlphaLevel, (int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }

        /// <summary>Every how many items a label is drawn, so that labels of this size in slots of this size do not overlap.</summary>
        static int LabelStep(float labelSize, float slot) { return slot <= 0 ? 1 : Math.Max(1, (int)Math.Ceiling((labelSize + 2) / slot)); }

        /// <summary>
        /// Columns: the item's series side by side in its slot (one on the other when stacked), the value scale on the
        /// left (Axis.Y.Extent wide), the item labels under the slots, turned upright when the widest does not fit a slot.
        /// </summary>
        void DrawColumns(Graphics g, Rectangle area, List<string> labels, List<string> series, double[,] values, bool stacked)
        {
            int left = Axis.Y.Extent > 0 ? Axis.Y.Extent : 60;
            // ItemFormatString, FormatString and Orientation of the axis labels are not applied
            // here. The raw item text is drawn and turned upright only when it does not fit,
            // whereas Infragistics formats labels by their format strings and orients them as set.
            Font font = Axis.X.Labels.Font ?? Font;
            float slot = (float)(area.Width - left) / labels.Count, lineHeight = font.GetHeight(g);
            float widest = labels.Max(l => g.MeasureString(l, font).Width);
            bool upright = widest + 2 > slot;
            float plot = area.Height - (upright ? widest : lineHeight) - 6;
            if (slot < 1 || plot < 10) return;
            var rows = Enumerable.Range(0, labels.Count);
            double max = Math.Max(1, stacked ? rows.Max(r => Enumerable.Range(0, series.Count).Sum(c => values[r, c]))
                                             : rows.Max(r => Enumerable.Range(0, series.Count).Select(c => values[r, c]).DefaultIfEmpty(0).Max()));
            float bottom = area.Y + plot;
            g.DrawLine(Pens.DimGray, area.X + left, area.Y, area.X + left, bottom);
            g.DrawLine(Pens.DimGray, area.X + left, bottom, area.Right, bottom);
            g.DrawString(max.ToString("0.##"), font, Brushes.DimGray, area.X, area.Y);
            g.DrawString("0", font, Brushes.DimGray, area.X, bottom - lineHeight);
            int step = LabelStep(lineHeight, slot);
            for (int r = 0; r < labels.Count; r++)
            {
                float x = area.X + left + r * slot, y = bottom, width = stacked ? slot - 4 : (slot - 4) / Math.Max(1, series.Count);
                for (int c = 0; c < series.Count; c++)
                {
                    // A negative value gets a column of no height in this stub, unlike
                    // Infragistics, which draws it below a zero line.
                    float h = (float)(Math.Max(0, values[r, c]) / max * plot);
                    using (var brush = new SolidBrush(ColorAt(c, series.Count)))
                        g.FillRectangle(brush, stacked ? x + 2 : x + 2 + c * width, stacked ? y - h : bottom - h, Math.Max(1, width), h);
                    if (stacked) y -= h;
                }
                if (!upright)
                    g.DrawString(labels[r], font, Brushes.DimGray, x + (slot - g.MeasureString(labels[r], font).Width) / 2, bottom + 3);
                else if (r % step == 0)
                {
                    // upright, read from the bottom up, its end under the column
                    var state = g.Save();
                    g.TranslateTransform(x + (slot - lineHeight) / 2, bottom + 3 + g.MeasureString(labels[r], font).Width);
                    g.RotateTransform(-90);
                    g.DrawString(labels[r], font, Brushes.DimGray, 0, 0);
                    g.Restore(state);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = ClientRectangle;
            if (!string.IsNullOrEmpty(TitleTop.Text))
            {
                Font titleFont = TitleTop.Font ?? Font;
                using (var brush = new SolidBrush(TitleTop.FontColor.IsEmpty ? ForeColor : TitleTop.FontColor))
                    g.DrawString(TitleTop.Text, titleFont, brush, area.X + TitleTop.Margins.Left, area.Y + 2);
                int h = (int)g.MeasureString(TitleTop.Text, titleFont).Height + 4;
                area = new Rectangle(area.X, area.Y + h, area.Width, area.Height - h);
            }
            List<string> labels, series; double[,] values;
            ReadData(out labels, out series, out values);
            bool pie = ChartType == ChartType.PieChart;
            // Pie slices are the items; stacked bars are the items, each stacked from the series.
            List<string> legend = pie ? labels : series;
            // The legend is drawn at the top right in black text, and its background, border,
            // style and margin settings are ignored, while Infragistics draws them.
            if (Legend.Visible && legend.Count > 0)
            {
                int w = Math.Min(area.Width / 3, 150);
                Font legendFont = Legend.Font ?? Font;
                for (int i = 0; i < legend.Count; i++)
                {
                    using (var brush = new SolidBrush(ColorAt(i, legend.Count))) g.FillRectangle(brush, area.Right - w, area.Y + i * 16 + 2, 10, 10);
                    g.DrawString(legend[i], legendFont, Brushes.Black, area.Right - w + 14, area.Y + i * 16);
                }
                area.Width -= w;
            }
            if (labels.Count == 0 || area.Width <= 10 || area.Height <= 10) return;
            if (pie)
            {
                double total = Enumerable.Range(0, labels.Count).Sum(r => values[r, 0]);
                int size = Math.Min(area.Width, area.Height) - 4;
                float start = 0;
                for (int r = 0; r < labels.Count && total > 0 && series.Count > 0; r++)
                {
                    float sweep = (float)(values[r, 0] / total * 360);
                    using (var brush = new SolidBrush(ColorAt(r, labels.Count))) g.FillPie(brush, area.X + 2, area.Y + 2, size, size, start, sweep);
                    start += sweep;
                }
                return;
            }
            if (ChartType == ChartType.ColumnChart || ChartType == ChartType.StackColumnChart)
            {
                DrawColumns(g, area, labels, series, values, ChartType == ChartType.StackColumnChart);
                return;
            }
            // Every other chart type, BarChart, LineChart and AreaChart included, falls through to
            // here and is drawn as horizontal bars stacked from the series. Infragistics instead
            // draws side-by-side bars, lines and areas for those types.
            int labelWidth = Axis.Y.Extent > 0 ? Axis.Y.Extent : 60;
            double max = Math.Max(1, Enumerable.Range(0, labels.Count).Max(r => Enumerable.Range(0, series.Count).Sum(c => values[r, c])));
            float barHeight = (float)area.Height / labels.Count;
            for (int r = 0; r < labels.Count; r++)
            {
                float y = area.Y + r * barHeight, x = area.X + labelWidth;
                if (r % LabelStep(Font.GetHeight(g), barHeight) == 0)
                    g.DrawString(labels[r], Font, Brushes.DimGray, area.X, y);
                for (int c = 0; c < series.Count; c++)
                {
                    float w = (float)(values[r, c] / max * (area.Width - labelWidth - 4));
                    using (var brush = new SolidBrush(ColorAt(c, series.Count))) g.FillRectangle(brush, x, y + 2, w, Math.Max(1, barHeight - 4));
                    x += w;
                }
            }
        }
    }
}

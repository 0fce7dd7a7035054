using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using ScoreStatistics.Classes;

namespace ScoreStatistics.Controls
{
    /// <summary>
    /// Column chart of the scores of a template, block or question: a value per card (by date or by call number)
    /// and, if DrawAvg and the average is known, a second column with the average. A click on a column reports the series
    /// number (0 - scores, 1 - average), which is also the element's number in PaintElements.
    /// </summary>
    public class UCBlock : UserControl
    {
        #region Константы
        private const int ColumnWidth = 28;
        private const int LabelsWidth = 80;
        #endregion

        #region Поля
        private Label m_Header;
        private UltraChart m_Chart;
        private List<DateValue> m_DateValues = new List<DateValue>();
        private List<PaintElement> m_PaintElements = new List<PaintElement>();
        private double m_Avg = double.NaN;
        private double m_MaxValue = double.NaN;
        #endregion

        public delegate void ChartDataClickedDelegate(PaintElementClickedEventArgs e);
        public event ChartDataClickedDelegate ChartDataClicked;

        public UCBlock()
        {
            m_Header = new Label { Dock = DockStyle.Top, Height = 20, Font = new Font(Font, FontStyle.Bold), Name = "m_Header" };
            m_Chart = new UltraChart { Dock = DockStyle.Fill, ChartType = ChartType.ColumnChart, Name = "m_Chart" };
            m_Chart.Data.RowLabelsColumn = 0;
            m_Chart.Axis.Y.Extent = LabelsWidth;
            m_Chart.MouseClick += m_Chart_MouseClick;
            Controls.Add(m_Chart);
            Controls.Add(m_Header);
            Height = 220;
        }

        #region Свойства
        public Guid ID { get; set; }

        /// <summary>Values by dates (true) or by call numbers (false).</summary>
        public bool IsDate { get; set; }

        /// <summary>Whether to draw the average's column.</summary>
        public bool DrawAvg { get; set; }

        public string HeaderText
        {
            get { return m_Header.Text; }
            set { m_Header.Text = value; }
        }

        public List<DateValue> DateValues
        {
            get { return m_DateValues; }
        }

        /// <summary>The average to compare with; NaN - not known.</summary>
        public double Avg
        {
            get { return m_Avg; }
            set { m_Avg = value; }
        }

        /// <summary>The highest possible score; NaN - not known.</summary>
        public double MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }

        public List<PaintElement> PaintElements
        {
            get { return m_PaintElements; }
        }

        /// <summary>The operator, group or department the chart is built for.</summary>
        public StatisticsPerson StatisticsPerson { get; set; }

        public UltraChart Chart
        {
            get { return m_Chart; }
        }
        #endregion

        #region Методы
        /// <summary>
        /// By the interval's days: one value for each day from From to To (inclusive) - the average of that day's values,
        /// a day without cards gives 0. E.g. for the 1st-3rd with values 4 and 2 on the 1st and 5 on the 3rd: 3, 0, 5.
        /// </summary>
        public void RecalculateDateValue(TimeInterval _TimeInterval)
        {
            var sums = new Dictionary<DateTime, float>();
            var counts = new Dictionary<DateTime, int>();
            foreach (DateValue dv in m_DateValues)
            {
                DateTime day = dv.Date.Date;
                sums[day] = (sums.ContainsKey(day) ? sums[day] : 0) + dv.Value;
                counts[day] = (counts.ContainsKey(day) ? counts[day] : 0) + 1;
            }
            m_DateValues = new List<DateValue>();
            for (DateTime day = _TimeInterval.From.Date; day <= _TimeInterval.To.Date; day = day.AddDays(1))
                m_DateValues.Add(new DateValue(counts.ContainsKey(day) ? sums[day] / counts[day] : 0, day));
        }

        /// <summary>The width that holds the labels and all the columns.</summary>
        public int CalculateBlockWidth()
        {
            return LabelsWidth + m_DateValues.Count * ColumnWidth * (DrawAvg && !double.IsNaN(m_Avg) ? 2 : 1);
        }

        /// <summary>Rebuilds the chart from DateValues and Avg.</summary>
        public void RefreshChart()
        {
            bool drawAvg = DrawAvg && !double.IsNaN(m_Avg);
            DataTable table = new DataTable();
            table.Columns.Add("Label", typeof(string));
            table.Columns.Add("Value", typeof(double));
            if (drawAvg)
                table.Columns.Add("Avg", typeof(double));
            foreach (DateValue dv in m_DateValues)
            {
                DataRow row = table.NewRow();
                row[0] = IsDate ? dv.Date.ToString("d") : dv.CallLID;
                row[1] = dv.Value;
                if (drawAvg)
                    row[2] = m_Avg;
                table.Rows.Add(row);
            }
            m_Chart.DataSource = table;
            m_Chart.Data.DataBind();
        }
        #endregion

        /// <summary>The series of the column under the mouse: in each group of columns the series go from left to right.</summary>
        private void m_Chart_MouseClick(object sender, MouseEventArgs e)
        {
            int series = DrawAvg && !double.IsNaN(m_Avg) ? 2 : 1;
            if (ChartDataClicked == null || m_DateValues.Count == 0 || m_Chart.Width <= LabelsWidth)
                return;
            double groupWidth = (double)(m_Chart.Width - LabelsWidth) / m_DateValues.Count;
            double x = e.X - LabelsWidth;
            if (x < 0)
                return;
            int index = Math.Min(series - 1, (int)((x % groupWidth) / (groupWidth / series)));
            ChartDataClicked(new PaintElementClickedEventArgs(index, this));
        }
    }
}

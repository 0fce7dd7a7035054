/*
 * Draws a pie chart from the ParameterValues counts and turns a mouse click into a slice number.
 * The caller fills ParameterValues and PaintElements and then calls RefreshChart, which binds a
 * fresh two-column table to the chart. On a click, the angle of the point around the chart's
 * centre is walked through the cumulative slice angles in dictionary order. The resulting index,
 * taken modulo the PaintElements count, is raised through ChartDataClicked.
 */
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
    /// Pie chart of a global parameter: how many cards gave each value (ParameterValues).
    /// A click on a sector reports its number - the element's number in PaintElements (round again if there are more sectors).
    /// </summary>
    public class UCGlobalParameter : UserControl
    {
        private UltraChart m_Chart;
        private Dictionary<string, int> m_ParameterValues = new Dictionary<string, int>();
        private List<PaintElement> m_PaintElements = new List<PaintElement>();

        public delegate void ChartDataClickedDelegate(PaintElementClickedEventArgs e);
        public event ChartDataClickedDelegate ChartDataClicked;

        public UCGlobalParameter()
        {
            m_Chart = new UltraChart { Dock = DockStyle.Fill, ChartType = ChartType.PieChart, Name = "m_Chart" };
            // Column 0, "Value" in RefreshChart's table, supplies the slice labels.
            m_Chart.Data.RowLabelsColumn = 0;
            m_Chart.Legend.Visible = true;
            m_Chart.MouseClick += m_Chart_MouseClick;
            Controls.Add(m_Chart);
            Height = 200;
        }

        public string Title
        {
            get { return m_Chart.TitleTop.Text; }
            set { m_Chart.TitleTop.Text = value; }
        }

        /// <summary>Parameter value - the number of cards with it.</summary>
        public Dictionary<string, int> ParameterValues
        {
            get { return m_ParameterValues; }
        }

        public List<PaintElement> PaintElements
        {
            get { return m_PaintElements; }
        }

        public UltraChart Chart
        {
            get { return m_Chart; }
        }

        public void RefreshChart()
        {
            // A fresh table each time, so keys removed from the dictionary also disappear from the
            // chart.
            DataTable table = new DataTable();
            table.Columns.Add("Value", typeof(string));
            table.Columns.Add("Count", typeof(int));
            // Rows are added in dictionary enumeration order, the same order that the click
            // handler walks.
            foreach (KeyValuePair<string, int> pair in m_ParameterValues)
                table.Rows.Add(pair.Key, pair.Value);
            m_Chart.DataSource = table;
            m_Chart.Data.DataBind();
        }

        /// <summary>The sector under the mouse by the angle from 12 o'clock clockwise.</summary>
        private void m_Chart_MouseClick(object sender, MouseEventArgs e)
        {
            int total = 0;
            foreach (int count in m_ParameterValues.Values)
                total += count;
            // Stops when nobody listens; a zero total would make the slice angles divide by zero
            // and no elements would make the modulo divide by zero.
            if (ChartDataClicked == null || total == 0 || m_PaintElements.Count == 0)
                return;
            // The angle runs clockwise from straight up around the control's centre: a point to
            // the right gives Atan2(dx, 0) = 90, a point below gives 180, and a point to the left
            // gives -90, which becomes 270.
            double angle = Math.Atan2(e.X - m_Chart.Width / 2.0, m_Chart.Height / 2.0 - e.Y) * 180 / Math.PI;
            if (angle < 0)
                angle += 360;
            int index = 0;
            double end = 0;
            foreach (int count in m_ParameterValues.Values)
            {
                // Adds this slice's share of 360 degrees. With counts 3 and 1 the ends are 270 and
                // 360, so a click at 300 degrees passes the first slice and breaks with index 1.
                end += 360.0 * count / total;
                if (angle < end)
                    break;
                index++;
            }
            // Index 1 with 3 elements reports 1; the modulo keeps a larger index within
            // PaintElements.
            ChartDataClicked(new PaintElementClickedEventArgs(index % m_PaintElements.Count, this));
        }
    }
}

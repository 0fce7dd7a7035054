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
    /// Столбчатая диаграмма оценок шаблона, блока или вопроса: значение на каждую карту (по дате или по номеру звонка)
    /// и, если DrawAvg и среднее известно, второй столбец со средним. Щелчок по столбцу сообщает номер ряда
    /// (0 - оценки, 1 - среднее), он же номер элемента в PaintElements.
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
            m_Chart.MouseClick += m_Chart_MouseClick;
            Controls.Add(m_Chart);
            Controls.Add(m_Header);
            Height = 220;
        }

        #region Свойства
        public Guid ID { get; set; }

        /// <summary>Значения по датам (true) или по номерам звонков (false).</summary>
        public bool IsDate { get; set; }

        /// <summary>Рисовать ли столбец среднего.</summary>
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

        /// <summary>Среднее для сравнения; NaN - не известно.</summary>
        public double Avg
        {
            get { return m_Avg; }
            set { m_Avg = value; }
        }

        /// <summary>Наибольшая возможная оценка; NaN - не известна.</summary>
        public double MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }

        public List<PaintElement> PaintElements
        {
            get { return m_PaintElements; }
        }

        /// <summary>Оператор, группа или отдел, для кого строится диаграмма.</summary>
        public StatisticsPerson StatisticsPerson { get; set; }

        public UltraChart Chart
        {
            get { return m_Chart; }
        }
        #endregion

        #region Методы
        /// <summary>
        /// По дням интервала: одно значение на каждый день от From до To (включительно) - среднее значений этого дня,
        /// день без карт дает 0. Например, за 1-3 число со значениями 4 и 2 первого числа и 5 третьего: 3, 0, 5.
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

        /// <summary>Ширина, в которую помещаются подписи и все столбцы.</summary>
        public int CalculateBlockWidth()
        {
            return LabelsWidth + m_DateValues.Count * ColumnWidth * (DrawAvg && !double.IsNaN(m_Avg) ? 2 : 1);
        }

        /// <summary>Перестраивает диаграмму по DateValues, Avg и MaxValue.</summary>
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

        /// <summary>Номер ряда столбца под мышью: в каждой группе столбцов ряды идут слева направо.</summary>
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

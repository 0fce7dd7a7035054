using Infragistics.Win.UltraWinChart;
namespace OperatorUI
{
    partial class UCDashboard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDashboard));
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect2 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect3 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect4 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            this.m_chartCallCount = new Infragistics.Win.UltraWinChart.UltraChart();
            this.m_chartDuration = new Infragistics.Win.UltraWinChart.UltraChart();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbCurrentWeekAvg = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_lbLastWeekAvg = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbCurrentWeekAvgChange = new System.Windows.Forms.Label();
            this.m_lbCurrentWeekAvgChangeDirection = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbLastWeekAvgChange = new System.Windows.Forms.Label();
            this.m_lbLastWeekAvgChangeDirection = new System.Windows.Forms.Label();
            this.m_chartChannels = new Infragistics.Win.UltraWinChart.UltraChart();
            this.m_chartCallType = new Infragistics.Win.UltraWinChart.UltraChart();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbLastWeekCountChange = new System.Windows.Forms.Label();
            this.m_lbLastWeekCountChangeDirection = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbCurrentWeekCountChange = new System.Windows.Forms.Label();
            this.m_lbCurrentWeekCountChangeDirection = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_lbCurrentWeekCount = new System.Windows.Forms.Label();
            this.m_lbLastWeekCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartCallCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartDuration)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartChannels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartCallType)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chartCallCount
            // 
            this.m_chartCallCount.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart;
            this.m_chartCallCount.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement1.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.m_chartCallCount.Axis.PE = paintElement1;
            this.m_chartCallCount.Axis.X.Extent = 26;
            this.m_chartCallCount.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallCount.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.X.LineThickness = 1;
            this.m_chartCallCount.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallCount.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.X.MajorGridLines.Visible = true;
            this.m_chartCallCount.Axis.X.Margin.Far.Value = 6.6666666666666661D;
            this.m_chartCallCount.Axis.X.Margin.Near.Value = 12.857142857142856D;
            this.m_chartCallCount.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallCount.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.X.MinorGridLines.Visible = false;
            this.m_chartCallCount.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallCount.Axis.X.Visible = true;
            this.m_chartCallCount.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallCount.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallCount.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartCallCount.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.X2.Labels.Visible = false;
            this.m_chartCallCount.Axis.X2.LineThickness = 1;
            this.m_chartCallCount.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallCount.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.X2.MajorGridLines.Visible = true;
            this.m_chartCallCount.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallCount.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.X2.MinorGridLines.Visible = false;
            this.m_chartCallCount.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallCount.Axis.X2.Visible = false;
            this.m_chartCallCount.Axis.Y.Extent = 75;
            this.m_chartCallCount.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallCount.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartCallCount.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Y.LineThickness = 1;
            this.m_chartCallCount.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallCount.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Y.MajorGridLines.Visible = true;
            this.m_chartCallCount.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallCount.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Y.MinorGridLines.Visible = false;
            this.m_chartCallCount.Axis.Y.TickmarkInterval = 50D;
            this.m_chartCallCount.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallCount.Axis.Y.Visible = true;
            this.m_chartCallCount.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartCallCount.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Y2.Labels.Visible = false;
            this.m_chartCallCount.Axis.Y2.LineThickness = 1;
            this.m_chartCallCount.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallCount.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Y2.MajorGridLines.Visible = true;
            this.m_chartCallCount.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallCount.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Y2.MinorGridLines.Visible = false;
            this.m_chartCallCount.Axis.Y2.TickmarkInterval = 50D;
            this.m_chartCallCount.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallCount.Axis.Y2.Visible = false;
            this.m_chartCallCount.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallCount.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Z.Labels.Visible = false;
            this.m_chartCallCount.Axis.Z.LineThickness = 1;
            this.m_chartCallCount.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallCount.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Z.MajorGridLines.Visible = true;
            this.m_chartCallCount.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallCount.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Z.MinorGridLines.Visible = false;
            this.m_chartCallCount.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallCount.Axis.Z.Visible = false;
            this.m_chartCallCount.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallCount.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallCount.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallCount.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallCount.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallCount.Axis.Z2.Labels.Visible = false;
            this.m_chartCallCount.Axis.Z2.LineThickness = 1;
            this.m_chartCallCount.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallCount.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Z2.MajorGridLines.Visible = true;
            this.m_chartCallCount.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallCount.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallCount.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Axis.Z2.MinorGridLines.Visible = false;
            this.m_chartCallCount.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallCount.Axis.Z2.Visible = false;
            resources.ApplyResources(this.m_chartCallCount, "m_chartCallCount");
            this.m_chartCallCount.Border.Color = System.Drawing.Color.Transparent;
            this.m_chartCallCount.ColorModel.AlphaLevel = ((byte)(150));
            this.m_chartCallCount.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.m_chartCallCount.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.m_chartCallCount.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.m_chartCallCount.Data.RowLabelsColumn = 0;
            this.m_chartCallCount.Data.SwapRowsAndColumns = true;
            this.m_chartCallCount.Effects.Effects.Add(gradientEffect1);
            this.m_chartCallCount.Legend.BackgroundColor = System.Drawing.Color.White;
            this.m_chartCallCount.Legend.BorderStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallCount.Legend.BorderThickness = 0;
            this.m_chartCallCount.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_chartCallCount.Legend.Margins.Bottom = 0;
            this.m_chartCallCount.Legend.Margins.Left = 0;
            this.m_chartCallCount.Legend.Visible = true;
            this.m_chartCallCount.Name = "m_chartCallCount";
            this.m_chartCallCount.TitleBottom.VerticalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallCount.TitleTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.m_chartCallCount.TitleTop.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallCount.TitleTop.Margins.Left = 75;
            this.m_chartCallCount.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.m_chartCallCount.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // m_chartDuration
            // 
            this.m_chartDuration.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart;
            this.m_chartDuration.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.m_chartDuration.Axis.PE = paintElement2;
            this.m_chartDuration.Axis.X.Extent = 26;
            this.m_chartDuration.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartDuration.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.X.LineThickness = 1;
            this.m_chartDuration.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartDuration.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.X.MajorGridLines.Visible = true;
            this.m_chartDuration.Axis.X.Margin.Far.Value = 6.6666666666666661D;
            this.m_chartDuration.Axis.X.Margin.Near.Value = 12.857142857142856D;
            this.m_chartDuration.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartDuration.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.X.MinorGridLines.Visible = false;
            this.m_chartDuration.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartDuration.Axis.X.Visible = true;
            this.m_chartDuration.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartDuration.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartDuration.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartDuration.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.X2.Labels.Visible = false;
            this.m_chartDuration.Axis.X2.LineThickness = 1;
            this.m_chartDuration.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartDuration.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.X2.MajorGridLines.Visible = true;
            this.m_chartDuration.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartDuration.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.X2.MinorGridLines.Visible = false;
            this.m_chartDuration.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartDuration.Axis.X2.Visible = false;
            this.m_chartDuration.Axis.Y.Extent = 75;
            this.m_chartDuration.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartDuration.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartDuration.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Y.LineThickness = 1;
            this.m_chartDuration.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartDuration.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Y.MajorGridLines.Visible = true;
            this.m_chartDuration.Axis.Y.Margin.Near.Value = 1.8181818181818181D;
            this.m_chartDuration.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartDuration.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Y.MinorGridLines.Visible = false;
            this.m_chartDuration.Axis.Y.TickmarkInterval = 20D;
            this.m_chartDuration.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartDuration.Axis.Y.Visible = true;
            this.m_chartDuration.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartDuration.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Y2.Labels.Visible = false;
            this.m_chartDuration.Axis.Y2.LineThickness = 1;
            this.m_chartDuration.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartDuration.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Y2.MajorGridLines.Visible = true;
            this.m_chartDuration.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartDuration.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Y2.MinorGridLines.Visible = false;
            this.m_chartDuration.Axis.Y2.TickmarkInterval = 20D;
            this.m_chartDuration.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartDuration.Axis.Y2.Visible = false;
            this.m_chartDuration.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartDuration.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Z.Labels.Visible = false;
            this.m_chartDuration.Axis.Z.LineThickness = 1;
            this.m_chartDuration.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartDuration.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Z.MajorGridLines.Visible = true;
            this.m_chartDuration.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartDuration.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Z.MinorGridLines.Visible = false;
            this.m_chartDuration.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartDuration.Axis.Z.Visible = false;
            this.m_chartDuration.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartDuration.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartDuration.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartDuration.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartDuration.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartDuration.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartDuration.Axis.Z2.Labels.Visible = false;
            this.m_chartDuration.Axis.Z2.LineThickness = 1;
            this.m_chartDuration.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartDuration.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Z2.MajorGridLines.Visible = true;
            this.m_chartDuration.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartDuration.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartDuration.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartDuration.Axis.Z2.MinorGridLines.Visible = false;
            this.m_chartDuration.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartDuration.Axis.Z2.Visible = false;
            resources.ApplyResources(this.m_chartDuration, "m_chartDuration");
            this.m_chartDuration.Border.Color = System.Drawing.Color.Transparent;
            this.m_chartDuration.ColorModel.AlphaLevel = ((byte)(150));
            this.m_chartDuration.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.m_chartDuration.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.m_chartDuration.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.m_chartDuration.Data.SwapRowsAndColumns = true;
            this.m_chartDuration.Effects.Effects.Add(gradientEffect2);
            this.m_chartDuration.Legend.BackgroundColor = System.Drawing.Color.White;
            this.m_chartDuration.Legend.BorderColor = System.Drawing.Color.White;
            this.m_chartDuration.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_chartDuration.Legend.Visible = true;
            this.m_chartDuration.Name = "m_chartDuration";
            this.m_chartDuration.TitleTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.m_chartDuration.TitleTop.FontColor = System.Drawing.Color.Gray;
            this.m_chartDuration.TitleTop.Margins.Left = 75;
            this.m_chartDuration.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.m_chartDuration.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_chartDuration, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_chartCallCount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_chartChannels, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_chartCallType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.m_lbCurrentWeekAvg, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.label5, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label6, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label7, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.label8, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lbLastWeekAvg, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 3, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // m_lbCurrentWeekAvg
            // 
            resources.ApplyResources(this.m_lbCurrentWeekAvg, "m_lbCurrentWeekAvg");
            this.m_lbCurrentWeekAvg.Name = "m_lbCurrentWeekAvg";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // m_lbLastWeekAvg
            // 
            resources.ApplyResources(this.m_lbLastWeekAvg, "m_lbLastWeekAvg");
            this.m_lbLastWeekAvg.Name = "m_lbLastWeekAvg";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.m_lbCurrentWeekAvgChange, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_lbCurrentWeekAvgChangeDirection, 2, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // m_lbCurrentWeekAvgChange
            // 
            resources.ApplyResources(this.m_lbCurrentWeekAvgChange, "m_lbCurrentWeekAvgChange");
            this.m_lbCurrentWeekAvgChange.Name = "m_lbCurrentWeekAvgChange";
            // 
            // m_lbCurrentWeekAvgChangeDirection
            // 
            resources.ApplyResources(this.m_lbCurrentWeekAvgChangeDirection, "m_lbCurrentWeekAvgChangeDirection");
            this.m_lbCurrentWeekAvgChangeDirection.Name = "m_lbCurrentWeekAvgChangeDirection";
            this.m_lbCurrentWeekAvgChangeDirection.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.m_lbLastWeekAvgChange, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_lbLastWeekAvgChangeDirection, 2, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // m_lbLastWeekAvgChange
            // 
            resources.ApplyResources(this.m_lbLastWeekAvgChange, "m_lbLastWeekAvgChange");
            this.m_lbLastWeekAvgChange.Name = "m_lbLastWeekAvgChange";
            // 
            // m_lbLastWeekAvgChangeDirection
            // 
            resources.ApplyResources(this.m_lbLastWeekAvgChangeDirection, "m_lbLastWeekAvgChangeDirection");
            this.m_lbLastWeekAvgChangeDirection.Name = "m_lbLastWeekAvgChangeDirection";
            this.m_lbLastWeekAvgChangeDirection.UseCompatibleTextRendering = true;
            // 
            // m_chartChannels
            // 
            this.m_chartChannels.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart;
            this.m_chartChannels.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement3.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement3.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.m_chartChannels.Axis.PE = paintElement3;
            this.m_chartChannels.Axis.X.Extent = 26;
            this.m_chartChannels.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartChannels.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.X.LineThickness = 1;
            this.m_chartChannels.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartChannels.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.X.MajorGridLines.Visible = true;
            this.m_chartChannels.Axis.X.Margin.Far.Value = 6.6666666666666661D;
            this.m_chartChannels.Axis.X.Margin.Near.Value = 12.857142857142856D;
            this.m_chartChannels.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartChannels.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.X.MinorGridLines.Visible = false;
            this.m_chartChannels.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartChannels.Axis.X.Visible = true;
            this.m_chartChannels.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartChannels.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartChannels.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartChannels.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartChannels.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartChannels.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.X2.Labels.Visible = false;
            this.m_chartChannels.Axis.X2.LineThickness = 1;
            this.m_chartChannels.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartChannels.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.X2.MajorGridLines.Visible = true;
            this.m_chartChannels.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartChannels.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.X2.MinorGridLines.Visible = false;
            this.m_chartChannels.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartChannels.Axis.X2.Visible = false;
            this.m_chartChannels.Axis.Y.Extent = 75;
            this.m_chartChannels.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartChannels.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartChannels.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Y.LineThickness = 1;
            this.m_chartChannels.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartChannels.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Y.MajorGridLines.Visible = true;
            this.m_chartChannels.Axis.Y.Margin.Near.Value = 1.8181818181818181D;
            this.m_chartChannels.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartChannels.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Y.MinorGridLines.Visible = false;
            this.m_chartChannels.Axis.Y.TickmarkInterval = 100D;
            this.m_chartChannels.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartChannels.Axis.Y.Visible = true;
            this.m_chartChannels.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartChannels.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Y2.Labels.Visible = false;
            this.m_chartChannels.Axis.Y2.LineThickness = 1;
            this.m_chartChannels.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartChannels.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Y2.MajorGridLines.Visible = true;
            this.m_chartChannels.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartChannels.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Y2.MinorGridLines.Visible = false;
            this.m_chartChannels.Axis.Y2.TickmarkInterval = 100D;
            this.m_chartChannels.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartChannels.Axis.Y2.Visible = false;
            this.m_chartChannels.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartChannels.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Z.Labels.Visible = false;
            this.m_chartChannels.Axis.Z.LineThickness = 1;
            this.m_chartChannels.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartChannels.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Z.MajorGridLines.Visible = true;
            this.m_chartChannels.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartChannels.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Z.MinorGridLines.Visible = false;
            this.m_chartChannels.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartChannels.Axis.Z.Visible = false;
            this.m_chartChannels.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartChannels.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartChannels.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartChannels.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartChannels.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartChannels.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartChannels.Axis.Z2.Labels.Visible = false;
            this.m_chartChannels.Axis.Z2.LineThickness = 1;
            this.m_chartChannels.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartChannels.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Z2.MajorGridLines.Visible = true;
            this.m_chartChannels.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartChannels.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartChannels.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartChannels.Axis.Z2.MinorGridLines.Visible = false;
            this.m_chartChannels.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartChannels.Axis.Z2.Visible = false;
            resources.ApplyResources(this.m_chartChannels, "m_chartChannels");
            this.m_chartChannels.Border.Color = System.Drawing.Color.Transparent;
            this.m_chartChannels.ColorModel.AlphaLevel = ((byte)(255));
            this.m_chartChannels.ColorModel.ColorBegin = System.Drawing.Color.Red;
            this.m_chartChannels.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.m_chartChannels.Effects.Effects.Add(gradientEffect3);
            this.m_chartChannels.Legend.BackgroundColor = System.Drawing.Color.White;
            this.m_chartChannels.Legend.BorderColor = System.Drawing.Color.White;
            this.m_chartChannels.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_chartChannels.Legend.Visible = true;
            this.m_chartChannels.Name = "m_chartChannels";
            this.m_chartChannels.TitleTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.m_chartChannels.TitleTop.FontColor = System.Drawing.Color.Gray;
            this.m_chartChannels.TitleTop.Margins.Left = 75;
            this.m_chartChannels.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.m_chartChannels.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // m_chartCallType
            // 
            this.m_chartCallType.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart;
            this.m_chartCallType.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement4.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement4.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.m_chartCallType.Axis.PE = paintElement4;
            this.m_chartCallType.Axis.X.Extent = 26;
            this.m_chartCallType.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallType.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.X.LineThickness = 1;
            this.m_chartCallType.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallType.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.X.MajorGridLines.Visible = true;
            this.m_chartCallType.Axis.X.Margin.Far.Value = 6.6666666666666661D;
            this.m_chartCallType.Axis.X.Margin.Near.Value = 12.857142857142856D;
            this.m_chartCallType.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallType.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.X.MinorGridLines.Visible = false;
            this.m_chartCallType.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallType.Axis.X.Visible = true;
            this.m_chartCallType.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallType.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallType.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartCallType.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallType.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_chartCallType.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.X2.Labels.Visible = false;
            this.m_chartCallType.Axis.X2.LineThickness = 1;
            this.m_chartCallType.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallType.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.X2.MajorGridLines.Visible = true;
            this.m_chartCallType.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallType.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.X2.MinorGridLines.Visible = false;
            this.m_chartCallType.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallType.Axis.X2.Visible = false;
            this.m_chartCallType.Axis.Y.Extent = 75;
            this.m_chartCallType.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallType.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartCallType.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Y.LineThickness = 1;
            this.m_chartCallType.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallType.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Y.MajorGridLines.Visible = true;
            this.m_chartCallType.Axis.Y.Margin.Near.Value = 1.8181818181818181D;
            this.m_chartCallType.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallType.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Y.MinorGridLines.Visible = false;
            this.m_chartCallType.Axis.Y.TickmarkInterval = 200D;
            this.m_chartCallType.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallType.Axis.Y.Visible = true;
            this.m_chartCallType.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.m_chartCallType.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Y2.Labels.Visible = false;
            this.m_chartCallType.Axis.Y2.LineThickness = 1;
            this.m_chartCallType.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallType.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Y2.MajorGridLines.Visible = true;
            this.m_chartCallType.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallType.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Y2.MinorGridLines.Visible = false;
            this.m_chartCallType.Axis.Y2.TickmarkInterval = 200D;
            this.m_chartCallType.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallType.Axis.Y2.Visible = false;
            this.m_chartCallType.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallType.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Z.Labels.Visible = false;
            this.m_chartCallType.Axis.Z.LineThickness = 1;
            this.m_chartCallType.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallType.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Z.MajorGridLines.Visible = true;
            this.m_chartCallType.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallType.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Z.MinorGridLines.Visible = false;
            this.m_chartCallType.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallType.Axis.Z.Visible = false;
            this.m_chartCallType.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_chartCallType.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.m_chartCallType.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.m_chartCallType.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.m_chartCallType.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_chartCallType.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.m_chartCallType.Axis.Z2.Labels.Visible = false;
            this.m_chartCallType.Axis.Z2.LineThickness = 1;
            this.m_chartCallType.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_chartCallType.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Z2.MajorGridLines.Visible = true;
            this.m_chartCallType.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_chartCallType.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_chartCallType.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.m_chartCallType.Axis.Z2.MinorGridLines.Visible = false;
            this.m_chartCallType.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_chartCallType.Axis.Z2.Visible = false;
            resources.ApplyResources(this.m_chartCallType, "m_chartCallType");
            this.m_chartCallType.Border.Color = System.Drawing.Color.Transparent;
            this.m_chartCallType.ColorModel.AlphaLevel = ((byte)(255));
            this.m_chartCallType.ColorModel.ColorBegin = System.Drawing.Color.Red;
            this.m_chartCallType.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.m_chartCallType.Effects.Effects.Add(gradientEffect4);
            this.m_chartCallType.Legend.BackgroundColor = System.Drawing.Color.White;
            this.m_chartCallType.Legend.BorderColor = System.Drawing.Color.White;
            this.m_chartCallType.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_chartCallType.Legend.Visible = true;
            this.m_chartCallType.Name = "m_chartCallType";
            this.m_chartCallType.TitleTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.m_chartCallType.TitleTop.FontColor = System.Drawing.Color.Gray;
            this.m_chartCallType.TitleTop.Margins.Left = 75;
            this.m_chartCallType.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.m_chartCallType.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lbCurrentWeekCount, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_lbLastWeekCount, 3, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.m_lbLastWeekCountChange, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_lbLastWeekCountChangeDirection, 2, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // m_lbLastWeekCountChange
            // 
            resources.ApplyResources(this.m_lbLastWeekCountChange, "m_lbLastWeekCountChange");
            this.m_lbLastWeekCountChange.Name = "m_lbLastWeekCountChange";
            // 
            // m_lbLastWeekCountChangeDirection
            // 
            resources.ApplyResources(this.m_lbLastWeekCountChangeDirection, "m_lbLastWeekCountChangeDirection");
            this.m_lbLastWeekCountChangeDirection.Name = "m_lbLastWeekCountChangeDirection";
            this.m_lbLastWeekCountChangeDirection.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.m_lbCurrentWeekCountChange, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_lbCurrentWeekCountChangeDirection, 2, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // m_lbCurrentWeekCountChange
            // 
            resources.ApplyResources(this.m_lbCurrentWeekCountChange, "m_lbCurrentWeekCountChange");
            this.m_lbCurrentWeekCountChange.Name = "m_lbCurrentWeekCountChange";
            // 
            // m_lbCurrentWeekCountChangeDirection
            // 
            resources.ApplyResources(this.m_lbCurrentWeekCountChangeDirection, "m_lbCurrentWeekCountChangeDirection");
            this.m_lbCurrentWeekCountChangeDirection.Name = "m_lbCurrentWeekCountChangeDirection";
            this.m_lbCurrentWeekCountChangeDirection.UseCompatibleTextRendering = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_lbCurrentWeekCount
            // 
            resources.ApplyResources(this.m_lbCurrentWeekCount, "m_lbCurrentWeekCount");
            this.m_lbCurrentWeekCount.Name = "m_lbCurrentWeekCount";
            // 
            // m_lbLastWeekCount
            // 
            resources.ApplyResources(this.m_lbLastWeekCount, "m_lbLastWeekCount");
            this.m_lbLastWeekCount.Name = "m_lbLastWeekCount";
            // 
            // UCDashboard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCDashboard";
            this.Load += new System.EventHandler(this.UCDashboard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_chartCallCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartDuration)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_chartChannels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartCallType)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private UltraChart m_chartCallCount;
        private UltraChart m_chartDuration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private UltraChart m_chartChannels;
        private UltraChart m_chartCallType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label m_lbCurrentWeekCount;
        private System.Windows.Forms.Label m_lbLastWeekCount;
        private System.Windows.Forms.Label m_lbCurrentWeekAvg;
        private System.Windows.Forms.Label m_lbLastWeekAvg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label m_lbCurrentWeekCountChange;
        private System.Windows.Forms.Label m_lbCurrentWeekCountChangeDirection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label m_lbLastWeekCountChange;
        private System.Windows.Forms.Label m_lbLastWeekCountChangeDirection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label m_lbCurrentWeekAvgChange;
        private System.Windows.Forms.Label m_lbCurrentWeekAvgChangeDirection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label m_lbLastWeekAvgChange;
        private System.Windows.Forms.Label m_lbLastWeekAvgChangeDirection;
    }
}

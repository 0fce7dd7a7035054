using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TimeControls
{
    /// <summary>
    /// The time scale above the timeline: the day of StartTime and DefaultBorderHours hours before and after it.
    /// Time on the scale counts from its start (StartTime - DefaultBorderHours); ScrollOffset is the scale's shift
    /// in pixels (not above zero), PixelPerHour the scale factor.
    /// </summary>
    public class TimeLine : Control
    {
        /// <summary>
        /// Hours before and after the day shown on the scale
        /// </summary>
        public const Int32 DefaultBorderHours = 2;

        private const Int32 PixelPerHourStep = 20;
        private const Int32 MinPixelPerHour = 20;
        private const Int32 MaxPixelPerHour = 2000;

        /// <summary>
        /// Background of the hours outside the day
        /// </summary>
        public static readonly Brush BorderBackground = new SolidBrush(Color.FromArgb(40, Color.Gray));

        /// <summary>
        /// An hour's mark on the scale
        /// </summary>
        public class Dash
        {
            /// <summary>
            /// Position from the scale's left edge, with the shift
            /// </summary>
            public Single Left { get; set; }
            /// <summary>
            /// An hour outside the day
            /// </summary>
            public Boolean IsBorder { get; set; }
            public DateTime Time { get; set; }
        }

        private Int32 m_pixelPerHour = 60;
        private Int32 m_scrollOffset;
        private DateTime m_startTime;
        private Int32 m_dragX = -1;
        private Int32 m_dragOffset;

        public TimeLine()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Start of the day
        /// </summary>
        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value.Date; Invalidate(); }
        }

        public Int32 PixelPerHour
        {
            get { return m_pixelPerHour; }
        }

        /// <summary>
        /// Width of the whole scale in pixels
        /// </summary>
        public Int32 TotalWidth
        {
            get { return (24 + 2 * DefaultBorderHours) * m_pixelPerHour; }
        }

        /// <summary>
        /// The scale's shift in pixels: from -(TotalWidth - Width) to 0
        /// </summary>
        public Int32 ScrollOffset
        {
            get { return m_scrollOffset; }
            set
            {
                Int32 offset = Math.Min(0, Math.Max(Math.Min(0, Width - TotalWidth), value));
                if (offset != m_scrollOffset)
                {
                    m_scrollOffset = offset;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Hour marks of the whole scale
        /// </summary>
        public IEnumerable<Dash> Dashes
        {
            get
            {
                for (Int32 hour = 0; hour <= 24 + 2 * DefaultBorderHours; hour++)
                {
                    yield return new Dash
                    {
                        Left = hour * m_pixelPerHour + m_scrollOffset,
                        IsBorder = hour < DefaultBorderHours || hour >= 24 + DefaultBorderHours,
                        Time = m_startTime.AddHours(hour - DefaultBorderHours)
                    };
                }
            }
        }

        /// <summary>
        /// Position of a scale time without the shift
        /// </summary>
        public Single TimeSpanToPixels(TimeSpan _time)
        {
            return (Single)(_time.TotalHours * m_pixelPerHour);
        }

        /// <summary>
        /// Position of a scale time from its visible left edge
        /// </summary>
        public Single GetTimeOffset(TimeSpan _time)
        {
            return TimeSpanToPixels(_time) + m_scrollOffset;
        }

        /// <summary>
        /// Scale time at the point _pixels from its visible left edge
        /// </summary>
        public TimeSpan PixelsToTimeSpan(Int32 _pixels)
        {
            return TimeSpan.FromHours((Double)(_pixels - m_scrollOffset) / m_pixelPerHour);
        }

        public void IncreasePixelPerHour(Point _location)
        {
            SetPixelPerHour(m_pixelPerHour + PixelPerHourStep, _location);
        }

        public void DecreasePixelPerHour(Point _location)
        {
            SetPixelPerHour(m_pixelPerHour - PixelPerHourStep, _location);
        }

        /// <summary>
        /// New scale factor; the time under the point _location stays in place
        /// </summary>
        private void SetPixelPerHour(Int32 _value, Point _location)
        {
            _value = Math.Max(MinPixelPerHour, Math.Min(MaxPixelPerHour, _value));
            if (_value == m_pixelPerHour) { return; }

            TimeSpan pointed = PixelsToTimeSpan(_location.X);
            m_pixelPerHour = _value;
            m_scrollOffset = 0;
            ScrollOffset = _location.X - (Int32)TimeSpanToPixels(pointed);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ScrollOffset = m_scrollOffset;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_dragX = e.X;
            m_dragOffset = m_scrollOffset;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragX >= 0 && e.Button == MouseButtons.Left)
            {
                ScrollOffset = m_dragOffset + e.X - m_dragX;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragX = -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);

            Dash[] dashes = new List<Dash>(Dashes).ToArray();
            ColorManager.ColorDescriptor line = ColorManager.Instance.OperatorTask.Line;
            ColorManager.ColorDescriptor text = ColorManager.Instance[ForeColor];
            for (Int32 i = 0; i < dashes.Length; i++)
            {
                Single right = i + 1 < dashes.Length ? dashes[i + 1].Left : Width;
                if (dashes[i].IsBorder)
                {
                    g.FillRectangle(BorderBackground, dashes[i].Left, 0, right - dashes[i].Left, Height);
                }
                g.DrawLine(line.Pen, dashes[i].Left, Height / 2, dashes[i].Left, Height);
                // Half-hour marks are shorter than the hour marks
                Single half = dashes[i].Left + m_pixelPerHour / 2f;
                g.DrawLine(line.Pen, half, Height * 3 / 4, half, Height);
                g.DrawString(dashes[i].Time.ToString("HH:mm"), Font, text.Brush, dashes[i].Left + 2, 2);
            }
            g.DrawLine(line.Pen, 0, Height - 1, Width, Height - 1);

            base.OnPaint(e);
        }
    }
}

/*
 * A horizontal 0-100 slider drawn from three bitmaps: an empty track across the full width, a
 * filled track up to the current value, and a pin centred on the end of the fill. Clicking sets
 * the value from the click's horizontal position within the control and reports the clamped value
 * through OnChangeValue.
 */
using System;


using System.Drawing;

namespace UVUControl
{
    public class CtrlSlider : CtrlBase
    {
        public delegate void DelegateOnChangeValue(double value);
        public DelegateOnChangeValue OnChangeValue;


        protected double m_Value = 50.0;
        public double Value
        {
            get { return this.m_Value; }
            set
            {
                // Clamped to 0-100; values outside that range are pinned to the nearer limit.
                if (value > 100.0)
                    m_Value = 100.0;
                else if (value < 0)
                    m_Value = 0;
                else
                    m_Value = value;
            }
        }

        protected Image m_imgFill;
        protected Image m_imgUnfill;
        protected Image m_imgPin;

        public CtrlSlider(Point pt, Size sz, CtrlAnchor ach)
            : base(pt, sz, ach, null)
        {
            // Copies of PlayerPanel's slider bitmaps, converted to the shared pixel format.
            m_imgFill = CtrlBase.BmpClone(PlayerPanel.slider_act);
            m_imgUnfill = CtrlBase.BmpClone(PlayerPanel.slider_no_sound);
            m_imgPin = CtrlBase.BmpClone(PlayerPanel.slider_controller);

            if (m_CallOnClick == null)
                m_CallOnClick = new DelegateOnClick(this.DefaultClick);
            if (m_CallOnMouseMove == null)
                m_CallOnMouseMove = new DelegateOnMouseMove(this.DefaultMouseMove);
        }

        protected void DefaultClick(CtrlBase obj, Rectangle client, Point pt)
        {
            // pt is relative to the control, so a click at X 50 on a 200-wide slider gives 25, and
            // the edge pixel X 200 gives 100.
            double perc = 100.0 * pt.X / client.Width;
            this.Value = perc;
            if (OnChangeValue != null)
                OnChangeValue(this.Value);
        }

        protected void DefaultMouseMove(CtrlBase ctrl, Rectangle client, Point pt, CtrlMousePressed mouse)
        {
        }

        public override void OnPaint(Graphics g, Rectangle client)
        {
            if (!Visible)
                return;
            var rc = getRect(client);

            var size = rc.Size;
            // Width of the filled part: a 200-wide slider at value 25 gives 50.
            int fillw = (int)Math.Round(size.Width * m_Value / 100.0);

            // Both tracks use the fill image's height and are centred vertically.
            int imgfillpt = (rc.Height / 2 - m_imgFill.Height / 2);
            {
                var imgrc = new Rectangle(new Point(rc.X, rc.Y + imgfillpt), new Size(rc.Size.Width, m_imgFill.Height));
                g.DrawImage(m_imgUnfill, imgrc);
            }

            {
                var imgrc = new Rectangle(new Point(rc.X, rc.Y + imgfillpt), new Size(fillw, m_imgFill.Height));
                g.DrawImage(m_imgFill, imgrc);
            }

            int pin_hw = m_imgPin.Width / 2;
            {
                // The pin's centre sits on the end of the fill: with a 10-wide pin and fillw 50 it
                // starts at rc.X+45, so at value 0 it overhangs the left edge by half its width.
                var imgrc = new Rectangle(new Point(rc.X + (fillw - pin_hw - 0), rc.Y), m_imgPin.Size);
                g.DrawImage(m_imgPin, imgrc);
            }

        }
    }
}

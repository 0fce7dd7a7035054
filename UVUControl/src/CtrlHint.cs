/*
 * Draws a tooltip-like box above a movable control point. The hint text and the point are read and
 * written under one lock, so another thread can update them while painting reads them. OnPaint
 * splits the text into lines and measures each line with the font. It then sizes a padded box
 * around the widest line and places it centred over the point, kept horizontally inside the
 * client. Finally it fills the box and draws each line centred.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace UVUControl
{
    public class CtrlHint : CtrlBase
    {
        protected object lkData = new object();

        protected string mHintText = "00:00:00";
        public string HintText
        {
            get
            {
                bool locked = false;
                try
                {
                    // Enter with a ref flag sets locked only once the lock is actually taken, so
                    // the finally block releases the lock only when it is held.
                    System.Threading.Monitor.Enter(lkData, ref locked);
                    return mHintText;
                }
                finally
                {
                    if (locked)
                        System.Threading.Monitor.Exit(lkData);
                }
            }
            set
            {
                bool locked = false;
                try
                {
                    System.Threading.Monitor.Enter(lkData, ref locked);
                    if (mHintText != value)
                        mHintText = value;
                }
                finally
                {
                    if (locked)
                        System.Threading.Monitor.Exit(lkData);
                }
            }
        }

        protected Point mControlPoint = new Point(0, 0);
        public Point ControlPoint
        {
            get
            {
                bool locked = false;
                try
                {
                    System.Threading.Monitor.Enter(lkData, ref locked);
                    return mControlPoint;
                }
                finally
                {
                    if (locked)
                        System.Threading.Monitor.Exit(lkData);
                }
            }
            set
            {
                bool locked = false;
                try
                {
                    System.Threading.Monitor.Enter(lkData, ref locked);
                    if (mControlPoint != value)
                        mControlPoint = value;
                }
                finally
                {
                    if (locked)
                        System.Threading.Monitor.Exit(lkData);
                }
            }
        }

        /// <summary>
        /// Padding in pixels between the text and the box edge, vertically and horizontally.
        /// </summary>
        static protected readonly int gTxtBordH = 2;
        static protected readonly int gTxtBordW = 3;

        protected Font mFont = new Font("Segoe UI", 8.0f);

        public CtrlHint(Point cntlpt, string text)
            : base(new Point(0, 0), new Size(10, 10), CtrlAnchor.Button, null)
        {
        }

        public override void OnPaint(Graphics g, Rectangle client)
        {
            if (!this.Visible)
                return;
            // Read once through the locked property so the whole paint uses a single text value;
            // empty or whitespace text draws nothing.
            var txt = HintText;
            if (!string.IsNullOrWhiteSpace(txt))
            {
                // Removing \r first makes CRLF and LF text split the same way; blank lines stay as
                // empty entries.
                var arr_str = txt.Replace("\r", "").Split("\n".ToCharArray());
                var strsz = new List<Size>(arr_str.Length);
                Size maxsz = new Size(0, 0);
                for (int i = 0; i < arr_str.Length; ++i)
                {
                    var sz = g.MeasureString(arr_str[i], (mFont)).ToSize();
                    strsz.Add(sz);
                    if (sz.Width > maxsz.Width)
                        maxsz.Width = sz.Width;

                    // The box height is the sum of the line heights; its width is the widest line.
                    maxsz.Height += sz.Height;
                }

                var sztxt = new Size(maxsz.Width + gTxtBordW * 2, maxsz.Height + gTxtBordH * 2);
                var hws = sztxt.Width / 2;

                var mincli = client.Left + 3;
                var maxcli = client.Right - 3;

                int posx;
                {
                    var cp = ControlPoint;
                    // Centred on the point, then clamped between 3-pixel margins; the right clamp
                    // runs last and wins when the box is wider than the client. Example: client
                    // 0-200, a box 60 wide and point X 190 give 160, which is past 197-60, so X
                    // becomes 137.
                    posx = Math.Max(cp.X - hws, mincli);
                    if (posx + sztxt.Width > maxcli)
                        posx = maxcli - sztxt.Width;
                }

                // The box's bottom edge sits 3 pixels above the control point.
                var pos = new Point(posx, ControlPoint.Y - 3 - sztxt.Height);
                var rc = new Rectangle(pos, sztxt);

                using (SolidBrush ism = new SolidBrush(this.BackClr))
                {
                    g.FillRectangle(ism, rc);
                    using (SolidBrush ist = new SolidBrush(ForeClr))
                    {
                        for (int i = 0; i < arr_str.Length; ++i)
                        {
                            // Each line is centred within the widest line; its Y is i times its
                            // own measured height below the top padding.
                            var implus = (maxsz.Width - strsz[i].Width) / 2;
                            var pt = rc.Location;
                            pt.X += CtrlHint.gTxtBordW + implus;
                            pt.Y += CtrlHint.gTxtBordH + strsz[i].Height * i;
                            g.DrawString(arr_str[i], mFont, ist, pt);
                        }
                    }
                }
            }
        }
    }
}

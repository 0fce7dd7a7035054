/*
 * Base for a lightweight control tree that is painted and hit-tested by hand inside a host
 * rectangle. Each control computes its own rectangle from its parent's rectangle with getRect,
 * using its anchor flags, location and size. It then passes that rectangle down as the client for
 * its children. Mouse moves, clicks and mouse-ups are offered to the children first; the first
 * child that handles one stops the search, and only otherwise does the control call its own
 * delegate, with a point relative to its rectangle. OnPaint clips to the control's rectangle,
 * fills the background and paints the children in list order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using RALMEFEN.Utils;

namespace UVUControl
{
    public class CtrlBase
    {
        /// <summary>
        /// Pixel format that BmpClone converts bitmaps to.
        /// </summary>
        public static readonly PixelFormat mDestPixelFormat = PixelFormat.Format32bppArgb;

        protected Point m_Location;
        protected Size m_Size;
        
		/// <summary>
		/// Tested as bit flags in getRect.
		/// </summary>
		protected CtrlAnchor m_Anchor;

        public void SetHeight(int h)
        {
            // A height of zero or less makes getRect use the full client height.
            this.m_Size.Height = h;
        }
        public bool Enable { set; get; }
        public bool Visible { set; get; }
        public bool InHover { set; get; }
        public Color BackClr { set; get; }
        public Color ForeClr { set; get; }

        public static Bitmap BmpClone(Bitmap src)
        {
            return src.Clone(new Rectangle(new Point(0, 0), src.Size), CtrlBase.mDestPixelFormat);
        }

        protected List<CtrlBase> m_Children = new List<CtrlBase>();

        protected DelegateOnClick m_CallOnClick;
        protected DelegateOnMouseMove m_CallOnMouseMove;
        protected DelegateOnMouseUp m_CallOnMouseUp;

        public CtrlBase(Point pt, Size sz, CtrlAnchor ach, DelegateOnClick onclick)
        {
            m_Location = pt;
            m_Size = sz;
            m_Anchor = ach;
            m_CallOnClick = onclick;

            // Default colours: a dark translucent background and a white foreground, both at alpha
            // 226.
            this.BackClr = Color.FromArgb(226, Color.FromArgb(0x2b, 0x2b, 0x2b));
            this.ForeClr = Color.FromArgb(226, Color.FromArgb(0xff, 0xff, 0xff));

            Enable = true;
            Visible = true;
        }

        public void AddChild(CtrlBase chld)
        {
            m_Children.Add(chld);
        }

        /// <summary>
        /// Unlike Rectangle.Contains, the right and bottom edges count as inside, so a rectangle 10
        /// wide accepts X from rc.X through rc.X+10.
        /// </summary>
        public static bool PointInRectangle(Rectangle rc, Point pt)
        {
            if (pt.X >= rc.X && pt.Y >= rc.Y
                && pt.X <= rc.X + rc.Width && pt.Y <= rc.Y + rc.Height)
                return true;
            return false;
        }

        public virtual Rectangle getRect(Rectangle client)
        {
            int top = 0, bottom = 0;
            int left = 0, right = 0;

            // A non-positive size in either dimension stretches the control to the client's size
            // in that dimension.
            int h = (this.m_Size.Height > 0) ? this.m_Size.Height : client.Height;
            int w = (this.m_Size.Width > 0) ? this.m_Size.Width : client.Width;

            // Vertical placement: Button pins the bottom edge to the client's bottom and ignores
            // m_Location.Y, VCenter centres the control, and otherwise m_Location.Y is an offset
            // from the top. Button wins if both flags are set.
            if ((m_Anchor & CtrlAnchor.Button) != 0)
            {
                bottom = client.Bottom;
                top = bottom - h;
            }
            else if ((m_Anchor & CtrlAnchor.VCenter) != 0)
            {
                top = client.Top + client.Size.Height / 2 - h / 2;
                bottom = top + h;
            }
            else
            {
                top = client.Top + m_Location.Y;
                bottom = top + h;
            }

            // Horizontal placement mirrors this; with Right, m_Location.X is the gap from the
            // client's right edge. Example: client (0,0,200,100), size 50x20, Right|Button and
            // location (10,0) give (140,80,50,20).
            if ((m_Anchor & CtrlAnchor.Right) != 0)
            {
                left = client.Right - (w + m_Location.X);
                right = client.Right - m_Location.X;
            }
            else if ((m_Anchor & CtrlAnchor.HCenter) != 0)
            {
                left = client.Left + client.Size.Width / 2 - w / 2;
                right = left + w;
            }
            else
            {
                left = client.Left + m_Location.X;
                right = left + w;
            }

            return new Rectangle(left, top, right - left, bottom - top);
        }

        public virtual bool OnMouseMove(Point pt, Rectangle client, CtrlMousePressed mouse_pressed)
        {
            if (this.Enable && Visible)
            {
                Rectangle rc = getRect(client);
                if (PointInRectangle(rc, pt))
                {
                    bool handled = false;
                    // Children get this control's rectangle as their client. Once one child
                    // handles the move, later siblings are marked not hovered; siblings that
                    // declined have already cleared their own flag.
                    foreach (CtrlBase cb in m_Children)
                    {
                        if (handled)
                            cb.InHover = false;
                        else if (cb.OnMouseMove(pt, rc, mouse_pressed))
                            handled = true;
                    }
                    if (handled)
                        return true;

                    if (m_CallOnMouseMove != null)
                    {
                        // Callbacks receive the point relative to this control's top-left corner.
                        Point rpt = new Point(pt.X - rc.X, pt.Y - rc.Y);
                        m_CallOnMouseMove(this, rc, rpt, mouse_pressed);
                    }

                    this.InHover = true;
                    return true;
                }
            }

            // Outside, disabled or hidden: clear hover on this control and on its direct children.
            this.InHover = false;
            foreach (CtrlBase cb in m_Children)
            {
                cb.InHover = false;
            }

            return false;
        }

        public virtual bool OnClick(Point pt, Rectangle client)
        {
            if (!(Enable && Visible))
                return false;
            Rectangle rc = getRect(client);

            bool valret = false;

            // A child that consumes the click suppresses this control's own callback. A hit inside
            // returns true even with no callback, so the parent stops offering the click to later
            // children.
            if (PointInRectangle(rc, pt))
            {
                foreach (CtrlBase cb in m_Children)
                {
                    if (cb.OnClick(pt, rc))
                    {
                        valret = true;
                        return valret;
                    }
                }

                valret = true;

                if (m_CallOnClick != null)
                {
                    Point rpt = new Point(pt.X - rc.X, pt.Y - rc.Y);
                    m_CallOnClick(this, rc, rpt);
                }
            }

            return valret;
        }

        public virtual bool OnMouseUp(Point pt, Rectangle client)
        {
            if (!(Enable && Visible))
                return false;
            Rectangle rc = getRect(client);
            bool valret = false;

            // Same dispatch as OnClick, using the mouse-up delegate.
            if (PointInRectangle(rc, pt))
            {
                foreach (CtrlBase cb in m_Children)
                {
                    if (cb.OnMouseUp(pt, rc))
                    {
                        return true;
                    }
                }

                valret = true;

                if (m_CallOnMouseUp != null)
                {
                    Point rpt = new Point(pt.X - rc.X, pt.Y - rc.Y);
                    m_CallOnMouseUp(this, rc, rpt);
                }
            }

            return valret;
        }

        public virtual void OnPaint(Graphics g, Rectangle client)
        {
            if (!Visible)
                return;
            // The current clip is saved so it can be restored after this subtree has drawn.
            RectangleF rcclip = g.ClipBounds;
            Rectangle rc = getRect(client);

            // SetClip replaces the clip rather than intersecting it, so each child is bounded only
            // by its own rectangle.
            g.SetClip(rc);

            using (SolidBrush bckb = new SolidBrush(BackClr))
            {
                g.FillRectangle(bckb, rc);
            }

            foreach (CtrlBase cb in m_Children)
            {
                // Later children paint over earlier ones.
                cb.OnPaint(g, rc);
            }

            g.SetClip(rcclip);
        }
    }
}

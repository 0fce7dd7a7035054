/*
 * A control container that slides out of view after the mouse stays still and returns when the
 * mouse moves. Two timers drive it. mHideWait counts idle time and is reset by mouse movement or
 * hover. Once it elapses, mHidingTimer drives a slide toward the anchored edge, and when that
 * timer elapses too the panel is marked hidden and is no longer painted. Clicks that hit nothing
 * toggle between hiding and showing.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using RALMEFEN.Utils;

namespace UVUControl
{
    public class CtrlPanel : CtrlBase
    {
        /// <summary>
        /// Minimum movement in pixels, on either axis, that counts as activity.
        /// </summary>
        protected static readonly int mMouseMoveSensitivity = 3;

        protected static readonly int mHidingInterval = 500;
        protected static readonly int mHideWaitInterval = 5000;

        protected bool mHided = false;
        protected bool mHiding = false;

        protected TimeInterval mHidingTimer = new TimeInterval(TimeSpan.FromMilliseconds(mHidingInterval));
        protected TimeInterval mHideWait = new TimeInterval(TimeSpan.FromMilliseconds(mHideWaitInterval));

        protected Point mOldMousePt = new System.Drawing.Point(-1, -1);

        public CtrlPanel(Point pt, Size sz, CtrlAnchor ach, DelegateOnClick onclick)
            : base(pt, sz, ach, onclick)
        { }

        public override Rectangle getRect(Rectangle client)
        {
            return base.getRect(client);
        }

        public void ToogleHiding()
        {
            // From hidden, this starts showing (mHiding becomes false); otherwise it starts
            // hiding. Both timers restart either way.
            this.mHiding = !this.mHided;
            this.mHided = false;
            this.mHidingTimer.Update();
            this.mHideWait.Update();
            System.Diagnostics.Trace.WriteLine("Toogle to Hiding: " + mHiding.ToString());
        }

        public override void OnPaint(Graphics g, Rectangle clrc)
        {
            var physrc = getRect(clrc);

            if (this.InHover)
            {
                mHideWait.Update();
            }
            // After the idle wait, hiding starts and stays on until movement or a toggle clears
            // it.
            if (mHideWait.IsElapsed)
            {
                if (!mHiding) mHiding = true;
                System.Diagnostics.Trace.WriteLine("Begin hide");
            }

            if (mHiding)
            {
                int elp = mHidingTimer.Elapsed;
                // The slide offset grows in step with the timer: a 40-pixel-tall panel at Elapsed
                // 250 moves 20 pixels. Only an anchor exactly equal to Button or Top moves the
                // panel; other values leave the rectangle in place.
                int offelp = physrc.Height * elp / mHidingInterval;
                if (this.m_Anchor == CtrlAnchor.Button)
                    physrc.Y += offelp;
                else if (this.m_Anchor == CtrlAnchor.Top)
                    physrc.Y -= offelp;

                if (mHidingTimer.IsElapsed)
                {
                    mHided = true;
                }

            }
            else
            {
                // Held at zero while not hiding, so the slide starts from the rest position.
                mHidingTimer.Update();
            }

            if (!mHided)
                base.OnPaint(g, physrc);
        }

        public override bool OnClick(Point pt, Rectangle client)
        {
            bool res = base.OnClick(pt, client);

            if (!res)
            {
                // Not consumed by this panel or its children, which includes clicks outside the
                // panel.
                this.ToogleHiding();
            }

            return res;
        }

        public override bool OnMouseMove(Point pt, Rectangle client, CtrlMousePressed mouse_pressed)
        {
            // mOldMousePt starts at (-1,-1), so the first move usually counts as activity.
            if (mOldMousePt != pt)
            {
                var xoffset = pt.X - mOldMousePt.X;
                var yoffset = pt.Y - mOldMousePt.Y;
                mOldMousePt = pt;
                if (Math.Abs(xoffset) >= mMouseMoveSensitivity || Math.Abs(yoffset) >= mMouseMoveSensitivity)
                {
                    this.mHidingTimer.Update();
                    this.mHideWait.Update();
                    this.mHided = false;
                    this.mHiding = false;
                }
            }

            return base.OnMouseMove(pt, client, mouse_pressed);
        }
    }
}

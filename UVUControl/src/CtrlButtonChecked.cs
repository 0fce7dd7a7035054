/*
 * A toggle button that draws one image chosen by its checked and hover state. The click delegate
 * installed by every constructor flips Checked and then reports the new value through
 * OnCheckedChanged. Hover comes from the InHover flag that CtrlBase.OnMouseMove maintains.
 * Painting replaces the base routine, so no background fill or child painting happens.
 */
using System.Drawing;

namespace UVUControl
{
    public class CtrlButtonChecked : CtrlBase
    {
        public delegate void DelegateOnCheckedChanged(bool check_value);
        public DelegateOnCheckedChanged OnCheckedChanged;

        public class ImagePair
        {
            public Image Checked;
            public Image Unchecked;

            /// <summary>
            /// Returns a new pair each time, with both images null, so nothing is drawn for either
            /// state.
            /// </summary>
            public static ImagePair Null
            {
                get
                {
                    var val = new ImagePair();
                    val.Checked = null;
                    val.Unchecked = null;
                    return val;
                }
            }
        }

        ImagePair m_ipMain; ImagePair m_ipHover;

        internal void DefaultClick(CtrlBase ctrl, Rectangle client, Point pt)
        {
            this.Checked = !this.Checked;

            // The callback runs after the flip, so it receives the new state.
            if (this.OnCheckedChanged != null)
                this.OnCheckedChanged(this.Checked);
        }

        public bool Checked { get; set; }

        public CtrlButtonChecked(Point pt, Size sz, CtrlAnchor ach)
            : base(pt, sz, ach, null)
        {
            this.BackClr = Color.FromArgb(160, Color.White);
            m_ipMain = ImagePair.Null;
            m_ipHover = ImagePair.Null;
            m_CallOnClick = new DelegateOnClick(this.DefaultClick);
        }

        public CtrlButtonChecked(Point pt, Size sz, CtrlAnchor ach, ImagePair main)
            : base(pt, sz, ach, null)
        {
            this.BackClr = Color.FromArgb(160, Color.White);
            m_ipMain = main;
            // Without a separate hover pair, the main images are also used while the mouse is over
            // the button.
            m_ipHover = main;
            m_CallOnClick = new DelegateOnClick(this.DefaultClick);
        }

        public CtrlButtonChecked(Point pt, Size sz, CtrlAnchor ach, ImagePair main, ImagePair hover)
            : base(pt, sz, ach, null)
        {
            this.BackClr = Color.FromArgb(160, Color.White);
            m_ipMain = main;
            m_ipHover = hover;
            m_CallOnClick = new DelegateOnClick(this.DefaultClick);
        }

        public override void OnPaint(Graphics g, Rectangle client)
        {
            if (this.Visible == false)
                return;
            var rc = getRect(client);

            Image curimg = null;
            if (this.Checked)
            {
                // Hover selects which pair to use; Checked selects which image of that pair.
                curimg = (!this.InHover) ? m_ipMain.Checked : m_ipHover.Checked;
            }
            else
            {
                curimg = (!this.InHover) ? m_ipMain.Unchecked : m_ipHover.Unchecked;
            }

            // A null image leaves the area untouched.
            if (curimg != null)
                g.DrawImage(curimg, rc);
        }
    }
}

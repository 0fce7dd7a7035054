/*
 * Keeps a borderless form holding a mixer control docked beside a host control, following the
 * host's position, size and visibility. The constructor subscribes to the host's events, and
 * closing the form removes those handlers again. When the form's visibility changes it is
 * reparented, either under the host's top-level window or under the desktop, then repositioned.
 * Every move goes through changeLocation, which puts the form just right of the host with its
 * bottom level with the host's bottom.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mixer;

namespace PlayerGUI
{
    public partial class MixerEditForm : Form
    {
        private Control m_parentControl;

        public MixerEditForm(MyMixer _mixer, Control _parentControl)
        {
            // The host is known before the layout, whose first resize already docks the form to it.
            m_parentControl = _parentControl;
            InitializeComponent();
            this.ucMixer1.Mixer = _mixer;

            // These subscriptions tie the host to this form until FormClosed removes them.
            m_parentControl.LocationChanged += _parentControl_PositionOrSizeChanged;
            m_parentControl.SizeChanged += _parentControl_PositionOrSizeChanged;
            m_parentControl.VisibleChanged += _parentControl_VisibleChanged;
        }

        private void ucMixer1_SizeChanged(object sender, EventArgs e)
        {
            // The mixer is AutoSize, so the form follows its size; relocating afterwards matters
            // because the vertical offset depends on the mixer's height.
            this.Size = this.ucMixer1.Size;
            changeLocation();
            this.ucMixer1.Invalidate();
        }

        private void _parentControl_PositionOrSizeChanged(object sender, EventArgs e)
        {
            changeLocation();
        }

        private void _parentControl_VisibleChanged(object sender, EventArgs e)
        {
            this.Visible = m_parentControl.Visible;
        }

        private void MixerEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_parentControl.LocationChanged -= _parentControl_PositionOrSizeChanged;
            m_parentControl.SizeChanged -= _parentControl_PositionOrSizeChanged;
            m_parentControl.VisibleChanged -= _parentControl_VisibleChanged;
        }

        private void MixerEditForm_VisibleChanged(object sender, EventArgs e)
        {
            // GA_ROOT returns the top-level window containing the host; a result of 0 or the host
            // itself means there is no separate root to attach to.
            int _parentHandle = Win32.GetAncestor((int)m_parentControl.Handle, (uint)Win32.GetAncestor_Flags.GA_ROOT);

            if ((_parentHandle != 0) && (_parentHandle != (int)m_parentControl.Handle))
            {
                Win32.SetParent((int)this.Handle, _parentHandle);
            }
            else
            {
                Win32.SetParent((int)this.Handle, 0); //set root window as new parent
            }

            changeLocation();
        }

        private void changeLocation()
        {
            int _parentHandle = Win32.GetAncestor((int)m_parentControl.Handle, (uint)Win32.GetAncestor_Flags.GA_ROOT);

            if ((_parentHandle != 0) && (_parentHandle != (int)m_parentControl.Handle))
            {
                Win32.myRECT _parentFormRect = new Win32.myRECT();
                Win32.GetWindowRect(_parentHandle, ref _parentFormRect);

                // The root window's offsets are clamped: with Left = 100, X is the host's right
                // edge minus 101; with Left = -8, max(-7, 0) is 0, so X is the host's right edge.
                this.Location = new Point(m_parentControl.Location.X + m_parentControl.Size.Width - Math.Max(_parentFormRect.Left + 1, 0),
                    m_parentControl.Location.Y + m_parentControl.Size.Height - this.ucMixer1.Height - Math.Max(_parentFormRect.Top, -4));
            }
            else
            {
                this.Location = new Point(m_parentControl.Location.X + m_parentControl.Size.Width,
                m_parentControl.Location.Y + m_parentControl.Size.Height - this.ucMixer1.Height);
            }
        }
    }
}

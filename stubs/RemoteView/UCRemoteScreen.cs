// Stand-in for RemoteView.UCRemoteScreen, the control that shows an operator's screen streamed by
// the screen-video decoder. There is no decoder here: the control keeps the connection it is given,
// shows the connecting text and reports no screen (0 x 0) until frames come, which they never do.
using System.Drawing;
using System.Windows.Forms;

namespace RemoteView
{
    public class UCRemoteScreen : UserControl
    {
        public delegate void SizeChangedDelegate(Size _size);

        public event SizeChangedDelegate OnScreenSizeChanged;

        private string m_Address;
        private Size m_Screen = Size.Empty;
        private double m_ScreenScale = 1.0;

        public UCRemoteScreen()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public string CacheInfoString { get; set; }

        public string ConnectingString { get; set; }

        /// <summary>Fit the screen into the control instead of drawing it at ScreenScale.</summary>
        public bool Inscribe { get; set; }

        public double ScreenScale
        {
            get { return m_ScreenScale; }
            set { m_ScreenScale = value; UpdateScreen(); }
        }

        public int ScreenWidth
        {
            get { return (int)(m_Screen.Width * m_ScreenScale); }
        }

        public int ScreenHeight
        {
            get { return (int)(m_Screen.Height * m_ScreenScale); }
        }

        public void Connect(string _address, int _port, int _fps, short _optimization)
        {
            m_Address = _address + ":" + _port;
            m_Screen = Size.Empty;
            if (OnScreenSizeChanged != null)
                OnScreenSizeChanged(new Size(ScreenWidth, ScreenHeight));
            Invalidate();
        }

        public void Release()
        {
            m_Address = null;
            Invalidate();
        }

        public void UpdateScreen()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Address != null)
                e.Graphics.DrawString(ConnectingString + " " + m_Address, Font, Brushes.White, 4, 4);
        }
    }
}

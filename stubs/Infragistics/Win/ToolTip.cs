// Stand-in for Infragistics.Win.ToolTip: a tool tip shown on demand beside a control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class ToolTip : IDisposable
    {
        readonly Control m_Control;
        readonly System.Windows.Forms.ToolTip m_Tip = new System.Windows.Forms.ToolTip();

        public ToolTip(Control control) { m_Control = control; }
        public string ToolTipText { get; set; }
        public bool Disposed { get; private set; }

        public void Show(Point screenPoint) { Show(screenPoint, true); }
        public void Show(Point screenPoint, bool autoHide)
        {
            if (m_Control == null || m_Control.IsDisposed) return;
            Point p = m_Control.PointToClient(screenPoint);
            if (autoHide) m_Tip.Show(ToolTipText ?? string.Empty, m_Control, p, 5000);
            else m_Tip.Show(ToolTipText ?? string.Empty, m_Control, p);
        }
        public void Hide() { if (m_Control != null && !m_Control.IsDisposed) m_Tip.Hide(m_Control); }
        public void Dispose() { m_Tip.Dispose(); Disposed = true; }
    }
}

// Stand-in for Infragistics.Win.ToolTip: a tool tip shown on demand beside a control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Shows the text in a Windows Forms tool tip at the screen point, mapping the image to its
    /// icon and BalloonTip to a balloon.
    /// </summary>
    public class ToolTip : IDisposable
    {
        readonly Control m_Control;
        readonly System.Windows.Forms.ToolTip m_Tip = new System.Windows.Forms.ToolTip();

        public ToolTip(Control control) { m_Control = control; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        public int AutoPopDelay { get; set; } = 5000;
        public bool Disposed { get; private set; }

        public void Show(Point screenPoint) { Show(screenPoint, true); }
        public void Show(Point screenPoint, bool autoHide)
        {
            if (m_Control == null || m_Control.IsDisposed) return;
            Point p = m_Control.PointToClient(screenPoint);
            m_Tip.ToolTipTitle = ToolTipTitle ?? string.Empty;
            m_Tip.ToolTipIcon = ToolTipImage == ToolTipImage.Info ? ToolTipIcon.Info : ToolTipImage == ToolTipImage.Warning ? ToolTipIcon.Warning : ToolTipImage == ToolTipImage.Error ? ToolTipIcon.Error : ToolTipIcon.None;
            m_Tip.IsBalloon = DisplayStyle == ToolTipDisplayStyle.BalloonTip;
            if (autoHide) m_Tip.Show(ToolTipText ?? string.Empty, m_Control, p, AutoPopDelay);
            else m_Tip.Show(ToolTipText ?? string.Empty, m_Control, p);
        }
        public void Hide() { if (m_Control != null && !m_Control.IsDisposed) m_Tip.Hide(m_Control); }
        public void Dispose() { m_Tip.Dispose(); Disposed = true; }
    }
}

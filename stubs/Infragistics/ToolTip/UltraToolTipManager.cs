// Stand-in for Infragistics.Win.UltraWinToolTip (UltraToolTipManager, UltraToolTipInfo): the tool tips of
// controls, shown with the Windows Forms ToolTip (title, icon and text).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>
    /// Keeps one UltraToolTipInfo per control and copies only its text (nothing when Enabled is
    /// False) into one Windows Forms ToolTip whenever the info changes, so hover tips show no title
    /// or image, unlike Infragistics; ShowToolTip alone also copies the title, icon and balloon
    /// style before showing at a screen point.
    /// </summary>
    public class UltraToolTipInfo
    {
        string m_Text, m_Title; ToolTipImage m_Image; DefaultableBoolean m_Enabled;
        internal event EventHandler Changed;

        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            m_Text = toolTipText; m_Image = toolTipImage; m_Title = toolTipTitle; m_Enabled = enabled;
        }
        public string ToolTipText { get { return m_Text; } set { m_Text = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string ToolTipTitle { get { return m_Title; } set { m_Title = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public ToolTipImage ToolTipImage { get { return m_Image; } set { m_Image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DefaultableBoolean Enabled { get { return m_Enabled; } set { m_Enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Only stored; the tip never reads it, unlike Infragistics, where it sets the tip's look.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class UltraToolTipManager : Component
    {
        readonly Dictionary<Control, UltraToolTipInfo> m_Infos = new Dictionary<Control, UltraToolTipInfo>();
        readonly System.Windows.Forms.ToolTip m_Tip = new System.Windows.Forms.ToolTip();
        Control m_Shown;

        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) : this() { container?.Add(this); }

        public ContainerControl ContainingControl { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        public int AutoPopDelay { get { return m_Tip.AutoPopDelay; } set { m_Tip.AutoPopDelay = value; } }
        public Appearance Appearance { get; set; } = new Appearance();

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            m_Infos[control] = info;
            info.Changed += (s, e) => Apply(control, info);
            Apply(control, info);
        }

        /// <summary>The control's tool tip info, made when it has none.</summary>
        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!m_Infos.TryGetValue(control, out info)) SetUltraToolTip(control, info = new UltraToolTipInfo());
            return info;
        }

        void Apply(Control control, UltraToolTipInfo info)
        {
            m_Tip.SetToolTip(control, info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText);
        }

        public void ShowToolTip(Control control, Point screenPoint) { ShowToolTip(control, true, screenPoint); }

        /// <summary>Shows the control's tip at a point of the screen, whether or not it is enabled for hovering.</summary>
        public void ShowToolTip(Control control, bool autoHide, Point screenPoint)
        {
            UltraToolTipInfo info = GetUltraToolTip(control);
            HideToolTip();
            m_Tip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
            m_Tip.ToolTipIcon = info.ToolTipImage == ToolTipImage.Info ? ToolTipIcon.Info : info.ToolTipImage == ToolTipImage.Warning ? ToolTipIcon.Warning
                : info.ToolTipImage == ToolTipImage.Error ? ToolTipIcon.Error : ToolTipIcon.None;
            m_Tip.IsBalloon = DisplayStyle == ToolTipDisplayStyle.BalloonTip;
            Point p = control.PointToClient(screenPoint);
            if (autoHide) m_Tip.Show(info.ToolTipText ?? string.Empty, control, p, m_Tip.AutoPopDelay);
            else m_Tip.Show(info.ToolTipText ?? string.Empty, control, p);
            m_Shown = control;
        }

        public void HideToolTip()
        {
            if (m_Shown != null && !m_Shown.IsDisposed) m_Tip.Hide(m_Shown);
            m_Shown = null;
        }

        protected override void Dispose(bool disposing) { if (disposing) m_Tip.Dispose(); base.Dispose(disposing); }
    }
}

// Stand-in for the Infragistics.Win.Misc controls: UltraButton on Button, UltraLabel on Label, UltraGroupBox on
// GroupBox, UltraPanel on Panel, UltraSplitter on Splitter, UltraDropDownButton on Button with a popup menu.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularSolid, Rounded4, HeaderSolid, RectangularInset }
    public enum CollapseUIType { Default, None, ShowButton }
    public enum SplitButtonDisplayStyle { Default, DropDownButtonOnly, SplitButton }

    public class UltraButton : Button
    {
        Appearance m_Appearance;
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        /// <summary>
        /// HotTrackAppearance, PressedAppearance and UseHotTracking are only stored in this stub
        /// and never applied to the button. Infragistics switches to these appearances while the
        /// mouse is over the button or the button is pressed.
        /// </summary>
        public Appearance HotTrackAppearance { get { return m_HotTrackAppearance ?? (m_HotTrackAppearance = new Appearance()); } set { m_HotTrackAppearance = value; } }
        public Appearance PressedAppearance { get { return m_PressedAppearance ?? (m_PressedAppearance = new Appearance()); } set { m_PressedAppearance = value; } }
        Appearance m_HotTrackAppearance, m_PressedAppearance;
        public bool ShowFocusRect { get; set; }

        /// <summary>Flat styles show as a flat button, the borderless ones without a border.</summary>
        public UIElementButtonStyle ButtonStyle
        {
            get { return m_ButtonStyle; }
            set
            {
                m_ButtonStyle = value;
                bool borderless = value == UIElementButtonStyle.FlatBorderless || value == UIElementButtonStyle.Borderless;
                FlatStyle = borderless || value == UIElementButtonStyle.Flat ? FlatStyle.Flat : FlatStyle.Standard;
                FlatAppearance.BorderSize = borderless ? 0 : 1;
            }
        }
        UIElementButtonStyle m_ButtonStyle;
        public bool ShowOutline { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Size ImageSize { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
    }

    /// <summary>A button that shows a popup menu of a toolbars manager when pressed.</summary>
    public class UltraDropDownButton : UltraButton
    {
        public SplitButtonDisplayStyle Style { get; set; }
        public string PopupItemKey { get; set; }
        public object PopupItemProvider { get; set; }
        public DefaultableBoolean RightAlignPopup { get; set; }

        public object PopupItem
        {
            get { return PopupItemProvider is UltraToolbarsManager m && PopupItemKey != null && m.Tools.Exists(PopupItemKey) ? m.Tools[PopupItemKey] : null; }
            set
            {
                var tool = value as ToolBase;
                PopupItemKey = tool != null ? tool.Key : null;
                if (tool != null && tool.ToolbarsManager != null) PopupItemProvider = tool.ToolbarsManager;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            (PopupItem as PopupMenuTool)?.ShowPopup();
        }

        /// <summary>Draws the drop-down arrow at the right, as the real button does.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - 13, y = Height / 2 - 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }

    public class UltraLabel : Label
    {
        Appearance m_Appearance;
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public Appearance HotTrackAppearance { get; set; }
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public UIElementBorderStyle BorderStyleOuter
        {
            get { return m_BorderStyleOuter; }
            set { m_BorderStyleOuter = value; BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? BorderStyle.None : BorderStyle.FixedSingle; }
        }
        UIElementBorderStyle m_BorderStyleOuter;
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        /// <summary>
        /// WrapText is only stored, so setting it to false does not keep the text on one line as it
        /// does in Infragistics.
        /// </summary>
        public bool WrapText { get; set; } = true;
        /// <summary>Space round the text: Width left and right, Height above and below.</summary>
        public new Size Padding { get { return new Size(base.Padding.Left, base.Padding.Top); } set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); } }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
    }

    /// <summary>The element of a label drawn inside another control's element tree.</summary>
    public class UltraLabelControlUIElement : UIElement
    {
        public UltraLabelControlUIElement(UltraLabel label) : base(null, label) { }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// The group box's BorderStyle is only stored, and the plain GroupBox frame is always
        /// drawn; Infragistics draws the chosen border style.
        /// </summary>
        public GroupBoxBorderStyle BorderStyle { get; set; }
        public bool SupportThemes { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
    }

    /// <summary>A panel whose children sit in its ClientArea.</summary>
    public class UltraPanel : Panel
    {
        public UltraPanel() { ClientArea = new Panel { Dock = DockStyle.Fill }; Controls.Add(ClientArea); }
        public Panel ClientArea { get; private set; }
    }

    /// <summary>A splitter that can collapse the control it sizes.</summary>
    public class UltraSplitter : Splitter
    {
        bool m_Collapsed;
        Control m_Target;
        int m_Extent;

        public new UIElementBorderStyle BorderStyle { get; set; }
        public CollapseUIType CollapseUIType { get; set; }
        public int RestoreExtent { get; set; }
        public event EventHandler CollapsedChanged;

        /// <summary>Hides the control it sizes (the one docked before it on the same side), and shows it again.</summary>
        public bool Collapsed
        {
            get { return m_Collapsed; }
            set
            {
                if (m_Collapsed == value) return;
                m_Collapsed = value;
                if (value)
                {
                    m_Target = FindTarget();
                    if (m_Target != null) { m_Extent = Vertical ? m_Target.Width : m_Target.Height; m_Target.Visible = false; }
                }
                else if (m_Target != null)
                {
                    int extent = RestoreExtent > 0 ? RestoreExtent : m_Extent;
                    if (Vertical) m_Target.Width = extent; else m_Target.Height = extent;
                    m_Target.Visible = true;
                }
                CollapsedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        bool Vertical { get { return Dock == DockStyle.Left || Dock == DockStyle.Right; } }

        Control FindTarget()
        {
            if (Parent == null) return null;
            int index = Parent.Controls.GetChildIndex(this);
            for (int i = index + 1; i < Parent.Controls.Count; i++)
                if (Parent.Controls[i].Dock == Dock) return Parent.Controls[i];
            return null;
        }
    }

    /// <summary>Lays out the controls of its container; the container's own layout does the work here.</summary>
    public class UltraGridBagLayoutManager : Component, ISupportInitialize
    {
        public UltraGridBagLayoutManager() { }
        public UltraGridBagLayoutManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

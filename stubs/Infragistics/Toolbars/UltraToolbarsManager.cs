// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbarsManager / UltraToolbar / UltraToolbarsDockArea:
// the toolbars are built as Windows Forms menu and tool strips in the dock areas of the form, popup menus as
// context menu strips; clicks raise ToolClick with the tool.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Each toolbar becomes a Windows Forms tool strip, or a menu strip for the main menu bar, in
    /// the dock area whose DockedPosition matches its own. Every change to the tools, the toolbars,
    /// HideToolbars or a dock area throws away all strips and builds them again through
    /// OnToolsChanged; BeginInit holds this off until EndInit. Once DockWithinContainer is set, a
    /// message filter turns key presses inside that control into clicks on the tool whose shortcut
    /// they match.
    /// </summary>
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, Office2010 }
    [Flags] public enum RuntimeCustomizationOptions { None = 0, AllowAltClickToolDragging = 1, AllowCustomizeDialog = 2, AllowImageEditing = 4, AllowToolbarCustomizing = 8, All = 15 }

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
    }

    public class UltraToolbar : Shared.KeyedSubObjectBase
    {
        bool m_Visible = true;

        public UltraToolbar(string key) { Key = key; Tools = new ToolsCollection(this); }

        internal UltraToolbarsManager Manager;
        internal ToolStrip Strip;
        public ToolsCollection Tools { get; private set; }
        public ToolsCollection NonInheritedTools { get { return Tools; } }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool ShowInToolbarList { get; set; } = true;
        public bool Visible { get { return m_Visible; } set { m_Visible = value; if (Strip != null) { Strip.Visible = value; (Strip.Parent as UltraToolbarsDockArea)?.FitToStrips(); } } }
    }

    public class ToolbarsCollection : Collection<UltraToolbar>
    {
        readonly UltraToolbarsManager m_Manager;
        internal ToolbarsCollection(UltraToolbarsManager manager) { m_Manager = manager; }
        public UltraToolbar this[string key] { get { return this.First(t => t.Key == key); } }
        public void AddRange(UltraToolbar[] toolbars) { foreach (UltraToolbar t in toolbars) Add(t); }
        protected override void InsertItem(int index, UltraToolbar item) { item.Manager = m_Manager; base.InsertItem(index, item); m_Manager.OnToolsChanged(); }
        protected override void RemoveItem(int index) { this[index].Manager = null; base.RemoveItem(index); m_Manager.OnToolsChanged(); }
    }

    public class MiniToolbar
    {
        public MiniToolbar(UltraToolbarsManager manager) { NonInheritedTools = new ToolsCollection(manager); }
        public ToolsCollection NonInheritedTools { get; private set; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize, IMessageFilter
    {
        readonly List<UltraToolbarsDockArea> m_DockAreas = new List<UltraToolbarsDockArea>();
        bool m_Initializing, m_HideToolbars;
        Control m_Container;

        public UltraToolbarsManager() { Tools = new ToolsCollection(this); Toolbars = new ToolbarsCollection(this); MiniToolbar = new MiniToolbar(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public ToolsCollection Tools { get; private set; }
        public ToolbarsCollection Toolbars { get; private set; }
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public MiniToolbar MiniToolbar { get; private set; }
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public int DesignerFlags { get; set; }
        /// <summary>The control whose keys the tools' shortcuts answer to.</summary>
        public Control DockWithinContainer
        {
            get { return m_Container; }
            set { if (m_Container == null && value != null) Application.AddMessageFilter(this); m_Container = value; }
        }
        public Type DockWithinContainerBaseType { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool HideToolbars { get { return m_HideToolbars; } set { m_HideToolbars = value; OnToolsChanged(); } }
        /// <summary>
        /// Style, ImageTransparentColor, ShowMenuShadows and ShowShortcutsInToolTips are only
        /// stored and change nothing drawn, unlike Infragistics, where they set the look of
        /// toolbars and menus.
        /// </summary>
        public Color ImageTransparentColor { get; set; }
        /// <summary>
        /// Only stored: no customizing is offered at run time, whatever these options or
        /// ToolbarSettings say, unlike Infragistics, where they allow dragging tools and a
        /// customize dialog.
        /// </summary>
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public DefaultableBoolean ShowMenuShadows { get; set; }
        public bool ShowShortcutsInToolTips { get; set; }
        public ToolbarStyle Style { get; set; }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolEventHandler AfterToolActivate;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        /// <summary>Raised before the list of toolbars would drop down; there is no such list here.</summary>
        public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;

        public void BeginInit() { m_Initializing = true; }
        public void EndInit() { m_Initializing = false; OnToolsChanged(); }

        /// <summary>Shows the popup menu tool of the key at the mouse pointer.</summary>
        public void ShowPopup(string key) { ((PopupMenuTool)Tools[key]).ShowPopup(); }

        internal void OnToolClick(ToolBase tool) { ToolClick?.Invoke(this, new ToolClickEventArgs(tool)); }
        internal void OnToolValueChanged(ToolBase tool) { ToolValueChanged?.Invoke(this, new ToolEventArgs(tool)); }
        internal void OnBeforeToolDropdown(ToolBase tool)
        {
            // AfterToolActivate is raised only here, just before a drop down, unlike Infragistics,
            // where it follows any tool becoming active.
            AfterToolActivate?.Invoke(this, new ToolEventArgs(tool));
            BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(tool));
        }

        /// <summary>A key pressed inside the container clicks the enabled, visible tool that has it as shortcut.</summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || m_Container == null || m_Container.IsDisposed) return false;
            Control target = Control.FromChildHandle(m.HWnd);
            if (target == null || (target != m_Container && !m_Container.Contains(target))) return false;
            Keys key = ((Keys)(int)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
            ToolBase tool = Tools.FirstOrDefault(t => t.SharedProps.Shortcut != Shortcut.None && (Keys)t.SharedProps.Shortcut == key && t.SharedProps.Enabled && t.SharedProps.Visible);
            if (tool == null) return false;
            tool.OnItemClick();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }

        internal void AddDockArea(UltraToolbarsDockArea area) { if (!m_DockAreas.Contains(area)) m_DockAreas.Add(area); OnToolsChanged(); }

        /// <summary>Builds the tool strips of the toolbars again in their dock areas.</summary>
        internal void OnToolsChanged()
        {
            if (m_Initializing) return;
            foreach (UltraToolbarsDockArea area in m_DockAreas)
            {
                if (area.IsDisposed) continue;
                area.SuspendLayout();
                foreach (Control c in area.Controls.Cast<Control>().ToList()) c.Dispose();
                // A toolbar docked Floating is built only into a dock area set to Floating, which
                // docks at the top, never into a floating window as in Infragistics.
                var toolbars = m_HideToolbars ? new List<UltraToolbar>() : Toolbars.Where(t => t.DockedPosition == area.DockedPosition)
                    .OrderByDescending(t => t.DockedRow).ThenByDescending(t => t.DockedColumn).ToList();
                bool vertical = area.DockedPosition == DockedPosition.Left || area.DockedPosition == DockedPosition.Right;
                foreach (UltraToolbar toolbar in toolbars)
                {
                    ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                    strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    strip.Visible = toolbar.Visible;
                    if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    foreach (ToolBase tool in toolbar.Tools)
                    {
                        if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        strip.Items.Add(tool.CreateItem(toolbar.IsMainMenuBar));
                    }
                    toolbar.Strip = strip;
                    strip.Tag = toolbar;
                    area.Controls.Add(strip);
                }
                area.ResumeLayout();
                area.FitToStrips();
            }
        }
    }

    /// <summary>The area at one side of the form that holds the toolbars docked there.</summary>
    public class UltraToolbarsDockArea : Control
    {
        UltraToolbarsManager m_Manager;
        DockedPosition m_DockedPosition;

        public UltraToolbarsDockArea() { Dock = DockStyle.Top; Height = 0; }

        public DockedPosition DockedPosition
        {
            get { return m_DockedPosition; }
            set
            {
                m_DockedPosition = value;
                Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
                m_Manager?.OnToolsChanged();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return m_Manager; }
            set { m_Manager = value; value?.AddDockArea(this); }
        }

        /// <summary>Takes the size of the visible strips it holds; with none it takes no room (a window of no size
        /// is not kept under Mono's X11 driver, which gives it a pixel over its neighbours).</summary>
        internal void FitToStrips()
        {
            var strips = Controls.OfType<ToolStrip>().Where(s => ((UltraToolbar)s.Tag).Visible).ToList();
            Visible = strips.Count > 0;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = strips.Sum(s => s.PreferredSize.Width);
            else Height = strips.Sum(s => s.PreferredSize.Height);
        }
    }
}

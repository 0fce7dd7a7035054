// Stand-in for Infragistics.Win.UltraWinDock (UltraDockManager, dock area and control panes, the docking
// windows the designer adds): each dock area's docking area is docked to its side of the host with the
// area's size; its panes' windows are split inside it; closing a pane hides its control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }
    public enum ChildPaneStyle { Default, HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
    public enum DockAreaLayoutStyle { Default, FillContainer }
    public enum PaneDoubleClickAction { Default, None, ToggleDockedState, ToggleMaximize }
    public enum WindowStyle { Default, Office2003, Office2007, VisualStudio2005, VisualStudio2008, Windows }
    public enum PropertyIds { Visible, Closed, Text, Control, Size, Pinned }

    public class DockablePaneSettings
    {
        public DefaultableBoolean AllowDockAsTab { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowMaximize { get; set; }
        public DefaultableBoolean AllowResize { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
        public PaneDoubleClickAction DoubleClickAction { get; set; }
        public Appearance CaptionAppearance { get; set; }
    }

    public abstract class DockablePaneBase
    {
        protected DockablePaneBase() { }
        protected DockablePaneBase(Guid id) { Id = id; }

        internal UltraDockManager Manager;
        internal Guid Id { get; private set; }
        public string Key { get; set; }
        public string Text { get; set; }
        public Size Size { get; set; }
        public Size MinimumSize { get; set; }
        public DockablePaneSettings Settings { get; } = new DockablePaneSettings();
        public virtual bool Closed { get; set; }
        public void Show() { Closed = false; }
        public void Close() { Closed = true; }
    }

    public class DockableControlPane : DockablePaneBase
    {
        bool m_Closed;

        public DockableControlPane() { }
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { }

        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        public bool IsVisible { get { return !m_Closed; } }

        /// <summary>A closed pane hides its control (and its docking window).</summary>
        public override bool Closed
        {
            get { return m_Closed; }
            set
            {
                if (m_Closed == value) return;
                m_Closed = value;
                Manager?.ShowPane(this);
                Manager?.OnPropertyChanged(this, PropertyIds.Closed);
            }
        }
    }

    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location, Guid id) : base(id) { DockedLocation = location; }

        public DockedLocation DockedLocation { get; set; }
        public Guid DockedBefore { get; set; }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public Size UnfilledSize { get; set; }
        public List<DockablePaneBase> Panes { get; } = new List<DockablePaneBase>();
    }

    public class ControlPanesCollection : KeyedCollection<string, DockableControlPane>
    {
        protected override string GetKeyForItem(DockableControlPane item) { return item.Key ?? item.Id.ToString(); }
        public bool Exists(string key) { return Contains(key); }
    }

    public class DockAreasCollection : Collection<DockAreaPane>
    {
        public DockAreaPane this[string key] { get { return this.First(a => a.Key == key); } }
        public void AddRange(DockAreaPane[] areas) { foreach (DockAreaPane a in areas) Add(a); }
    }

    public class PaneButtonEventArgs : EventArgs
    {
    }

    public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);

    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager() { }
        public UltraDockManager(IContainer container) { container?.Add(this); }

        public DockAreasCollection DockAreas { get; } = new DockAreasCollection();
        public ControlPanesCollection ControlPanes { get; } = new ControlPanesCollection();
        public DockablePaneSettings DefaultPaneSettings { get; } = new DockablePaneSettings();
        public ContainerControl HostControl { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool AnimationEnabled { get; set; }
        /// <summary>
        /// The button flags, ShowMenuButton, WindowStyle and the pane settings are kept but never
        /// used, because this stub draws no pane captions, unlike Infragistics, which puts a
        /// caption with these buttons over each docked pane.
        /// </summary>
        public bool ShowCloseButton { get; set; }
        public bool ShowDisabledButtons { get; set; }
        public bool ShowMaximizeButton { get; set; }
        public bool ShowMinimizeButton { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public WindowStyle WindowStyle { get; set; }
        /// <summary>
        /// AfterPaneButtonClick is never raised in this stub, since no pane buttons exist, while
        /// Infragistics raises it when a caption button such as close or pin is clicked.
        /// </summary>
        public event PaneButtonEventHandler AfterPaneButtonClick;
        internal readonly List<WindowDockingArea> DockingAreas = new List<WindowDockingArea>();
        public event PropertyChangedEventHandler PropertyChanged;

        public void BeginInit() { }

        /// <summary>Lays the docking areas out as the dock areas say.</summary>
        public void EndInit()
        {
            ControlPanes.Clear();
            // A docking area that holds none of the panes stays out of sight.
            foreach (WindowDockingArea unused in DockingAreas) unused.Visible = false;
            DockAreaPane last = DockAreas.LastOrDefault();
            foreach (DockAreaPane area in DockAreas)
            {
                area.Manager = this;
                var panes = area.Panes.OfType<DockableControlPane>().ToList();
                foreach (DockableControlPane pane in panes) { pane.Manager = this; ControlPanes.Add(pane); }
                WindowDockingArea docking = panes.Select(p => Ancestor<WindowDockingArea>(p.Control)).FirstOrDefault(d => d != null);
                if (docking == null) continue;
                docking.Visible = true;
                docking.Area = area;
                // A Floating area falls to the last branch here and is docked to the left, whereas
                // Infragistics shows a floating pane in a window of its own.
                docking.Dock = LayoutStyle == DockAreaLayoutStyle.FillContainer && area == last ? DockStyle.Fill
                    : area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top
                    : area.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Left;
                if (!area.Size.IsEmpty) docking.Size = area.Size;
                // Each pane has a window of its own in the area, its control sized to the window; the windows
                // follow the panes' order.
                var windows = new List<DockableWindow>();
                foreach (DockableControlPane pane in panes.Where(p => p.Control != null))
                {
                    DockableWindow window = Ancestor<DockableWindow>(pane.Control);
                    if (window == null || windows.Contains(window))
                    {
                        window = new DockableWindow { Owner = this };
                        docking.Controls.Add(window);
                        window.Controls.Add(pane.Control);
                    }
                    windows.Add(window);
                    pane.Control.Dock = DockStyle.Fill;
                }
                for (int i = 0; i < windows.Count; i++)
                {
                    // Any style but VerticalSplit stacks the windows top to bottom here, so
                    // TabGroup and SlidingGroup panes are split rather than shown as tabs or
                    // groups as in Infragistics.
                    windows[i].Dock = i == windows.Count - 1 ? DockStyle.Fill : area.ChildPaneStyle == ChildPaneStyle.VerticalSplit ? DockStyle.Left : DockStyle.Top;
                    docking.Controls.SetChildIndex(windows[i], windows.Count - 1 - i);
                }
                foreach (DockableControlPane pane in panes) ShowPane(pane);
            }
        }

        static T Ancestor<T>(Control c) where T : Control
        {
            for (; c != null; c = c.Parent) if (c is T t) return t;
            return null;
        }

        internal void ShowPane(DockableControlPane pane)
        {
            if (pane.Control == null) return;
            pane.Control.Visible = !pane.Closed;
            DockableWindow window = Ancestor<DockableWindow>(pane.Control);
            if (window != null) window.Visible = window.Controls.Cast<Control>().Any(c => ControlPanes.All(p => p.Control != c || !p.Closed));
            // The docking area gives its room back when all its panes are closed.
            WindowDockingArea area = Ancestor<WindowDockingArea>(pane.Control);
            if (area != null) area.Visible = ControlPanes.Any(p => !p.Closed && Ancestor<WindowDockingArea>(p.Control) == area);
        }

        /// <summary>Tells of a pane's change; its visibility change is the innermost trigger.</summary>
        internal void OnPropertyChanged(DockablePaneBase pane, PropertyIds id)
        {
            var visible = new PropChangeInfo(PropertyIds.Visible, null);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(new PropChangeInfo(id, visible)));
        }
    }

    /// <summary>The area at a side of the host that holds the docking windows of a dock area. Split panes share
    /// its room in the proportion of their sizes; the last shown one takes what is left.</summary>
    public class WindowDockingArea : Panel
    {
        UltraDockManager m_Owner;
        public UltraDockManager Owner { get { return m_Owner; } set { m_Owner = value; value?.DockingAreas.Add(this); } }
        internal DockAreaPane Area;

        /// <summary>
        /// No splitter is placed between the windows or between the area and the host, so docked
        /// panes cannot be resized by dragging here, as they can in Infragistics.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            var windows = Controls.OfType<DockableWindow>().Where(w => w.Visible).Reverse().ToList();
            if (Area != null && windows.Count > 1)
            {
                bool vertical = Area.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
                Func<DockableWindow, int> share = w =>
                {
                    DockableControlPane pane = w.Pane;
                    int size = pane == null ? 0 : vertical ? pane.Size.Width : pane.Size.Height;
                    return Math.Max(size, 1);
                };
                int total = windows.Sum(share), room = vertical ? ClientSize.Width : ClientSize.Height;
                for (int i = 0; i < windows.Count; i++)
                {
                    windows[i].Dock = i == windows.Count - 1 ? DockStyle.Fill : vertical ? DockStyle.Left : DockStyle.Top;
                    int size = room * share(windows[i]) / total;
                    if (i < windows.Count - 1)
                    {
                        if (vertical) windows[i].Width = size; else windows[i].Height = size;
                    }
                }
            }
            base.OnLayout(levent);
        }
    }

    /// <summary>The window that holds one pane's control.</summary>
    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
        public DockableControlPane Pane { get { return Owner?.ControlPanes.FirstOrDefault(p => p.Control != null && p.Control.Parent == this); } }
    }

    /// <summary>The strip at a side of the host where unpinned panes show as tabs; panes are not unpinned here.</summary>
    public class UnpinnedTabArea : Control
    {
        public UnpinnedTabArea() { Visible = false; }
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The flyout of an unpinned pane; panes are not unpinned here.</summary>
    public class AutoHideControl : Control
    {
        public AutoHideControl() { Visible = false; }
        public UltraDockManager Owner { get; set; }
    }
}

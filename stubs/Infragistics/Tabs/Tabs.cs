// Stand-in for Infragistics.Win.UltraWinTabControl (UltraTabControl, UltraTabStripControl, UltraTab, the tab
// pages) and Infragistics.Win.UltraWinTabs: both controls on the Windows Forms TabControl, one TabPage per
// visible tab; the shared controls page moves into the selected page.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }
    public enum TabLayoutStyle { Default, SingleRowAutoSize, SingleRowCompressed, SingleRowFixed, SingleRowSizeToFit, MultiRowAutoSize, MultiRowFixed, MultiRowSizeToFit }
    public enum TabCloseButtonVisibility { Default, Always, Never, WhenSelected, WhenSelectedOrHotTracked }
    public enum TabCloseButtonLocation { Default, None, HeaderArea, Tab }

    public class TabItemUIElement : UIElement
    {
        public TabItemUIElement(UIElement parent, object tab) : base(parent, tab) { }
        public object TabItem { get { return Context; } }
    }

    public class TabHeaderAreaUIElement : UIElement
    {
        public TabHeaderAreaUIElement(UIElement parent) : base(parent) { }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007, Office2010 }
    public enum UltraTabControlStyle { Default, Flat, PropertyPage, PropertyPageFlat, Wizard, Excel, VisualStudio, VisualStudio2005, Office2007Ribbon, NotePage, NotePageFlat }

    public class UltraTabControlUIElement : ControlUIElementBase
    {
        public UltraTabControlUIElement(Control control) : base(control) { }
    }

    public class UltraTab
    {
        string m_Text, m_Key;
        bool m_Visible = true, m_Enabled = true;
        UltraTabPageControl m_TabPage;
        Appearance m_Appearance;

        public UltraTab() { }
        public UltraTab(string key, string text) { m_Key = key; m_Text = text; }

        internal UltraTabControlBase Owner;
        public virtual string Key { get { return m_Key; } set { m_Key = value; } }
        public string Text { get { return m_Text; } set { m_Text = value; if (m_TabPage != null) m_TabPage.Text = value; } }
        public string ToolTipText { get { return TabPage.ToolTipText; } set { TabPage.ToolTipText = value; } }
        public object Tag { get; set; }
        public string ForceApplyResources { get; set; }
        public DefaultableBoolean AllowClosing { get; set; }
        public DefaultableBoolean AllowMoving { get; set; }
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; value.Changed += (s, e) => Owner?.SyncPages(); } }
        public UltraTabControlBase TabControl { get { return Owner; } }
        public int Index { get { return Owner != null ? Owner.Tabs.IndexOf(this) : -1; } }
        /// <summary>The place among the visible tabs; setting it moves the tab there.</summary>
        public int VisibleIndex
        {
            get { return Owner != null ? Owner.VisibleTabs.IndexOf(this) : -1; }
            set { if (Owner != null) Reposition(Owner.VisibleTabs.ElementAtOrDefault(value), RelativePosition.Before); }
        }

        /// <summary>Moves the tab before or after another; with none, to the start or the end.</summary>
        public void Reposition(UltraTab relativeTab, RelativePosition position)
        {
            UltraTabsCollection tabs = Owner?.Tabs;
            if (tabs == null || relativeTab == this) return;
            tabs.Move(this, relativeTab, position);
        }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Owner?.SyncPages(); } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; if (m_TabPage != null) m_TabPage.Enabled = value; } }
        public bool Selected { get { return Owner != null && Owner.SelectedTab == this; } set { if (value && Owner != null) Owner.SelectedTab = this; } }
        public bool Active { get { return Selected; } set { Selected = value; } }

        /// <summary>Hides the tab unless TabClosing cancels.</summary>
        public void Close()
        {
            var args = new TabClosingEventArgs(this);
            Owner?.OnTabClosing(args);
            if (!args.Cancel) Visible = false;
        }

        /// <summary>The page of the tab; a tab strip's tabs have none of their own and show its shared page.</summary>
        public UltraTabPageControl TabPage
        {
            get
            {
                if (m_TabPage == null) TabPage = new UltraTabPageControl();
                return m_TabPage;
            }
            set { m_TabPage = value; value.Tab = this; if (m_Text != null) value.Text = m_Text; Owner?.SyncPages(); }
        }
    }

    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }

    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTabsCollection : Collection<UltraTab>
    {
        readonly UltraTabControlBase m_Owner;
        internal UltraTabsCollection(UltraTabControlBase owner) { m_Owner = owner; }

        public UltraTab this[string key] { get { return this.First(t => t.Key == key); } }
        public object[] All { get { return this.Cast<object>().ToArray(); } }
        public bool Contains(string key) { return this.Any(t => t.Key == key); }
        public UltraTab Add() { return Add(null, null); }
        public UltraTab Add(string key) { return Add(key, key); }
        public UltraTab Add(string key, string text)
        {
            var tab = new UltraTab(key, text);
            Add(tab);
            return tab;
        }
        public void AddRange(UltraTab[] tabs) { foreach (UltraTab t in tabs) Add(t); }
        public void Remove(string key) { Remove(this[key]); }

        internal void Move(UltraTab tab, UltraTab relativeTab, RelativePosition position)
        {
            Items.Remove(tab);
            int at = relativeTab == null ? (position == RelativePosition.After ? Count : 0) : IndexOf(relativeTab) + (position == RelativePosition.After ? 1 : 0);
            Items.Insert(at, tab);
            m_Owner.SyncPages();
        }

        protected override void InsertItem(int index, UltraTab item) { item.Owner = m_Owner; base.InsertItem(index, item); m_Owner.SyncPages(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); m_Owner.SyncPages(); }
        protected override void ClearItems() { foreach (UltraTab t in this) t.Owner = null; base.ClearItems(); m_Owner.SyncPages(); }
    }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; private set; }
        public UltraTab Tab { get; private set; }
    }

    public class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public class TabClosingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public TabClosingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public class TabMovedEventArgs : EventArgs
    {
        public TabMovedEventArgs(UltraTab tab, UltraTab relativeTab, RelativePosition position) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);
    public delegate void TabClosingEventHandler(object sender, TabClosingEventArgs e);
    public delegate void TabMovedEventHandler(object sender, TabMovedEventArgs e);

    /// <summary>The tab control both stand-ins share: Tabs kept in step with the TabPages.</summary>
    public abstract class UltraTabControlBase : TabControl, System.ComponentModel.ISupportInitialize
    {
        UltraTabSharedControlsPage m_SharedControlsPage;
        UltraTab m_SelectedTab;
        bool m_Syncing;
        Appearance m_Appearance;
        readonly ImageList m_Images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        protected UltraTabControlBase() { Tabs = new UltraTabsCollection(this); ImageList = m_Images; }

        public UltraTabsCollection Tabs { get; private set; }
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public Appearance ActiveTabAppearance { get; set; }
        public Appearance CloseButtonAppearance { get; set; } = new Appearance();
        public DefaultableBoolean UseHotTracking { get; set; }
        public bool AllowTabClosing { get; set; }
        public List<UltraTab> VisibleTabs { get { return Tabs.Where(t => t.Visible).ToList(); } }

        /// <summary>The element tree of the tab headers: one TabItemUIElement per visible tab, at its header.</summary>
        public UIElement UIElement
        {
            get
            {
                var root = new UltraTabControlUIElement(this);
                var header = new TabHeaderAreaUIElement(root);
                root.ChildElements.Add(header);
                foreach (TabPage page in TabPages)
                    if (page is UltraTabPageControl p && p.Tab != null)
                    {
                        Rectangle r = GetTabRect(TabPages.IndexOf(page));
                        header.Rect = Rectangle.Union(header.Rect, r);
                        header.ChildElements.Add(new TabItemUIElement(header, p.Tab) { Rect = r });
                    }
                return root;
            }
        }
        public bool AllowTabMoving { get; set; }
        public DefaultableBoolean ShowTabListButton { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public TabOrientation TabOrientation
        {
            get { return Alignment == TabAlignment.Bottom ? TabOrientation.BottomLeft : TabOrientation.TopLeft; }
            set { Alignment = value == TabOrientation.BottomLeft || value == TabOrientation.BottomRight ? TabAlignment.Bottom : TabAlignment.Top; }
        }
        public TabLayoutStyle TabLayoutStyle { get; set; }
        public TabCloseButtonVisibility TabCloseButtonVisibility { get; set; }
        public TabCloseButtonLocation CloseButtonLocation { get; set; }
        public Control.ControlCollection SharedControls { get { return SharedControlsPage.Controls; } }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { if (m_SharedControlsPage == null) m_SharedControlsPage = new UltraTabSharedControlsPage(); return m_SharedControlsPage; }
            set { m_SharedControlsPage = value; ShowSharedPage(); }
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event ActiveTabChangedEventHandler ActiveTabChanged;
        public event TabClosingEventHandler TabClosing;
        public event TabMovedEventHandler TabMoved;

        public UltraTab SelectedTab
        {
            get { return m_SelectedTab; }
            set
            {
                if (value != null && value.Visible && TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage;
                else if (value == null) OnSelected(null);
            }
        }
        public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }

        public void BeginInit() { }
        public void EndInit() { SyncPages(); }

        /// <summary>The shared page may be added among the children; it is kept aside, all else are tab pages.</summary>
        protected override Control.ControlCollection CreateControlsInstance() { return new PageCollection(this); }

        class PageCollection : TabControl.ControlCollection
        {
            readonly UltraTabControlBase m_Owner;
            public PageCollection(UltraTabControlBase owner) : base(owner) { m_Owner = owner; }
            public override void Add(Control value)
            {
                if (value is UltraTabSharedControlsPage shared) { m_Owner.m_SharedControlsPage = shared; return; }
                if (value is UltraTabPageControl page && page.Tab != null && !page.Tab.Visible) return;
                base.Add(value);
            }
        }

        /// <summary>Shows a page for each visible tab, in the order of Tabs.</summary>
        internal void SyncPages()
        {
            if (m_Syncing) return;
            m_Syncing = true;
            try
            {
                var pages = Tabs.Where(t => t.Visible).Select(t => t.TabPage).ToList();
                // Mono's TabControl keeps the index of a selected page it removes (reading it then fails): none is selected first.
                int index = SelectedIndex;
                if (index >= 0 && index < TabPages.Count && TabPages[index] is UltraTabPageControl current && current.Tab != null && !pages.Contains(current)) SelectedIndex = -1;
                TabPage keep = SelectedIndex >= 0 && SelectedIndex < TabPages.Count ? TabPages[SelectedIndex] : null;
                foreach (TabPage p in TabPages.Cast<TabPage>().ToList())
                    if (!(p is UltraTabPageControl u && u.Tab == null) && !pages.Contains(p)) TabPages.Remove(p);
                for (int i = 0; i < pages.Count; i++)
                {
                    UltraTabPageControl page = pages[i];
                    page.Text = page.Tab.Text ?? page.Tab.Key ?? string.Empty;
                    Image image = page.Tab.Appearance.GetImage(null);
                    if (image != null)
                    {
                        string key = page.Tab.GetHashCode().ToString();
                        if (!m_Images.Images.ContainsKey(key)) m_Images.Images.Add(key, image);
                        page.ImageKey = key;
                    }
                    int at = TabPages.IndexOf(page);
                    if (at == i) continue;
                    if (at >= 0) TabPages.Remove(page);
                    TabPages.Insert(Math.Min(i, TabPages.Count), page);
                }
                // With none selected Mono draws the first page and hides none as the next is selected: the first is selected.
                if (SelectedIndex < 0 && TabPages.Count > 0) SelectedIndex = 0;
                // Mono's TabControl moves its selection to a neighbour when the selected page is removed, and keeps the
                // index (not the page) when pages are inserted before it, still showing the page it showed: the page
                // selected before is selected again and shown alone (each other shown page selected in turn, so that
                // the next selection hides it).
                if (keep != null && TabPages.Contains(keep) && Visible && IsHandleCreated)
                {
                    var shown = TabPages.Cast<TabPage>().Where(p => p != keep && p.Visible).ToList();
                    if (shown.Count == 0 && !keep.Visible && TabPages.Count > 1)
                        shown.Add(TabPages.Cast<TabPage>().First(p => p != keep));
                    foreach (TabPage p in shown)
                        base.SelectedTab = p;
                    base.SelectedTab = keep;
                }
            }
            finally { m_Syncing = false; }
            UltraTab selected = base.SelectedTab is UltraTabPageControl sp ? sp.Tab : null;
            if (selected != m_SelectedTab) OnSelected(selected);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (m_Syncing) return;
            OnSelected(base.SelectedTab is UltraTabPageControl p ? p.Tab : null);
        }

        void OnSelected(UltraTab tab)
        {
            UltraTab previous = m_SelectedTab;
            if (previous == tab) return;
            m_SelectedTab = tab;
            ShowSharedPage();
            if (tab != null) SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(previous, tab));
            ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs(tab));
        }

        internal void OnTabClosing(TabClosingEventArgs e) { TabClosing?.Invoke(this, e); }

        void ShowSharedPage()
        {
            if (m_SharedControlsPage == null || m_SelectedTab == null || m_SharedControlsPage.Controls.Count == 0) return;
            m_SharedControlsPage.Dock = DockStyle.Fill;
            m_SharedControlsPage.Parent = m_SelectedTab.TabPage;
            m_SharedControlsPage.SendToBack();
        }
    }

    public class UltraTabControl : UltraTabControlBase
    {
    }

    /// <summary>Tabs over one page: the shared controls show under whichever tab is selected.</summary>
    public class UltraTabStripControl : UltraTabControlBase
    {
    }
}

// Stand-in for the Infragistics.Win.UltraWinToolbars tools (ButtonTool, StateButtonTool, PopupMenuTool, ...):
// tools with a key whose shared properties and checked state are kept once per key in the manager and shown
// on the Windows Forms tool strip items built for them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus }
    public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage, CheckButton }
    public enum DropDownArrowStyle { Default, Standard, Segmented, None }

    public class AppearancesSmall
    {
        Appearance m_Appearance;
        internal event EventHandler Changed;
        public Appearance Appearance
        {
            get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; }
            set { m_Appearance = value; if (value != null) value.Changed += (s, e) => Changed?.Invoke(this, e); Changed?.Invoke(this, EventArgs.Empty); }
        }
        public AppearanceBase AppearanceOnMenu { get; set; }
    }

    public class AppearancesLarge : AppearancesSmall
    {
    }

    /// <summary>The properties every instance of a tool key shares; it updates the items that show them.</summary>
    public class SharedProps
    {
        string m_Caption; bool m_Enabled = true, m_Visible = true; Shortcut m_Shortcut; ToolDisplayStyle m_DisplayStyle;
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();

        internal SharedProps()
        {
            AppearancesSmall.Changed += (s, e) => Update();
            AppearancesLarge.Changed += (s, e) => Update();
        }
        public string Caption { get { return m_Caption; } set { m_Caption = value; Update(); } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; Update(); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Update(); } }
        public Shortcut Shortcut { get { return m_Shortcut; } set { m_Shortcut = value; Update(); } }
        public ToolDisplayStyle DisplayStyle { get { return m_DisplayStyle; } set { m_DisplayStyle = value; Update(); } }
        public bool ShowInCustomizer { get; set; } = true;
        public string CustomizerCaption { get; set; }
        public AppearancesSmall AppearancesSmall { get; } = new AppearancesSmall();
        public AppearancesLarge AppearancesLarge { get; } = new AppearancesLarge();

        internal Image Image
        {
            get
            {
                return AppearancesSmall.Appearance.GetImage(null) ?? AppearancesLarge.Appearance.GetImage(null);
            }
        }

        internal void Update()
        {
            Items.RemoveAll(i => i.IsDisposed);
            foreach (ToolStripItem item in Items) ((ToolBase)item.Tag).UpdateItem(item);
        }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    public abstract class ToolBase : Shared.KeyedSubObjectBase
    {
        readonly SharedProps m_SharedProps;

        protected ToolBase(string key) { Key = key; m_SharedProps = new SharedProps(); }

        internal ToolsCollectionBase Collection;
        internal UltraToolbarsManager ToolbarsManager { get { return Collection != null ? Collection.Manager : null; } }

        /// <summary>The tool of this key in the manager's Tools, which keeps the shared state; else this tool.</summary>
        internal ToolBase Root
        {
            get
            {
                UltraToolbarsManager manager = ToolbarsManager;
                ToolBase root = manager != null && manager.Tools.Exists(Key) ? manager.Tools[Key] : null;
                return root != null && root.GetType() == GetType() ? root : this;
            }
        }

        public SharedProps SharedProps { get { return Root.m_SharedProps; } }
        public SharedProps SharedPropsInternal { get { return SharedProps; } }
        public InstanceProps InstanceProps { get; } = new InstanceProps();
        public string ForceApplyResources { get; set; }

        /// <summary>A new instance of this tool (same key and kind) for another toolbar or menu.</summary>
        internal virtual ToolBase CreateInstance() { return (ToolBase)Activator.CreateInstance(GetType(), Key); }

        internal virtual ToolStripItem CreateItem(bool onMenu)
        {
            ToolStripItem item = onMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Tag = this;
            item.Click += (s, e) => OnItemClick();
            SharedProps.Items.Add(item);
            UpdateItem(item);
            return item;
        }

        internal virtual void UpdateItem(ToolStripItem item)
        {
            SharedProps props = SharedProps;
            bool onMenu = item.Owner is ToolStripDropDown || item.Owner is MenuStrip || item is ToolStripMenuItem;
            item.Text = props.Caption ?? string.Empty;
            item.Enabled = props.Enabled;
            item.Visible = props.Visible;
            item.Image = props.Image;
            if (!onMenu && item.Image != null && props.DisplayStyle == ToolDisplayStyle.ImageOnlyOnToolbars)
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            else if (props.DisplayStyle == ToolDisplayStyle.TextOnlyAlways)
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            if (item is ToolStripMenuItem mi && props.Shortcut != Shortcut.None)
            {
                try { mi.ShortcutKeys = (Keys)props.Shortcut; } catch (System.ComponentModel.InvalidEnumArgumentException) { }
            }
            // A menu item takes the colours of the tool's appearance on menus.
            if (onMenu && props.AppearancesSmall.AppearanceOnMenu is Appearance menu)
            {
                if (!menu.BackColor.IsEmpty) item.BackColor = menu.BackColor;
                if (!menu.ForeColor.IsEmpty) item.ForeColor = menu.ForeColor;
            }
        }

        internal virtual void OnItemClick()
        {
            ToolbarsManager?.OnToolClick(this);
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ToolBase
    {
        bool m_Checked;

        public StateButtonTool(string key) : this(key, "") { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }

        internal string OptionSetKey { get; private set; }
        /// <summary>
        /// The stub only stores MenuDisplayStyle; UpdateItem always marks a checked menu item with
        /// a checkmark. In Infragistics, DisplayToolImage instead shows the tool's image as
        /// pressed.
        /// </summary>
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        internal override ToolBase CreateInstance() { return new StateButtonTool(Key, OptionSetKey); }

        /// <summary>Shared by every instance of the key; checking one of an option set unchecks the others.</summary>
        public bool Checked
        {
            get { return ((StateButtonTool)Root).m_Checked; }
            set
            {
                var root = (StateButtonTool)Root;
                if (root.m_Checked == value) return;
                root.m_Checked = value;
                UltraToolbarsManager manager = ToolbarsManager;
                if (value && !string.IsNullOrEmpty(root.OptionSetKey) && manager != null)
                    foreach (StateButtonTool other in manager.Tools.OfType<StateButtonTool>())
                        if (other != root && other.OptionSetKey == root.OptionSetKey) other.Checked = false;
                SharedProps.Update();
            }
        }

        internal override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            if (item is ToolStripMenuItem mi) mi.Checked = Checked;
            else if (item is ToolStripButton b) b.Checked = Checked;
        }

        internal override void OnItemClick()
        {
            Checked = !Checked;
            base.OnItemClick();
        }
    }

    public class PopupMenuTool : ToolBase
    {
        readonly ToolsCollection m_Tools;

        public PopupMenuTool(string key) : base(key) { m_Tools = new ToolsCollection(this); }

        /// <summary>The tools of the menu: those of the manager's tool of this key.</summary>
        public ToolsCollection Tools { get { return Root == this ? m_Tools : ((PopupMenuTool)Root).Tools; } }
        /// <summary>
        /// The stub only stores DropDownArrowStyle; CreateItem always builds a plain drop-down
        /// button. In Infragistics, Segmented splits the button so that its main part raises
        /// ToolClick and only the arrow opens the menu.
        /// </summary>
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        internal override ToolStripItem CreateItem(bool onMenu)
        {
            ToolStripDropDownItem item = onMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.Tag = this;
            item.DropDownItems.Add(new ToolStripSeparator());  // lets the drop-down open; filled when it opens
            item.DropDownOpening += (s, e) => Fill(item.DropDownItems);
            SharedProps.Items.Add(item);
            UpdateItem(item);
            return item;
        }

        internal override void OnItemClick() { }

        /// <summary>Builds the menu items from the tools as they are now.</summary>
        internal void Fill(ToolStripItemCollection items)
        {
            ToolbarsManager?.OnBeforeToolDropdown(this);
            foreach (ToolStripItem old in items.Cast<ToolStripItem>().ToList()) old.Dispose();
            items.Clear();
            foreach (ToolBase tool in Tools)
            {
                if (tool.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(tool.CreateItem(true));
            }
        }

        /// <summary>Shows the menu at the mouse pointer.</summary>
        public void ShowPopup()
        {
            var menu = new ContextMenuStrip();
            Fill(menu.Items);
            menu.Closed += (s, e) => menu.BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(Cursor.Position);
        }
    }

    public class PopupColorPickerTool : ToolBase
    {
        Color m_SelectedColor;
        public PopupColorPickerTool(string key) : base(key) { }
        /// <summary>Shared by every instance of the key.</summary>
        public Color SelectedColor { get { return ((PopupColorPickerTool)Root).m_SelectedColor; } set { ((PopupColorPickerTool)Root).m_SelectedColor = value; } }

        /// <summary>
        /// A click opens the Windows common ColorDialog here. The Infragistics PopupColorPickerTool
        /// drops down its own colour palette instead.
        /// </summary>
        internal override void OnItemClick()
        {
            using (var dialog = new ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                SelectedColor = dialog.Color;
            }
            ToolbarsManager?.OnToolValueChanged(this);
            base.OnItemClick();
        }
    }

    public class OptionSet : Shared.KeyedSubObjectBase
    {
        public OptionSet(string key) { Key = key; }
    }

    public class OptionSetsCollection : KeyedCollection<string, OptionSet>
    {
        protected override string GetKeyForItem(OptionSet item) { return item.Key; }
    }

    public class ToolsCollection : ToolsCollectionBase
    {
        internal ToolsCollection(object owner) : base(owner) { }
    }

    /// <summary>The tools of a manager, toolbar or popup menu, by key.</summary>
    public abstract class ToolsCollectionBase : Collection<ToolBase>
    {
        readonly object m_Owner;
        internal ToolsCollectionBase(object owner) { m_Owner = owner; }

        internal UltraToolbarsManager Manager
        {
            get
            {
                switch (m_Owner)
                {
                    case UltraToolbarsManager m: return m;
                    case UltraToolbar t: return t.Manager;
                    case ToolBase tool: return tool.ToolbarsManager;
                }
                return null;
            }
        }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = this.FirstOrDefault(t => t.Key == key);
                if (tool == null) throw new KeyNotFoundException(key);
                return tool;
            }
        }

        public bool Exists(string key) { return this.Any(t => t.Key == key); }
        public void AddRange(ToolBase[] tools) { foreach (ToolBase tool in tools) Add(tool); }

        /// <summary>Adds an instance of the manager's tool of the key.</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase tool = Manager.Tools[key].CreateInstance();
            Add(tool);
            return tool;
        }

        protected override void InsertItem(int index, ToolBase item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        /// <summary>A toolbar's strip is built again; menus are built each time they open.</summary>
        void OnChanged() { if (m_Owner is UltraToolbar) Manager?.OnToolsChanged(); }
    }

    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class ToolClickEventArgs : ToolEventArgs
    {
        public ToolClickEventArgs(ToolBase tool) : base(tool) { }
        /// <summary>
        /// The listToolItem argument is ignored, so these event args carry no list item. In
        /// Infragistics, ToolClickEventArgs exposes it as ListToolItem.
        /// </summary>
        public ToolClickEventArgs(ToolBase tool, object listToolItem) : base(tool) { }
    }

    public class BeforeToolDropdownEventArgs : ToolEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }

    public class BeforeToolbarListDropdownEventArgs : System.ComponentModel.CancelEventArgs
    {
        public bool ShowCustomizeMenuItem { get; set; } = true;
    }

    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
}

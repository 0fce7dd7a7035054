// Stand-in for Infragistics.Win.UltraWinTree (UltraTree, UltraTreeNode, Override, the node events): a Windows
// Forms TreeView of UltraTreeNodes keyed by Name; check states, selection and activation raise the events
// the callers handle. A hidden node (Visible false) stays in its Nodes but leaves the TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A TreeView of UltraTreeNodes, in which each TreeNodesCollection keeps all of its nodes in a
    /// list and only the visible ones in the TreeView. A node's check state lives in CheckedState.
    /// A click on a box is cancelled and sent through CheckedState, so BeforeCheck and AfterCheck
    /// get CheckState values, while m_Muted keeps the tree's own changes of the box from looping
    /// back.
    /// </summary>
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton, Synchronized }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

    public class Override
    {
        internal event EventHandler Changed;
        NodeStyle m_NodeStyle;
        /// <summary>
        /// CheckBoxTriState gives a two-state box here: Indeterminate shows empty and a click only
        /// toggles between Checked and Unchecked. OptionButton shows no button at all. Infragistics
        /// draws a third state and option buttons.
        /// </summary>
        public NodeStyle NodeStyle { get { return m_NodeStyle; } set { m_NodeStyle = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Only stored: SelectedNodes always holds at most one node here, unlike Infragistics,
        /// where Extended lets several nodes be selected.
        /// </summary>
        public SelectType SelectionType { get; set; }
    }

    public class UltraTreeColumnSet
    {
    }

    public class UltraTreeColumnSettings
    {
        public UltraTreeColumnSet RootColumnSet { get; set; }
    }

    public class NodeConnectorUIElement : UIElement { public NodeConnectorUIElement(UIElement parent) : base(parent) { } }
    public class PreNodeAreaUIElement : UIElement { public PreNodeAreaUIElement(UIElement parent) : base(parent) { } }
    public class NodeSelectableAreaUIElement : UIElement { public NodeSelectableAreaUIElement(UIElement parent) : base(parent) { } }
    public class NodeTextUIElement : UIElement { public NodeTextUIElement(UIElement parent) : base(parent) { } }

    public class UltraTreeNode : TreeNode
    {
        CheckState m_CheckedState;
        Override m_Override;
        bool m_Visible = true;
        internal TreeNodesCollection Owner;

        public UltraTreeNode() { Nodes = new TreeNodesCollection(base.Nodes); }
        public UltraTreeNode(string key) : this() { Name = key; }
        public UltraTreeNode(string key, string text) : this(key) { Text = text; }

        public string Key { get { return Name; } set { Name = value; } }
        public new TreeNodesCollection Nodes { get; private set; }
        public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }
        internal UltraTree Control { get { return TreeView as UltraTree; } }
        public bool HasNodes { get { return Nodes.Count > 0; } }
        public bool Visible { get { return m_Visible; } set { if (m_Visible == value) return; m_Visible = value; Owner?.Show(this); } }
        public string ForceApplyResources { get; set; }
        public Override Override { get { if (m_Override == null) { m_Override = new Override(); m_Override.Changed += (s, e) => Control?.ShowCheckBoxes(); } return m_Override; } }
        internal bool HasOverride { get { return m_Override != null; } }

        public bool Selected
        {
            get { return Control != null && Control.SelectedNodes.Contains(this); }
            set { if (Control != null) { if (value) Control.Select(this); else Control.SelectedNodes.Remove(this); } }
        }

        /// <summary>The check state; BeforeCheck may cancel it, AfterCheck follows it.</summary>
        public CheckState CheckedState
        {
            get { return m_CheckedState; }
            set
            {
                if (m_CheckedState == value) return;
                UltraTree tree = Control;
                if (tree != null && !tree.OnBeforeCheck(this, value)) return;
                m_CheckedState = value;
                tree?.SetNodeChecked(this, value == CheckState.Checked);
                if (tree == null) Checked = value == CheckState.Checked;
                tree?.OnAfterCheck(this);
            }
        }
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        readonly TreeNodeCollection m_Nodes;
        readonly List<UltraTreeNode> m_All = new List<UltraTreeNode>();   // the visible ones are in m_Nodes too
        internal TreeNodesCollection(TreeNodeCollection nodes) { m_Nodes = nodes; }

        public int Count { get { return m_All.Count; } }
        public UltraTreeNode this[int index] { get { return m_All[index]; } }
        public UltraTreeNode this[string key] { get { return this.FirstOrDefault(n => n.Key == key); } }
        public UltraTreeNode Add(UltraTreeNode node) { m_All.Add(node); node.Owner = this; if (node.Visible) { m_Nodes.Add(node); ShowState(node); } return node; }
        public UltraTreeNode Add(string key) { return Add(new UltraTreeNode(key, key)); }
        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public void AddRange(UltraTreeNode[] nodes) { foreach (UltraTreeNode n in nodes) Add(n); }
        public void Clear() { m_All.Clear(); m_Nodes.Clear(); }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return m_All.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>A node hidden leaves the TreeView; shown, it comes back at its place among the visible ones.</summary>
        internal void Show(UltraTreeNode node)
        {
            if (!node.Visible) { node.Remove(); return; }
            m_Nodes.Insert(m_All.TakeWhile(n => n != node).Count(n => n.Visible), node);
            ShowState(node);
        }

        /// <summary>Shows the check state the node was given before it joined the tree.</summary>
        static void ShowState(UltraTreeNode node)
        {
            UltraTree tree = node.Control;
            if (tree == null) return;
            tree.ShowCheckBoxes();
            tree.SetNodeChecked(node, node.CheckedState == CheckState.Checked);
            foreach (UltraTreeNode child in node.Nodes) ShowState(child);
        }
    }

    public class SelectedNodesCollection : List<UltraTreeNode>
    {
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class BeforeCheckEventArgs : CancelableNodeEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node, CheckState newValue) : base(node) { NewValue = newValue; }
        public CheckState NewValue { get; private set; }
    }

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class UltraTree : TreeView, ISupportInitialize
    {
        bool m_Muted;
        Override m_Override;

        public UltraTree() { Nodes = new TreeNodesCollection(base.Nodes); }

        public new TreeNodesCollection Nodes { get; private set; }
        public SelectedNodesCollection SelectedNodes { get; } = new SelectedNodesCollection();
        public Override Override { get { return m_Override; } set { m_Override = value; value.Changed += (s, e) => ShowCheckBoxes(); ShowCheckBoxes(); } }
        public List<Override> NodeLevelOverrides { get; } = new List<Override>();
        public UltraTreeColumnSettings ColumnSettings { get; } = new UltraTreeColumnSettings();
        public ScrollBounds ScrollBounds { get; set; }
        public new event AfterNodeSelectEventHandler AfterSelect;
        public event AfterNodeChangedEventHandler AfterActivate;
        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event BeforeCheckEventHandler BeforeCheck;
        public new event BeforeNodeChangedEventHandler BeforeCollapse;

        public void BeginInit() { }
        public void EndInit() { ShowCheckBoxes(); }

        public UltraTreeNode ActiveNode
        {
            get { return SelectedNode as UltraTreeNode; }
            set { SelectedNode = value; }
        }

        /// <summary>The node at a point as an element tree: the node's text element with the node as context.</summary>
        public UIElement UIElement
        {
            // Built anew on each read, with one text element for each node on screen, unlike
            // Infragistics, whose control keeps its element tree and has elements for every part
            // of a node.
            get
            {
                var root = new ControlUIElementBase(this);
                foreach (UltraTreeNode node in VisibleNodes())
                    root.ChildElements.Add(new NodeTextUIElement(root) { Context = node, Rect = node.Bounds });
                return root;
            }
        }

        IEnumerable<UltraTreeNode> VisibleNodes()
        {
            for (TreeNode n = TopNode; n != null; n = n.NextVisibleNode)
                if (n is UltraTreeNode u) yield return u;
        }

        internal void Select(UltraTreeNode node)
        {
            SelectedNodes.Clear();
            SelectedNodes.Add(node);
            if (SelectedNode != node) SelectedNode = node;
            else AfterSelect?.Invoke(this, new SelectEventArgs(new SelectedNodesCollection { node }));
        }

        /// <summary>Check boxes show when the tree or a node level asks for them (for the whole tree here).</summary>
        internal void ShowCheckBoxes()
        {
            bool check = IsCheck(m_Override) || NodeLevelOverrides.Any(IsCheck) || Nodes.Any(HasCheck);
            // Check boxes are never turned off again, even when no override asks for them any
            // more, unlike Infragistics, where going back to a style without boxes hides them.
            if (check && !CheckBoxes) CheckBoxes = true;
        }

        static bool IsCheck(Override o) { return Tree.NodeStyles.IsCheck(o); }
        static bool HasCheck(UltraTreeNode n) { return (n.HasOverride && IsCheck(n.Override)) || n.Nodes.Any(HasCheck); }

        internal void SetNodeChecked(UltraTreeNode node, bool value)
        {
            if (node.Checked == value) return;
            m_Muted = true;
            try { node.Checked = value; } finally { m_Muted = false; }
        }

        internal bool OnBeforeCheck(UltraTreeNode node, CheckState value)
        {
            var args = new BeforeCheckEventArgs(node, value);
            BeforeCheck?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void OnAfterCheck(UltraTreeNode node) { AfterCheck?.Invoke(this, new NodeEventArgs(node)); }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (m_Muted || !(e.Node is UltraTreeNode node)) return;
            // A click on the box: the node's CheckedState runs the events and sets the box itself.
            e.Cancel = true;
            node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (e.Node is UltraTreeNode node)
            {
                var args = new CancelableNodeEventArgs(node);
                BeforeCollapse?.Invoke(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = e.Node as UltraTreeNode;
            SelectedNodes.Clear();
            if (node != null) SelectedNodes.Add(node);
            AfterActivate?.Invoke(this, new NodeEventArgs(node));
            var selections = new SelectedNodesCollection();
            if (node != null) selections.Add(node);
            AfterSelect?.Invoke(this, new SelectEventArgs(selections));
        }
    }
}

namespace Infragistics.Win.Tree
{
    /// <summary>The node styles that show a check box.</summary>
    internal static class NodeStyles
    {
        internal static bool IsCheck(UltraWinTree.Override o) { return o != null && (o.NodeStyle == UltraWinTree.NodeStyle.CheckBox || o.NodeStyle == UltraWinTree.NodeStyle.CheckBoxTriState); }
    }
}

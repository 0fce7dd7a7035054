// Stand-in for Aga.Controls.Tree.TreeViewAdv: the model's nodes shown in a plain TreeView, one line per node with
// the values of its text node controls; TreeNodeAdv, TreeColumn, selection and mouse events as the callers use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    public enum TreeSelectionMode { Single, Multi, MultiSameParent }
    public enum TreeListBackgroundMode { None, Panel, TiledAllignBottomEdge }
    public enum GridLineStyle { NONE, Horizontal, Vertical, HorizontalAndVertical }
    public enum ImageScaleMode { Clip, Fit, DoNotScale, ScaleDown, ScaleUp, AlwaysScale }

    /// <summary>
    /// Empty in this stub; the library's IToolTipProvider declares GetToolTip, taking the node and
    /// its node control, and the control calls it for tooltips.
    /// </summary>
    public interface IToolTipProvider
    {
    }

    public class TreeColumn : Component
    {
        public string Header { get; set; }
        public int Width { get; set; } = 50;
        public bool IsVisible { get; set; } = true;
        public Image Image { get; set; }
        public bool Sortable { get; set; }
        public SortOrder SortOrder { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; } = -1;
    }

    public class TreeColumnCollection : Collection<TreeColumn>
    {
        protected override void InsertItem(int index, TreeColumn item) { base.InsertItem(index, item); Renumber(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Renumber(); }
        void Renumber() { for (int i = 0; i < Count; i++) this[i].Index = i; }
    }

    public class TreeColumnEventArgs : EventArgs
    {
        public TreeColumnEventArgs(TreeColumn column) { Column = column; }
        public TreeColumn Column { get; private set; }
    }

    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        public TreeNodeAdvMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }
        public TreeNodeAdv Node { get; internal set; }
        public NodeControl Control { get; internal set; }
        public bool Handled { get; set; }
    }

    public class TreeViewRowDrawEventArgs : PaintEventArgs
    {
        public TreeViewRowDrawEventArgs(Graphics graphics, Rectangle clipRectangle, TreeNodeAdv node, int row, Rectangle rowRect)
            : base(graphics, clipRectangle)
        {
            Node = node;
            Row = row;
            RowRect = rowRect;
        }
        public TreeNodeAdv Node { get; private set; }
        public int Row { get; private set; }
        public Rectangle RowRect { get; private set; }
    }

    /// <summary>A node of the view: the model object (Tag), its children as the model gives them.</summary>
    public class TreeNodeAdv
    {
        internal readonly List<TreeNodeAdv> m_children = new List<TreeNodeAdv>();
        internal TreeNode m_viewNode;
        bool m_selected;

        internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag)
        {
            Tree = tree;
            Parent = parent;
            Tag = tag;
        }

        public TreeViewAdv Tree { get; private set; }
        public TreeNodeAdv Parent { get; private set; }
        public object Tag { get; private set; }
        public ReadOnlyCollection<TreeNodeAdv> Children { get { return m_children.AsReadOnly(); } }
        public ReadOnlyCollection<TreeNodeAdv> Nodes { get { return Children; } }
        public bool IsLeaf { get; internal set; }
        public int Index { get { return Parent == null ? -1 : Parent.m_children.IndexOf(this); } }
        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }

        public bool IsExpanded
        {
            get { return m_viewNode != null && m_viewNode.IsExpanded; }
            set
            {
                if (m_viewNode == null) return;
                if (value) m_viewNode.Expand(); else m_viewNode.Collapse();
            }
        }

        public bool IsSelected
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value) return;
                m_selected = value;
                Tree.OnNodeSelected(this, value);
            }
        }

        public override string ToString() { return Tag != null ? Tag.ToString() : "root"; }
    }

    public class TreeViewAdv : Control
    {
        readonly TreeView m_view = new TreeView();
        readonly TreeColumnCollection m_columns = new TreeColumnCollection();
        readonly Collection<NodeControl> m_nodeControls = new Collection<NodeControl>();
        readonly List<TreeNodeAdv> m_selection = new List<TreeNodeAdv>();
        TreeNodeAdv m_root;
        ITreeModel m_model;
        int m_updateCount;
        bool m_selecting;

        public TreeViewAdv()
        {
            m_root = new TreeNodeAdv(this, null, null);
            m_view.Dock = DockStyle.Fill;
            m_view.HideSelection = false;
            m_view.AfterSelect += View_AfterSelect;
            m_view.NodeMouseClick += (s, e) => RaiseMouse(NodeMouseClick, e);
            m_view.NodeMouseDoubleClick += (s, e) => RaiseMouse(NodeMouseDoubleClick, e);
            m_view.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(m_view);
        }

        #region Properties
        [Browsable(false)]
        public ITreeModel Model
        {
            get { return m_model; }
            set
            {
                if (m_model == value) return;
                if (m_model != null)
                {
                    m_model.StructureChanged -= Model_StructureChanged;
                    m_model.NodesChanged -= Model_NodesChanged;
                    m_model.NodesInserted -= Model_StructureChanged;
                    m_model.NodesRemoved -= Model_StructureChanged;
                }
                m_model = value;
                if (m_model != null)
                {
                    m_model.StructureChanged += Model_StructureChanged;
                    m_model.NodesChanged += Model_NodesChanged;
                    // Insertions and removals rebuild the whole tree here, making new TreeNodeAdv
                    // objects; the library adds or removes only the nodes the event names.
                    m_model.NodesInserted += Model_StructureChanged;
                    m_model.NodesRemoved += Model_StructureChanged;
                }
                FullUpdate();
            }
        }

        public TreeNodeAdv Root { get { return m_root; } }
        public TreeColumnCollection Columns { get { return m_columns; } }
        public Collection<NodeControl> NodeControls { get { return m_nodeControls; } }
        public ReadOnlyCollection<TreeNodeAdv> SelectedNodes { get { return m_selection.AsReadOnly(); } }
        public IEnumerable<TreeNodeAdv> AllNodes { get { return Enumerate(m_root).ToList(); } }

        [Browsable(false)]
        public TreeNodeAdv SelectedNode
        {
            get { return m_selection.Count > 0 ? m_selection[0] : null; }
            set
            {
                ClearSelection();
                if (value != null) value.IsSelected = true;
            }
        }


        /// <summary>
        /// Apart from SelectionMode, nothing in this stub reads these: column layout, row height,
        /// grid lines, colours and background are only stored, where the library control draws with
        /// them.
        /// </summary>
        public TreeSelectionMode SelectionMode { get; set; }
        public TreeListBackgroundMode BackgroundMode { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        public IToolTipProvider DefaultToolTipProvider { get; set; }
        public bool AllowColumnReorder { get; set; }
        public bool UseColumns { get; set; }
        public bool FullRowSelect { get; set; }
        public int ColumnHeaderHeight { get; set; }
        public int RowHeight { get; set; }
        public Color HighlightBorderClor { get; set; }
        public Color HighlightClor { get; set; }
        public Color InactiveHighlightClor { get; set; }
        public Color DragDropMarkColor { get; set; }
        public Color GridBackColor { get; set; }
        public Color GridLineColor { get; set; }
        public Color LineColor { get; set; }

        #endregion

        #region Events
        public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseClick;
        public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseDoubleClick;
        /// <summary>
        /// ColumnClicked rises only through OnColumnClicked here, since the plain TreeView has no
        /// column headers; the library raises it when a header is clicked.
        /// </summary>
        public event EventHandler<TreeColumnEventArgs> ColumnClicked;
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Nothing in this stub raises RowDraw, while the library raises it as it draws each row.
        /// </summary>
        public event EventHandler<TreeViewRowDrawEventArgs> RowDraw;
        #endregion

        #region Methods
        public void BeginUpdate() { m_updateCount++; }
        public void EndUpdate() { if (m_updateCount > 0 && --m_updateCount == 0) FullUpdate(); }
        public void ExpandAll() { OnUi(() => m_view.ExpandAll()); }
        public void CollapseAll() { OnUi(() => m_view.CollapseAll()); }

        public void ClearSelection()
        {
            foreach (TreeNodeAdv node in m_selection.ToList()) node.IsSelected = false;
        }

        /// <summary>Rebuilds the nodes from the model; nodes still there keep their expanded and selected state.</summary>
        public void FullUpdate()
        {
            if (m_updateCount > 0) return;
            OnUi(Rebuild);
        }

        /// <summary>The text a node shows: the values of the text node controls, in column order.</summary>
        public string GetNodeText(TreeNodeAdv node)
        {
            List<string> parts = new List<string>();
            foreach (NodeControl control in m_nodeControls.OrderBy(x => x.ParentColumn == null ? 0 : x.ParentColumn.Index))
            {
                if (!(control is NodeTextBox) || (control.ParentColumn != null && !control.ParentColumn.IsVisible)) continue;
                object value = ((NodeTextBox)control).GetValue(node);
                if (value != null && value.ToString().Length > 0) parts.Add(value.ToString());
            }
            return parts.Count > 0 ? string.Join(" | ", parts) : (node.Tag != null ? node.Tag.ToString() : "");
        }

        protected virtual void OnColumnClicked(TreeColumn column)
        {
            if (ColumnClicked != null) ColumnClicked(this, new TreeColumnEventArgs(column));
        }

        internal void OnNodeSelected(TreeNodeAdv node, bool selected)
        {
            if (selected)
            {
                if (SelectionMode == TreeSelectionMode.Single) foreach (TreeNodeAdv other in m_selection.ToList()) other.IsSelected = false;
                m_selection.Add(node);
                if (!m_selecting && node.m_viewNode != null && m_view.SelectedNode == null) m_view.SelectedNode = node.m_viewNode;
            }
            else
            {
                m_selection.Remove(node);
            }
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        void Rebuild()
        {
            List<object> selected = m_selection.Select(x => x.Tag).ToList();
            HashSet<object> expanded = new HashSet<object>(Enumerate(m_root).Where(x => x.IsExpanded && x.Tag != null).Select(x => x.Tag));
            m_selection.Clear();
            m_root = new TreeNodeAdv(this, null, null);
            m_view.BeginUpdate();
            try
            {
                m_view.Nodes.Clear();
                if (m_model != null) AddChildren(m_root, TreePath.Empty, m_view.Nodes);
                foreach (TreeNodeAdv node in Enumerate(m_root))
                {
                    if (expanded.Contains(node.Tag)) node.IsExpanded = true;
                    if (selected.Contains(node.Tag)) node.IsSelected = true;
                }
            }
            finally
            {
                m_view.EndUpdate();
            }
        }

        void AddChildren(TreeNodeAdv parent, TreePath path, TreeNodeCollection viewNodes)
        {
            foreach (object tag in m_model.GetChildren(path))
            {
                TreeNodeAdv node = new TreeNodeAdv(this, parent, tag);
                parent.m_children.Add(node);
                TreePath childPath = new TreePath(path, tag);
                node.IsLeaf = m_model.IsLeaf(childPath);
                node.m_viewNode = new TreeNode(GetNodeText(node)) { Tag = node };
                Style(node);
                viewNodes.Add(node.m_viewNode);
                if (!node.IsLeaf) AddChildren(node, childPath, node.m_viewNode.Nodes);
            }
        }

        /// <summary>The node's line takes the font and colour that the first text control's DrawText handlers give it.</summary>
        void Style(TreeNodeAdv node)
        {
            NodeTextBox text = m_nodeControls.OfType<NodeTextBox>().FirstOrDefault();
            if (text == null) return;
            DrawEventArgs e = text.Draw(node, Font, ForeColor);
            node.m_viewNode.NodeFont = e.Font;
            node.m_viewNode.ForeColor = e.TextColor;
        }

        void Model_StructureChanged(object sender, TreePathEventArgs e) { FullUpdate(); }

        /// <summary>Invalidated (the model's live states changed), the lines take their node controls' values again, as a repaint does.</summary>
        protected override void OnInvalidated(InvalidateEventArgs e) { base.OnInvalidated(e); Model_NodesChanged(this, null); }

        void Model_NodesChanged(object sender, TreeModelEventArgs e)
        {
            OnUi(() =>
            {
                foreach (TreeNodeAdv node in Enumerate(m_root))
                    if (node.m_viewNode != null) { node.m_viewNode.Text = GetNodeText(node); Style(node); }
            });
        }

        void View_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNodeAdv node = e.Node == null ? null : e.Node.Tag as TreeNodeAdv;
            m_selecting = true;
            try
            {
                // Only Ctrl extends the selection and MultiSameParent acts as Multi here; the
                // library also selects ranges with Shift and keeps MultiSameParent selections
                // under one parent.
                if (SelectionMode == TreeSelectionMode.Single || (Control.ModifierKeys & Keys.Control) == 0)
                    foreach (TreeNodeAdv other in m_selection.ToList()) if (other != node) other.IsSelected = false;
                if (node != null) node.IsSelected = true;
            }
            finally
            {
                m_selecting = false;
            }
        }

        void RaiseMouse(EventHandler<TreeNodeAdvMouseEventArgs> handler, TreeNodeMouseClickEventArgs e)
        {
            TreeNodeAdv node = e.Node == null ? null : e.Node.Tag as TreeNodeAdv;
            if (node != null && e.Button == MouseButtons.Right && !node.IsSelected) SelectedNode = node;
            if (handler != null)
                handler(this, new TreeNodeAdvMouseEventArgs(e) { Node = node, Control = m_nodeControls.FirstOrDefault() });
        }

        void OnUi(Action action)
        {
            if (InvokeRequired && IsHandleCreated) BeginInvoke(action);
            else action();
        }

        static IEnumerable<TreeNodeAdv> Enumerate(TreeNodeAdv parent)
        {
            foreach (TreeNodeAdv child in parent.m_children)
            {
                yield return child;
                foreach (TreeNodeAdv node in Enumerate(child)) yield return node;
            }
        }
        #endregion
    }
}

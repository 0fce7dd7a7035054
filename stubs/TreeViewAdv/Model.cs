// Stand-in for the Aga.Controls.Tree model side (TreePath, ITreeModel, Node, TreeModel, SortedTreeModel, event args).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Aga.Controls.Tree
{
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath();
        readonly object[] m_path;

        public TreePath() { m_path = new object[0]; }
        public TreePath(object node) { m_path = new[] { node }; }
        public TreePath(object[] path) { m_path = path ?? new object[0]; }
        public TreePath(TreePath parent, object node) { m_path = parent.m_path.Concat(new[] { node }).ToArray(); }

        public object[] FullPath { get { return m_path; } }
        public object FirstNode { get { return m_path.Length > 0 ? m_path[0] : null; } }
        public object LastNode { get { return m_path.Length > 0 ? m_path[m_path.Length - 1] : null; } }
        public bool IsEmpty() { return m_path.Length == 0; }
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs() : this(TreePath.Empty) { }
        public TreePathEventArgs(TreePath path) { Path = path ?? TreePath.Empty; }
        public TreePath Path { get; private set; }
    }

    public class TreeModelEventArgs : TreePathEventArgs
    {
        public TreeModelEventArgs(TreePath parent, object[] children) : this(parent, null, children) { }
        public TreeModelEventArgs(TreePath parent, int[] indices, object[] children) : base(parent)
        {
            Indices = indices;
            Children = children ?? new object[0];
        }
        public object[] Children { get; private set; }
        public int[] Indices { get; private set; }
    }

    public interface ITreeModel
    {
        IEnumerable GetChildren(TreePath treePath);
        bool IsLeaf(TreePath treePath);
        event EventHandler<TreeModelEventArgs> NodesChanged;
        event EventHandler<TreeModelEventArgs> NodesInserted;
        event EventHandler<TreeModelEventArgs> NodesRemoved;
        event EventHandler<TreePathEventArgs> StructureChanged;
    }

    /// <summary>A node of a TreeModel; adding it to a parent's Nodes sets its Parent.</summary>
    public class Node
    {
        public class NodeCollection : Collection<Node>
        {
            readonly Node m_owner;
            public NodeCollection(Node owner) { m_owner = owner; }
            /// <summary>
            /// Inserting here only sets the parent. In TreeViewAdv the collection first removes the
            /// node from its previous parent's collection and then reports the insertion to the
            /// node's TreeModel. Here, a node added under a second parent stays listed under the
            /// first, and no NodesInserted is raised.
            /// </summary>
            protected override void InsertItem(int index, Node item)
            {
                item.m_parent = m_owner;
                base.InsertItem(index, item);
            }
            protected override void RemoveItem(int index)
            {
                this[index].m_parent = null;
                base.RemoveItem(index);
            }
            protected override void ClearItems()
            {
                foreach (Node node in this) node.m_parent = null;
                base.ClearItems();
            }
        }

        Node m_parent;
        readonly NodeCollection m_nodes;

        public Node() { m_nodes = new NodeCollection(this); }

        public Node Parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent == value) return;
                if (m_parent != null) m_parent.Nodes.Remove(this);
                if (value != null) value.Nodes.Add(this);
            }
        }
        public Collection<Node> Nodes { get { return m_nodes; } }
        public int Index { get { return m_parent == null ? -1 : m_parent.Nodes.IndexOf(this); } }
        public virtual string Text { get; set; }
        public object Tag { get; set; }
        public virtual bool IsLeaf { get { return false; } }
        public override string ToString() { return Text ?? base.ToString(); }
    }

    /// <summary>Hands on the inner model's children sorted by Comparer.</summary>
    public class SortedTreeModel : ITreeModel
    {
        readonly ITreeModel m_inner;
        IComparer m_comparer;

        public SortedTreeModel(ITreeModel innerModel)
        {
            m_inner = innerModel;
            m_inner.NodesChanged += (s, e) => Raise(NodesChanged, e);
            m_inner.NodesInserted += (s, e) => Raise(NodesInserted, e);
            m_inner.NodesRemoved += (s, e) => Raise(NodesRemoved, e);
            m_inner.StructureChanged += (s, e) => Raise(StructureChanged, e);
        }

        public IComparer Comparer
        {
            get { return m_comparer; }
            set { m_comparer = value; Raise(StructureChanged, new TreePathEventArgs()); }
        }

        public IEnumerable GetChildren(TreePath treePath)
        {
            ArrayList list = new ArrayList();
            // When the inner model gives null for a path, this stub throws in the foreach, whereas
            // TreeViewAdv's SortedTreeModel hands the null on. Without a Comparer, this stub
            // returns a copied list, whereas TreeViewAdv returns the inner model's own enumerable.
            foreach (object child in m_inner.GetChildren(treePath)) list.Add(child);
            if (m_comparer != null) list.Sort(m_comparer);
            return list;
        }
        public bool IsLeaf(TreePath treePath) { return m_inner.IsLeaf(treePath); }

        void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs { if (handler != null) handler(this, e); }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreePathEventArgs> StructureChanged;
    }
}

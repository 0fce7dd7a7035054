/*
 * Snapshots a TreeViewAdv's selection, sort comparer and branch expansion before a bulk change,
 * and puts them back when disposed. Suspend captures the state, the caller rebuilds the tree, and
 * Dispose runs Resume, so the helper wraps the update in a using block. Saved tags are matched
 * back to the rebuilt nodes with Comparer. Expansion states live in a static dictionary that every
 * instance shares and none clears, so states from earlier updates still apply to later ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using RALMEFEN.Utils;

namespace OperatorUI.ChanneList {
	public class TreeUpdateHelper : IDisposable {
		public NodeStateMode NodeStateMode {
			get {
				return m_nodeStateMode;
			}
			set {
				m_nodeStateMode = value;
			}
		}

		private NodeStateMode m_nodeStateMode = NodeStateMode.ExpandAll;

		public bool RestoreSelection {
			get {
				return m_restoreSelection;
			}
			set {
				m_restoreSelection = value;
			}
		}
		private bool m_restoreSelection = true;

		public bool RestoreSorting {
			get {
				return m_restoreSorting;
			}
			set {
				m_restoreSorting = value;
			}
		}
		private bool m_restoreSorting = true;

		/// <summary>
		/// Defines a delegate to compare tags of different kind.
		/// Null tags should be compared manually.
		/// </summary>
		public Func<object, object, bool> Comparer {
			get {
				return m_comparer;
			}
			set {
				m_comparer = value;
			}
		}
		private Func<object, object, bool> m_comparer = (x, y) => object.Equals(x, y);

		private TreeViewAdv m_tree;
		
		private IComparer m_sorter;
		private List<object> m_tags;

		private static Dictionary<object, bool> m_states = new Dictionary<object, bool>();

		////////////////////////////////////////////////////////////////////////

		private TreeUpdateHelper(TreeViewAdv _tree) {
			if(_tree == null) throw new ArgumentNullException("_tree");

			m_tree = _tree;
			// Any failure while saving is logged and swallowed, so Suspend still returns a helper,
			// and the restore works with whatever was saved before the failure.
			try {
				SaveSelection();
				SaveSorting();
				SaveStates(m_tree.Root);

				
			}
			catch(Exception _x) {
				Log.Instance.Exception(_x).Error("TreeUpdateHelper.ctor: Exception occured.");
			}
		}

		private void SaveSelection() {
			if(m_tree.SelectedNodes != null) {
				m_tags = new List<object>(m_tree.SelectedNodes.Count);
				foreach(var node in m_tree.SelectedNodes.ToList()) { //to avoid enumeration modification error
					m_tags.Add(node.Tag);
				}
			}
		}
		private void RestoreSavedSeection() {
			if (m_tags != null) {
				TreeNodeAdv node = null;
				foreach(var tag in m_tags.ToList()) { //to avoid enumeration modification error
					node = FindNodeByTag(m_tree.Root, tag);
					if(node != null) {
						node.IsSelected = true;
					}
				}
			}
		}

		private void SaveSorting() {
			SortedTreeModel model = m_tree.Model as SortedTreeModel;
			if(model != null) {
				m_sorter = model.Comparer;
			}
		}
		private void RestoreSavedSorting() {
			if(m_tree.Model is SortedTreeModel && m_sorter != null) {
				((SortedTreeModel)m_tree.Model).Comparer = m_sorter;
			}
		}

		private void SaveStates(TreeNodeAdv _parent) {
			if(_parent != null) {
				foreach(var vNode in _parent.Children.ToList()) { //to avoid enumeration modification error
					if(!vNode.IsLeaf) {
						// Only non-leaf nodes are recorded, keyed by tag. A null tag is stored
						// under the string key "null", which RestoreStates never looks up because
						// it skips nodes with a null tag.
						m_states[vNode.Tag == null ? "null" : vNode.Tag] = vNode.IsExpanded;
						SaveStates(vNode);
					}
				}
			}
		}

		private void RestoreStates(TreeNodeAdv _parent) {
			if(_parent != null) {
				bool isExpanded = false;
				foreach(var vNode in _parent.Children.ToList()) { //to avoid enumeration modification error
					if(!vNode.IsLeaf) {
						if(vNode.Tag != null && m_states.TryGetValue(vNode.Tag, out isExpanded)) {
							vNode.IsExpanded = isExpanded;
						}
						RestoreStates(vNode);
					}
				}
			}
		}

		////////////////////////////////////////////////////////////////////////

		static public TreeUpdateHelper Suspend(TreeViewAdv _tree) {
			return new TreeUpdateHelper(_tree);
		}
		/// <summary>
		/// Sorting is restored before selection and expansion, and unlike the constructor, none of
		/// these steps catch exceptions.
		/// </summary>
		private void Resume() {
			if (m_restoreSorting) {
				RestoreSavedSorting();
			}
			if(m_restoreSelection) {
				RestoreSavedSeection();
			}
			// ExpandAll and any other unrecognised mode expand the whole tree; only Restore
			// applies the saved expansion states.
			switch(m_nodeStateMode) {
				case NodeStateMode.ExpandAll:
					m_tree.ExpandAll();
					break;
				case NodeStateMode.Restore:
					RestoreStates(m_tree.Root);
					break;
				default:
					m_tree.ExpandAll();
					break;
			}
			m_tree.FullUpdate();
		}

		/// <summary>
		/// Depth-first search: each child is tested before its own subtree, and the first match in
		/// that order is returned, so with duplicate tags only the earliest node is reselected.
		/// </summary>
		private TreeNodeAdv FindNodeByTag(TreeNodeAdv _parent, object _tag) {
			TreeNodeAdv result = null;

			if(_parent != null) {
				foreach(var vNode in _parent.Children.ToList()) { //to avoid enumeration modification error
					if(m_comparer(vNode.Tag, _tag))
						result = vNode;
					else
						result = FindNodeByTag(vNode, _tag);

					if(result != null) {
						break;
					}
				}
			}
			return result;
		}

		public void Dispose() {
			Resume();
		}
	}
}

/*
 * Extension that appends a sequence of nodes to a parent node in order, and does nothing when
 * either one is null.
 */
using System.Collections.Generic;
using System.Collections;

using Aga.Controls.Tree;

namespace OperatorUI.ChanneList {
	public static class TreeListTools {
		public static void AddNodes<T>(this Node _parent, IEnumerable<T> _nodes) where T : Node {
			if(_parent != null && _nodes != null) {
				foreach (var node in _nodes) {
					_parent.Nodes.Add(node);
				}
			}
		}
	}
}

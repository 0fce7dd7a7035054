/*
 * Shows a list of exported columns as a check tree with two roots, one for visible and one for
 * hidden columns, where each child's check mirrors the column's IsExported flag. The Columns
 * setter builds the tree and the getter writes the checks back into the same column objects.
 * AfterCheck keeps each root's tri-state check in step with its children, using two flags to stop
 * the handlers from re-entering each other. Clicking a child's text toggles it, and collapsing a
 * node toggles its check instead of collapsing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static OperatorUI.CallsExportSettings;
using Infragistics.Win.UltraWinTree;

namespace OperatorUI
{
    public partial class UCExportGridColumns : UserControl
    {
        private List<ExportedColumn> m_Columns = new List<ExportedColumn>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ExportedColumn> Columns
        {
            // Reading Columns changes IsExported on the column objects to match the tree before
            // returning the list.
            get
            {
                UpdateState(ultraTree1.Nodes);
                return m_Columns;
            }
            set
            {
                m_Columns = value;
                // Sorts the caller's list in place, so children appear in position order under
                // each root.
                m_Columns.Sort(ExportedColumn.SortByPosition);

                UltraTreeNode visibleRoot = new UltraTreeNode("visible", Localization.UCExportGridColumns_Visible);
                UltraTreeNode hiddenRoot = new UltraTreeNode("hidden", Localization.UCExportGridColumns_Hidden);

                UltraTreeNode node;
                foreach (var col in m_Columns)
                {
                    node = new UltraTreeNode(col.Key, col.Name);
                    node.Tag = col;
                    node.CheckedState = col.IsExported ? CheckState.Checked : CheckState.Unchecked;

                    if (col.IsVisible)
                    {
                        visibleRoot.Nodes.Add(node);
                    }
                    else
                    {
                        hiddenRoot.Nodes.Add(node);
                    }
                }

                ultraTree1.Nodes.Clear();
                ultraTree1.Nodes.Add(visibleRoot);
                ultraTree1.Nodes.Add(hiddenRoot);
                // Each root gets its state from its children; for example, 2 of 3 checked children
                // make the root Indeterminate.
                UpdateParenNodeState(visibleRoot);
                UpdateParenNodeState(hiddenRoot);
                ultraTree1.ExpandAll();
            }
        }

        /// <summary>
        /// Walks the tree recursively, writing only to nodes whose Tag is an ExportedColumn, so the
        /// two roots are skipped; an Indeterminate child counts as not exported.
        /// </summary>
        private void UpdateState(TreeNodesCollection nodes)
        {
            foreach (var node in nodes)
            {
                var col = node.Tag as ExportedColumn;
                if (col != null)
                {
                    col.IsExported = node.CheckedState == CheckState.Checked;
                }

                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    UpdateState(node.Nodes);
                }
            }
        }

        public UCExportGridColumns()
        {
            InitializeComponent();
            ultraTree1.ExpandAll();
        }

        /// <summary>
        /// The mouse position is read from Cursor.Position instead of the event arguments; roots
        /// are excluded so they are only changed through their own checkbox.
        /// </summary>
        private void ultraTree1_MouseClick(object sender, MouseEventArgs e)
        {
            Point mousePosition = ultraTree1.PointToClient(Cursor.Position);
            Infragistics.Win.UIElement objectUnderMouse = ultraTree1.UIElement.ElementFromPoint(mousePosition);
            if (objectUnderMouse != null)
            {
                UltraTreeNode node = objectUnderMouse.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
                if (node != null && objectUnderMouse is NodeTextUIElement)      // have to clicked right onto text
                {
                    if (node.Parent != null)                                    // no check node for top level
                    {
                        node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Cleared while UpdateParenNodeState sets a root, so AfterCheck does not treat that change
        /// as a user action and push it down to the children.
        /// </summary>
        private bool m_UserUpdate = true;
        /// <summary>
        /// Cleared while a root pushes its state to its children, so each child's AfterCheck does
        /// not recompute the root partway through the loop.
        /// </summary>
        private bool m_AllowChildUpdate = true;
        private void ultraTree1_AfterCheck(object sender, NodeEventArgs e)
        {
            var node = e.TreeNode;
            if (node.Parent == null)    // top level selected
            {
                // A user click that leaves a root Indeterminate is turned into Unchecked, so the
                // children below get a definite state.
                if (node.CheckedState == CheckState.Indeterminate && m_UserUpdate)
                {
                    node.CheckedState = CheckState.Unchecked;
                }

                if (m_UserUpdate)
                {
                    m_AllowChildUpdate = false;
                    foreach (UltraTreeNode child in node.Nodes)
                    {
                        child.CheckedState = node.CheckedState;
                    }
                    m_AllowChildUpdate = true;
                }
            }
            else
            {
                if (m_AllowChildUpdate)
                {
                    UpdateParenNodeState(node.Parent);
                }
            }
        }

        /// <summary>
        /// Only Checked children are counted; a parent with no children has a count of 0 and
        /// becomes Unchecked.
        /// </summary>
        private void UpdateParenNodeState(UltraTreeNode parent)
        {
            int checkedChildrens = 0;
            foreach (UltraTreeNode node in parent.Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    checkedChildrens++;
                }
            }

            m_UserUpdate = false;
            if (checkedChildrens == 0)
            {
                parent.CheckedState = CheckState.Unchecked;
            }
            else if (checkedChildrens == parent.Nodes.Count)
            {
                parent.CheckedState = CheckState.Checked;
            }
            else
            {
                parent.CheckedState = CheckState.Indeterminate;
            }
            m_UserUpdate = true;
        }

        private void ultraTree1_BeforeCollapse(object sender, CancelableNodeEventArgs e)
        {
            // Checked or Indeterminate becomes Unchecked, and Unchecked becomes Checked; for a
            // root, AfterCheck then applies the new state to its children.
            e.TreeNode.CheckedState = e.TreeNode.CheckedState != CheckState.Unchecked ? CheckState.Unchecked : CheckState.Checked;
            e.Cancel = true;
        }
    }
}

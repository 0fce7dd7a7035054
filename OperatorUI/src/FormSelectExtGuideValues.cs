/*
 * Shows one external guide's values as a checkable tree and returns the checked ones. The
 * constructor builds the controls and fills the tree once from all guides' data, filtered to this
 * guide. Because the tree is filled at that point, the SelectedValues setter can be called right
 * after construction to check the nodes whose value id is in the list. The OK click reads the
 * checks back in tree order, parents before their children, and only then replaces SelectedValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc.ExternalGuide;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Choice of an external guide's values for the calls filter: the guide's tree of values with check marks.
    /// SelectedValues changes only on OK.
    /// </summary>
    public class FormSelectExtGuideValues : Form
    {
        private readonly ExternalGuide m_guide;
        private List<ExternalGuideData> m_selectedValues = new List<ExternalGuideData>();
        private ExtGuideTreeView treeValues;
        private Button btnOk;
        private Button btnCancel;

        public FormSelectExtGuideValues(ExternalGuide _guide)
        {
            if (_guide == null)
                throw new ArgumentNullException("_guide");
            m_guide = _guide;
            Text = _guide.Name;
            StartPosition = FormStartPosition.CenterParent;
            Width = 400;
            Height = 500;
            treeValues = new ExtGuideTreeView { Dock = DockStyle.Fill, CheckBoxes = true };
            // The panel is added after the tree, so it is docked first and takes the bottom strip,
            // and the tree fills the rest. With right-to-left flow the first button added, Cancel,
            // stands rightmost.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            btnCancel = new Button { Text = ResStringLoader.LoadString("Cancel"), DialogResult = DialogResult.Cancel };
            btnOk = new Button { Text = ResStringLoader.LoadString("OK"), DialogResult = DialogResult.OK };
            panel.Controls.Add(btnCancel);
            panel.Controls.Add(btnOk);
            Controls.Add(treeValues);
            Controls.Add(panel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += (s, e) => m_selectedValues = CheckedNodes(treeValues.Nodes).Select(x => (ExternalGuideData)x.Tag).ToList();
            FillTree();
        }

        /// <summary>
        /// The guide's selected values
        /// </summary>
        public List<ExternalGuideData> SelectedValues
        {
            get { return m_selectedValues; }
            set
            {
                // A null list is kept as an empty one, so every node is unchecked and the getter
                // never returns null.
                m_selectedValues = value ?? new List<ExternalGuideData>();
                var ids = new HashSet<Guid>(m_selectedValues.Select(x => x.ExtGuideDataId));
                foreach (TreeNode node in AllNodes(treeValues.Nodes))
                    node.Checked = ids.Contains(((ExternalGuideData)node.Tag).ExtGuideDataId);
            }
        }

        private void FillTree()
        {
            List<ExternalGuide> guides;
            var data = ExternalGuideDALC.Instance.GetGuidesData(out guides).Where(x => x.ExtGuideId == m_guide.ExtGuideId).ToList();
            // All nodes are made before any is attached, so a child listed ahead of its parent
            // still finds it. Two data items with the same id make ToDictionary throw.
            var nodes = data.ToDictionary(x => x.ExtGuideDataId, x => new TreeNode(x.Value) { Tag = x });
            foreach (ExternalGuideData item in data)
            {
                TreeNode parent;
                // A value whose Parent is null, or whose parent is not an item of this guide,
                // becomes a root node.
                if (item.Parent != null && nodes.TryGetValue(item.Parent.ExtGuideDataId, out parent))
                    parent.Nodes.Add(nodes[item.ExtGuideDataId]);
                else
                    treeValues.Nodes.Add(nodes[item.ExtGuideDataId]);
            }
            treeValues.ExpandAll();
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection _nodes)
        {
            foreach (TreeNode node in _nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        private static IEnumerable<TreeNode> CheckedNodes(TreeNodeCollection _nodes)
        {
            return AllNodes(_nodes).Where(x => x.Checked);
        }
    }
}

/*
 * Pairs a tree of reports with a UCReportsHandler. Whenever the handler's report list changes,
 * FillTree rebuilds the tree. Double-clicking a report node, or pressing Enter on one, hands its
 * config to DisplayReport.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EnumDescriptors;

namespace ReportsBrowser
{
    /// <summary>
    /// Браузер отчетов: слева дерево отчетов по группам, справа открытые отчеты (Handler).
    /// Отчет открывается двойным щелчком или Enter на его узле.
    /// </summary>
    public class UCReportsTreeBrowser : UserControl
    {
        private readonly TreeView m_Tree;
        private readonly UCReportsHandler m_Handler;

        public UCReportsTreeBrowser()
        {
            m_Handler = new UCReportsHandler { Dock = DockStyle.Fill };
            m_Tree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
            var splitter = new Splitter { Dock = DockStyle.Left };
            // Docking follows reverse add order: the tree, added last, takes the left edge first,
            // the splitter sits beside it and the handler fills what remains.
            Controls.Add(m_Handler);
            Controls.Add(splitter);
            Controls.Add(m_Tree);

            m_Handler.ReportsChanged += delegate { FillTree(); };
            m_Tree.NodeMouseDoubleClick += (s, e) => OpenReport(e.Node);
            m_Tree.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) OpenReport(m_Tree.SelectedNode); };
        }

        public UCReportsHandler Handler
        {
            get { return m_Handler; }
        }

        public TreeView Tree
        {
            get { return m_Tree; }
        }

        /// <summary>Узел группы на каждую группу, в которой есть отчеты; в группе отчеты по имени.</summary>
        private void FillTree()
        {
            // Redraw is held off while the nodes are rebuilt.
            m_Tree.BeginUpdate();
            m_Tree.Nodes.Clear();
            // Groups come only from reports that exist, so no group is empty. Groups sort by key,
            // and reports within a group sort by their text.
            foreach (var group in m_Handler.Reports.GroupBy(x => x.Group).OrderBy(x => x.Key))
            {
                TreeNode groupNode = m_Tree.Nodes.Add(group.Key.ToString(), group.Key.ToString());
                foreach (ReportConfig report in group.OrderBy(x => x.ToString()))
                    groupNode.Nodes.Add(new TreeNode(report.ToString()) { Tag = report });
                groupNode.Expand();
            }
            m_Tree.EndUpdate();
        }

        private void OpenReport(TreeNode _node)
        {
            // Group nodes carry no Tag and are ignored, as is Enter with no node selected.
            ReportConfig report = _node == null ? null : _node.Tag as ReportConfig;
            if (report != null)
                m_Handler.DisplayReport(report, null);
        }
    }
}

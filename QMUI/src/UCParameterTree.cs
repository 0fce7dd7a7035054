/*
 * Builds a two-level tree from two inputs: the catalogue's parameter groups and the template
 * task's parameters. Setting either property rebuilds the whole tree, so they can be set in any
 * order, and the tree stays empty until both are set with non-null lists. Choosing a node raises
 * OnTaskParameterSelected or OnTaskGroupSelected with the node's Tag and its displayed name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.QM;

namespace QMUI
{
    /// <summary>
    /// Tree of the task template's parameters: the catalogue's groups (TemplateTaskParameters), in them the template's parameters
    /// (TemplateTask.Parameters) with their names from the catalogue. A group without template parameters is not shown.
    /// </summary>
    public class UCParameterTree : UserControl
    {
        public delegate void TaskParameterSelectedDelegate(Parameter parameter, string name);
        public delegate void TaskGroupSelectedDelegate(ParameterGroup group, string name);

        public event TaskParameterSelectedDelegate OnTaskParameterSelected;
        public event TaskGroupSelectedDelegate OnTaskGroupSelected;

        private TemplateTaskParameters m_TemplateTaskParameters;
        private TemplateTask m_TemplateTask;
        private TreeView treeParameters;

        public UCParameterTree()
        {
            treeParameters = new TreeView();
            treeParameters.Dock = DockStyle.Fill;
            // Keeps the chosen node highlighted while another control has focus.
            treeParameters.HideSelection = false;
            treeParameters.Name = "treeParameters";
            treeParameters.AfterSelect += treeParameters_AfterSelect;
            Controls.Add(treeParameters);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateTaskParameters TemplateTaskParameters
        {
            get { return m_TemplateTaskParameters; }
            set
            {
                m_TemplateTaskParameters = value;
                FillTree();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateTask TemplateTask
        {
            get { return m_TemplateTask; }
            set
            {
                m_TemplateTask = value;
                FillTree();
            }
        }

        /// <summary>
        /// Gives callers the inner TreeView; selecting a node through it also raises AfterSelect
        /// and so the events.
        /// </summary>
        public TreeView Tree
        {
            get { return treeParameters; }
        }

        private void FillTree()
        {
            // BeginUpdate and EndUpdate suppress redrawing while the nodes are rebuilt; the Clear
            // runs even when an input is missing, which leaves the tree empty.
            treeParameters.BeginUpdate();
            treeParameters.Nodes.Clear();
            if (m_TemplateTaskParameters != null && m_TemplateTaskParameters.Groups != null
                && m_TemplateTask != null && m_TemplateTask.Parameters != null)
            {
                foreach (ParameterGroup group in m_TemplateTaskParameters.Groups)
                {
                    TreeNode groupNode = new TreeNode(group.Name) { Tag = group };
                    // Each template parameter goes under every group whose catalogue entry has its
                    // TemplateParameterID, named by that entry. For example, a group listing IDs 1
                    // and 2, with task parameters for IDs 2 and 3, gets one node, for 2; parameter
                    // 3 shows only if another group lists it.
                    foreach (Parameter parameter in m_TemplateTask.Parameters)
                    {
                        TemplateParameter templateParameter = group.TemplateParameters == null ? null
                            : group.TemplateParameters.Find(x => x.ID == parameter.TemplateParameterID);
                        if (templateParameter != null)
                            groupNode.Nodes.Add(new TreeNode(templateParameter.Name) { Tag = parameter });
                    }
                    if (groupNode.Nodes.Count > 0)
                        treeParameters.Nodes.Add(groupNode);
                }
                treeParameters.ExpandAll();
            }
            treeParameters.EndUpdate();
        }

        private void treeParameters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The Tag type tells the two kinds of node apart; an event with no subscribers is
            // skipped.
            if (e.Node.Tag is Parameter)
            {
                if (OnTaskParameterSelected != null)
                    OnTaskParameterSelected((Parameter)e.Node.Tag, e.Node.Text);
            }
            else if (e.Node.Tag is ParameterGroup)
            {
                if (OnTaskGroupSelected != null)
                    OnTaskGroupSelected((ParameterGroup)e.Node.Tag, e.Node.Text);
            }
        }
    }
}

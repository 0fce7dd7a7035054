/*
 * Shows a list of operators with a check box each, and the checked ones form the selection.
 * Setting AllOperators copies its items into the box and drops all checks, so SelectedOperators
 * must be set after it. Setting SelectedOperators matches by ID against the items already in the
 * box. Later changes to the list that was assigned to AllOperators do not reach the box, because
 * nothing listens to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc;

namespace ScoreCardUI
{
    /// <summary>
    /// Operators to choose from (AllOperators) with a check box each; SelectedOperators are the checked ones.
    /// </summary>
    public class UCOperators : UserControl
    {
        private BindingList<CTIOperator> m_AllOperators = new BindingList<CTIOperator>();
        private CheckedListBox lbOperators;

        public UCOperators()
        {
            lbOperators = new CheckedListBox();
            lbOperators.CheckOnClick = true;
            lbOperators.IntegralHeight = false;
            lbOperators.Dock = DockStyle.Fill;
            lbOperators.Name = "lbOperators";
            Controls.Add(lbOperators);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<CTIOperator> AllOperators
        {
            get { return m_AllOperators; }
            set
            {
                // Null becomes an empty list, so the getter never returns null and the box is
                // emptied.
                m_AllOperators = value ?? new BindingList<CTIOperator>();
                lbOperators.Items.Clear();
                foreach (CTIOperator op in m_AllOperators)
                    lbOperators.Items.Add(op);
            }
        }

        /// <summary>The checked operators; setting it checks exactly the operators with these IDs.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<CTIOperator> SelectedOperators
        {
            get
            {
                BindingList<CTIOperator> list = new BindingList<CTIOperator>();
                // The result is a new list on each read, in the box's order, so changing it does
                // not change the checks.
                foreach (CTIOperator op in lbOperators.CheckedItems)
                    list.Add(op);
                return list;
            }
            set
            {
                // Every item is set, so items whose ID is not in the value are unchecked and IDs
                // not in the box are ignored. For example, items A, B, C with value {C} leave only
                // C checked, and null unchecks all.
                for (int i = 0; i < lbOperators.Items.Count; i++)
                {
                    Guid id = ((CTIOperator)lbOperators.Items[i]).ID;
                    bool selected = false;
                    if (value != null)
                        foreach (CTIOperator op in value)
                            selected |= op.ID == id;
                    lbOperators.SetItemChecked(i, selected);
                }
            }
        }
    }
}

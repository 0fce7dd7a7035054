/*
 * Edits a TaskConstraint in place: setting TaskConstraint copies its comparison and threshold into
 * the combo box and the numeric box, and reading it writes them back into the same object.
 * UpdateControls enables the check box only while there is a constraint, and the combo and
 * threshold only while the check box is also on. Callers run CheckInput before reading, and read
 * IsActive on its own, because the getter does not store it in the constraint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.QM;
using NetUIResources;

namespace QMUI
{
    /// <summary>
    /// Editor of one parameter's constraint: whether it is on, how to compare (TaskConstraintExplanation) and the threshold.
    /// TaskConstraint gives the edited constraint with the edits made; null - nothing to edit.
    /// </summary>
    public class UCEditConstrain : UserControl
    {
        private TaskConstraint m_TaskConstraint;
        private CheckBox cbActive;
        private ComboBox cbExplanation;
        private NumericUpDown nudThreshold;

        public UCEditConstrain()
        {
            cbActive = new CheckBox { Name = "cbActive", Text = ResStringLoader.LoadString("UCEditConstrain_Active"), Dock = DockStyle.Top };
            cbExplanation = new ComboBox { Name = "cbExplanation", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
            // The int bounds keep the (int) cast in the getter in range.
            nudThreshold = new NumericUpDown { Name = "nudThreshold", Minimum = int.MinValue, Maximum = int.MaxValue, Dock = DockStyle.Top };
            // Items follow the Enum.GetValues order, which is by value; the setter picks the item
            // by the enum's numeric value, so the values must run 0, 1, 2 without gaps.
            foreach (TaskConstraintExplanation explanation in Enum.GetValues(typeof(TaskConstraintExplanation)))
                cbExplanation.Items.Add(new ExplanationWrapper(explanation));
            cbActive.CheckedChanged += delegate { UpdateControls(); };
            // With DockStyle.Top the control added last sits highest, so the check box shows above
            // the combo and the threshold.
            Controls.Add(nudThreshold);
            Controls.Add(cbExplanation);
            Controls.Add(cbActive);
            UpdateControls();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActive
        {
            get { return cbActive.Checked; }
            set { cbActive.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaskConstraint TaskConstraint
        {
            get
            {
                if (m_TaskConstraint != null)
                {
                    ExplanationWrapper explanation = cbExplanation.SelectedItem as ExplanationWrapper;
                    if (explanation != null)
                        m_TaskConstraint.Explanation = explanation.Explanation;
                    // A threshold of 5 in the box is stored as 5; with no comparison selected, the
                    // old Explanation is kept.
                    m_TaskConstraint.Threshold = (int)nudThreshold.Value;
                }
                return m_TaskConstraint;
            }
            set
            {
                m_TaskConstraint = value;
                if (value != null)
                {
                    cbExplanation.SelectedIndex = (int)value.Explanation;
                    nudThreshold.Value = value.Threshold;
                }
                else
                {
                    cbExplanation.SelectedIndex = -1;
                    nudThreshold.Value = 0;
                }
                UpdateControls();
            }
        }

        /// <summary>A constraint that is on needs a kind of comparison.</summary>
        public bool CheckInput()
        {
            return m_TaskConstraint == null || !IsActive || cbExplanation.SelectedIndex >= 0;
        }

        private void UpdateControls()
        {
            cbActive.Enabled = m_TaskConstraint != null;
            cbExplanation.Enabled = nudThreshold.Enabled = m_TaskConstraint != null && cbActive.Checked;
        }
    }
}

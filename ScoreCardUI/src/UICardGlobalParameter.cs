/*
 * Shows one global parameter as a label and a drop-down list of its values, and keeps the chosen
 * value in m_GlobalParameterValue. Setting GlobalParameter fills the list, and setting
 * GlobalParameterValue selects an item; both end in SetParameterValue, which matches by ID, so the
 * two can be set in either order. While the code changes the list, m_Setting is true, so the
 * combo's ValueChanged neither overwrites the stored value nor raises ParameterValueChanged. Only
 * a pick by the user reports the parameter and its new value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.Score;
using NetUtils;

namespace ScoreCardUI
{
    /// <summary>
    /// Row editor for one global parameter of a card: the parameter type's name and a drop-down of its values.
    /// GlobalParameterValue keeps the object it was given until the user picks another value.
    /// </summary>
    public class UICardGlobalParameter : UserControl
    {
        #region variables
        private GlobalParameter m_GlobalParameter;
        private GlobalParameterValue m_GlobalParameterValue;
        private GlobalParameterValue m_GlobalParameterValuePrev;
        /// <summary>
        /// True while the code itself changes the combo, so the resulting ValueChanged events are
        /// ignored.
        /// </summary>
        private bool m_Setting = false;
        private Infragistics.Win.Misc.UltraLabel labParamName;
        private SafeUltraComboEditor cbParamValues;
        #endregion

        public event ParameterValueChangedDelegate ParameterValueChanged;

        public UICardGlobalParameter()
        {
            InitializeComponent();
        }

        #region properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GlobalParameter GlobalParameter
        {
            get { return m_GlobalParameter; }
            set
            {
                m_GlobalParameter = value;
                // The setter dereferences the parameter and its type at once, so it needs a
                // non-null parameter.
                labParamName.Text = m_GlobalParameter.ParameterType.Name + ':';
                m_Setting = true;
                // Clearing and refilling raise ValueChanged; m_Setting, set just before, keeps the
                // stored value intact.
                cbParamValues.Items.Clear();
                foreach (GlobalParameterValue gpv in m_GlobalParameter.ParameterValues)
                    cbParamValues.Items.Add(gpv);
                m_Setting = false;
                // Reselects the stored value among the new items; if it is missing, the selection
                // is cleared but m_GlobalParameterValue keeps the object.
                SetParameterValue();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GlobalParameterValue GlobalParameterValue
        {
            get { return m_GlobalParameterValue; }
            set
            {
                // No ParameterValueChanged is raised here, because only the user's choice in the
                // combo raises it.
                m_GlobalParameterValue = value;
                SetParameterValue();
            }
        }

        /// <summary>
        /// Only stored here: the card compares it with GlobalParameterValue to write its history.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GlobalParameterValue GlobalParameterValuePrev
        {
            get { return m_GlobalParameterValuePrev; }
            set { m_GlobalParameterValuePrev = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReadOnly
        {
            get { return cbParamValues.ReadOnly; }
            set { cbParamValues.ReadOnly = value; }
        }
        #endregion

        public Control GetParameterValueControl()
        {
            return cbParamValues;
        }

        /// <summary>
        /// Selects the item with the value's ID; without a value or a match the selection is cleared.
        /// </summary>
        private void SetParameterValue()
        {
            m_Setting = true;
            // Cleared first so that a value with no matching item leaves the list showing the
            // NullText "-".
            cbParamValues.SelectedItem = null;
            if (m_GlobalParameterValue != null)
            {
                foreach (Infragistics.Win.ValueListItem vli in cbParamValues.Items)
                {
                    // Items are matched by ID rather than by reference, so a different instance
                    // with the same ID still selects the item. The cast holds because every item
                    // came from ParameterValues.
                    if (((GlobalParameterValue)vli.DataValue).ID == m_GlobalParameterValue.ID)
                    {
                        cbParamValues.SelectedItem = vli;
                        break;
                    }
                }
            }
            m_Setting = false;
        }

        private void cbParamValues_ValueChanged(object sender, EventArgs e)
        {
            if (m_Setting)
                return;
            // An empty selection or a data value of another type stores null.
            m_GlobalParameterValue = cbParamValues.SelectedItem == null ? null : cbParamValues.SelectedItem.DataValue as GlobalParameterValue;
            // Subscribers get the parameter and the new value, which is null when the selection is
            // empty.
            if (ParameterValueChanged != null)
                ParameterValueChanged(m_GlobalParameter, m_GlobalParameterValue);
        }

        private void InitializeComponent()
        {
            this.labParamName = new Infragistics.Win.Misc.UltraLabel();
            this.cbParamValues = new NetUtils.SafeUltraComboEditor();
            this.SuspendLayout();
            this.labParamName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labParamName.Location = new System.Drawing.Point(0, 0);
            this.labParamName.Name = "labParamName";
            this.labParamName.Size = new System.Drawing.Size(166, 27);
            this.labParamName.TabIndex = 0;
            this.cbParamValues.Anchor = AnchorStyles.Right;
            this.cbParamValues.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cbParamValues.Location = new System.Drawing.Point(172, 3);
            this.cbParamValues.Name = "cbParamValues";
            this.cbParamValues.NullText = "-";
            this.cbParamValues.Size = new System.Drawing.Size(154, 21);
            this.cbParamValues.TabIndex = 1;
            this.cbParamValues.ValueChanged += new EventHandler(this.cbParamValues_ValueChanged);
            this.Controls.Add(this.cbParamValues);
            this.Controls.Add(this.labParamName);
            this.Name = "UICardGlobalParameter";
            this.Size = new System.Drawing.Size(326, 27);
            this.ResumeLayout(false);
        }

        public delegate void ParameterValueChangedDelegate(GlobalParameter parameter, GlobalParameterValue new_value);
    }
}

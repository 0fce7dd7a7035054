/*
 * A drop-down of task templates that shows each template's Name. TemplatesList keeps the given
 * list and copies its items into the combo; SelectedTemplate reads or sets the combo's current
 * item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.QM;

namespace QMCommon
{
    /// <summary>
    /// Выбор шаблона задачи оценки качества из TemplatesList (по имени).
    /// </summary>
    public class UCQMTemplateSelector : UserControl
    {
        private ComboBox m_Combo;
        private IList<TemplateTask> m_Templates;

        public UCQMTemplateSelector()
        {
            m_Combo = new ComboBox();
            m_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Combo.DisplayMember = "Name";
            m_Combo.Dock = DockStyle.Fill;
            Controls.Add(m_Combo);
            Height = m_Combo.Height;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<TemplateTask> TemplatesList
        {
            get { return m_Templates; }
            set
            {
                m_Templates = value;
                // Clearing the items also drops the selection, and a null list leaves the combo
                // empty. Later changes to the stored list do not reach the combo.
                m_Combo.Items.Clear();
                if (value != null)
                {
                    foreach (TemplateTask template in value)
                        m_Combo.Items.Add(template);
                }
            }
        }

        /// <summary>Выбранный шаблон; null - не выбран.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateTask SelectedTemplate
        {
            // Null when nothing is selected or when the item is not a TemplateTask.
            get { return m_Combo.SelectedItem as TemplateTask; }
            set { m_Combo.SelectedItem = value; }
        }
    }
}

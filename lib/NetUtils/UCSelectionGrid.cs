using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Элемент списка UCSelectionGrid.
    /// </summary>
    public interface ISelectionGridElement
    {
        Guid ID { get; }
        string Caption { get; }
    }

    /// <summary>
    /// Список элементов с флажками: AllEntities - все, SelectedEntities - отмеченные.
    /// </summary>
    public class UCSelectionGrid : UserControl
    {
        private DataGridView m_Grid;
        private List<ISelectionGridElement> m_AllEntities = new List<ISelectionGridElement>();

        public UCSelectionGrid()
        {
            m_Grid = new DataGridView();
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            m_Grid.RowHeadersVisible = false;
            m_Grid.ColumnHeadersVisible = false;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            check.Width = 24;
            DataGridViewTextBoxColumn caption = new DataGridViewTextBoxColumn();
            caption.ReadOnly = true;
            m_Grid.Columns.Add(check);
            m_Grid.Columns.Add(caption);
            Controls.Add(m_Grid);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ISelectionGridElement> AllEntities
        {
            get { return m_AllEntities; }
            set
            {
                m_AllEntities = value ?? new List<ISelectionGridElement>();
                m_Grid.Rows.Clear();
                foreach (ISelectionGridElement element in m_AllEntities)
                    m_Grid.Rows.Add(false, element.Caption);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ISelectionGridElement> SelectedEntities
        {
            get
            {
                m_Grid.EndEdit();
                List<ISelectionGridElement> selected = new List<ISelectionGridElement>();
                for (int i = 0; i < m_Grid.Rows.Count && i < m_AllEntities.Count; i++)
                {
                    if (true.Equals(m_Grid.Rows[i].Cells[0].Value))
                        selected.Add(m_AllEntities[i]);
                }
                return selected;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.Score;

namespace ScoreCardUI
{
    /// <summary>
    /// One block of a card: a group box titled with the block type and weight, holding a UICardBlockParameter row
    /// per block parameter. The chosen values go into the card's BlockParameterValues (keyed by block parameter ID);
    /// the block's total is the weighted average of its parameters' values.
    /// </summary>
    public class UICardBlock : UserControl
    {
        #region variables
        private Block m_Block;
        private Dictionary<Guid, BlockParameterValue> m_BlockParameterValues;
        private bool m_ReadOnly = false;
        private GroupBox gbBlock;
        private TableLayoutPanel m_PanelParameters;
        #endregion

        public event TotalScoreChangedDelegate TotalScoreChanged;

        public UICardBlock()
        {
            InitializeComponent();
        }

        #region properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Block Block
        {
            get { return m_Block; }
            set
            {
                m_Block = value;
                gbBlock.Text = string.Format("{0} ({1})", m_Block.BlockType.Name, m_Block.Weight);
                FillParameters();
            }
        }

        /// <summary>
        /// The card's values by block parameter ID; shared by all blocks of the card.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<Guid, BlockParameterValue> BlockParameterValues
        {
            get { return m_BlockParameterValues; }
            set
            {
                m_BlockParameterValues = value;
                FillParameters();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                m_ReadOnly = value;
                foreach (UICardBlockParameter control in m_PanelParameters.Controls)
                    control.IsReadOnly = value;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Weighted average of the parameters' values: each value counts with its parameter's share of the summed
        /// weights, a parameter without a value counts 0. For example, weights 1 and 3 with values 100 and 60 give 70.
        /// </summary>
        public double GetTotalScore()
        {
            double total = 0;
            double weights = 0;
            foreach (UICardBlockParameter control in m_PanelParameters.Controls)
                weights += control.BlockParameter.Weight;
            if (weights == 0)
                return 0;
            foreach (UICardBlockParameter control in m_PanelParameters.Controls)
            {
                BlockParameterValue value = control.BlockParameterValue;
                if (value != null)
                    total += control.BlockParameter.Weight / weights * value.Value;
            }
            return total;
        }

        /// <summary>Clears every parameter's value.</summary>
        public void ClearScores()
        {
            foreach (UICardBlockParameter control in m_PanelParameters.Controls)
                control.BlockParameterValue = null;
        }

        /// <summary>The value controls of the parameters that have no value; null when all have one.</summary>
        public List<Control> GetEmptyParameterControls()
        {
            List<Control> list = null;
            foreach (UICardBlockParameter control in m_PanelParameters.Controls)
            {
                if (control.BlockParameterValue == null)
                {
                    if (list == null)
                        list = new List<Control>();
                    list.Add(control.GetParameterValueControl());
                }
            }
            return list;
        }

        /// <summary>
        /// History of this block's changes since it was filled: the block header, then one record per parameter whose
        /// value changed (name, old value, new value); null when nothing changed.
        /// </summary>
        public ScoreCardHistoryHelper GetChangesInfo()
        {
            ScoreCardHistoryHelper helper = null;
            foreach (UICardBlockParameter control in m_PanelParameters.Controls)
            {
                BlockParameterValue prev = control.BlockParameterValuePrev;
                BlockParameterValue cur = control.BlockParameterValue;
                if ((prev == null ? Guid.Empty : prev.ID) == (cur == null ? Guid.Empty : cur.ID))
                    continue;
                if (helper == null)
                {
                    helper = new ScoreCardHistoryHelper();
                    helper.Add(ScoreCardHistoryRecordType.BlockHeader, m_Block.BlockType.Name);
                }
                helper.Add(ScoreCardHistoryRecordType.BlockParameterInfo, control.BlockParameter.ParameterType.Name,
                           prev == null ? "-" : prev.ToString(), cur == null ? "-" : cur.ToString());
            }
            return helper;
        }
        #endregion

        /// <summary>
        /// One row per block parameter, once both the block and the card's values are known.
        /// </summary>
        private void FillParameters()
        {
            if (m_Block == null || m_BlockParameterValues == null)
                return;
            m_PanelParameters.SuspendLayout();
            m_PanelParameters.Controls.Clear();
            m_PanelParameters.RowStyles.Clear();
            m_PanelParameters.RowCount = m_Block.Parameters.Count;
            int index = 0;
            foreach (BlockParameter parameter in m_Block.Parameters)
            {
                UICardBlockParameter control = new UICardBlockParameter();
                control.BlockParameter = parameter;
                if (m_BlockParameterValues.ContainsKey(parameter.ID))
                {
                    control.BlockParameterValue = m_BlockParameterValues[parameter.ID];
                    control.BlockParameterValuePrev = m_BlockParameterValues[parameter.ID];
                }
                control.IsReadOnly = m_ReadOnly;
                control.ParameterValueChanged += OnParameterValueChanged;
                control.Dock = DockStyle.Fill;
                control.TabIndex = index;
                m_PanelParameters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                m_PanelParameters.Controls.Add(control, 0, index++);
            }
            m_PanelParameters.ResumeLayout();
            Height = gbBlock.Padding.Vertical + 20 + index * 30;
            OnTotalScoreChanged();
        }

        private void OnParameterValueChanged(BlockParameter parameter, BlockParameterValue new_value)
        {
            if (new_value == null)
                m_BlockParameterValues.Remove(parameter.ID);
            else
                m_BlockParameterValues[parameter.ID] = new_value;
            OnTotalScoreChanged();
        }

        private void OnTotalScoreChanged()
        {
            if (TotalScoreChanged != null)
                TotalScoreChanged();
        }

        private void InitializeComponent()
        {
            this.gbBlock = new GroupBox();
            this.m_PanelParameters = new TableLayoutPanel();
            this.gbBlock.SuspendLayout();
            this.SuspendLayout();
            this.m_PanelParameters.ColumnCount = 1;
            this.m_PanelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_PanelParameters.Dock = DockStyle.Fill;
            this.m_PanelParameters.Name = "m_PanelParameters";
            this.gbBlock.Controls.Add(this.m_PanelParameters);
            this.gbBlock.Dock = DockStyle.Fill;
            this.gbBlock.Name = "gbBlock";
            this.Controls.Add(this.gbBlock);
            this.Name = "UICardBlock";
            this.Size = new System.Drawing.Size(340, 80);
            this.gbBlock.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public delegate void TotalScoreChangedDelegate();
    }
}

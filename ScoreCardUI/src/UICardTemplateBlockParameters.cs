/*
 * Edits a list of block parameters in an Infragistics grid by wrapping each one in a
 * ParameterWrapper held in a BindingList that the grid binds to on Load. The constructor loads
 * parameter types and score types once, and the parameter types fill the grid's type drop-down.
 * Cells of the ParameterValues column open a FormScorePopup instead of the grid's own list, and
 * closing the popup writes its values back to the active row. ReadOnly switches the grid and
 * buttons between editing and viewing, and ValidateUserInput marks empty or incomplete rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalc.Score;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using NetUIResources;
using NetUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace ScoreCardUI
{
    public partial class UICardTemplateBlockParameters : UserControl
    {
        private List<ScoreType> m_ScoreTypes;
        private List<BlockParameterType> m_ParameterTypes;
        private bool m_ReadOnly;
        /// <summary>
        /// Keyed by score type ID; Dictionary.Add throws ArgumentException if two loaded score
        /// types share an ID.
        /// </summary>
        private Dictionary<short, ScoreType> m_ScoreTable = new Dictionary<short, ScoreType>();
        /// <summary>
        /// The grid's data source, so adding or clearing items here updates the grid rows directly.
        /// </summary>
        private BindingList<ParameterWrapper> m_Parameters = new BindingList<ParameterWrapper>();

        public UICardTemplateBlockParameters()
        {
            InitializeComponent();
            m_ParameterTypes = ScoreDalc.Instance.GetBlockParameterTypes();
            m_ScoreTypes = ScoreDalc.Instance.GetScoreTypes();

            foreach (ScoreType st in m_ScoreTypes)
            {
                m_ScoreTable.Add(st.ID, st);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                m_ReadOnly = value;
                // Column styles are chosen from m_ReadOnly only in gridParams_InitializeLayout, so
                // this setter changes colors, click action and buttons but not those styles.
                gridParams.DisplayLayout.Override.CellAppearance.BackColor = m_ReadOnly ? SystemColors.Control : SystemColors.Window;
                gridParams.DisplayLayout.Override.CellClickAction = m_ReadOnly ? CellClickAction.RowSelect : CellClickAction.EditAndSelectText;
                btnAdd.Enabled = !m_ReadOnly;
                btnDelete.Enabled = !m_ReadOnly;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<BlockParameter> Parameters
        {
            get
            {
                // Reads the grid rows rather than m_Parameters, so rows deleted in the grid are
                // left out; before Load binds the grid this returns an empty list.
                List<BlockParameter> result = new List<BlockParameter>(gridParams.Rows.Count);
                ParameterWrapper ptw;
                foreach (UltraGridRow row in gridParams.Rows)
                {
                    ptw = (ParameterWrapper) row.ListObject;
                    result.Add(ptw.BlockParameter);
                }
                return result;
            }
            set
            {
                // A null value leaves the grid empty rather than throwing.
                m_Parameters.Clear();
                if (value != null)
                {
                    foreach (BlockParameter bp in value)
                    {
                        m_Parameters.Add(new ParameterWrapper(bp));
                    }
                }
            }
        }

        private void UICardTemplateBlockParameters_Load(object sender, EventArgs e)
        {
            gridParams.DataSource = m_Parameters;
            // No row is selected right after binding, so delete starts disabled.
            btnDelete.Enabled = false;
        }

        private void gridParams_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridColumn column;
            int position = 0;

            column = e.Layout.Bands[0].Columns["ParameterType"];
            column.Header.Caption = ResStringLoader.LoadString("UICardTemplateBlockParameters_ParameterType");
            // position runs 0 for ParameterType, 1 for ParameterValues, then 2 for Weight.
            column.Header.VisiblePosition = position++;
            column.Style = m_ReadOnly ? ColumnStyle.Edit : ColumnStyle.DropDownList;
            column.Width = 30;

            column = e.Layout.Bands[0].Columns["ParameterValues"];
            column.Header.Caption = ResStringLoader.LoadString("UICardTemplateBlockParameters_Scores");
            column.Style = m_ReadOnly ? ColumnStyle.Edit : ColumnStyle.DropDownList;
            column.Header.VisiblePosition = position++;
            column.Width = 55;

            // Value lists
            column = e.Layout.Bands[0].Columns["ParameterType"];
            // The IndexOf check keeps a repeated layout initialization from adding a second list
            // with the same key.
            if (gridParams.DisplayLayout.ValueLists.IndexOf("ParameterType") < 0)
            {
                ValueList parameterTypeList = gridParams.DisplayLayout.ValueLists.Add("ParameterType");
                foreach (BlockParameterType parameterType in m_ParameterTypes)
                {
                    parameterTypeList.ValueListItems.Add(parameterType, parameterType.ToString());
                }
                column.ValueList = gridParams.DisplayLayout.ValueLists["ParameterType"];
            }

            column = e.Layout.Bands[0].Columns["ParameterValues"];
            if (gridParams.DisplayLayout.ValueLists.IndexOf("ParameterValues") < 0)
            {
                // The list stays empty; it only gives the column a drop-down button, whose opening
                // gridParams_BeforeCellListDropDown takes over.
                column.ValueList = gridParams.DisplayLayout.ValueLists.Add("ParameterValues");
            }

            // Weight
            column = e.Layout.Bands[0].Columns["Weight"];
            column.Header.Caption = ResStringLoader.LoadString("UICardTemplateBlockParameters_ParameterWeight");
			// Three digit places with a 1 to 100 range, so 0 or 250 are rejected.
			column.MaskInput = "nnn";
			column.PromptChar = ' ';
			column.MaxValue = 100;
			column.MinValue = 1;
            column.Header.VisiblePosition = position;
            column.Style = m_ReadOnly ? ColumnStyle.Edit : ColumnStyle.IntegerPositive;
            column.Width = 15;

            UltraGridUtils.SetCommonLayoutSelected(e.Layout);
        }

        private void gridParams_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            UltraGridCell activeCell = gridParams.ActiveCell;
            if (activeCell == null) return;
            CellUIElement cellElement = (CellUIElement)activeCell.GetUIElement(gridParams.ActiveRowScrollRegion, gridParams.ActiveColScrollRegion);
            if (cellElement == null) return;

            Rectangle rect = cellElement.RectInsideBorders;
            Point loc = rect.Location;

            // The cell rectangle is relative to the grid, so adding the grid's location gives
            // coordinates in this control, which PointToScreen then converts.
            int x = loc.X + gridParams.Location.X;
            int y = loc.Y + gridParams.Location.Y;
            int width = rect.Width;
            int height = rect.Height;

            if (activeCell.Column.Key == "ParameterValues")
            {
                ParameterWrapper bpw = activeCell.Row.ListObject as ParameterWrapper;
                if (bpw == null) return;

                FormScorePopup popup = new FormScorePopup();
                popup.ScoreTypes = m_ScoreTypes;
                // The popup gets the row's current values to start from; they are copied back in
                // FormScorePopup_FormClosing.
                popup.ParameterValues = bpw.BlockParameter.ParameterValues;
                popup.Width = width;
                popup.Closing += new CancelEventHandler(FormScorePopup_FormClosing);

                // Places the popup just below the cell: for a cell at y 40 with height 20, its top
                // is at 60 in control coordinates.
                Point loc_form = this.PointToScreen(new Point(x, y + height));
                PopupWindowHelper helper = new PopupWindowHelper();
                helper.ShowPopup(this.FindForm(), popup, loc_form);
                e.Cancel = true;    // to suppress grid cell editing
            }
        }

        private void FormScorePopup_FormClosing(object sender, CancelEventArgs e)
        {
            FormScorePopup popup = (FormScorePopup)sender;
            // The handler is attached for each popup shown, so it detaches itself to avoid holding
            // the closed popup.
            popup.Closing -= new CancelEventHandler(FormScorePopup_FormClosing);
            if (gridParams.ActiveRow != null)
            {
                // Uses the row that is active when the popup closes, not a row captured when it
                // opened.
                ParameterWrapper rpw = gridParams.ActiveRow.ListObject as ParameterWrapper;
                if (rpw == null) return;
                rpw.BlockParameter.ParameterValues = popup.ParameterValues;
                // Discards any pending edit in the cell so the grid does not overwrite the values
                // just set.
                gridParams.ActiveCell.CancelUpdate();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A blank parameter appears as a new row through the BindingList; ValidateUserInput
            // flags it until type and values are filled in.
            m_Parameters.Add(new ParameterWrapper(new BlockParameter()));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Passing false skips the grid's confirmation prompt; the button is then disabled
            // because the selection is gone.
            gridParams.DeleteSelectedRows(false);
            btnDelete.Enabled = false;
        }

        private void gridParams_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // In read-only mode the button stays disabled whatever is selected.
            if (!m_ReadOnly)
            {
                btnDelete.Enabled = gridParams.Selected.Rows.Count > 0;
            }
        }

        public bool ValidateUserInput(ErrorHelper errorHelper)
        {
            bool isOK = true;

            // An empty grid is flagged on the add button, since there is no cell to mark.
            if (gridParams.Rows.Count == 0)
            {
                isOK = false;
                errorHelper.Add(btnAdd);
            }
            else
            {
                ParameterWrapper row;
                // Every row is checked and every failing cell is added, so two rows that each lack
                // values give two marks and a false result.
                foreach (UltraGridRow rowItem in gridParams.Rows)
                {
                    row = (ParameterWrapper) rowItem.ListObject;
                    if (string.IsNullOrEmpty(row.ParameterType.Name))
                    {
                        isOK = false;
                        errorHelper.Add(rowItem.Cells["ParameterType"], gridParams);
                    }
                    if (string.IsNullOrEmpty(row.ParameterValues))
                    {
                        isOK = false;
                        errorHelper.Add(rowItem.Cells["ParameterValues"], gridParams);
                    }
                }
            }

            return isOK;
        }
    }
}

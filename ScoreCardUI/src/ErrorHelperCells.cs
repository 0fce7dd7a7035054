using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using NetUtils;

namespace ScoreCardUI
{
    /// <summary>
    /// NetUtils.ErrorHelper marks controls only; the template's parameter grid marks a cell (Add(cell, grid)).
    /// Stands here until ErrorHelper has that overload.
    /// </summary>
    internal static class ErrorHelperCells
    {
        /// <summary>The cell turns red and the grid gets the error mark with the cell's column caption.</summary>
        public static void Add(this ErrorHelper _errorHelper, UltraGridCell _cell, UltraGrid _grid)
        {
            _cell.Appearance.BackColor = Color.FromArgb(255, 192, 192);
            _errorHelper.Add(_grid, _cell.Column.Header.Caption);
        }
    }
}

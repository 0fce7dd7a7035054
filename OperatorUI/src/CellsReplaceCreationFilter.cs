/*
 * Replaces the cells of selected grid rows with a single "Loading.." label after the grid has
 * built the row's cell elements.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace OperatorUI
{
    internal class CellsReplaceCreationFilter: Infragistics.Win.IUIElementCreationFilter
    {
        /// <summary>
        /// Selects the rows to replace; when it is null, every row area with child elements is
        /// replaced.
        /// </summary>
        private readonly System.Func<UltraGridRow, bool> IsClearRow;

         public CellsReplaceCreationFilter(System.Func<UltraGridRow, bool> isClearRow)
        {
            IsClearRow = isClearRow;
        }

        public void AfterCreateChildElements(UIElement parent)
        {
            var rowUIElement = parent as RowCellAreaUIElement;
            if (rowUIElement == null || !rowUIElement.HasChildElements)
                return;

            //Один-раз проверяем что в этом гриде нам не нужно это фильтровать
            if (IsClearRow != null && !IsClearRow(rowUIElement.Row))
                return;

            var cellUiElements = rowUIElement.ChildElements.OfType<CellUIElement>().ToList();
            var firstCell = cellUiElements[0];
            // Adds each later cell's width to the first cell and removes that cell, so widths 100,
            // 80 and 60 make the first cell 240 wide.
            foreach (var cell in cellUiElements)
            {
                if (firstCell != cell)
                {
                    var rect = firstCell.Rect.Size;
                    rect.Width = rect.Width + cell.Rect.Width;
                    firstCell.Rect = new Rectangle(firstCell.Rect.Location, rect);
                    cell.Rect = new Rectangle(0, 0, 0, 0);
                    rowUIElement.ChildElements.Remove(cell);
                }
            }

            foreach (UIElement cell in firstCell.ChildElements.Cast<UIElement>().ToList())
            {
                firstCell.ChildElements.Remove(cell);
            }

            // The label takes the combined rectangle and is added to the row area, and the emptied
            // first cell is then removed too.
            var uiLabel = new UltraLabelControlUIElement(new UltraLabel {Text = "Loading.."}) { Rect = firstCell.Rect };
            parent.ChildElements.Add(uiLabel);
            firstCell.Rect = new Rectangle(0, 0, 0, 0);
            rowUIElement.ChildElements.Remove(firstCell);
        }

        /// <summary>
        /// Returning false lets the grid create the default child elements, which
        /// AfterCreateChildElements then rewrites.
        /// </summary>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }
    }
}

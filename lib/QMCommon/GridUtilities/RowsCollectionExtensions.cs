/*
 * Flattens a grid's rows collection into its data rows: each group-by row is replaced, in place
 * and in order, by the data rows beneath it, found by recursing into its own rows.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace QMCommon.GridUtilities
{
    public static class RowsCollectionExtensions
    {
        /// <summary>
        /// Строки данных коллекции: строки группировки заменяются строками своих групп (на любой глубине).
        /// </summary>
        public static List<UltraGridRow> GetGridRowsList(this RowsCollection _rows)
        {
            var list = new List<UltraGridRow>();
            foreach (UltraGridRow row in _rows)
            {
                // Example: [group(a, b), c] gives [a, b, c].
                var groupByRow = row as UltraGridGroupByRow;
                if (groupByRow != null)
                    list.AddRange(groupByRow.Rows.GetGridRowsList());
                else
                    list.Add(row);
            }
            return list;
        }
    }
}

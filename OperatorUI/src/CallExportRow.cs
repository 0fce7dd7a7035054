using System;
using System.Collections.Generic;
using Infragistics.Win;

namespace OperatorUI
{
    /// <summary>
    /// A cell of a calls table export row: the column's key, the value and the visible text
    /// </summary>
    public class CallExportCell
    {
        public string Key;
        /// <summary>The cell's value as a string (for formats and attributes)</summary>
        public string Value;
        /// <summary>The text as the table shows it (with the column's values translated)</summary>
        public string VisibleValue;
        public HAlign Align;
    }

    /// <summary>
    /// A calls table export row: the cells of the chosen columns, the colour label and the recording's files
    /// </summary>
    public class CallExportRow
    {
        public List<CallExportCell> RowCells = new List<CallExportCell>();
        public List<string> Files = new List<string>();
        public Guid LabelID;
    }

    /// <summary>
    /// The column's type in the Excel sheet (number format)
    /// </summary>
    public enum ColumnTypeXLS
    {
        NONE,
        PERSENT,
        TIME_HHMMSS,
        TIME_IN_SECOND
    }
}

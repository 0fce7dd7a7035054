using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace OperatorUI
{
    /// <summary>
    /// What is printed: Default - all the band's columns, Layout - the visible columns in the table's order
    /// </summary>
    public enum UltraGridPrinterMode
    {
        Default,
        Layout
    }

    /// <summary>
    /// Printing a table: the table's rows (the cells' texts) in pages, with a preview
    /// </summary>
    public class UltraGridPrinter : IDisposable
    {
        private readonly UltraGrid m_grid;
        private readonly UltraGridPrinterMode m_mode;
        private readonly PrintDocument m_document = new PrintDocument();
        private List<string[]> m_lines;
        private int m_nextLine;

        public UltraGridPrinter(UltraGrid _grid, UltraGridPrinterMode _mode)
        {
            if (_grid == null)
                throw new ArgumentNullException("_grid");
            m_grid = _grid;
            m_mode = _mode;
            m_document.BeginPrint += (s, e) => { m_lines = Lines(); m_nextLine = 0; };
            m_document.PrintPage += PrintPage;
        }

        /// <summary>
        /// Print preview (printing from it)
        /// </summary>
        public void Preview()
        {
            using (var dialog = new PrintPreviewDialog { Document = m_document })
            {
                // Mono's preview leaves its Print button (the tool bar's button of tag 0) to the caller and keeps the
                // document on its preview controller: the button prints the document on the printer
                foreach (ToolBar bar in dialog.Controls.OfType<ToolBar>())
                    bar.ButtonClick += (s, e) =>
                    {
                        if (!Equals(e.Button.Tag, 0))
                            return;
                        m_document.PrintController = new StandardPrintController();
                        m_document.Print();
                    };
                dialog.ShowDialog(m_grid.FindForm());
            }
        }

        public void Dispose()
        {
            m_document.Dispose();
        }

        private List<UltraGridColumn> Columns()
        {
            var columns = m_grid.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>();
            if (m_mode == UltraGridPrinterMode.Layout)
                columns = columns.Where(x => !x.Hidden).OrderBy(x => x.Header.VisiblePosition);
            return columns.ToList();
        }

        private List<string[]> Lines()
        {
            var columns = Columns();
            var lines = new List<string[]> { columns.Select(x => x.Header.Caption).ToArray() };
            foreach (UltraGridRow row in m_grid.Rows)
                lines.Add(columns.Select(x => Convert.ToString(row.Cells[x.Key].Text)).ToArray());
            return lines;
        }

        private void PrintPage(object _sender, PrintPageEventArgs _e)
        {
            // A printer's page in points, with the font at three quarters: there libgdiplus places text in points
            // whatever the page unit, and draws a font a third larger (in hundredths of an inch the cells' texts left
            // their places, and a cell one line high showed none); the preview's page stays as it is
            float scale = 1, size = 8;
            if (!m_document.PrintController.IsPreview)
            {
                _e.Graphics.PageUnit = GraphicsUnit.Point;
                scale = 0.72f;
                size = 6;
            }
            var bounds = new RectangleF(_e.MarginBounds.X * scale, _e.MarginBounds.Y * scale, _e.MarginBounds.Width * scale, _e.MarginBounds.Height * scale);
            using (var font = new Font(FontFamily.GenericSansSerif, size))
            {
                int count = Math.Max(1, m_lines.Count == 0 ? 1 : m_lines[0].Length);
                float width = bounds.Width / count;
                float y = bounds.Top;
                float height = font.GetHeight(_e.Graphics) + 2;
                while (m_nextLine < m_lines.Count && y + height <= bounds.Bottom)
                {
                    string[] line = m_lines[m_nextLine++];
                    for (int i = 0; i < line.Length; i++)
                        _e.Graphics.DrawString(line[i], font, Brushes.Black, new RectangleF(bounds.Left + i * width, y, width, height));
                    y += height;
                }
                _e.HasMorePages = m_nextLine < m_lines.Count;
            }
        }
    }
}

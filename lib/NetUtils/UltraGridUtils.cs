using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace NetUtils
{
    /// <summary>
    /// Общий вид сеток, поиск строки набором текста ("intellisense"), перенос строк между сетками.
    /// </summary>
    public static class UltraGridUtils
    {
        #region Common layout

        /// <summary>
        /// Сетка только для просмотра: выделяется строка целиком, колонки по ширине сетки, сортировка по заголовку.
        /// </summary>
        public static void SetCommonLayout(UltraGridLayout _layout)
        {
            _layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            _layout.Override.AllowAddNew = AllowAddNew.No;
            _layout.Override.AllowUpdate = DefaultableBoolean.False;
            _layout.Override.CellClickAction = CellClickAction.RowSelect;
            _layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            _layout.Override.RowSelectors = DefaultableBoolean.False;
            _layout.Override.SelectTypeCell = SelectType.None;
            _layout.Override.SelectTypeCol = SelectType.None;
            _layout.Override.SelectTypeRow = SelectType.Extended;
        }

        /// <summary>Общий вид; выбирается одна строка, активная строка подсвечена.</summary>
        public static void SetCommonLayoutActive(this UltraGridLayout _layout)
        {
            SetCommonLayout(_layout);
            _layout.Override.SelectTypeRow = SelectType.Single;
            _layout.Override.ActiveRowAppearance.BackColor = SystemColors.Highlight;
            _layout.Override.ActiveRowAppearance.ForeColor = SystemColors.HighlightText;
        }

        /// <summary>Общий вид; выбираются несколько строк, подсвечены выбранные (активная - нет).</summary>
        public static void SetCommonLayoutSelected(UltraGridLayout _layout)
        {
            SetCommonLayout(_layout);
            _layout.Override.SelectedRowAppearance.BackColor = SystemColors.Highlight;
            _layout.Override.SelectedRowAppearance.ForeColor = SystemColors.HighlightText;
            _layout.Override.ActiveRowAppearance.BackColor = Color.Empty;
            _layout.Override.ActiveRowAppearance.ForeColor = Color.Empty;
        }

        /// <summary>Чередование цвета строк.</summary>
        public static void SetCommonRowAlternateLayout(UltraGridLayout _layout)
        {
            _layout.Override.RowAlternateAppearance.BackColor = Color.FromArgb(240, 244, 250);
        }

        #endregion

        #region Intellisense

        /// <summary>Поиск строки набором текста в сетке.</summary>
        private class Intellisense
        {
            public string[] Columns;
            public bool CaseSensitive;
            public string Typed = "";
            public DateTime LastKey = DateTime.MinValue;
            /// <summary>Тексты колонок поиска по строкам (сбрасывается IntelesenceClearTagCache).</summary>
            public Dictionary<UltraGridRow, string[]> Cache = new Dictionary<UltraGridRow, string[]>();
        }

        private static readonly TimeSpan s_TypingPause = TimeSpan.FromSeconds(1);
        private static Dictionary<UltraGridBase, Intellisense> s_Grids = new Dictionary<UltraGridBase, Intellisense>();

        /// <summary>
        /// Набор текста в сетке делает активной первую строку, у которой одна из колонок _columns начинается с набранного
        /// (пауза больше секунды начинает набор заново).
        /// </summary>
        public static void InitIntelesence(UltraGridBase _grid, string[] _columns, bool _caseSensitive)
        {
            if (_grid == null)
                return;
            RemoveIntellisense(_grid);
            Intellisense info = new Intellisense();
            info.Columns = _columns;
            info.CaseSensitive = _caseSensitive;
            lock (s_Grids)
                s_Grids[_grid] = info;
            _grid.KeyPress += OnGridKeyPress;
            _grid.Disposed += OnGridDisposed;
        }

        public static void RemoveIntellisense(UltraGridBase _grid)
        {
            if (_grid == null)
                return;
            _grid.KeyPress -= OnGridKeyPress;
            _grid.Disposed -= OnGridDisposed;
            lock (s_Grids)
                s_Grids.Remove(_grid);
        }

        /// <summary>Строки сетки изменились: тексты для поиска перечитываются.</summary>
        public static void IntelesenceClearTagCache(UltraGridBase _grid)
        {
            Intellisense info = GetIntellisense(_grid);
            if (info != null)
                info.Cache.Clear();
        }

        private static Intellisense GetIntellisense(UltraGridBase _grid)
        {
            Intellisense info;
            lock (s_Grids)
                return _grid != null && s_Grids.TryGetValue(_grid, out info) ? info : null;
        }

        private static void OnGridDisposed(object sender, EventArgs e)
        {
            RemoveIntellisense(sender as UltraGridBase);
        }

        private static void OnGridKeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGridBase grid = sender as UltraGridBase;
            Intellisense info = GetIntellisense(grid);
            if (info == null || char.IsControl(e.KeyChar))
                return;

            DateTime now = DateTime.Now;
            info.Typed = (now - info.LastKey > s_TypingPause ? "" : info.Typed) + e.KeyChar;
            info.LastKey = now;
            StringComparison comparison = info.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

            foreach (UltraGridRow row in grid.Rows)
            {
                if (row.Hidden)
                    continue;
                string[] texts;
                if (!info.Cache.TryGetValue(row, out texts))
                {
                    texts = new string[info.Columns.Length];
                    for (int i = 0; i < info.Columns.Length; i++)
                    {
                        object value = row.Band.Columns.Exists(info.Columns[i]) ? row.Cells[info.Columns[i]].Text : null;
                        texts[i] = value as string ?? "";
                    }
                    info.Cache[row] = texts;
                }
                foreach (string text in texts)
                {
                    if (text.StartsWith(info.Typed, comparison))
                    {
                        if (grid is UltraGrid)
                            ((UltraGrid)grid).Selected.Rows.Clear();
                        grid.ActiveRow = row;
                        row.Selected = true;
                        grid.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(row);
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        #endregion

        #region Rows

        /// <summary>
        /// Переносит выбранные строки (или активную) из сетки _from в сетку _to: объекты строк переходят из списка
        /// данных одной сетки в список другой; в _to они становятся выбранными.
        /// </summary>
        public static void MoveRows(UltraGrid _from, UltraGrid _to)
        {
            IList source = _from.DataSource as IList;
            IList target = _to.DataSource as IList;
            if (source == null || target == null)
                return;

            List<object> moved = new List<object>();
            foreach (UltraGridRow row in _from.Selected.Rows)
            {
                if (row.ListObject != null)
                    moved.Add(row.ListObject);
            }
            if (moved.Count == 0 && _from.ActiveRow != null && _from.ActiveRow.ListObject != null)
                moved.Add(_from.ActiveRow.ListObject);
            if (moved.Count == 0)
                return;

            foreach (object item in moved)
            {
                source.Remove(item);
                target.Add(item);
            }
            if (!(source is IBindingList))
                _from.DataBind();
            if (!(target is IBindingList))
                _to.DataBind();

            _from.Selected.Rows.Clear();
            _to.Selected.Rows.Clear();
            foreach (UltraGridRow row in _to.Rows)
            {
                if (moved.Contains(row.ListObject))
                {
                    row.Selected = true;
                    _to.ActiveRow = row;
                }
            }
            IntelesenceClearTagCache(_from);
            IntelesenceClearTagCache(_to);
        }

        /// <summary>Сортирует строки заново по колонкам сортировки (после изменения данных).</summary>
        public static void ResortGrid(UltraGrid _grid)
        {
            if (_grid == null)
                return;
            foreach (UltraGridBand band in _grid.DisplayLayout.Bands)
            {
                List<UltraGridColumn> columns = new List<UltraGridColumn>();
                foreach (UltraGridColumn column in band.SortedColumns)
                    columns.Add(column);
                if (columns.Count == 0)
                    continue;
                List<bool> descending = columns.ConvertAll(c => c.SortIndicator == SortIndicator.Descending);
                band.SortedColumns.Clear();
                for (int i = 0; i < columns.Count; i++)
                    band.SortedColumns.Add(columns[i], descending[i]);
            }
        }

        #endregion
    }
}

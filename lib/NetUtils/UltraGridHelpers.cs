using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace NetUtils
{
    /// <summary>
    /// Что находится в сетке под точкой (по умолчанию - под курсором): строка, ячейка, заголовок колонки.
    /// </summary>
    public class MousePositionOverUltraGrid
    {
        private UltraGridRow m_Row;
        private UltraGridCell m_Cell;
        private ColumnHeader m_Header;

        public MousePositionOverUltraGrid(UltraGrid _grid)
            : this(_grid.PointToClient(Control.MousePosition), _grid)
        {
        }

        /// <param name="_point">Точка в координатах сетки.</param>
        public MousePositionOverUltraGrid(Point _point, UltraGrid _grid)
        {
            UIElement element = _grid.DisplayLayout.UIElement.ElementFromPoint(_point);
            if (element == null)
                return;
            m_Header = element.GetContext(typeof(ColumnHeader)) as ColumnHeader;
            if (m_Header != null)
                return;
            m_Row = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            m_Cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
        }

        public UltraGridRow Row { get { return m_Row; } }
        public UltraGridCell Cell { get { return m_Cell; } }
        public ColumnHeader Header { get { return m_Header; } }
    }

    /// <summary>
    /// Подсказки сетки: над заголовком колонки - строка из Header.Tag или из ресурсов (префикс_ключ колонки).
    /// </summary>
    public static class UltraGridToolTips
    {
        public static void OnMouseEnterGrid(UltraGrid _grid, UltraToolTipManager _manager, string _resPrefix)
        {
            MousePositionOverUltraGrid position = new MousePositionOverUltraGrid(_grid);
            string text = null;
            if (position.Header != null && position.Header.Column != null)
            {
                text = position.Header.Tag as string
                    ?? NetUIResources.ResStringLoader.LoadString(_resPrefix + "_" + position.Header.Column.Key);
            }
            if (string.IsNullOrEmpty(text))
                OnMouseLeaveGrid(_grid, _manager);
            else
                SetToolTip(_grid, _manager, text);
        }

        public static void OnMouseLeaveGrid(UltraGrid _grid, UltraToolTipManager _manager)
        {
            _manager.HideToolTip();
            _manager.GetUltraToolTip(_grid).ToolTipText = null;
        }

        /// <summary>Показывает у курсора подсказку _text (пустой текст прячет подсказку).</summary>
        public static void SetToolTip(UltraGrid _grid, UltraToolTipManager _manager, string _text)
        {
            if (string.IsNullOrEmpty(_text))
            {
                OnMouseLeaveGrid(_grid, _manager);
                return;
            }
            UltraToolTipInfo info = _manager.GetUltraToolTip(_grid);
            if (info.ToolTipText == _text)
                return;
            info.ToolTipText = _text;
            // ниже курсора, а не под ним: окно подсказки под курсором уводит мышь с сетки, подсказка прячется и показывается снова
            _manager.ShowToolTip(_grid, Control.MousePosition + new Size(0, SystemInformation.CursorSize.Height));
        }
    }

    public static class UltraGridCustomFilterDeleter
    {
        /// <summary>Убирает из списка фильтра колонки пункт "(Custom)": свои условия фильтра не задаются.</summary>
        public static void OnBeforeRowFilterDropDownPopulate(object sender, BeforeRowFilterDropDownPopulateEventArgs e)
        {
            for (int i = e.ValueList.ValueListItems.Count - 1; i >= 0; i--)
            {
                ValueListItem item = e.ValueList.ValueListItems[i];
                if ("(Custom)".Equals(item.DataValue as string) || item.DisplayText == "(Custom)")
                    e.ValueList.ValueListItems.RemoveAt(i);
            }
        }
    }

}

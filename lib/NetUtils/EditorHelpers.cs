using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace NetUtils
{
    /// <summary>
    /// Элемент списка значений: значение, текст из ресурсов и картинка.
    /// </summary>
    public static class ValueListItemFactory
    {
        public static ValueListItem Create(object _dataValue, string _resName, string _imageName)
        {
            ValueListItem item = new ValueListItem(_dataValue, NetUIResources.ResStringLoader.LoadString(_resName) ?? _resName);
            item.Appearance.Image = NetUIResources.ResStringLoader.LoadImage(_imageName);
            return item;
        }
    }

    public static class UltraComboEditorUtils
    {
        /// <summary>Расширяет выпадающий список по самому длинному тексту элемента.</summary>
        public static void UpdateDropDownListWidth(UltraComboEditor _combo)
        {
            int width = _combo.Width;
            foreach (ValueListItem item in _combo.Items)
            {
                int itemWidth = TextRenderer.MeasureText(item.ToString(), _combo.Font).Width + SystemInformation.VerticalScrollBarWidth + 8;
                width = Math.Max(width, itemWidth);
            }
            _combo.DropDownWidth = width;
        }
    }

    /// <summary>
    /// UltraComboEditor форм (под этим именем его ставят дизайнеры форм).
    /// </summary>
    public class SafeUltraComboEditor : UltraComboEditor
    {
    }
}

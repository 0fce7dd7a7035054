using System;
using System.Collections.Generic;
using Infragistics.Win;

namespace OperatorUI
{
    /// <summary>
    /// Ячейка строки экспорта таблицы вызовов: ключ колонки, значение и видимый текст
    /// </summary>
    public class CallExportCell
    {
        public string Key;
        /// <summary>Значение ячейки строкой (для форматов и атрибутов)</summary>
        public string Value;
        /// <summary>Текст, как его показывает таблица (с переводом значений колонки)</summary>
        public string VisibleValue;
        public HAlign Align;
    }

    /// <summary>
    /// Строка экспорта таблицы вызовов: ячейки выбранных колонок, цветовая метка и файлы записи
    /// </summary>
    public class CallExportRow
    {
        public List<CallExportCell> RowCells = new List<CallExportCell>();
        public List<string> Files = new List<string>();
        public Guid LabelID;
    }

    /// <summary>
    /// Тип колонки в таблице Excel (формат числа)
    /// </summary>
    public enum ColumnTypeXLS
    {
        NONE,
        PERSENT,
        TIME_HHMMSS,
        TIME_IN_SECOND
    }
}

using System.Text;

namespace ChannelManager
{
    public static class StringTools
    {
        /// <summary>
        /// Добавляет строку представления объекта с разделителем запятой
        /// </summary>
        /// <param name="_builder">Source StringBuilder</param>
        /// <param name="_value">Значение объекта в виде строки</param>
        /// <returns>Модифицированный StringBuilder</returns>
        /// <remarks>Запятая будет добавлена только в том случае, если длина Source StringBuider ненулевая
        /// и если object != null</remarks>
        public static StringBuilder AppendDelimited(this StringBuilder _builder, object _value)
        {
            return AppendDelimited(_builder, _value, ",", false);
        }

        /// <summary>
        /// Добавляет строку представления объекта с разделителем
        /// </summary>
        /// <param name="_builder">Source StringBuilder</param>
        /// <param name="_value">Значение объекта в виде строки</param>
        /// <param name="_delimiter">Разделитель</param>
        /// <returns>Модифицированный StringBuilder</returns>
        /// <remarks>Разделитель будет добавлен только в том случае, если длина Source StringBuider ненулевая
        /// и если object != null</remarks>
        public static StringBuilder AppendDelimited(this StringBuilder _builder, object _value, string _delimiter)
        {
            return AppendDelimited(_builder, _value, _delimiter, false);
        }

        /// <summary>
        /// Добавляет строку представления объекта с разделителем
        /// </summary>
        /// <param name="_builder">Source StringBuilder</param>
        /// <param name="_value">Значение объекта в виде строки</param>
        /// <param name="_delimiter">Разделитель</param>
        /// <param name="_alowBlank">Флаг возможности вставки строки, переданной как object</param>
        /// <returns>Модифицированный StringBuilder</returns>
        /// <remarks>Разделитель будет добавлен только в том случае, если длина Source StringBuider ненулевая
        /// и если object != null</remarks>
        public static StringBuilder AppendDelimited(this StringBuilder _builder, object _value, string _delimiter, bool _alowBlank)
        {
            string strValue = null;
            // A null value, or one whose ToString is empty, is skipped unless _alowBlank is set.
            // In that case the delimiter is added and a null or empty string is appended.
            if (((_value != null) && !string.IsNullOrEmpty(strValue = _value.ToString()))
                || _alowBlank)
            {
                // No delimiter goes before the first item. Example: appending "a" and then "b"
                // gives "a,b".
                if (_builder.Length > 0)
                {
                    _builder.Append(_delimiter);
                }
                _builder.Append(strValue);
            }
            return _builder;
        }
    }
}

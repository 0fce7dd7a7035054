using System;

namespace Dalc
{
    /// <summary>
    /// Звонок (запись): строка таблицы [dbo].[Calls]
    /// </summary>
    [Serializable]
    public class Call : CallBase
    {
        /// <summary>
        /// Записывает изменяемые пользователем поля вызова в базу
        /// </summary>
        public void Write()
        {
            CallDALC.Instance.UpdateCall(this);
        }

        /// <summary>
        /// Текст о вызове, как его строит данный преобразователь
        /// </summary>
        public string ToString(System.ComponentModel.TypeConverter _converter)
        {
            return (string)_converter.ConvertTo(null, System.Globalization.CultureInfo.CurrentCulture, this, typeof(string));
        }
    }
}

/*
 * Lets a PropertyGrid show an integer property as text and offer it in a dropdown list. The
 * converter finds the edited object through the grid context, taking the first object of a
 * multi-selection and unwrapping a PropDispNameWrapper. If that object implements
 * IIndexedTextProvider, the converter maps index to text and back, and asks the object for the
 * dropdown's indices. IndexedNamesStore is a shared list that only grows, so each name keeps the
 * index it was first given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace PropertyGridUtils
{
    /// <summary>
    /// Объект, у которого целое свойство - индекс в списке текстов (см. IndexedTextTypeConverter).
    /// </summary>
    public interface IIndexedTextProvider
    {
        string this[int index] { get; }
        int IndexOf(string text);
        /// <summary>Индексы, которые предлагает выпадающий список.</summary>
        object[] GetStandardValues();
    }

    /// <summary>
    /// Объект, который для перечисления ограничивает выбор в PropertyGrid; null - все значения.
    /// </summary>
    public interface IEnumInfoProvider
    {
        ICollection GetEnabledValues(string propertyName);
    }

    /// <summary>
    /// Общий список имён: у каждого имени постоянный индекс.
    /// </summary>
    public class IndexedNamesStore
    {
        private List<string> m_names = new List<string>();

        public string this[int index]
        {
            // An out-of-range index gives null instead of throwing: with three names, index 5 or
            // -1 returns null.
            get { return (index >= 0 && index < m_names.Count) ? m_names[index] : null; }
        }

        /// <summary>-1, если имени нет.</summary>
        public int IndexOf(string name)
        {
            lock (m_names)
                return m_names.IndexOf(name);
        }

        /// <summary>Индекс имени; новое имя добавляется в конец.</summary>
        public int AddName(string name)
        {
            // The lock keeps lookup and append together, so two callers adding the same name
            // produce one entry.
            lock (m_names)
            {
                int index = m_names.IndexOf(name);
                if (index == -1)
                {
                    m_names.Add(name);
                    // A new name goes at the end. With ["a","b"] stored, AddName("c") returns 2,
                    // and a later AddName("a") still returns 0.
                    index = m_names.Count - 1;
                }
                return index;
            }
        }

        /// <summary>Индексы имён (новые имена добавляются); пустые ячейки (null) пропускаются.</summary>
        public object[] GetValues(string[] names)
        {
            List<object> values = new List<object>();
            foreach (string name in names)
            {
                // Null names are skipped, so the result can be shorter than the input array.
                if (name != null)
                    values.Add(AddName(name));
            }
            return values.ToArray();
        }
    }

    /// <summary>
    /// Показывает целое свойство текстом из IIndexedTextProvider объекта и переводит выбранный текст обратно в индекс.
    /// </summary>
    public class IndexedTextTypeConverter : Int32Converter
    {
        private static IIndexedTextProvider GetProvider(ITypeDescriptorContext context)
        {
            if (context == null)
                return null;
            object instance = context.Instance;
            // With several objects selected, only the first one decides the provider.
            if (instance is object[] && ((object[])instance).Length > 0)
                instance = ((object[])instance)[0];
            if (instance is PropDispNameWrapper)
                instance = ((PropDispNameWrapper)instance).Unwrap;
            return instance as IIndexedTextProvider;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return GetProvider(context) != null;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Limits the user to the listed values; free text is not accepted.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            IIndexedTextProvider provider = GetProvider(context);
            object[] values = provider != null ? provider.GetStandardValues() : null;
            // With no provider, or a null list from it, the dropdown is empty rather than failing.
            return new StandardValuesCollection(values ?? new object[0]);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IIndexedTextProvider provider = GetProvider(context);
            // Only int values going to string are mapped to text. Everything else uses plain
            // Int32Converter formatting.
            if (provider != null && destinationType == typeof(string) && value is int)
                return provider[(int)value];
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            IIndexedTextProvider provider = GetProvider(context);
            // The chosen text becomes the provider's index for it. Without a provider, the base
            // converter parses the text as a number.
            if (provider != null && value is string)
                return provider.IndexOf((string)value);
            return base.ConvertFrom(context, culture, value);
        }
    }
}

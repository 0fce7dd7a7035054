/*
 * Turns the rows of a DataSet into objects. Extract picks the tables named after the target type
 * and maps their columns to writable properties by name, ignoring case. It creates one instance
 * per row and assigns each non-NULL cell through ConvertTo, which adapts the database value to the
 * property type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Common.Data
{
    /// <summary>
    /// Извлечение сущностей из универсального набора данных
    /// </summary>
    public static class DataSetExtensions
    {
        /// <summary>
        /// Сущности типа T из таблиц набора, названных по имени типа (без учета регистра): по сущности на строку,
        /// столбцы заполняют одноименные свойства, NULL оставляет значение по умолчанию
        /// </summary>
        public static IEnumerable<T> Extract<T>(this DataSet _data) where T : class
        {
            var result = new List<T>();
            if (null == _data)
                return result;

            // Non-public properties and setters count too; indexers are excluded because SetValue
            // is called without index arguments.
            var properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                                      .Where(x => x.CanWrite && x.GetIndexParameters().Length == 0)
                                      .ToList();
            foreach (DataTable table in _data.Tables)
            {
                // Every table with a matching name contributes, so two such tables give the rows
                // of both, in table order.
                if (string.Compare(table.TableName, typeof(T).Name, StringComparison.OrdinalIgnoreCase) != 0)
                    continue;

                // The column-to-property map is built once per table; columns with no matching
                // property are ignored.
                var map = table.Columns.Cast<DataColumn>()
                               .Select(x => new { Column = x, Property = properties.FirstOrDefault(y => string.Compare(y.Name, x.ColumnName, StringComparison.OrdinalIgnoreCase) == 0) })
                               .Where(x => x.Property != null)
                               .ToList();
                foreach (DataRow row in table.Rows)
                {
                    // The true argument lets a non-public parameterless constructor be used.
                    var entity = (T)Activator.CreateInstance(typeof(T), true);
                    foreach (var item in map)
                    {
                        var value = row[item.Column];
                        if (value != DBNull.Value)
                            item.Property.SetValue(entity, ConvertTo(value, item.Property.PropertyType), null);
                    }
                    result.Add(entity);
                }
            }
            return result;
        }

        private static object ConvertTo(object _value, Type _type)
        {
            // Nullable targets convert to their underlying type. For example, an int? property fed
            // a long 5 goes through Convert.ChangeType(5L, typeof(int)) and gets 5.
            var type = Nullable.GetUnderlyingType(_type) ?? _type;
            if (type.IsInstanceOfType(_value))
                return _value;
            if (type == typeof(Guid))
                return _value is byte[] ? new Guid((byte[])_value) : new Guid(_value.ToString());
            if (type.IsEnum)
                return _value is string ? Enum.Parse(type, (string)_value, true) : Enum.ToObject(type, _value);
            return Convert.ChangeType(_value, type);
        }
    }
}

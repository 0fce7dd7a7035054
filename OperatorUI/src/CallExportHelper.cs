using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using System.Reflection;

namespace OperatorUI
{
	/// <summary>
	/// Класс возвращает помошь при экспорте таблицы с вызовами.
	/// </summary>
	public static class CallExportHelper
	{
		/// <summary>
		/// Инициализируем массив доступных свойств.
		/// </summary>
		public static PropertyInfo[] m_localizeProp = typeof(Localization).GetProperties(BindingFlags.NonPublic |
											BindingFlags.Instance |
											BindingFlags.Static).Where(p => p.Name.Contains("CallExport")).ToArray();
		/// <summary>
		/// Метод возвращает возможные значения колонки.
		/// </summary>
		/// <param name="_column">Колонка.</param>
		/// <param name="_valueList">Список значений колонок.</param>
		/// <returns>Возможные значения.</returns>
		public static Dictionary<string, string> GetLocalizationRules(UltraGridColumn _column, Dictionary<string, string> _valueList)
		{
			// Builds a map from a raw value string to its display text for bool, enum and
			// CallDirection int columns; every other column type returns null, meaning no
			// translation.
			Dictionary<string, string> _localization = null;
			var _type = _column.DataType;
			// Если тип колонки - булеан.
			if (_type == typeof(bool) || _type == typeof(bool?))
			{
				_localization = GetLocalizationBool(_column.Key);
			}
			else if (_type == typeof(Enum) || _type.BaseType == typeof(Enum))
			{
				_localization = GetLocalizationEnum(_column.Key, _type);
			}
			else if (_type == typeof(int) && _column.Key == "CallDirection")
			{
				_localization = GetLocalizationCallDirection();
			}
			else
			{
				return null;
			}

			// The keys are copied to a list first because the dictionary is changed inside the
			// loop. For each missing translation, a non-blank value from _valueList wins;
			// otherwise a default is used.
			foreach (string _notLocalizedValue in new List<string>(_localization.Keys.Where(k => _localization[k] == null)))
			{
				// Если словарь содержит возможное значение и значение не пустое
				if (_valueList.Keys.Contains(_notLocalizedValue) && !string.IsNullOrWhiteSpace(_valueList[_notLocalizedValue]))
				{
					_localization[_notLocalizedValue] = _valueList[_notLocalizedValue];
				}
				else if (_type == typeof(bool) || _type == typeof(bool?))
				{
					_localization[_notLocalizedValue] = LocalizeBool(_notLocalizedValue);
				}
				else if (_type == typeof(Enum) || _type.BaseType == typeof(Enum))
				{
					_localization[_notLocalizedValue] = LocalizeEnum(_notLocalizedValue, _type);
				}
			}

			return _localization;
		}

		/// <summary>
		/// Метод возвращает локализацию по умолчанию для типа bool.
		/// </summary>
		/// <param name="_key">Ключ.</param>
		/// <returns>Локализация.</returns>
		static Dictionary<string, string> GetLocalizationBool(string _key)
		{
			Dictionary<string, string> _boolDict = new Dictionary<string, string>();
			// Resource names follow "CallExport" + column key + True or False; a missing resource
			// leaves a null value, which is filled in later.
			var _true = string.Format("CallExport{0}True", _key);
			var _false = string.Format("CallExport{0}False", _key);
			var _trueValue = m_localizeProp.Any(p => p.Name == _true) ? (m_localizeProp.First(p => p.Name == _true)).GetValue(null, null) as string : null;
			var _falseValue = m_localizeProp.Any(p => p.Name == _false) ? (m_localizeProp.First(p => p.Name == _false)).GetValue(null, null) as string : null;
			_boolDict.Add(GetValue(true), _trueValue);
			_boolDict.Add(GetValue(false), _falseValue);

			return _boolDict;
		}

		/// <summary>
		/// Метод возвращает локализацию по умолчанию для типа enum.
		/// </summary>
		/// <param name="_key">Ключ.</param>
		/// <param name="_enum">Тип enum.</param>
		/// <returns>Локализация.</returns>
		static Dictionary<string, string> GetLocalizationEnum(string _key, Type _enum)
		{
			Dictionary<string, string> _enumValues = new Dictionary<string, string>();
			foreach (var s in Enum.GetNames(_enum))
			{
				var _value = string.Format("CallExport{0}{1}", _key, s);
				var _enumValue = m_localizeProp.Any(p => p.Name == _value) ? (m_localizeProp.First(p => p.Name == _value)).GetValue(null, null) as string : null;
				// Keys are the underlying numbers as strings, matching GetValue, so a cell's raw
				// value can be looked up directly.
				_enumValues.Add(GetValue(Enum.Parse(_enum, s)), _enumValue);
			}

			return _enumValues;
		}

		/// <summary>
		/// Метод возвращает локализацию по умолчанию для направления вызова.
		/// </summary>
		/// <returns>Локализация.</returns>
		static Dictionary<string, string> GetLocalizationCallDirection()
		{
			return new Dictionary<string, string>()
			{
				{"0", Localization.CallExportCallDirectionUndefined},
				{"1", Localization.CallExportCallDirectionIncoming},
				{"2", Localization.CallExportCallDirectionOutgoing},
			};
		}

		/// <summary>
		/// Метод возвращает локализованное значение bool по имеющимуся значению.
		/// </summary>
		/// <param name="_value">Значение.</param>
		/// <returns>Локализованное значение.</returns>
		static string LocalizeBool(string _value)
		{
			if (_value == "1")
			{
				return Localization.Yes;
			}
			else if (_value == "0")
			{
				return Localization.No;
			}

			// Any string other than "1" or "0" gives empty text, not an exception.
			return string.Empty;
		}

		/// <summary>
		/// Метод возвращает локализованное значение enum по имеющимуся значению.
		/// </summary>
		/// <param name="_value">Значение.</param>
		/// <param name="_enum">Тип enum.</param>
		/// <returns>Локализованное значение.</returns>
		static string LocalizeEnum(string _value, Type _enum)
		{
			int _intValue;
			// Values that are not numbers, or numbers with no matching member, give empty text or
			// null rather than throwing.
			if (int.TryParse(_value, out _intValue))
			{
				Type _underlyingType = Enum.GetUnderlyingType(_enum);
				var _objValue = Convert.ChangeType(_intValue, _underlyingType);
				return Enum.GetName(_enum, _objValue);
			}

			return string.Empty;
		}

		/// <summary>
		/// Метод вовращате сроковое представление объекта.
		/// </summary>
		/// <param name="_value">Объект.</param>
		/// <returns>Сроковое представление.</returns>
		public static string GetValue(object _value)
		{
			// Bools become "1" and "0" and enums become their underlying number, so that keys
			// match the ones built by GetLocalizationBool and GetLocalizationEnum.
			if (_value is bool)
			{
				return (bool)_value ? "1" : "0";
			}
			else if (_value is Enum)
			{
				var _enum = Enum.GetUnderlyingType(_value.GetType());
				return Convert.ToString(Convert.ChangeType(_value, _enum));
			}
			else if (_value is string)
			{
				return (string)_value;
			}
			else if (_value != null)
			{
				return _value.ToString();
			}

			return null;
		}

		/// <summary>
		/// Метод вовращате сроковое представление объекта - значения и их переводы.
		/// </summary>
		/// <param name="_values">Объект и перевод.</param>
		/// <returns>Сроковое представление - значения и их переводы.</returns>
		public static Dictionary<string, string> GetValue(Dictionary<object, string> _values)
		{
			if (_values == null) return null;
			Dictionary<string, string> _result = new Dictionary<string, string>();
			foreach (object _obj in _values.Keys)
			{
				// Two keys that give the same string make Add throw.
				_result.Add(GetValue(_obj), _values[_obj]);
			}

			return _result;
		}

		/// <summary>
		/// Метод возвращает значения объекта и их переводы.
		/// </summary>
		/// <param name="_type">Объект.</param>
		/// <returns>Значения и перевод.</returns>
		public static Dictionary<object, string> GetObjectValue(Type _type)
		{
			Dictionary<object, string> _result = new Dictionary<object, string>();
			// Only a non-nullable bool or an enum type returns values; every other type, and null,
			// returns null.
			if (_type == typeof(bool))
			{
				_result.Add(true, Localization.Yes);
				_result.Add(false, Localization.No);
				return _result;
			}
			else if (_type != null && _type.IsEnum)
			{
				foreach (var s in Enum.GetNames(_type))
				{
					_result.Add(Enum.Parse(_type, s), s);
				}

				return _result;
			}

			return null;
		}
	}
}

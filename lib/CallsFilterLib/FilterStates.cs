using System;
using System.Collections.Generic;

namespace CallsFilterLib
{
    /// <summary>
    /// Состояние текстового условия фильтра: включено ли, текст (значения или условие) и границы диапазона
    /// </summary>
    [Serializable]
    public class FilterText
    {
        public bool Enabled;
        public string Text = string.Empty;
        /// <summary>
        /// Нижняя граница диапазона (число из редактора) или null
        /// </summary>
        public object MinValue;
        /// <summary>
        /// Верхняя граница диапазона (число из редактора) или null
        /// </summary>
        public object MaxValue;
        /// <summary>
        /// Выбранные значения перечисления
        /// </summary>
        public List<int> Values = new List<int>();
    }

    /// <summary>
    /// Состояние условия "да/нет"
    /// </summary>
    [Serializable]
    public class Filter2State
    {
        public bool Enabled;
        public bool State;
    }

    /// <summary>
    /// Состояние условия с выбором из нескольких значений (номер выбранного)
    /// </summary>
    [Serializable]
    public class Filter3State
    {
        public bool Enabled;
        public int State;
    }

    /// <summary>
    /// Состояние условия по абоненту: номер и имя, каждое со своим флажком
    /// </summary>
    [Serializable]
    public class SubscriberFilterState
    {
        public string Subscriber = string.Empty;
        public string FirstName = string.Empty;
        public string MiddleName = string.Empty;
        public string LastName = string.Empty;
        public bool SubscriberCheckBox;
        public bool FirstNameCheckBox;
        public bool MiddleNameCheckBox;
        public bool LastNameCheckBox;
    }

    /// <summary>
    /// Сортировка по колонке таблицы вызовов (значение: пустое состояние равно default)
    /// </summary>
    [Serializable]
    public struct SortingOrderState
    {
        public string Key;
        public bool Enabled;
        public bool Asc;

        public SortingOrderState(string _key, bool _enabled, bool _asc)
        {
            Key = _key;
            Enabled = _enabled;
            Asc = _asc;
        }
    }

    /// <summary>
    /// Условие по глобальному параметру оценочной карты
    /// </summary>
    [Serializable]
    public class ParamFilterWrapper
    {
    }

    /// <summary>
    /// Сохраненный фильтр пользователя (свой или общий)
    /// </summary>
    [Serializable]
    public class FilterPreset
    {
        public Guid ID = Guid.NewGuid();
        public string Name = string.Empty;
        public bool IsPublic;
        public CallsFilterState CallsFilterState;

        public override string ToString()
        {
            return Name;
        }
    }
}

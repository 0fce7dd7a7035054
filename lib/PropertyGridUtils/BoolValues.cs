namespace PropertyGridUtils
{
    /// <summary>
    /// Логическое значение для PropertyGrid. Yes и True (No и False) - одно значение под двумя именами;
    /// Default - значение не задано.
    /// </summary>
    public enum BoolValues
    {
        No = 0,
        Yes = 1,
        Default = 2,
        False = No,
        True = Yes,
    }

    public static class ConvertBool
    {
        /// <summary>Default и No дают false.</summary>
        public static bool ToBool(BoolValues _value)
        {
            return _value == BoolValues.True;
        }

        public static BoolValues ToBoolValues(bool _value)
        {
            return _value ? BoolValues.True : BoolValues.False;
        }
    }
}

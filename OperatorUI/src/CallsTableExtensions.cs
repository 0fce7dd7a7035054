using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace OperatorUI
{
    /// <summary>
    /// Checks and notifications the calls table's pieces call as extension methods
    /// </summary>
    public static class CallsTableExtensions
    {
        /// <summary>
        /// Raises the event for the property of the expression (() => Property) on the object that owns it
        /// </summary>
        public static void Notify<T>(this PropertyChangedEventHandler _handler, Expression<Func<T>> _property)
        {
            if (_handler == null)
                return;
            var member = (MemberExpression)_property.Body;
            object sender = member.Expression is ConstantExpression ? ((ConstantExpression)member.Expression).Value : null;
            _handler(sender, new PropertyChangedEventArgs(member.Member.Name));
        }

        public static T ThrowIfNull<T>(this T _value, string _name) where T : class
        {
            if (_value == null)
                throw new ArgumentNullException(_name);
            return _value;
        }

        public static string ThrowIfNullOrWhiteSpace(this string _value, string _name)
        {
            if (string.IsNullOrWhiteSpace(_value))
                throw new ArgumentException("Value cannot be empty", _name);
            return _value;
        }
    }
}

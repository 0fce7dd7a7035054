using System;

namespace OperatorUI.Annotations
{
    /// <summary>
    /// The value is never null (an annotation for code analysis, as ContractAnnotationAttribute)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// The method raises PropertyChanged for the property whose name it takes (an annotation for code analysis)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        public NotifyPropertyChangedInvocatorAttribute(string _parameterName)
        {
            ParameterName = _parameterName;
        }

        public string ParameterName { get; private set; }
    }
}

/*
 * Lets a property grid edit a WarnRecAmplitude only by picking from a list. The list comes from
 * the edited object when it implements IEnumInfoProvider and falls back to the default amplitude.
 * A value is shown through its ToString and parsed back from text as an integer.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using PropertyGridUtils;

namespace SoundBlock
{
    /// <summary>
    /// The warning record amplitude in the grid: shown and typed as its number, the list holds the
    /// amplitudes the channel's card allows (the page's IEnumInfoProvider).
    /// </summary>
    public class WarnRecAmplitudeConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Together with the exclusive flag below, this gives a drop-down list that accepts no
            // free text.
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // When several objects are selected in the grid, Instance is an array and only its
            // first object supplies the list.
            object instance = context != null ? context.Instance : null;
            if (instance is object[] && ((object[])instance).Length > 0)
                instance = ((object[])instance)[0];
            if (instance is PropDispNameWrapper)
                instance = ((PropDispNameWrapper)instance).Unwrap;
            IEnumInfoProvider provider = instance as IEnumInfoProvider;
            // Context is non-null whenever a provider was found, because the instance came from
            // it; the list is asked for by the property's name.
            System.Collections.ICollection values = provider != null ? provider.GetEnabledValues(context.PropertyDescriptor.Name) : null;
            // With no provider, or a null list, the only choice is the default amplitude, so the
            // list is never empty.
            return new StandardValuesCollection(values ?? new WarnRecAmplitude[] { WarnRecAmplitude.DefaultAmplitude });
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return new WarnRecAmplitude(int.Parse((string)value, culture));
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is WarnRecAmplitude)
                return value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

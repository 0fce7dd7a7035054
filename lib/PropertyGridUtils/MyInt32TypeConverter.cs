/*
 * Int32 converter that rethrows any parse failure as an ArgumentException with a resource text. It
 * also rejects numbers outside the DisplayValueBoundsAttribute on the property being edited.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace PropertyGridUtils
{
    /// <summary>
    /// Int32Converter, который на неверный текст или значение вне границ свойства
    /// (DisplayTrackBar, DisplayNumericEditor, DisplayValueBounds) отвечает понятным сообщением.
    /// </summary>
    public class MyInt32TypeConverter : Int32Converter
    {
        private string m_ErrorText = "Invalid value";

        public MyInt32TypeConverter()
        {
            // If the resource loader returns null, the built-in default text is kept.
            string s = NetUIResources.ResStringLoader.LoadString("TypeConverterInvalidValue");
            if (s != null)
                m_ErrorText = s;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retValue;
            try
            {
                retValue = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex)
            {
                // The base exception is kept as the inner exception, and the grid shows the
                // localized text.
                throw new ArgumentException(m_ErrorText, ex);
            }

            DisplayValueBoundsAttribute bounds = (context != null && context.PropertyDescriptor != null) ?
                context.PropertyDescriptor.Attributes[typeof(DisplayValueBoundsAttribute)] as DisplayValueBoundsAttribute : null;
            // Bounds are inclusive and apply only when the grid passes a property descriptor. With
            // bounds 0..100, "150" fails with a message that ends in "(0 .. 100)".
            if (bounds != null && retValue is int && ((int)retValue < bounds.Minimum || (int)retValue > bounds.Maximum))
            {
                throw new ArgumentException(string.Format("{0} ({1} .. {2})", m_ErrorText, bounds.Minimum, bounds.Maximum));
            }
            return retValue;
        }
    }
}

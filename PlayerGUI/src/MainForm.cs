/*
 * Supplies an Int32 converter that recovers from unparsable input and clamps results into declared
 * bounds, plus event arguments that carry a text label with its call id, start time and operation.
 * The converter first tries the base Int32 parse. If that fails, it falls back to the property's
 * current value and then to its DefaultValueAttribute. Only values produced by the base parse are
 * clamped.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;

namespace PlayerGUI
{
    public class SmartInt32TypeConverter : Int32Converter
    {
        /// <summary>
        /// Replaced in the constructor by the resource string when the loader returns a non-null
        /// value; otherwise this literal stays.
        /// </summary>
        string _ErrorText = "Invalid value";
        public SmartInt32TypeConverter()
            : base()
        {
            String s = NetUIResources.ResStringLoader.LoadString("TypeConverterInvalidValue");
            if (s != null)
            {
                _ErrorText = s;
            }
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retValue = null;
            try
            {
                retValue = base.ConvertFrom(context, culture, value);
            }
            catch (System.Exception)
            {
                // Recovery order on a failed parse: keep the property's current value, else use
                // its DefaultValueAttribute value, else return null. These paths return early, so
                // they skip the clamping below.
                try
                {
                    retValue = context.PropertyDescriptor.GetValue(context.Instance);
                    return retValue;
                }
                catch (System.Exception)
                {
                    DefaultValueAttribute defaultValue = context.PropertyDescriptor.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
                    if (defaultValue != null)
                    {
                        return defaultValue.Value;
                    }
                    return null;
                }
            }

            // Clamping applies only to parsed values. For example, with bounds 0..100, input "150"
            // yields 100, "-5" yields 0, and "40" passes through unchanged.
            PropertyGridUtils.DisplayValueBoundsAttribute _bounds = context.PropertyDescriptor.Attributes[typeof(PropertyGridUtils.DisplayValueBoundsAttribute)] as PropertyGridUtils.DisplayValueBoundsAttribute;
            if (_bounds != null)
            {
                if ((Int32)retValue < _bounds.Minimum || (Int32)retValue > _bounds.Maximum)
                {
                    // using clipping
                    retValue = ((Int32)retValue < _bounds.Minimum) ? _bounds.Minimum : retValue;
                    retValue = ((Int32)retValue > _bounds.Maximum) ? _bounds.Maximum : retValue;
                }
            }

            return retValue;
        }

    }   // end of 'SmartInt32TypeConverter' class

    public class TextLabelEventArgs : EventArgs
    {
        private Guid m_callId = Guid.Empty;

        private DateTime m_startTime = DateTime.MinValue;

        private OscillogramBuilder.OscilloBox.TextLabel m_label;
        private OscillogramBuilder.OscilloBox.TextLabel.Operation m_operation;

        public Guid CallId { get { return m_callId; } }
        public DateTime StartTime { get { return m_startTime; } }
        public OscillogramBuilder.OscilloBox.TextLabel Label { get { return m_label; } }
        public OscillogramBuilder.OscilloBox.TextLabel.Operation Operation { get { return m_operation; } }
        public TextLabelEventArgs(Guid _callId, DateTime _startTime, OscillogramBuilder.OscilloBox.TextLabel _label, OscillogramBuilder.OscilloBox.TextLabel.Operation _operation)
        {
            // A null label is rejected with ArgumentNullException; the other arguments are stored
            // without checks.
            if (_label != null)
            {
                m_callId = _callId;
                m_startTime = _startTime;
                m_label = _label;
                m_operation = _operation;
            }
            else
                throw new ArgumentNullException("_label");

        }
    }

}

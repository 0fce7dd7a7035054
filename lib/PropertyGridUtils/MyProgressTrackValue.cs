using System;
using System.ComponentModel;
using System.Globalization;

namespace PropertyGridUtils
{
    /// <summary>
    /// Значение, которое правится ползунком (Value), и рядом показываемый уровень (Progress), например усиление и текущий
    /// уровень сигнала. Редактор ползунка меняет Value у того же объекта, поэтому OnValueChanged приходит подписчику.
    /// </summary>
    [TypeConverter(typeof(MyProgressTrackValueConverter))]
    public class MyProgressTrackValue
    {
        public delegate void delegateOnMyProgressTrackValueChanged(int value);
        public event delegateOnMyProgressTrackValueChanged OnValueChanged;

        private int m_value;
        private int m_progress;

        public int Value
        {
            get { return m_value; }
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    if (OnValueChanged != null)
                        OnValueChanged(m_value);
                }
            }
        }

        /// <summary>Задаёт значение без события OnValueChanged.</summary>
        public int ValueWithoutEvent
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public int Progress
        {
            get { return m_progress; }
            set { m_progress = value; }
        }

        public override string ToString()
        {
            return m_value.ToString();
        }
    }

    /// <summary>
    /// Текст ячейки - Value; текстом не правится (только ползунком).
    /// </summary>
    public class MyProgressTrackValueConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is MyProgressTrackValue)
                return ((MyProgressTrackValue)value).Value.ToString(culture);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

using System;
using System.ComponentModel;
using System.Globalization;

namespace PropertyGridUtils
{
    /// <summary>
    /// Измеренное напряжение линии (Voltage, мВ) для показа в PropertyGrid: в вольтах, только для чтения.
    /// Объект один и тот же, меняется только Voltage, поэтому сетка показывает новое значение при обновлении.
    /// </summary>
    [TypeConverter(typeof(MyVoltageConverter))]
    public class MyVoltage
    {
        private int m_Voltage;

        public int Voltage
        {
            get { return m_Voltage; }
            set { m_Voltage = value; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0:0.0} V", m_Voltage / 1000.0);
        }
    }

    public class MyVoltageConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is MyVoltage)
                return value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

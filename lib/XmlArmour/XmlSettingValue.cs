/*
 * Binds one XmlAttribute to a typed setting, with the XML document as its only storage. A read
 * parses the attribute text through the TypeDescriptor converter for T in invariant culture. A
 * write formats the value back into the attribute the same way. Empty text, or text that fails to
 * convert, reads as Default. The derived classes only fix T for int, bool, string and enums.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace XmlArmour
{
    /// <summary>
    /// One setting kept in an XML attribute; an empty or unreadable attribute reads as the default.
    /// </summary>
    public class XmlSettingValue<T>
    {
        #region Fields

        private readonly XmlAttribute m_attribute;
        /// <summary>
        /// Static in a generic class, so there is one converter per T, shared by every setting of
        /// that type.
        /// </summary>
        private static readonly TypeConverter m_converter = TypeDescriptor.GetConverter(typeof(T));

        #endregion

        #region Construction

        /// <summary>
        /// Default(T) makes the default 0, false, null, or the enum member whose value is 0.
        /// </summary>
        public XmlSettingValue(XmlAttribute _attribute) : this(_attribute, default(T))
        {
        }

        public XmlSettingValue(XmlAttribute _attribute, T _default)
        {
            m_attribute = _attribute;
            Default = _default;
        }

        #endregion

        #region Properties

        public T Default
        {
            get;
            // Protected, so only derived classes can change the default after construction.
            protected set;
        }

        public T Value
        {
            get
            {
                // The attribute is read on every get and nothing is cached, so changes made to the
                // XML elsewhere show at once. For strings, empty text also yields Default: a
                // setting with default "x" and an empty attribute reads "x".
                if (String.IsNullOrEmpty(m_attribute.Value))
                {
                    return Default;
                }

                try
                {
                    // Invariant culture keeps the stored text independent of the user's locale;
                    // for example, 1.5 is always written and read as "1.5".
                    return (T)m_converter.ConvertFromInvariantString(m_attribute.Value);
                }
                catch (Exception)
                {
                    // Any conversion failure, such as "yes" for a bool, is swallowed and Default
                    // is returned, while the attribute text is left as it was.
                    return Default;
                }
            }
            // Formatted through the same converter in invariant culture, so the getter reads the
            // value back unchanged.
            set { m_attribute.Value = m_converter.ConvertToInvariantString(value); }
        }

        #endregion
    }

    public class XmlSettingIntValue : XmlSettingValue<Int32>
    {
        public XmlSettingIntValue(XmlAttribute _attribute) : base(_attribute) { }
        public XmlSettingIntValue(XmlAttribute _attribute, Int32 _default) : base(_attribute, _default) { }
    }

    public class XmlSettingBoolValue : XmlSettingValue<Boolean>
    {
        public XmlSettingBoolValue(XmlAttribute _attribute) : base(_attribute) { }
        public XmlSettingBoolValue(XmlAttribute _attribute, Boolean _default) : base(_attribute, _default) { }
    }

    public class XmlSettingStringValue : XmlSettingValue<String>
    {
        public XmlSettingStringValue(XmlAttribute _attribute) : base(_attribute) { }
        public XmlSettingStringValue(XmlAttribute _attribute, String _default) : base(_attribute, _default) { }
    }

    /// <summary>
    /// Enum values are stored and read through the converter that TypeDescriptor gives for TEnum.
    /// </summary>
    public class XmlSettingEnumValue<TEnum> : XmlSettingValue<TEnum> where TEnum : struct
    {
        public XmlSettingEnumValue(XmlAttribute _attribute) : base(_attribute) { }
        public XmlSettingEnumValue(XmlAttribute _attribute, TEnum _default) : base(_attribute, _default) { }
    }
}

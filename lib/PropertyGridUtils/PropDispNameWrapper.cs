/*
 * Puts a descriptor layer between a settings object and PropertyGrid. GetProperties reads the
 * object's own properties, drops video settings when asked, and wraps each one in
 * WrappedPropertyDescriptor. The wrappers take their name, category, order, converter, editor and
 * read-only state from attributes and from the wrapper's read-only settings. The wrapper also
 * reports itself as the property owner, so every value call first unwraps it back to the settings
 * object. The nested converters turn bool and enum values into display texts and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace PropertyGridUtils
{
    /// <summary>
    /// Обёртка объекта настроек для PropertyGrid: имена и категории свойств из ресурсов (DisplayName, DisplayCategory),
    /// порядок по DisplayName.Order, редакторы DisplayTrackBar / DisplayNumericEditor, тексты DisplayBoolValues,
    /// ограничение перечислений (IEnumInfoProvider) и только-чтение, задаваемое на ходу.
    /// </summary>
    public class PropDispNameWrapper : ICustomTypeDescriptor
    {
        private object m_object;
        /// <summary>
        /// When false, properties whose VideoSettingsAttribute has IsVideo set are left out of the
        /// property list.
        /// </summary>
        private bool m_showVideoSettings;
        /// <summary>
        /// Read-only state for properties that have no entry in m_readOnlyProperties.
        /// </summary>
        private bool m_readOnly = false;
        /// <summary>
        /// Per-property read-only overrides keyed by property name; an entry here takes precedence
        /// over m_readOnly.
        /// </summary>
        private Dictionary<string, bool> m_readOnlyProperties = new Dictionary<string, bool>();

        public PropDispNameWrapper(object _object)
            : this(_object, true)
        {
        }

        /// <param name="_showVideoSettings">false скрывает свойства с VideoSettings(true).</param>
        public PropDispNameWrapper(object _object, bool _showVideoSettings)
        {
            m_object = _object;
            m_showVideoSettings = _showVideoSettings;
        }

        /// <summary>Обёрнутый объект.</summary>
        public object Unwrap
        {
            get { return m_object; }
        }

        /// <summary>Все свойства только для чтения (или все правятся); отдельные настройки свойств сбрасываются.</summary>
        public void SetPropertyDescriptorReadOnly(bool _readOnly)
        {
            m_readOnly = _readOnly;
            // Setting the global state drops every per-property override, so per-property calls
            // must come after it.
            m_readOnlyProperties.Clear();
        }

        public void SetPropertyDescriptorReadOnly(string _propertyName, bool _readOnly)
        {
            m_readOnlyProperties[_propertyName] = _readOnly;
        }

        internal bool IsPropertyReadOnly(string _propertyName)
        {
            bool readOnly;
            if (m_readOnlyProperties.TryGetValue(_propertyName, out readOnly))
                return readOnly;
            return m_readOnly;
        }

        #region ICustomTypeDescriptor

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            // Passing true reads the object's own type information rather than any custom
            // descriptor it supplies, so wrapping does not recurse.
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(m_object, attributes, true))
            {
                VideoSettingsAttribute video = pd.Attributes[typeof(VideoSettingsAttribute)] as VideoSettingsAttribute;
                if (!m_showVideoSettings && video != null && video.IsVideo)
                    continue;
                list.Add(new WrappedPropertyDescriptor(this, pd));
            }
            // Порядок по DisplayName.Order (стабильно: свойства без атрибута - в конце, как объявлены).
            List<PropertyDescriptor> sorted = new List<PropertyDescriptor>(list);
            sorted.Sort(delegate(PropertyDescriptor _x, PropertyDescriptor _y)
            {
                int c = ((WrappedPropertyDescriptor)_x).Order.CompareTo(((WrappedPropertyDescriptor)_y).Order);
                // Properties without DisplayName get Order int.MaxValue and ties keep their listed
                // order. For example, A (Order 2), B (no attribute) and C (Order 1) come out as C,
                // A, B.
                return c != 0 ? c : list.IndexOf(_x).CompareTo(list.IndexOf(_y));
            });
            return new PropertyDescriptorCollection(sorted.ToArray(), true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Without a filter, only browsable properties are listed.
            return GetProperties(new Attribute[] { BrowsableAttribute.Yes });
        }

        /// <summary>
        /// Владелец свойств для сетки - сама обертка (ее свойства снимают обертку сами): сетка Mono
        /// отдает в SelectedObjects владельцев, а вызывающие ждут там обертки.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(m_object, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(m_object, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(m_object, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(m_object, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(m_object, true); }
        /// <summary>
        /// Null means the grid has no default property to select first.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(m_object, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(m_object, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(m_object, true); }

        #endregion

        /// <summary>
        /// Свойство обёрнутого объекта, как его показывает PropertyGrid.
        /// </summary>
        private class WrappedPropertyDescriptor : PropertyDescriptor
        {
            private PropDispNameWrapper m_wrapper;
            private PropertyDescriptor m_inner;
            /// <summary>
            /// Chosen on first use of Converter and then reused for the descriptor's lifetime.
            /// </summary>
            private TypeConverter m_converter;

            public WrappedPropertyDescriptor(PropDispNameWrapper _wrapper, PropertyDescriptor _inner)
                : base(_inner)
            {
                m_wrapper = _wrapper;
                m_inner = _inner;
            }

            public int Order
            {
                get
                {
                    DisplayNameAttribute name = Attributes[typeof(DisplayNameAttribute)] as DisplayNameAttribute;
                    // Properties without DisplayName get the largest order, which puts them after
                    // all ordered ones.
                    return name != null ? name.Order : int.MaxValue;
                }
            }

            public override string DisplayName
            {
                get
                {
                    DisplayNameAttribute name = Attributes[typeof(DisplayNameAttribute)] as DisplayNameAttribute;
                    return name != null ? name.DisplayName : m_inner.DisplayName;
                }
            }

            public override string Category
            {
                get
                {
                    DisplayCategoryAttribute category = Attributes[typeof(DisplayCategoryAttribute)] as DisplayCategoryAttribute;
                    return category != null ? category.Category : m_inner.Category;
                }
            }

            public override TypeConverter Converter
            {
                get
                {
                    if (m_converter == null)
                    {
                        DisplayBoolValuesAttribute boolValues = Attributes[typeof(DisplayBoolValuesAttribute)] as DisplayBoolValuesAttribute;
                        // Order of choice: bool properties with DisplayBoolValues get texts; enums
                        // whose converter is exactly EnumConverter get the filtered list; anything
                        // with its own converter keeps it.
                        if (boolValues != null && PropertyType == typeof(bool))
                            m_converter = new BoolTextConverter(boolValues);
                        else if (PropertyType.IsEnum && m_inner.Converter.GetType() == typeof(EnumConverter))
                            m_converter = new EnabledEnumConverter(PropertyType, m_wrapper.Unwrap as IEnumInfoProvider, Name);
                        else
                            m_converter = m_inner.Converter;
                    }
                    return m_converter;
                }
            }

            public override object GetEditor(Type editorBaseType)
            {
                // DisplayTrackBar takes precedence over DisplayNumericEditor. The range editor is
                // returned only when a UITypeEditor is requested; other editor kinds come from the
                // inner descriptor.
                DisplayValueBoundsAttribute bounds = (Attributes[typeof(DisplayTrackBarAttribute)] ?? Attributes[typeof(DisplayNumericEditorAttribute)]) as DisplayValueBoundsAttribute;
                if (bounds != null && editorBaseType == typeof(UITypeEditor))
                    return new RangeEditor(bounds);
                return m_inner.GetEditor(editorBaseType);
            }

            private object Owner(object _component)
            {
                // The grid passes the wrapper as the component because GetPropertyOwner returns
                // it, so every value call below unwraps it before reaching the inner descriptor.
                return _component is PropDispNameWrapper ? ((PropDispNameWrapper)_component).Unwrap : _component;
            }

            /// <summary>
            /// A property the object itself cannot write stays read-only whatever the wrapper is
            /// set to.
            /// </summary>
            public override bool IsReadOnly { get { return m_inner.IsReadOnly || m_wrapper.IsPropertyReadOnly(Name); } }
            public override Type ComponentType { get { return m_inner.ComponentType; } }
            public override Type PropertyType { get { return m_inner.PropertyType; } }
            public override bool CanResetValue(object component) { return m_inner.CanResetValue(Owner(component)); }
            public override object GetValue(object component) { return m_inner.GetValue(Owner(component)); }
            public override void ResetValue(object component) { m_inner.ResetValue(Owner(component)); }
            public override void SetValue(object component, object value) { m_inner.SetValue(Owner(component), value); }
            public override bool ShouldSerializeValue(object component) { return m_inner.ShouldSerializeValue(Owner(component)); }
        }

        /// <summary>
        /// bool как два текста из DisplayBoolValues.
        /// </summary>
        private class BoolTextConverter : BooleanConverter
        {
            private DisplayBoolValuesAttribute m_texts;

            public BoolTextConverter(DisplayBoolValuesAttribute _texts)
            {
                m_texts = _texts;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is bool)
                    return (bool)value ? m_texts.TrueText : m_texts.FalseText;
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // Only an exact, case-sensitive match with the attribute's texts is accepted; any
                // other input goes to the standard bool parsing.
                if (value is string && (string)value == m_texts.TrueText)
                    return true;
                if (value is string && (string)value == m_texts.FalseText)
                    return false;
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// Перечисление: в списке каждое значение один раз, и только те, что разрешает IEnumInfoProvider объекта.
        /// </summary>
        private class EnabledEnumConverter : EnumConverter
        {
            private IEnumInfoProvider m_provider;
            private string m_propertyName;

            public EnabledEnumConverter(Type _type, IEnumInfoProvider _provider, string _propertyName)
                : base(_type)
            {
                m_provider = _provider;
                m_propertyName = _propertyName;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // A non-null list from the provider is shown as given, even if it is empty.
                ICollection enabled = m_provider != null ? m_provider.GetEnabledValues(m_propertyName) : null;
                if (enabled != null)
                    return new StandardValuesCollection(enabled);
                ArrayList values = new ArrayList();
                // Enum.GetValues repeats a value for each member name that shares it, so
                // duplicates are skipped; with A = 1 and B = 1 only one entry is listed.
                foreach (object value in Enum.GetValues(EnumType))
                {
                    if (!values.Contains(value))
                        values.Add(value);
                }
                return new StandardValuesCollection(values);
            }

            /// <summary>
            /// Значение показывается текстом таблицы строк по имени члена (без текста - самим именем).
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Only single defined members are translated; combined flag values and other types
                // fall back to the base text.
                if (destinationType == typeof(string) && value != null && value.GetType() == EnumType && Enum.IsDefined(EnumType, value))
                    return NetUIResources.ResStringLoader.LoadString(Enum.GetName(EnumType, value));
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // Compares the input with each member's loaded text, and the first match wins;
                // text that matches none is parsed by the base converter as a member name.
                foreach (object item in Enum.GetValues(EnumType))
                    if (value is string && NetUIResources.ResStringLoader.LoadString(Enum.GetName(EnumType, item)) == (string)value)
                        return item;
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}

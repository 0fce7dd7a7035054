/*
 * Builds, for an enum type, one element per value, with the value's name as caption and its
 * position as index, for lookup by value or as a list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OperatorUI
{
    public class EnumDescriptorElement
    {
        public String Caption { get; set; }
        public String Text { get; set; }
        public Image Picture { get; set; }
        // Элемент по индексу. Применяется для корректной сортировки
        public int ElementIndex { get; set; }
    }

    public class EnumDescriptor<E> : IEnumDescriptor
        where E : struct
    {
        private Dictionary<E, EnumDescriptorElement> m_elements;

        /// <summary>
        /// Returns null for a value with no element, such as an integer cast to E that the enum
        /// does not define.
        /// </summary>
        public EnumDescriptorElement this[E _type]
        {
            get
            {
				EnumDescriptorElement _ed = null;
                m_elements.TryGetValue(_type, out _ed);
                return _ed;
            }
        }
        private List<EnumDescriptorElement> m_items;
        List<EnumDescriptorElement> IEnumDescriptor.Items 
        {
            get
            {
                // Built on first use and then cached; the dictionary is filled only in the
                // constructor, so the list does not go stale.
                if (m_items == null)
                    m_items = m_elements.Values.ToList<EnumDescriptorElement>();
                return m_items;
            }
        }

        public EnumDescriptor()
        {
            // The struct constraint cannot require an enum, so the type is checked at run time.
            if (!typeof(E).IsEnum)
                throw new Exception (String.Format ("Cannot create descriptor for not enum type {0}!", typeof(E)));

            InitDescriptor();
        }

        private void InitDescriptor ()
		{
			Array _values = Enum.GetValues (typeof (E));
			if (_values == null || _values.Length == 0)
                throw new Exception (String.Format ("Enum type {0} is out of elements!", typeof(E)));

            m_elements = new Dictionary<E, EnumDescriptorElement>(_values.Length);
            foreach (E _type in _values)
            {
                EnumDescriptorElement _ed = new EnumDescriptorElement();
                _ed.Caption = _type.ToString();
                // The index is the element count before adding. Values that share a number map to
                // one key: the later one replaces the element and reuses the index, so indexes run
                // 0..n-1 without gaps.
                _ed.ElementIndex = m_elements.Count;
                m_elements[_type] = _ed;
            }
		}
    }
}

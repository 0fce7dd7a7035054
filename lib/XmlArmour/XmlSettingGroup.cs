using System;
using System.Xml;

namespace XmlArmour
{
    /// <summary>
    /// A group of settings kept in one XML element: attributes are values, child elements are groups.
    /// </summary>
    public abstract class XmlSettingGroup
    {
        #region Fields

        private readonly XmlElement m_node;

        #endregion

        #region Construction

        protected XmlSettingGroup(XmlNode _node)
        {
            if (_node == null)
            {
                throw new ArgumentNullException("_node");
            }

            m_node = (XmlElement)_node;
            InitStructure();
        }

        /// <summary>
        /// Binds the group's values and child groups; called once from the constructor.
        /// </summary>
        protected virtual void InitStructure()
        {
        }

        #endregion

        #region Operations

        public XmlNode Node
        {
            get { return m_node; }
        }

        /// <summary>
        /// Binds the attribute of that name (adding it empty when absent, which reads as the default).
        /// </summary>
        protected TValue GetAttribute<TValue, T>(String _name, T _default) where TValue : XmlSettingValue<T>
        {
            XmlAttribute attribute = m_node.Attributes[_name];
            if (attribute == null)
            {
                attribute = m_node.Attributes.Append(m_node.OwnerDocument.CreateAttribute(_name));
            }

            return (TValue)Activator.CreateInstance(typeof(TValue), attribute, _default);
        }

        /// <summary>
        /// Binds the child element of that name (adding it when absent) as a group.
        /// </summary>
        protected TGroup GetNode<TGroup>(String _name) where TGroup : XmlSettingGroup
        {
            XmlNode node = m_node.SelectSingleNode(_name);
            if (node == null)
            {
                node = m_node.AppendChild(m_node.OwnerDocument.CreateElement(_name));
            }

            return (TGroup)Activator.CreateInstance(typeof(TGroup), node);
        }

        #endregion
    }
}

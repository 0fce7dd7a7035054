using System;
using System.IO;
using System.Xml;

namespace XmlArmour
{
    /// <summary>
    /// The root group of a settings file: loads the file (or starts an empty one) and saves it back.
    /// </summary>
    public abstract class XmlSettings : XmlSettingGroup
    {
        #region Fields

        private readonly String m_fileName;

        #endregion

        #region Construction

        protected XmlSettings(XmlNode _node, String _fileName) : base(_node)
        {
            m_fileName = _fileName;
        }

        /// <summary>
        /// Opens the settings file; a missing file gives empty settings (all defaults), an unreadable one null.
        /// </summary>
        public static T Create<T>(String _fileName) where T : XmlSettings
        {
            XmlDocument document = new XmlDocument();
            try
            {
                if (File.Exists(_fileName))
                {
                    document.Load(_fileName);
                }
            }
            catch (XmlException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }

            if (document.DocumentElement == null)
            {
                document.AppendChild(document.CreateElement(typeof(T).Name));
            }

            return (T)Activator.CreateInstance(typeof(T), document.DocumentElement, _fileName);
        }

        #endregion

        #region Operations

        public String FileName
        {
            get { return m_fileName; }
        }

        public void Save()
        {
            String directory = Path.GetDirectoryName(Path.GetFullPath(m_fileName));
            Directory.CreateDirectory(directory);
            Node.OwnerDocument.Save(m_fileName);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace NetUIResources
{
    /// <summary>
    /// The interface texts and images of the program by name. Texts come from the string table
    /// (Strings.resx); a name the table lacks is returned as it is. The replaces added by
    /// AddReplace (the UserDef1..5 field names from the database) are put in place of their
    /// placeholders in every text.
    /// </summary>
    public static class ResStringLoader
    {
        #region Fields
        private static readonly ResourceManager m_strings =
            new ResourceManager("Lib.NetUIResources.Strings", typeof(ResStringLoader).Assembly) { IgnoreCase = true };
        private static readonly Dictionary<string, string> m_replaces = new Dictionary<string, string>();
        private static readonly object m_syncRoot = new object();
        #endregion

        public static string LoadString(string _name)
        {
            string text = (_name == null ? null : m_strings.GetString(_name)) ?? _name;
            if (text == null)
                return null;
            lock (m_syncRoot)
            {
                foreach (KeyValuePair<string, string> replace in m_replaces)
                    text = text.Replace(replace.Key, replace.Value);
            }
            return text;
        }

        /// <summary>
        /// The image files are not part of the sources, so each image is a blank placeholder of
        /// the usual icon size.
        /// </summary>
        public static Image LoadImage(string _name)
        {
            return new Bitmap(16, 16);
        }

        public static void AddReplace(string _placeholder, string _value)
        {
            lock (m_syncRoot)
            {
                m_replaces[_placeholder] = _value;
            }
        }
    }
}

/*
 * Converts objects to XML text and back with XmlSerializer, through a StringWriter or a
 * StringReader. Serializer<T> forwards to the same two methods.
 */
using System.IO;
using System.Xml.Serialization;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// An object to its XML text and back (XmlSerializer).
    /// </summary>
    public static class XmlTools
    {
        public static string Serialize(object _value)
        {
            // Built from the runtime type, so a derived object is written as itself; a null value
            // fails at GetType.
            XmlSerializer serializer = new XmlSerializer(_value.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, _value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string _xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(_xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// XmlTools for one type.
    /// </summary>
    public static class Serializer<T>
    {
        public static string Serialize(T _value)
        {
            // Still written for the value's runtime type, not for T.
            return XmlTools.Serialize(_value);
        }

        public static T Deserialize(string _xml)
        {
            return XmlTools.Deserialize<T>(_xml);
        }
    }
}

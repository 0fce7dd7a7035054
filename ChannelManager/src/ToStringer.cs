/*
 * Renders an object as its type name followed by each public property as Name=value, read by
 * reflection; a null object throws ArgumentNullException.
 */
using System;
using System.Reflection;
using System.Text;

namespace ChannelManager
{
    public class ToStringer
    {
        public static string ExtractString(object _object)
        {
            StringBuilder stb = new StringBuilder();

            if (_object != null)
            {
                Type t = _object.GetType();
                PropertyInfo[] props = t.GetProperties();
                string delimiter = ": ";
                stb.AppendFormat("{0}:", t.Name);
                for (int i = 0; i < props.Length; i++)
                {
                    if (i > 0)
                        delimiter = ", ";
                    // The builder already holds "Type:", so the first property adds ": " after it.
                    // For example, a type Point with X=1 and Y=2 gives "Point:: X=1, Y=2".
                    stb.AppendDelimited(string.Format("{0}={1}", props[i].Name, props[i].GetValue(_object, null)), delimiter);
                }
            }
            else
            {
                throw new ArgumentNullException("_object");
            }

            return stb.ToString();
        }
    }
}

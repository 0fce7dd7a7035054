using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace ArGui
{
    /// <summary>
    /// Copies objects without knowing their concrete types; both methods refuse null so the caller
    /// gets an argument error rather than a failure inside reflection or the formatter.
    /// </summary>
    internal static class Cloning
    {
        /// <exception cref="ArgumentNullException">May be thrown if null passed in.</exception>
        /// <exception cref="ArgumentException">May be thrown if type isn't serializable.</exception>
        /// <exception cref="System.Security.SecurityException">May be thrown during serialization from a partially trusted assembly.</exception>
        /// <exception cref="ObjectDisposedException">MemoryStream is written to after close.</exception>
        public static T ShallowCloneThroughSerialization<T>(T _objectToClone) 
            where T : class
        {
            // The object cast keeps the null check a reference comparison even when T overloads
            // ==.
            if ((object)_objectToClone == null)
            {
                throw new ArgumentNullException("_objectToClone");
            }

            // Only the declared type T is checked; a serializable T can still hold fields whose
            // runtime types are not serializable, which then fail in Serialize.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable - " + typeof(T).FullName, "_objectToClone");
            }

            T result;
            using (var target = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(target, _objectToClone);
                // The stream must be rewound before reading, otherwise Deserialize starts at the
                // end of the written data.
                target.Position = 0;
                result = (T)formatter.Deserialize(target);
            }

            return result;
        }

        /// <exception cref="ArgumentNullException">May be thrown if null passed in.</exception>
        /// <exception cref="NotSupportedException">May be thrown if the type doesn't have a MemberwiseClone() method.</exception>
        /// <remarks>Performs a shallow clone of any passed in type by using the MethodInfo class to call Object.MemberwiseClone() which is protected.</remarks>
        public static T ShallowCloneThroughMemberwiseClone<T>(this T _objectToClone) 
            where T : class
        {
            if ((object)_objectToClone == null)
            {
                throw new ArgumentNullException("_objectToClone");
            }

            // The lookup runs on the runtime type, so a derived object is copied in full and not
            // just the part declared by T.
            MethodInfo cloneMethod = _objectToClone.GetType()
                                                   .GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

            T result = default(T);
            if (cloneMethod != null)
            {
                result = (T)cloneMethod.Invoke(_objectToClone, null);
            }
            else
            {
                throw new NotSupportedException(string.Format("Could not find protected method MemberwiseClone() in object ({1}){0}", _objectToClone, typeof(T)));
            }

            return result;
        }
    }
}

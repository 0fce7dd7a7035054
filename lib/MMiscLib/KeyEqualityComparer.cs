/*
 * Lets sets, dictionaries and LINQ treat two items as equal when their selected keys are equal.
 */
using System;
using System.Collections.Generic;

namespace MMiscLib
{
    /// <summary>
    /// Compares items by a key taken from each (an Id, ...).
    /// </summary>
    public class KeyEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, object> m_keySelector;

        public KeyEqualityComparer(Func<T, object> _keySelector)
        {
            m_keySelector = _keySelector;
        }

        public bool Equals(T _x, T _y)
        {
            return object.Equals(m_keySelector(_x), m_keySelector(_y));
        }

        public int GetHashCode(T _obj)
        {
            object key = m_keySelector(_obj);
            // Null keys equal each other and hash to 0, which keeps the hash consistent with
            // Equals.
            return key == null ? 0 : key.GetHashCode();
        }
    }
}

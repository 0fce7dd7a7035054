using System;
using System.Collections.Generic;
using System.Linq;

namespace ChannelManager
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Returns null, not an empty list, for a null source. With _allowNull false, null items
        /// are skipped.
        /// </summary>
        public static List<T> ToList<T>(this IEnumerable<T> _source, bool _allowNull)
        {
            List<T> retVal = null;

            if (_source != null)
            {
                // Count() enumerates the source once just to size the list, and the items are then
                // enumerated again.
                retVal = new List<T>(_source.Count());

                foreach (var item in _source)
                {
                    if (_allowNull
                        || !ReferenceEquals(item, null))
                    {
                        retVal.Add(item);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// A null sequence is treated as empty, so the call does nothing.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> _source, Action<T> _action)
        {
            if (_source != null)
            {
                foreach (var item in _source)
                {
                    _action(item);
                }
            }
        }

        /// <summary>
        /// Any with the predicate: when T is a value type, a matching item equal to
        /// default(T) still counts as found.
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> _source, Func<T, bool> _predicate)
        {
            var retVal = false;

            if (_source != null)
            {
                retVal = _source.Any(_predicate);
            }

            return retVal;
        }

        /// <summary>
        /// Empties the collection; a null collection is left as it is.
        /// </summary>
        public static void ClearValue<T>(this ICollection<T> _source)
        {
            if (_source != null)
            {
                _source.Clear();
            }
        }

        /// <summary>
        /// The items of the source whose key none of the other items has.
        /// </summary>
        public static IEnumerable<T> ExceptBy<T, TKey>(this IEnumerable<T> _source, IEnumerable<T> _other, Func<T, TKey> _key)
        {
            var keys = new HashSet<TKey>(_other.Select(_key));
            return _source.Where(x => !keys.Contains(_key(x)));
        }
    }
}

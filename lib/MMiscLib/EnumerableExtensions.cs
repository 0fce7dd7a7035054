using System;
using System.Collections.Generic;
using System.Linq;

namespace MMiscLib
{
    public static class EnumerableExtensions
    {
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

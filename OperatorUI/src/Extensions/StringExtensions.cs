using System;

namespace OperatorUI.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Checks if a string contains another using comparison logic of a choise.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // An empty toCheck matches any string, and a null source throws.
            return source.IndexOf(toCheck, comp) >= 0;
        }
    }
}

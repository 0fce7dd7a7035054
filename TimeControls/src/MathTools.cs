/*
 * Returns the largest or smallest of any number of IComparable values with one linear pass. A
 * value replaces the current best only on a strict CompareTo result, so of equal values the first
 * one wins. A null or empty array throws ArgumentNullException.
 */
using System;

namespace TimeControls
{
    public class MathTools
    {
        public static T Max<T>( params T[] _values ) where T : IComparable
        {
            if ( _values != null && _values.Length > 0 )
            {
                T maxValue = _values[0];
                for ( int i = 1; i < _values.Length; i++ )
                {
                    if ( maxValue.CompareTo( _values[i] ) < 0 )
                        maxValue = _values[i];
                }
                return maxValue;
            }
            else
                throw new ArgumentNullException( "_values" );
        }

        public static T Min<T>( params T[] _values ) where T : IComparable
        {
            if ( _values != null && _values.Length > 0 )
            {
                T minValue = _values[0];
                // For Min(4, 2, 9): minValue starts at 4, 2 replaces it, and 9 does not, so the
                // result is 2.
                for ( int i = 1; i < _values.Length; i++ )
                {
                    if ( minValue.CompareTo( _values[i] ) > 0 )
                        minValue = _values[i];
                }
                return minValue;
            }
            else
                throw new ArgumentNullException( "_values" );
        }
    }
}

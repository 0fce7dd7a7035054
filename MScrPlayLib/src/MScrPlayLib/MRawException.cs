/*
 * An exception type that carries only a message string, passed straight to Exception.
 */
using System;

namespace MScrPlayLib
{
    public class MRawException : Exception
    {
        public MRawException(string txt)
            : base(txt)
        {
        }
    }
}

using System;

namespace MMiscLib
{
    /// <summary>
    /// Event arguments that carry one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public T Value { get; private set; }

        public EventArgs(T _value)
        {
            Value = _value;
        }
    }
}

/*
 * Null-checked event raising for plain and generic handlers.
 */
using System;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Raises an event when it has subscribers.
    /// </summary>
    public static class EventTools
    {
        public static void Raize(EventHandler _handler, object _sender, EventArgs _args)
        {
            // The handler is a parameter copy, so subscribers leaving between the check and the
            // call cannot make it null.
            if (_handler != null) _handler(_sender, _args);
        }

        public static void Raize<T>(EventHandler<T> _handler, object _sender, T _args) where T : EventArgs
        {
            if (_handler != null) _handler(_sender, _args);
        }
    }
}

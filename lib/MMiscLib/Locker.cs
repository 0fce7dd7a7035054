using System;
using System.Threading;
using RALMEFEN.Utils;

namespace MMiscLib
{
    /// <summary>
    /// Holds a lock on an object for the span of a using block. A lock not taken within
    /// LockTimeout is written to the log (with the LockerObject's name) and then waited for.
    /// </summary>
    public class Locker : IDisposable
    {
        public enum LockType
        {
            Monitor
        }

        public static LockType GlobalLockType { get; set; }
        public static TimeSpan LockTimeout { get; set; }

        private object m_syncRoot;

        public Locker(object _syncRoot)
        {
            if (LockTimeout > TimeSpan.Zero && !Monitor.TryEnter(_syncRoot, LockTimeout))
            {
                Log.Instance.Warning("[Locker] '{0}' not locked within {1}, still waiting (thread {2})",
                    _syncRoot, LockTimeout, Thread.CurrentThread.ManagedThreadId);
                Monitor.Enter(_syncRoot);
            }
            else if (LockTimeout <= TimeSpan.Zero)
            {
                Monitor.Enter(_syncRoot);
            }
            m_syncRoot = _syncRoot;
        }

        public void Dispose()
        {
            if (m_syncRoot == null)
                return;
            Monitor.Exit(m_syncRoot);
            m_syncRoot = null;
        }
    }

    /// <summary>
    /// An object to lock on that has a name, so the log tells which lock was waited for.
    /// </summary>
    public class LockerObject
    {
        public string Name { get; private set; }

        public LockerObject(string _name)
        {
            Name = _name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Holds one process-wide instance, created when the type loads. The operators cache inside it is
 * built lazily on first access, under a lock, so concurrent first callers all get the same cache
 * object.
 */
using MMiscLib;

namespace ChannelManager
{
    public class CTIManager
    {
        #region Fields

        private OperatorsCache m_operators;

        private object m_syncRoot = new LockerObject("CTIManagerSyncRoot");

        private static CTIManager m_instance = new CTIManager();

        #endregion

        #region Property

        public static CTIManager Instance { get { return m_instance; } }

        public OperatorsCache Operators
        {
            get
            {
                using (new Locker(m_syncRoot))
                {
                    // The null check and the creation happen inside the lock, so two threads can't
                    // each build their own cache.
                    return m_operators ?? (m_operators = new OperatorsCache());
                }
            }
        }

        #endregion

        #region .ctor

        private CTIManager() { }

        #endregion
    }
}

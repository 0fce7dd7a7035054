using System;
using System.Diagnostics;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Measures the time since the last Update. IsElapsed reports once per passed interval:
    /// when it answers true it starts counting anew.
    /// </summary>
    public class TimeInterval
    {
        private readonly Stopwatch m_watch = Stopwatch.StartNew();
        private readonly TimeSpan m_interval;

        public TimeInterval()
            : this(TimeSpan.Zero)
        {
        }

        public TimeInterval(TimeSpan _interval)
        {
            m_interval = _interval;
        }

        /// <summary>
        /// Milliseconds since the last Update (or since creation).
        /// </summary>
        public int Elapsed
        {
            get { return (int)m_watch.ElapsedMilliseconds; }
        }

        public bool IsElapsed
        {
            get
            {
                if (m_watch.Elapsed < m_interval) return false;
                Update();
                return true;
            }
        }

        public void Update()
        {
            m_watch.Restart();
        }
    }
}

/*
 * Measures milliseconds with Environment.TickCount. Profile logs the time since the previous
 * checkpoint and starts a new one, and Dispose logs the total since construction. Only the logging
 * depends on the static Enabled flag. Example: created at 1000, Profile at 1250 logs 250, and
 * disposal at 1400 logs Total 400.
 */
using System;
using RALMEFEN.Utils;

namespace ChannelManager
{
    public class TimeProfiler : IDisposable
    {
        public static bool Enabled;

        private readonly int m_start;

        private int m_current;

        private readonly string m_name;

        public TimeProfiler(string _name)
        {
            m_current = m_start = Environment.TickCount;
            m_name = _name;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Profile("Total", Environment.TickCount - m_start);
        }

        #endregion

        public void Profile(string _action)
        {
            Profile(_action, Environment.TickCount - m_current);
            // The new checkpoint is read after logging, so the time spent writing the log isn't
            // charged to the next step.
            m_current = Environment.TickCount;
        }

        private void Profile(string _action, int _count)
        {
            if (Enabled)
            {
                Log.Instance.Debug("TimeProfiler: {0} in {1} ticks",
                                   _action,
                                   _count);
            }
        }
    }
}

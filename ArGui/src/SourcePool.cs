/*
 * Fetches sources from the source data-access singleton on the first call, then returns that
 * stored array without fetching again.
 */
using System;
using System.Windows.Forms;

namespace ArGui
{
    public class SourcePool
    {
        private static Dalc.Source[] m_sources;

        public static Dalc.Source[] Get()
        {
            // A null result or a thrown fetch leaves this check true, so the load runs again.
            if (m_sources == null)
            {
                try
                {
                    m_sources = Dalc.SourceDALC.Instance.GetSources();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return m_sources;
        }
    }
}

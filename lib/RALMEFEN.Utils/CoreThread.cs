/*
 * Runs a function repeatedly on its own ThreadClass thread. Start and Stop pass straight through
 * to that thread, and Run loops while NeedWork holds, calling Sleep(Interval) before every call.
 */
using System;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// A worker that calls its function every Interval milliseconds until Stop.
    /// </summary>
    public class CoreThread
    {
        private readonly Action m_func;
        private readonly ThreadClass m_thread;

        public CoreThread(Action _func)
        {
            m_func = _func;
            m_thread = new ThreadClass(Run);
        }

        public string Name
        {
            get { return m_thread.Name; }
            set { m_thread.Name = value; }
        }

        /// <summary>
        /// Milliseconds between two calls.
        /// </summary>
        public int Interval { get; set; }

        public void Start()
        {
            m_thread.Start();
        }

        public void Stop()
        {
            m_thread.Stop();
        }

        private void Run()
        {
            while (m_thread.NeedWork)
            {
                m_thread.Sleep(Interval);
                // Checked again after the pause, so a Stop during the pause skips the pending
                // call.
                if (!m_thread.NeedWork) break;
                try
                {
                    m_func();
                }
                catch (Exception ex)
                {
                    // An exception from the function is logged with Name, and the loop goes on.
                    Log.Instance.Exception(ex).Error("CoreThread '{0}'", Name);
                }
            }
        }
    }
}

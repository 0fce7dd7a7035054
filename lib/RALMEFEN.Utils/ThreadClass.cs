using System;
using System.Threading;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// A background worker thread. The thread function loops while NeedWork and waits in Sleep;
    /// Awake ends a Sleep early, Stop ends the loop and waits for the thread.
    /// </summary>
    public class ThreadClass
    {
        public delegate void TreadFuncDelegate();

        #region Fields
        private static readonly TimeSpan m_stopTimeout = TimeSpan.FromSeconds(5);
        private readonly TreadFuncDelegate m_func;
        private readonly AutoResetEvent m_awake = new AutoResetEvent(false);
        private Thread m_thread;
        private volatile bool m_needWork;
        #endregion

        public ThreadClass(TreadFuncDelegate _func)
        {
            m_func = _func;
        }

        public string Name { get; set; }

        /// <summary>
        /// True until Stop is called.
        /// </summary>
        public bool NeedWork
        {
            get { return m_needWork; }
        }

        /// <summary>
        /// True while the thread runs.
        /// </summary>
        public bool IsActive
        {
            get { Thread thread = m_thread; return thread != null && thread.IsAlive; }
        }

        public void Start()
        {
            if (IsActive) return;
            m_needWork = true;
            m_awake.Reset();
            m_thread = new Thread(Run) { IsBackground = true, Name = Name };
            m_thread.Start();
        }

        public void Stop()
        {
            m_needWork = false;
            m_awake.Set();
            Thread thread = m_thread;
            if (thread != null && thread != Thread.CurrentThread && thread.IsAlive)
                thread.Join(m_stopTimeout);
        }

        /// <summary>
        /// Waits _milliseconds (-1: until Awake or Stop).
        /// </summary>
        public void Sleep(int _milliseconds)
        {
            if (m_needWork) m_awake.WaitOne(_milliseconds);
        }

        public void Awake()
        {
            m_awake.Set();
        }

        /// <summary>
        /// Interrupts the thread where it blocks in a wait.
        /// </summary>
        public void Interrupt()
        {
            Thread thread = m_thread;
            if (thread != null && thread.IsAlive) thread.Interrupt();
        }

        private void Run()
        {
            try
            {
                m_func();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("ThreadClass '{0}': unhandled exception", Name);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using RALMEFEN.Utils;

namespace MMiscLib
{
    /// <summary>
    /// Jobs handled one after another on a thread of the queue's own: OnJobArrived gets each job
    /// in turn; while there is none, OnJobIdle is raised every idle period. Count holds the jobs
    /// not yet done, the one being handled included.
    /// </summary>
    public class JobQueue<T>
    {
        public event Action<T> OnJobArrived;
        public event Action OnJobIdle;

        #region Fields
        private readonly Queue<T> m_jobs = new Queue<T>();
        private readonly int m_idlePeriod;
        private Thread m_thread;
        private volatile bool m_stop;
        #endregion

        /// <param name="_idlePeriod">Milliseconds between two OnJobIdle while there is no job.</param>
        public JobQueue(int _idlePeriod)
        {
            m_idlePeriod = _idlePeriod;
        }

        public int Count
        {
            get { lock (m_jobs) return m_jobs.Count; }
        }

        public void Enqueue(T _job)
        {
            lock (m_jobs)
            {
                m_jobs.Enqueue(_job);
                Monitor.Pulse(m_jobs);
            }
        }

        public void Start()
        {
            m_stop = false;
            m_thread = new Thread(Run) { IsBackground = true, Name = "JobQueue<" + typeof(T).Name + ">" };
            m_thread.Start();
        }

        public void Stop()
        {
            m_stop = true;
            lock (m_jobs)
                Monitor.Pulse(m_jobs);
        }

        private void Run()
        {
            while (!m_stop)
            {
                bool hasJob;
                T job = default(T);
                lock (m_jobs)
                {
                    if (m_jobs.Count == 0)
                        Monitor.Wait(m_jobs, m_idlePeriod);
                    hasJob = m_jobs.Count > 0;
                    if (hasJob)
                        job = m_jobs.Peek();
                }
                if (m_stop)
                    break;
                try
                {
                    if (hasJob)
                    {
                        Action<T> arrived = OnJobArrived;
                        if (arrived != null)
                            arrived(job);
                    }
                    else
                    {
                        Action idle = OnJobIdle;
                        if (idle != null)
                            idle();
                    }
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("[JobQueue] Job failed");
                }
                finally
                {
                    if (hasJob)
                        lock (m_jobs)
                            m_jobs.Dequeue();
                }
            }
        }
    }
}

using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace OperatorUI
{
    /// <summary>
    /// Обертка для класса Mutex.
    /// </summary>
    public class MutexWrapper: IDisposable
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public MutexWrapper(string _mutexName)
        {
            // Full control for the world SID lets processes running under other accounts open and
            // wait on the same named mutex.
            MutexAccessRule allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            MutexSecurity mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(allowEveryoneRule);
            // Created without initial ownership; ownership is taken only in IsAlreadyStarted.
            m_mutex = new System.Threading.Mutex(false, _mutexName);
            // Mono keeps no access rules on a mutex (PlatformNotSupportedException there).
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                m_mutex.SetAccessControl(mutexSecurity);
        }

        /// <summary>
        /// Возвращает признак того, что приложение уже запущено в данный момент.
        /// </summary>
        public bool IsAlreadyStarted()
        {
            // Waits up to one second; false means this process now owns the mutex. The result is
            // stored so Dispose releases only a mutex actually held.
            return !(m_isMutexAcquired = m_mutex.WaitOne(1000));
        }

        public void Dispose()
        {
            // ReleaseMutex throws if the calling thread does not own the mutex, hence the flag
            // check.
            if (m_mutex != null && m_isMutexAcquired)
            {
                m_mutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Именованный мютекс, общий для всех экземпляров приложения.
        /// </summary>
        private System.Threading.Mutex m_mutex;
        /// <summary>
        /// Признак того, что мютекс захвачен этим процессом.
        /// </summary>
        volatile private bool m_isMutexAcquired;
    }
}

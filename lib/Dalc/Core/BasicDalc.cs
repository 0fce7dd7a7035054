/*
 * Gives each data access class T one shared instance created on first use. The lock makes
 * concurrent first calls create it only once, and the true flag lets the reflection call use T's
 * private constructor.
 */
using System;

namespace Dalc
{
    /// <summary>
    /// Единственный экземпляр класса доступа к данным T
    /// </summary>
    public class BasicDalc<T> where T : class
    {
        private static readonly object m_locker = new object();
        private static T m_instance;

        public static T Instance
        {
            get
            {
                lock (m_locker)
                {
                    return m_instance ?? (m_instance = (T)Activator.CreateInstance(typeof(T), true));
                }
            }
        }
    }
}

/*
 * Polls an availability check on a background thread and raises an event only when the result
 * flips. PingHandlerBase validates the owner and the check function. PingHandler runs the loop,
 * while PingHandlerMock keeps the same surface but never polls or raises anything. Callers create
 * a handler, call Start, may call Ping to force an early check, and call Stop to end the loop;
 * each event's sender is the owner object, not the handler.
 */
using System;
using RALMEFEN.Utils;

namespace ChannelManager
{
    /// <summary>
    /// Базовый класс обработчика пинга
    /// </summary>
    public abstract class PingHandlerBase
    {
        public abstract event EventHandler AvailabilityChanged;

        public abstract int Interval { get; set; }

        public abstract void Start();

        public abstract void Ping();

        public abstract void Stop();

        protected PingHandlerBase(object _owner, Func<bool> _pingFunc)
            : this(_owner, _pingFunc, string.Empty)
        { }

        /// <summary>
        /// Both arguments are required for every subclass; the thread name is accepted here but the
        /// base does not use it.
        /// </summary>
        protected PingHandlerBase(object _owner, Func<bool> _pingFunc, string _threadName)
        {
            if (_owner == null)
            {
                throw new ArgumentNullException("_owner");
            }

            if (_pingFunc == null)
            {
                throw new ArgumentNullException("_pingFunc");
            }
        }
    }

    /// <summary>
    /// No thread stands behind this class: Start, Ping and Stop do nothing, and AvailabilityChanged
    /// is never raised, although subscriptions are kept.
    /// </summary>
    public class PingHandlerMock : PingHandlerBase
    {
        private EventHandler availabilityChanged = (sender, e) => { };

        public PingHandlerMock(object _owner, Func<bool> _pingFunc)
            : base(_owner, _pingFunc)
        { }

        public PingHandlerMock(object _owner, Func<bool> _pingFunc, string _threadName)
            : base(_owner, _pingFunc, _threadName)
        { }

        public override event EventHandler AvailabilityChanged
        {
            add { availabilityChanged += value; }
            remove { availabilityChanged -= value; }
        }

        public override int Interval { get; set; }

        public override void Start() { }

        public override void Ping() { }

        public override void Stop() { }
    }

    /// <summary>
    /// Обработчик пинга
    /// </summary>
    public class PingHandler : PingHandlerBase
    {
        /// <summary>
        /// Starts with an empty handler, so the field never becomes null even after every
        /// subscriber is removed.
        /// </summary>
        private EventHandler availabilityChanged = (sender, e) => { };

        /// <summary>
        /// Milliseconds between checks. The value is read on every loop pass, so a change applies
        /// from the next wait.
        /// </summary>
        private int m_interval = 1000;

        private ThreadClass m_thread;
        private Func<bool> m_pingFunc;

        /// <summary>
        /// Last reported result. It starts false, so a first successful check raises
        /// AvailabilityChanged, while a first failure raises nothing.
        /// </summary>
        private bool m_available;

        private object m_owner;

        #region Events

        /// <summary>
        /// Событие - изменилась доступность
        /// </summary>
        public override event EventHandler AvailabilityChanged
        {
            add { availabilityChanged += value; }
            remove { availabilityChanged -= value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Интервал выполнения запроса в мсек.
        /// </summary>
        public override int Interval
        {
            get { return m_interval; }
            set { m_interval = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор
        /// </summary>
        public PingHandler(object _owner, Func<bool> _pingFunc)
            : this(_owner, _pingFunc, string.Empty)
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_owner">Хозяин</param>
        /// <param name="_pingFunc">Метод, выполняющий запрос</param>
        /// <param name="_threadName">Имя треда</param>
        public PingHandler(object _owner, Func<bool> _pingFunc, string _threadName)
            : base(_owner, _pingFunc, _threadName)
        {
            m_owner = _owner;
            m_pingFunc = _pingFunc;

            // The thread is only created here; nothing runs until Start is called.
            m_thread = new ThreadClass(PingProc)
                           {
                               Name = _threadName ?? string.Empty
                           };
        }

        #endregion

        #region Control

        /// <summary>
        /// Запуск
        /// </summary>
        public override void Start()
        {
            try
            {
                // Calling Start while the thread is active does nothing, so repeated calls don't
                // start a second loop.
                if (!m_thread.IsActive)
                {
                    Log.Instance.Debug("PingHandler.Start: starting thread...");
                    m_thread.Start();
                }
            }
            catch (Exception exception)
            {
                Log.Instance.Exception(exception).Error("[PingHandler] Unhandled exception");
                // The exception is logged and then rethrown with throw;, so the caller still sees
                // the original exception and its stack trace.
                throw;
            }
        }

        public override void Ping()
        {
            try
            {
                // Ends the current wait, so a check runs without waiting out the full interval.
                m_thread.Awake();
            }
            catch (Exception exception)
            {
                Log.Instance.Exception(exception).Error("[PingHandler] Unhandled exception");
                throw;
            }
        }

        /// <summary>
        /// Остановка
        /// </summary>
        public override void Stop()
        {
            try
            {
                m_thread.Stop();
            }
            catch (Exception exception)
            {
                Log.Instance.Exception(exception).Error("[PingHandler] Unhandled exception");
                throw;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Тред
        /// </summary>
        private void PingProc()
        {
            try
            {
                // Each pass runs the check, reports any change, then waits Interval ms. With the
                // default of 1000, a steady result costs one call per second and raises no events.
                while (m_thread.NeedWork)
                {
                    var curVal = m_pingFunc();

                    if (curVal != m_available)
                    {
                        m_available = curVal;
                        // The delegate is copied to a local before the null check, so a concurrent
                        // unsubscribe can't change it between the check and the call.
                        var curEvent = availabilityChanged;
                        if (curEvent != null)
                        {
                            curEvent(m_owner, EventArgs.Empty);
                        }
                    }

                    // Awake прерывает слип
                    m_thread.Sleep(m_interval);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // An abort is logged only as a warning; the runtime raises ThreadAbortException
                // again once this block ends.
                Log.Instance.Warning("[PingHandler] Thread aborted");
            }
            catch (Exception exception)
            {
                Log.Instance.Exception(exception).Error("[PingHandler] Unhandled exception in thread function");
                throw;
            }
        }

        #endregion
    }
}

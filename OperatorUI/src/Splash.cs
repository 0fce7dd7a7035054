/*
 * Shows a splash form on its own background STA thread with its own message loop, so the main
 * thread stays free while the splash is displayed. The first access to Instance creates the
 * object, starts that thread and blocks until the form signals that it has loaded. Close shuts the
 * form down from any thread and drops the references, after which Version, Message and a second
 * Close do nothing. SplashClosed is raised when the form closes, on the splash thread.
 */
using System;
using System.Threading;

using System.Windows.Forms;

using RALMEFEN.Utils;
using MMiscLib;

namespace OperatorUI
{
    /// <summary>
    /// Заставка
    /// </summary>
    public class Splash
    {
        #region singleton


        private static volatile Splash m_instance = null;
        private static object m_syncRoot = new object();
        
        #endregion


        #region events

        public delegate void SplashClosedEventHandler();
        public event SplashClosedEventHandler SplashClosed;

        #endregion


        #region properties

        public SplashForm SplashForm { get; private set; }


        public static Splash Instance
        {
            get
            {
                // Double-checked creation: the outer test skips the Locker on every later call.
                // The inner test stops two threads that both saw null from each building a splash.
                if(m_instance == null)
                {
                    using(new Locker(m_syncRoot))
                    {
                        if(m_instance == null)
                            m_instance = new Splash();
                    }
                }

                return m_instance;
            }
        }
        #endregion


        #region constants


        static Thread m_splashThread = null;

        /// <summary>
        /// Starts unsignalled and, being manual-reset, stays signalled once SplashForm_OnLoaded
        /// sets it.
        /// </summary>
        static ManualResetEvent m_splashLoadedEvent = new ManualResetEvent(false);

        

        #endregion


        #region private

        private static void SplashForm_OnLoaded(object sender, EventArgs e)
        {
            Log.Instance.Debug("Splash.SplashForm_OnLoaded(): setting 'm_splashLoadedEvent'");
            m_splashLoadedEvent.Set();
        }
        #endregion


        #region construcion

        private Splash()
        {
            m_splashThread = new Thread(ShowThread);

            // A background thread does not keep the process alive if the splash is never closed.
            // STA is required for a Windows Forms message loop.
            m_splashThread.IsBackground = true;

            m_splashThread.SetApartmentState(ApartmentState.STA);

            
            m_splashThread.Start();

            Log.Instance.Debug("Splash.ctor(): m_splashThread is started, waiting for m_splashLoadedEvent");

            // Waits with no timeout, so the first Instance caller blocks until the form raises
            // OnLoaded. SplashForm is already assigned by then, because the handler is attached
            // only after the form is stored.
            m_splashLoadedEvent.WaitOne();

            Log.Instance.Debug("Splash.ctor(): m_splashLoadedEvent received");
        }
        #endregion

        #region events firing

        //---------------------------------------------------------------------------------
        protected void OnSplashClosed()
        {
            if (SplashClosed != null)
                SplashClosed();
        }
        #endregion


        #region private

        //---------------------------------------------------------------------------------
        private void ShowThread()
        {

            Log.Instance.Debug("Splash.ShowThread(): starting...");

            ThreadDumper.Instance.RegisterNewThread();            

            SplashForm = new SplashForm();

            SplashForm.OnLoaded += new EventHandler(SplashForm_OnLoaded);

            SplashForm.Closed += new EventHandler(SplashForm_Closed);

            // Runs the form's message loop on this thread until the form closes, which also ends
            // the thread.
            Application.Run(SplashForm);
        }
        #endregion


        #region public

        //------------------------------------------------------------------
        public void Close()
        {
            if (m_splashThread == null)
                return;

            if (SplashForm == null)
                return;

            try
            {
                if (SplashForm.InvokeRequired)
                {
                    Log.Instance.Debug("Splash.Close(): closing SplashForm by invoke...");
                    // From another thread the close is queued to the splash thread and not
                    // awaited, so the references below are cleared before the form is actually
                    // gone.
                    SplashForm.BeginInvoke(new MethodInvoker(SplashForm.Close));
                }
                else
                {
                    Log.Instance.Debug("Splash.Close(): closing SplashForm...");
                    SplashForm.Close();
                }
            }
            catch (Exception e)
            {
                Log.Instance.Exception(e).Error("Splash.Close(): failed to close splash!");
            }

            // Clearing both turns later calls to Close, Version and Message into no-ops. The
            // singleton is never rebuilt, so the splash cannot be shown again.
            m_splashThread = null;
            SplashForm = null;

            return;
        }

        //------------------------------------------------------------------
        public string Version
        {
            get
            {
                if (SplashForm == null)
                    return string.Empty;

                return SplashForm.Version;
            }
            set
            {
                if (SplashForm == null)
                    return;

                SplashForm.OnChangeVersion(value);
            }
        }

        //------------------------------------------------------------------
        public string Message
        {        
            get
            {
                if (SplashForm == null)
                    return string.Empty;

                return SplashForm.Message;
            }
            set
            {
                if (SplashForm == null)
                    return;

                SplashForm.OnChangeMessage(value);
            }
        }
        #endregion

        private void SplashForm_Closed(object sender, EventArgs e)
        {
            OnSplashClosed();
        }
    }
}

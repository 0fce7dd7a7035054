namespace SoundBlock
{
    using System;
    using RemoteSbInterface;
    using PropertyGridUtils;

    /// <summary>
    ///     The base of every settings page of a channel (the nodes of FormObjectSettings): it holds
    ///     the channel, loads the page from it, tracks user changes and hands the channel's
    ///     notifications to the page.
    /// </summary>
    public abstract class IObjectSettings : IDisposable
    {
        public delegate void delegateOnModified(bool isStateChanged, SbChannel channel);
        public delegate void delegateOnReadOnlyChanged();

        /// <summary>
        ///     Raised when the page is changed by the user or applied.
        /// </summary>
        public event delegateOnModified OnModified;

        /// <summary>
        ///     Raised when the page's properties became read-only or editable.
        /// </summary>
        public event delegateOnReadOnlyChanged OnReadOnlyChanged;

        private static readonly RALMEFEN.Utils.ILogTool Log = RALMEFEN.Utils.Log.Instance;

        private readonly SbChannel m_channel;
        private PropDispNameWrapper m_wrapper;
        private bool m_modified;

        /// <summary>
        ///     Loads the page from the channel; the values read count as not modified.
        /// </summary>
        protected IObjectSettings(SbChannel channel)
        {
            m_channel = channel;
            ProcessAnalogDigitalChanged();
            ProcessCommonChanged();
            m_modified = false;
        }

        #region Channel

        protected SbChannel Channel
        {
            get { return m_channel; }
        }

        protected int ChannelID
        {
            get { return m_channel.ChannelID; }
        }

        protected ICommonChannel CommonChannel
        {
            get { return m_channel.CommonChannel(); }
        }

        protected IAnalogChannel AnalogChannel
        {
            get { return CommonChannel as IAnalogChannel; }
        }

        protected IDigitalChannel DigitalChannel
        {
            get { return CommonChannel as IDigitalChannel; }
        }

        protected IDigitalChannel2 DigitalChannel2
        {
            get { return CommonChannel as IDigitalChannel2; }
        }

        /// <summary>
        ///     True when the channel's card is one of the given cards.
        /// </summary>
        protected bool IsCardMatch(CARDSID[] cards)
        {
            return Array.IndexOf(cards, m_channel.CardType) >= 0;
        }

        #endregion

        /// <summary>
        ///     The property grid wrapper that shows this page.
        /// </summary>
        internal PropDispNameWrapper Wrapper
        {
            get { return m_wrapper; }
            set { m_wrapper = value; }
        }

        protected bool Modified
        {
            get { return m_modified; }
            set
            {
                m_modified = value;
                if (OnModified != null)
                    OnModified(false, m_channel);
            }
        }

        internal bool IsModified
        {
            get { return m_modified; }
        }

        protected void RaiseOnLineEnabledChanged()
        {
            if (OnReadOnlyChanged != null)
                OnReadOnlyChanged();
        }

        #region Overridables

        /// <summary>
        ///     Checks the page before it is applied; false keeps the dialog open.
        /// </summary>
        internal virtual bool Check()
        {
            return true;
        }

        /// <summary>
        ///     Writes the page to the channel (the pages do it before calling here).
        /// </summary>
        internal virtual void Apply()
        {
            Modified = false;
        }

        /// <summary>
        ///     Reads the page again from the channel, dropping the user's changes.
        /// </summary>
        internal virtual void Refresh()
        {
            ProcessAnalogDigitalChanged();
            ProcessCommonChanged();
            Modified = false;
        }

        protected virtual void OnAnalogDigitalChanged()
        {
        }

        protected virtual void OnCommonChanged()
        {
        }

        protected virtual void OnStateChanged()
        {
        }

        internal virtual void OnLineEnabledChanged(bool lineEnabled)
        {
        }

        internal virtual void OnVoltageChanged(int voltage)
        {
        }

        /// <summary>
        ///     Stops the page's timers and the channel notifications it asked for.
        /// </summary>
        internal virtual void StopNotification()
        {
        }

        #endregion

        #region Channel notifications

        internal void ProcessAnalogDigitalChanged()
        {
            try
            {
                OnAnalogDigitalChanged();
            }
            catch (Exception ex)
            {
                Log.Error("Error occured while communicating: ", ex);
            }
        }

        internal void ProcessCommonChanged()
        {
            try
            {
                OnCommonChanged();
            }
            catch (Exception ex)
            {
                Log.Error("Error occured while communicating: ", ex);
            }
        }

        internal void ProcessStateChanged()
        {
            try
            {
                OnStateChanged();
            }
            catch (Exception ex)
            {
                Log.Error("Error occured while communicating: ", ex);
            }
        }

        #endregion

        public void Dispose()
        {
            StopNotification();
            OnModified = null;
            OnReadOnlyChanged = null;
        }
    }
}

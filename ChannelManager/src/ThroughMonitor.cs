/*
 * Polls one gateway channel for audio on a background thread and raises SoundChanged for each
 * result, while SoundModeChanged reports start (with the channel's video stream settings) and
 * stop. Start ends any earlier session, asks the wrapper for a monitoring client id, launches the
 * polling thread and announces the start. Stop releases the gateway session, clears gateway,
 * channel and client id, announces the stop and then ends the thread. The polling loop calls Stop
 * itself when the wrapper leaves the Active state or the thread fails. Stop does nothing unless
 * Start has set both gateway and channel.
 */
using System;
using RALMEFEN.Utils;
using DomainModel;
using RemoteGatewayInterface;
using GatewayGUI;
using System.Threading;

namespace ChannelManager
{
    /// <summary>
    /// Monitoring channel trafic.
    /// </summary>
    public class ThroughMonitor
    {
        private static ILogTool m_log = RALMEFEN.Utils.Log.Instance;
        /// <summary>
        /// Passed to Thread.Sleep, so it is in milliseconds: each poll is followed by a one-second
        /// pause.
        /// </summary>
        public static readonly int SoundThreadTimeout = 1000;

        public event EventHandler<GatewaySoundEventArgs> SoundChanged;

        /// <summary>
        /// Initialized with an empty delegate so the invocation list is never null even without
        /// subscribers; SoundChanged has no such default.
        /// </summary>
        public event EventHandler<GatewaySoundModeEventArgs> SoundModeChanged = delegate { };

        /// <summary>
        /// Gets a current Channel.
        /// </summary>
        public Source Channel
        {
            get { return m_channel; }
        }

        public Guid ClientId
        {
            get { return m_clientId; }
        }

        public IGatewayBusWrapper Gateway
        {
            get { return m_gateway; }
        }

        public bool Enabled
        {
            // True only between the assignments in Start and the next ClearState; Stop uses it to
            // do nothing when idle.
            get { return m_gateway != null && m_channel != null; }
        }

        private Source m_channel;
        private IGatewayBusWrapper m_gateway;
        private ThreadClass m_thread;
        private Guid m_clientId = Guid.Empty;

        private void StartThread()
        {
            // Starts at most one thread; a call while m_thread is set does nothing.
            if (m_thread == null)
            {
                Log.Instance.Debug("ThroughMonitor.Start: Channel monitoring StartThread...");
                m_thread = new ThreadClass(ThreadFunc);
                m_thread.Start();
                Log.Instance.Debug("ThroughMonitor.Start: Channel monitoring started...");
            }
        }

        private void StopThread()
        {
            if (m_thread != null)
            {
                try
                {
                    if (m_thread.IsActive)
                        m_thread.Stop();
                }
                finally
                {
                    // Cleared in finally so that even if stopping the thread object throws, a
                    // later StartThread can create a new one.
                    m_thread = null;
                }

                Log.Instance.Debug("ThroughMonitor.Stop: Channel monitoring stopped...");
            }
        }

        private void ThreadFunc()
        {
            try
            {
                // Re-checks m_gateway on each pass, so a ClearState from Stop ends the loop at its
                // next check.
                while (m_thread.NeedWork && m_gateway != null)
                {
                    AudioData audioData = m_gateway.GetSoundData(m_channel.Id, m_clientId);
                    if (audioData != null && audioData.Data != null)
                    {
                        EventTools.Raize(SoundChanged, this, new GatewaySoundEventArgs(audioData.ChannelsCount, audioData.SampleRate, audioData.Data));
                    }
                    else
                    {
                        Log.Instance.Debug("[ThroughMonitor] ThroughMonitor.ThreadFunc chan={0}, GetSoundData result is null", m_channel.Identifier);
                        // A null result alone keeps polling; monitoring stops from inside the
                        // thread only when the wrapper is no longer Active, for instance after a
                        // failed state fetch has set Error.
                        if (m_gateway.State != WrapperState.Active)
                        {
                            Log.Instance.Debug("[ThroughMonitor] ThroughMonitor.ThreadFunc turn-off monitoring of the chan={0}, the Gateway does not in active state", m_channel.Identifier);
                            this.Stop();
                            break;
                        }
                    }
                    Thread.Sleep(SoundThreadTimeout);
                }
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                Log.Instance.Debug("[ThroughMonitor] Thread interrupted.");
                this.Stop();
            }
            catch (Exception ex)
            {
                // Any other exception also ends monitoring through Stop, which releases the
                // gateway session and raises the stop event.
                Log.Instance.Exception(ex).Error("[ThroughMonitor]: Exception occured");
                this.Stop();
            }
        }

        public void Start(IGatewayBusWrapper _gateway, Source _channel)
        {
            // Ends any earlier session first, so one instance monitors only one channel at a time.
            this.Stop();
            m_gateway = _gateway;
            if (m_gateway == null)
                throw new ArgumentNullException("_gateway");
            m_channel = _channel;
            if (m_channel == null)
                throw new ArgumentNullException("_channel");

            try
            {
                // The wrapper returns Guid.Empty when it is inactive; the thread still starts and
                // then stops itself on its first null sound result.
                m_clientId = m_gateway.StartMonitoring(m_channel.Id);
                StartThread();
                InformAboutStart();
            }
            catch (Exception ex)
            {
                // On failure the fields are cleared without raising the stop event.
                Log.Instance.Exception(ex).Error("[ThroughMonitor] Start - '{0}'", m_channel == null ? "UnknownChannel" : m_channel.Id.ToString());
                ClearState();
            }



        }

        private void InformAboutStart()
        {
            string chanId = string.Empty;
            // IP sources are identified by address and SB sources by their ChannelId text. Any
            // other type leaves the id empty, and that empty id is still used for the settings
            // lookup and the start event.
            switch (m_channel.Type)
            {
                case SourceType.IpSource:
                    chanId = (m_channel as SourceIP).Address;
                    break;
                case SourceType.SbSource:
                    chanId = (m_channel as SourceSB).ChannelId.ToString();
                    break;
            }

            VideoStreamSettings settings = VideoStreamSettingsWr.GetSetting(chanId);
            RALMEFEN.Utils.EventTools.Raize(SoundModeChanged, this, new GatewaySoundModeEventArgs(true, chanId, 
                settings.vsoptimization,
                settings.fps,
                settings.enabled));

        }

        public void Stop()
        {
            if (this.Enabled)
            {
                try
                {
                    if (m_gateway != null && m_channel != null)
                        m_gateway.StopMonitoring(m_channel.Id, m_clientId);
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("[ThroughMonitor]: Chanel - '{0}'",
                        m_channel == null ? Guid.Empty : m_channel.Id);
                }
                finally
                {
                    // Runs even if StopMonitoring throws; clearing m_gateway before StopThread
                    // also makes the polling loop's condition fail on its next check.
                    ClearStateAndInform();
                    StopThread();
                }
            }
        }

        private void ClearStateAndInform()
        {
            ClearState();
            InformAboutStop();
        }

        private void InformAboutStop()
        {
            RALMEFEN.Utils.EventTools.Raize(SoundModeChanged, this, new GatewaySoundModeEventArgs(false));
        }

        private void ClearState()
        {
            m_gateway = null;
            m_channel = null;
            m_clientId = Guid.Empty;
        }
    }
}

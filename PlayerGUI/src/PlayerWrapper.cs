/*
 * Connects one UCPlayer panel to one CLIWrapper.PlayerCase playback engine opened on a single
 * wave-out device, and keeps the panel and the engine in step. The constructor picks the device,
 * opens the engine and subscribes to every engine event and panel event. It then queries the
 * engine state and loads and applies the saved player settings. Engine events are passed to the
 * panel through its Invoke… methods or BeginInvoke, and the play, pause, stop and close events
 * update _PlayerFormState. Panel events are handled only when the device id they carry equals
 * mWaveOutDevID, and become engine calls such as Play, Stop, Ring, Gain or SetMixer. Mixer states
 * in _PlayerSettingsObject are shared by the settings dialog, the oscillogram track check boxes
 * and the engine channel events; RefreshMixer pushes them to the engine. Callers save settings
 * with OnClosing and detach all handlers with Dispose.
 */
using CLIWrapper;
using OscillogramBuilder.OscilloBox;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using RALMEFEN.Utils;
using ErrorsHandling;
using NetUIResources;
using UserProfile;

namespace PlayerGUI
{
    /// <summary>
    /// ComVisible(false) keeps the class out of COM type export, and SuppressUnmanagedCodeSecurity
    /// skips the per-call security stack walk on unmanaged calls made from this class.
    /// </summary>
    [ComVisible(false)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class PlayerWrapper : IDisposable
    {
        /// <summary>
        /// One logger shared by every wrapper; each message carries mWaveOutDevID so that entries
        /// from several devices can be told apart.
        /// </summary>
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// Integer constants kept as enum members and cast to int where used; PrevClickPeriodMs is
        /// the 2000 threshold that OnPrevButtonClick compares the playback position against.
        /// </summary>
        private enum Constants
        {
            PrevClickPeriodMs = 2000
        }

        /// <summary>
        /// Device number fixed in the constructor; a request for -1 has already been replaced by
        /// the factory's default device here, so the value is never -1 after construction.
        /// </summary>
        public int WavOutDevID
        {
            get { return mWaveOutDevID; }
        }
        /// <summary>
        /// Settings for the remote screen: OpenMonitoring replaces them, PlayerState_OnMonitor
        /// passes them to the panel when the engine reports monitoring on, and CloseMonitoring and
        /// the constructor reset them.
        /// </summary>
        private MonitoringSettings m_MonitoringSettings = new MonitoringSettings();
        private UCPlayer ucPlayer;
        /// <summary>
        /// Set once in the constructor and set to null by Dispose(true); the methods that call into
        /// it do not check for null.
        /// </summary>
        private CLIWrapper.PlayerCase PlayerComponent; //компонент воспроизведения
        //текущие состояния и параметры компонента
        private PlayerFormState _PlayerFormState;
        /// <summary>
        /// One-shot flag: when true, the next OpenFile seeks to the configured start shift;
        /// OpenFile clears it after every successful open, whether or not it seeks.
        /// </summary>
        private bool m_FirstSetFileSize;
        /// <summary>
        /// Title built by OpenFile from the call and channel ids; PlayFile shows it. It keeps its
        /// previous value when OpenFile gets ids that match neither title format.
        /// </summary>
        private string _Title = "";
        /// <summary>
        /// Passed by PlayFile as the second argument of the panel's SetTitle.
        /// </summary>
        private string _DateTime = "";
        /// <summary>
        /// Holds 1 or 0 so it can be read and written with Interlocked; see
        /// PositionChangedByEventEnabled.
        /// </summary>
        private int _PositionChangedByEventEnabled;
        /// <summary>
        /// Backing value for ReadyClosed, read atomically as 1 or 0.
        /// </summary>
        private int _ReadyClosed;
        private int mWaveOutDevID;

        /// <summary>
        /// Mixer states, start time shift and video settings. It is created in the constructor as
        /// the extended or plain type, loaded from and saved to the user profile image, and shared
        /// with the settings dialog.
        /// </summary>
        internal PlayerSettingsObject _PlayerSettingsObject;

        /// <summary>
        /// Signature of the monitoring notification: whether monitoring is on and which channel.
        /// </summary>
        public delegate void delegateOnMonitoring(bool enabled, int channelID);
        /// <summary>
        /// Invocation list behind OnMonitoring; MakeOnMonitoring raises it on the panel's UI
        /// thread.
        /// </summary>
        private delegateOnMonitoring m_OnMonitoring;
        /// <summary>
        /// Subscription without a lock. Each accessor reads the current list, builds a new combined
        /// or reduced list, and installs it with CompareExchange only if the field still holds what
        /// was read. Otherwise it retries from the value CompareExchange returned, so a concurrent
        /// add or remove on another thread is never lost.
        /// </summary>
        public event delegateOnMonitoring OnMonitoring
        {
            add
            {
                delegateOnMonitoring nextDelegate = m_OnMonitoring;
                delegateOnMonitoring exchangeResult;
                do
                {
                    exchangeResult = nextDelegate;
                    delegateOnMonitoring newDelegate = (delegateOnMonitoring)Delegate.Combine(exchangeResult, value);

                    // CompareExchange returns the value it found; when that equals exchangeResult
                    // the swap took place and the loop ends.
                    nextDelegate = System.Threading.Interlocked.CompareExchange<delegateOnMonitoring>(ref m_OnMonitoring, newDelegate, exchangeResult);
                }
                while (nextDelegate != exchangeResult);
            }
            remove
            {
                delegateOnMonitoring nextDelegate = m_OnMonitoring;
                delegateOnMonitoring exchangeResult;
                do
                {
                    exchangeResult = nextDelegate;
                    // Delegate.Remove returns null when the last handler is removed, so the field
                    // returns to null and MakeOnMonitoring raises nothing.
                    delegateOnMonitoring newDelegate = (delegateOnMonitoring)Delegate.Remove(exchangeResult, value);

                    nextDelegate = System.Threading.Interlocked.CompareExchange<delegateOnMonitoring>(ref m_OnMonitoring, newDelegate, exchangeResult);
                }
                while (nextDelegate != exchangeResult);
            }
        }

        /// <summary>
        /// Each engine handler is kept in a field so that UninstallComEvents can remove exactly the
        /// delegate instance that was added.
        /// </summary>
        CLIWrapper.OnBegConfEventHandler m_OnBegConfEventHandler;
        CLIWrapper.OnEndConfEventHandler m_OnEndConfEventHandler;
        CLIWrapper.OnOpenEventHandler m_OnOpenEventHandler;
        CLIWrapper.OnCloseEventHandler m_OnCloseEventHandler;
        CLIWrapper.OnPlayEventHandler m_OnPlayEventHandler;
        CLIWrapper.OnStopEventHandler m_OnStopEventHandler;
        CLIWrapper.OnPauseEventHandler m_OnPauseEventHandler;
        CLIWrapper.OnSetFileSizeEventHandler m_OnSetFileSizeEventHandler;
        CLIWrapper.OnPositionChangeEventHandler m_OnPositionChangeEventHandler;
        CLIWrapper.OnLevelChangedEventHandler m_OnLevelChangedEventHandler;
        CLIWrapper.OnGainBalanceEventHandler m_OnGainBalanceEventHandler;
        CLIWrapper.OnRingEventHandler m_OnRingEventHandler;
        CLIWrapper.OnRingSizeEventHandler m_OnRingSizeEventHandler;
        CLIWrapper.OnMixerEventHandler m_OnMixerEventHandler;
        CLIWrapper.OnSpeechSearchEventHandler m_OnSpeechSearchEventHandler;
        CLIWrapper.OnObjectEventHandler m_OnObjectEventHandler;
        CLIWrapper.OnStretcherEventHandler m_OnStretcherEventHandler;
        CLIWrapper.OnAgcEventHandler m_OnAgcEventHandler;
        CLIWrapper.OnDenoiserEventHandler m_OnDenoiserEventHandler;
        CLIWrapper.OnMonitorEventHandler m_OnMonitorEventHandler;
        CLIWrapper.OnEndOfFileEventHandler m_OnEndOfFileEventHandler;
        CLIWrapper.OnMixerChannelsCounterEventHandler m_OnMixerChannelsCounterEventHandler;
        CLIWrapper.OnMixerChannelsLevelEventHandler m_OnMixerChannelsLevelEventHandler;

        /// <summary>
        /// Makes Dispose run its cleanup once; it is set on both the Dispose and the finalizer
        /// paths.
        /// </summary>
        internal bool DisposedFlag;

        #region [Construc & Destruc]
        //конструктор - подключение всех компонентов, прикрепление к форме и подключение к событиям формы,
        //Инициализация настроек формы, настройка внутренних обработчиков событий
        //подключение к событиям компонента и их прикрепление к внутренним процедурам состояний обработчиков событий
        public PlayerWrapper(UCPlayer _ucPlayer, int waveoutdevid, string waveoutdevdescr, bool _extendedSettings = false)
        {
            // Setup order matters: ucPlayer must be assigned before ApplyNewStateFromComponent,
            // which calls into it. The panel is put in the not-loaded state before the engine is
            // opened. Engine handlers are attached only after the engine exists, and the engine is
            // queried only after all handlers are attached, so the events raised by that query
            // reach this wrapper.
            Log.Debug("PlayerWrapper: waveoutdevid={0} waveoutdevdescr={1}", waveoutdevid, waveoutdevdescr);
            ucPlayer = _ucPlayer;
            // A track check box change in the panel re-runs RefreshMixer(false), which mutes the
            // engine channels of unchecked phonograms.
            ucPlayer.EventOnTrackChecked += new UCPlayer.OnChecked(ucPlayer_EventOnTrackChecked);

            // The flag only selects which settings type is created; both are given this wrapper.
            if (_extendedSettings)
                _PlayerSettingsObject = new PlayerSettingsObjectEx(this);
            else
                _PlayerSettingsObject = new PlayerSettingsObject(this);
            // Position events from the engine are passed to the panel from the start; the slider
            // handlers switch this off and on during a drag.
            PositionChangedByEventEnabled = true;

            try
            {
                //Открываем PlayerCase для главного выхода
                PlayerCaseFactory playerFactory = new PlayerCaseFactory();
                // -1 asks for the factory's default output device; any other value is used as
                // given.
                if (waveoutdevid == -1)
                    mWaveOutDevID = playerFactory.GetDefaultDevNum();
                else
                    mWaveOutDevID = waveoutdevid;

                _PlayerFormState = PlayerFormState.FileNotLoaded;
                // Runs before the engine is opened, so the panel shows the not-loaded state even
                // if opening fails below.
                ApplyNewStateFromComponent(PlayerFormState.FileNotLoaded, 0, mWaveOutDevID);
                PlayerComponent = playerFactory.OpenWaveOutInstance(mWaveOutDevID);
            }
            catch (Exception exception)
            {
                // Without a specific device, or without its description to name, the failure is
                // shown as a warning about the default output. Otherwise an error names the
                // requested device through the localized format string.
                if (waveoutdevid == -1 || waveoutdevdescr == null)
                {
                    PlayerError.ShowDefaultWavOutDeviceWarning("PlayerWrapperNoOutputDevice");
                    Log.Exception(exception).Error("PlayerWrapperNoOutputDevice");
                }
                else
                {
                    PlayerError.ShowDefaultWavOutDeviceError(String.Format(ResStringLoader.LoadString("PlayerWrapperInvalidOutputDevice"), waveoutdevdescr));
                    Log.Exception(exception).Error(String.Format(ResStringLoader.LoadString("PlayerWrapperInvalidOutputDevice"), waveoutdevdescr));
                }
                // Rethrowing preserves the original stack, and construction fails before any
                // engine handler is attached.
                throw;
            }

            //подключение к событиям компонента и их прикрепление к внутренним процедурам состояний обработчиков событий
            m_OnBegConfEventHandler = new CLIWrapper.OnBegConfEventHandler(PlayerState_OnBegConf);
            // Each engine event gets a stored delegate; the same pairs are removed one by one in
            // UninstallComEvents.
            PlayerComponent.OnBegConf += m_OnBegConfEventHandler;

            m_OnEndConfEventHandler = new CLIWrapper.OnEndConfEventHandler(PlayerState_OnEndConf);
            PlayerComponent.OnEndConf += m_OnEndConfEventHandler;

            m_OnOpenEventHandler = new CLIWrapper.OnOpenEventHandler(PlayerState_OnOpenFile);
            PlayerComponent.OnOpenFile += m_OnOpenEventHandler;

            m_OnCloseEventHandler = new CLIWrapper.OnCloseEventHandler(PlayerState_OnCloseFile);
            PlayerComponent.OnCloseFile += m_OnCloseEventHandler;

            m_OnPlayEventHandler = new CLIWrapper.OnPlayEventHandler(PlayerState_OnPlay);
            PlayerComponent.OnPlay += m_OnPlayEventHandler;

            m_OnStopEventHandler = new CLIWrapper.OnStopEventHandler(PlayerState_OnStop);
            PlayerComponent.OnStop += m_OnStopEventHandler;

            m_OnPauseEventHandler = new CLIWrapper.OnPauseEventHandler(PlayerState_OnPause);
            PlayerComponent.OnPause += m_OnPauseEventHandler;

            m_OnSetFileSizeEventHandler = new CLIWrapper.OnSetFileSizeEventHandler(PlayerState_OnSetFileSize);
            PlayerComponent.OnSetFileSize += m_OnSetFileSizeEventHandler;

            m_OnPositionChangeEventHandler = new CLIWrapper.OnPositionChangeEventHandler(PlayerState_OnPositionChange);
            PlayerComponent.OnPositionChange += m_OnPositionChangeEventHandler;

            m_OnLevelChangedEventHandler = new CLIWrapper.OnLevelChangedEventHandler(PlayerState_OnVolumeChange);
            PlayerComponent.OnLevelChanged += m_OnLevelChangedEventHandler;

            m_OnGainBalanceEventHandler = new CLIWrapper.OnGainBalanceEventHandler(PlayerState_OnGainBalance);
            PlayerComponent.OnGainBalance += m_OnGainBalanceEventHandler;

            m_OnRingEventHandler = new CLIWrapper.OnRingEventHandler(PlayerState_OnRing);
            PlayerComponent.OnRing += m_OnRingEventHandler;

            m_OnRingSizeEventHandler = new CLIWrapper.OnRingSizeEventHandler(PlayerState_OnRingSize);
            PlayerComponent.OnRingSize += m_OnRingSizeEventHandler;

            m_OnMixerEventHandler = new CLIWrapper.OnMixerEventHandler(PlayerState_OnMixer);
            PlayerComponent.OnMixer += m_OnMixerEventHandler;

            m_OnMixerChannelsCounterEventHandler = new CLIWrapper.OnMixerChannelsCounterEventHandler(PlayerState_OnMixerChannelsCounter);
            PlayerComponent.OnMixerChannelsCounter += m_OnMixerChannelsCounterEventHandler;

            m_OnSpeechSearchEventHandler = new CLIWrapper.OnSpeechSearchEventHandler(PlayerState_OnSpeechSearch);
            PlayerComponent.OnSpeechSearch += m_OnSpeechSearchEventHandler;

            m_OnObjectEventHandler = new CLIWrapper.OnObjectEventHandler(PlayerState_OnObject);
            PlayerComponent.OnObject += m_OnObjectEventHandler;

            m_OnStretcherEventHandler = new CLIWrapper.OnStretcherEventHandler(PlayerState_OnStretcher);
            PlayerComponent.OnStretcher += m_OnStretcherEventHandler;

            m_OnAgcEventHandler = new CLIWrapper.OnAgcEventHandler(PlayerState_OnAgc);
            PlayerComponent.OnAgc += m_OnAgcEventHandler;

            m_OnDenoiserEventHandler = new CLIWrapper.OnDenoiserEventHandler(PlayerState_OnDenoiser);
            PlayerComponent.OnDenoiser += m_OnDenoiserEventHandler;

            m_OnMonitorEventHandler = new CLIWrapper.OnMonitorEventHandler(PlayerState_OnMonitor);
            PlayerComponent.OnMonitor += m_OnMonitorEventHandler;

            m_OnEndOfFileEventHandler = new CLIWrapper.OnEndOfFileEventHandler(PlayerState_OnEndOfFile);
            PlayerComponent.OnEndOfFile += m_OnEndOfFileEventHandler;

            m_OnMixerChannelsLevelEventHandler = new CLIWrapper.OnMixerChannelsLevelEventHandler(PlayerState_OnMixerChannelsLevel);
            PlayerComponent.OnMixerChannelsLevel += m_OnMixerChannelsLevelEventHandler;

            // Panel handlers are created as new delegates here and removed with new delegates in
            // UninstallUCPlayerEvents; removal works because delegates with the same target and
            // method compare equal.
            ucPlayer.OnPlayButtonClick += new UCPlayer.delegateOnClickButton(ucPlayer_OnPlayButtonClick);
            ucPlayer.OnStopButtonClick += new UCPlayer.delegateOnClickButton(ucPlayer_OnStopButtonClick);
            ucPlayer.OnPositionMouseDown += new UCPlayer.delegateOnClickButton(ucPlayer_OnPositionMouseDown);
            ucPlayer.OnPositionMouseUp += new UCPlayer.delegateOnPositionMouseUp(ucPlayer_OnPositionMouseUp);
            ucPlayer.OnCloseButtonClick += new UCPlayer.delegateOnClickButton(ucPlayer_OnCloseButtonClick);
            ucPlayer.OnRingClick += new UCPlayer.delegateOnRingClick(ucPlayer_OnRingClick);
            ucPlayer.OnVolumeScroll += new UCPlayer.delegateOnVolumeScroll(ucPlayer_OnVolumeScroll);
            ucPlayer.OnBalanceSettingChanged += new UCPlayer.delegateOnBalanceSettingChanged(ucPlayer_OnBalanceSettingChanged);
            ucPlayer.OnMixerChanged += new UCPlayer.delegateOnMixerChanged(ucPlayer_OnMixerChanged);
            ucPlayer.OnAruChanged += new UCPlayer.delegateOnAruChanged(ucPlayer_OnAruChanged);
            ucPlayer.OnSpeechSearchEnabled += new UCPlayer.delegateOnSpeechSearchEnabled(ucPlayer_OnSpeechSearchEnabled);
            ucPlayer.OnStretcherChanged += new UCPlayer.delegateOnStretcherChanged(ucPlayer_OnStretcherChanged);
            ucPlayer.OnDenoiserEnabled += new UCPlayer.delegateOnDenoiserEnabled(ucPlayer_OnDenoiserEnabled);
            ucPlayer.OnSettingsButtonClicked += new UCPlayer.delegateOnSettingsButtonClicked(ucPlayer_OnSettingsButtonClicked);
            ucPlayer.OnPropertyClicked += new UCPlayer.delegateOnPropertyClicked(ucPlayer_OnPropertyClicked);

            // Changing the selected agents in the oscillogram viewer reapplies the mixer through
            // Mixer_OnApply.
            ucPlayer.oscillogramViewer.OnAgentSelectionChange += new OscillogramBuilder.OscilloBox.AgentSelectionChangeDlg(oscillogramViewer_OnAgentSelectionChange);
            try
            {
                // активируем его
                PlayerComponent.GetPlayerState();
                //Необходимо для вызова события onSetFileSize
                PlayerComponent.GetStateObjects();

                // Mixer.OnApply is wired before Load, so an apply raised while loading already
                // reaches RefreshMixer.
                _PlayerSettingsObject.Mixer.OnApply += Mixer_OnApply;
                _PlayerSettingsObject.Load(UserProfileConfig.Instance.PlayerSettingsImage);
            }
            catch (Exception exception)
            {
                // Failures while querying the engine or loading settings are reported and logged
                // exactly as failures in opening the device.
                if (waveoutdevid == -1 || waveoutdevdescr == null)
                {
                    PlayerError.ShowDefaultWavOutDeviceWarning("PlayerWrapperNoOutputDevice");
                    Log.Exception(exception).Error("PlayerWrapperNoOutputDevice");
                }
                else
                {
                    PlayerError.ShowDefaultWavOutDeviceError(String.Format(ResStringLoader.LoadString("PlayerWrapperInvalidOutputDevice"), waveoutdevdescr));
                    Log.Exception(exception).Error(String.Format(ResStringLoader.LoadString("PlayerWrapperInvalidOutputDevice"), waveoutdevdescr));
                }
                throw;
            }
            try
            {
                // A failure in applying the loaded settings is only traced; the wrapper remains
                // constructed.
                _PlayerSettingsObject.Apply();
            }
            catch (Exception exception)
            {
                Trace.WriteLine("_PlayerSettingsObject.Load apply: " + exception.Message);
            }
            // Monitoring starts with default remote screen settings until OpenMonitoring supplies
            // others.
            m_MonitoringSettings.Reset();
        }

        /// <summary>
        /// Called when a track check box changes; false selects the path that combines stored mute
        /// states with the check boxes.
        /// </summary>
        void ucPlayer_EventOnTrackChecked()
        {
            RefreshMixer(false);
        }

        /// <summary>
        /// The agent collection argument is not used; the whole mixer is recomputed from current
        /// state.
        /// </summary>
        void oscillogramViewer_OnAgentSelectionChange(PhonogramDescriptorCollection _agent)
        {
            Mixer_OnApply();
        }

        /// <summary>
        /// The finalizer detaches only the track check handler and then calls Dispose(false), which
        /// just marks the object disposed. Exceptions are swallowed because an exception escaping a
        /// finalizer ends the process.
        /// </summary>
        ~PlayerWrapper()
        {
            try
            {
                if (ucPlayer != null)
                {
                    ucPlayer.EventOnTrackChecked -= new UCPlayer.OnChecked(ucPlayer_EventOnTrackChecked);
                }
                // Finalizer calls Dispose(false)    
                Dispose(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the current settings into the user profile image. Dispose does not do this, so
        /// owners call it separately before closing.
        /// </summary>
        public void OnClosing()
        {
            _PlayerSettingsObject.Save(UserProfileConfig.Instance.PlayerSettingsImage);
        }

        #endregion

        #region [Properties and other]

        /// <summary>
        /// Direct access to the engine for callers and for RefreshMixer; null once Dispose(true)
        /// has run.
        /// </summary>
        public CLIWrapper.PlayerCase Player
        {
            get { return PlayerComponent; }
        }

        #endregion

        // Отсоединение от событий COM-объекта
        private void UninstallComEvents()
        {
            // Uses the stored delegates; it is called only from Dispose(true), inside its try
            // block.
            PlayerComponent.OnBegConf -= m_OnBegConfEventHandler;
            PlayerComponent.OnEndConf -= m_OnEndConfEventHandler;
            PlayerComponent.OnOpenFile -= m_OnOpenEventHandler;
            PlayerComponent.OnCloseFile -= m_OnCloseEventHandler;
            PlayerComponent.OnPlay -= m_OnPlayEventHandler;
            PlayerComponent.OnStop -= m_OnStopEventHandler;
            PlayerComponent.OnPause -= m_OnPauseEventHandler;
            PlayerComponent.OnSetFileSize -= m_OnSetFileSizeEventHandler;

            PlayerComponent.OnPositionChange -= m_OnPositionChangeEventHandler;
            PlayerComponent.OnLevelChanged -= m_OnLevelChangedEventHandler;
            PlayerComponent.OnGainBalance -= m_OnGainBalanceEventHandler;
            PlayerComponent.OnRing -= m_OnRingEventHandler;
            PlayerComponent.OnRingSize -= m_OnRingSizeEventHandler;
            PlayerComponent.OnMixer -= m_OnMixerEventHandler;
            PlayerComponent.OnMixerChannelsCounter -= m_OnMixerChannelsCounterEventHandler;
            PlayerComponent.OnSpeechSearch -= m_OnSpeechSearchEventHandler;
            PlayerComponent.OnObject -= m_OnObjectEventHandler;
            PlayerComponent.OnStretcher -= m_OnStretcherEventHandler;
            PlayerComponent.OnAgc -= m_OnAgcEventHandler;
            PlayerComponent.OnDenoiser -= m_OnDenoiserEventHandler;
            PlayerComponent.OnMonitor -= m_OnMonitorEventHandler;

            PlayerComponent.OnEndOfFile -= m_OnEndOfFileEventHandler;
            PlayerComponent.OnMixerChannelsLevel -= m_OnMixerChannelsLevelEventHandler;

            // Clearing the fields drops this wrapper's hold on the detached delegates.
            m_OnBegConfEventHandler = null;
            m_OnEndConfEventHandler = null;
            m_OnOpenEventHandler = null;
            m_OnCloseEventHandler = null;

            m_OnPlayEventHandler = null;
            m_OnStopEventHandler = null;
            m_OnPauseEventHandler = null;
            m_OnSetFileSizeEventHandler = null;

            m_OnPositionChangeEventHandler = null;
            m_OnLevelChangedEventHandler = null;
            m_OnGainBalanceEventHandler = null;
            m_OnRingEventHandler = null;

            m_OnRingSizeEventHandler = null;
            m_OnMixerEventHandler = null;
            m_OnMixerChannelsCounterEventHandler = null;
            m_OnSpeechSearchEventHandler = null;

            m_OnObjectEventHandler = null;
            m_OnStretcherEventHandler = null;
            m_OnAgcEventHandler = null;
            m_OnDenoiserEventHandler = null;

            m_OnMonitorEventHandler = null;
            m_OnEndOfFileEventHandler = null;
            m_OnMixerChannelsLevelEventHandler = null;
        }

        // Отсоединение от событий UCPlayer
        private void UninstallUCPlayerEvents()
        {
            // Detaches every panel handler added in the constructor, plus the oscillogram and
            // mixer apply handlers. The new delegates match the added ones by target and method.
            ucPlayer.OnPlayButtonClick -= new UCPlayer.delegateOnClickButton(ucPlayer_OnPlayButtonClick);
            ucPlayer.OnStopButtonClick -= new UCPlayer.delegateOnClickButton(ucPlayer_OnStopButtonClick);
            ucPlayer.OnPositionMouseDown -= new UCPlayer.delegateOnClickButton(ucPlayer_OnPositionMouseDown);
            ucPlayer.OnPositionMouseUp -= new UCPlayer.delegateOnPositionMouseUp(ucPlayer_OnPositionMouseUp);
            ucPlayer.OnCloseButtonClick -= new UCPlayer.delegateOnClickButton(ucPlayer_OnCloseButtonClick);
            ucPlayer.OnRingClick -= new UCPlayer.delegateOnRingClick(ucPlayer_OnRingClick);
            ucPlayer.OnVolumeScroll -= new UCPlayer.delegateOnVolumeScroll(ucPlayer_OnVolumeScroll);
            ucPlayer.OnBalanceSettingChanged -= new UCPlayer.delegateOnBalanceSettingChanged(ucPlayer_OnBalanceSettingChanged);
            ucPlayer.OnMixerChanged -= new UCPlayer.delegateOnMixerChanged(ucPlayer_OnMixerChanged);
            ucPlayer.OnAruChanged -= new UCPlayer.delegateOnAruChanged(ucPlayer_OnAruChanged);
            ucPlayer.OnSpeechSearchEnabled -= new UCPlayer.delegateOnSpeechSearchEnabled(ucPlayer_OnSpeechSearchEnabled);
            ucPlayer.OnStretcherChanged -= new UCPlayer.delegateOnStretcherChanged(ucPlayer_OnStretcherChanged);
            ucPlayer.OnDenoiserEnabled -= new UCPlayer.delegateOnDenoiserEnabled(ucPlayer_OnDenoiserEnabled);
            ucPlayer.OnSettingsButtonClicked -= new UCPlayer.delegateOnSettingsButtonClicked(ucPlayer_OnSettingsButtonClicked);
            ucPlayer.OnPropertyClicked -= new UCPlayer.delegateOnPropertyClicked(ucPlayer_OnPropertyClicked);
            ucPlayer.EventOnTrackChecked -= new UCPlayer.OnChecked(ucPlayer_EventOnTrackChecked);

            ucPlayer.oscillogramViewer.OnAgentSelectionChange -= oscillogramViewer_OnAgentSelectionChange;

            _PlayerSettingsObject.Mixer.OnApply -= Mixer_OnApply;
        }

        /// <summary>
        /// Standard dispose pattern: full cleanup, then no finalizer run, since there is nothing
        /// left for it to do.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path detaches handlers and drops the engine reference; the finalizer
        /// path only sets the flag. Both detach steps share one try block. Their error is logged
        /// and not rethrown, so the engine reference is still cleared and the flag still set.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.DisposedFlag)
            {
                if (disposing)
                {
                    Log.Debug("PlayerWrapper: Uninstalling Com Events for Device: {0}.", mWaveOutDevID);

                    try
                    {
                        // Отсоединяемся от событий
                        UninstallUCPlayerEvents();
                        UninstallComEvents();

                        Log.Debug("PlayerWrapper: Disposing PlayerState for Device: {0}.", mWaveOutDevID);
                    }
                    catch (Exception e)
                    {
                        Log.Error("PlayerWrapper: Uninstalling Com Events error for Device {0}: {1}.", mWaveOutDevID, e.Message);
                    }

                    Log.Debug("PlayerWrapper: Releasing Com Object for Device: {0}.", mWaveOutDevID);
                    // Ссылка на COM объект
                    PlayerComponent = null;

                    Log.Debug("PlayerWrapper: Dispose for Device {0} was completed successfully.", mWaveOutDevID);
                }
                // Set on both paths, so a Dispose after finalization, or a second Dispose, does
                // nothing.
                this.DisposedFlag = true;
            }
        }

        public void OpenMonitoring(int _channelID)
        {
            // Monitoring with default remote screen settings.
            OpenMonitoring(_channelID,new MonitoringSettings());
        }
        public void OpenMonitoring(int _channelID, MonitoringSettings ms)
        {
            // Stops any file playback in the panel first, on the UI thread. The engine is then
            // switched to the channel, and the settings are stored before the engine's monitor
            // event can use them.
            StopPlayer();
            m_MonitoringSettings = ms;
            PlayerComponent.SetMonitoring(_channelID);
            // A positive channel puts the channel number in the title through the localized
            // format; 0 or a negative id clears the title.
            if (_channelID > 0)
                ucPlayer.SetTitle(System.String.Format(Localization.format_titleMonitoring, _channelID), System.String.Empty);
            else
                ucPlayer.SetTitle(System.String.Empty, System.String.Empty);
        }

        private void StopPlayer()
        {
            // If called off the UI thread, it re-runs itself there with Invoke, which waits until
            // StopClose has finished before returning.
            if (ucPlayer != null)
            {
                if (ucPlayer.InvokeRequired)
                {
                    ucPlayer.Invoke(new Action(this.StopPlayer));
                    return;
                }
                ucPlayer.StopClose();
            }
        }
        public void PutMonitoringData(byte[] data, int channelsCount, int sampleRate)
        {
            // Forwards a block of monitored audio to the engine; channelsCount and sampleRate tell
            // it how to read the bytes.
            PlayerComponent.SetSound(data, channelsCount, sampleRate);
        }
        public void CloseMonitoring()
        {
            // The title is cleared through SetPlayerTitle, which marshals to the UI thread.
            // Channel 0 then turns engine monitoring off, the same value for which OpenMonitoring
            // clears the title.
            Log.Debug("PlayerWrapper::CloseMonitoring: SetTitle");
            SetPlayerTitle("", "");
            PlayerComponent.SetMonitoring(0);
            m_MonitoringSettings.Reset();
        }

        private void SetPlayerTitle(string _title, string _dateTime)
        {
            // Same marshalling pattern as StopPlayer: from another thread it re-invokes itself
            // synchronously with both arguments.
            if (ucPlayer != null)
            {
                if (ucPlayer.InvokeRequired)
                {
                    ucPlayer.Invoke(new Action<string, string>(this.SetPlayerTitle), new object[] { _title, _dateTime });
                    return;
                }
                ucPlayer.SetTitle(_title, _dateTime);
            }
        }
        private void ApplyNewStateFromComponent(PlayerFormState playerFormState, int pos, int waveoutdevid)
        {
            // The panel is updated before the field. If the panel call throws, as it does when the
            // panel is disposed, _PlayerFormState keeps its old value.
            Log.Debug("PlayerWrapper::ApplyNewStateFromComponent pos={0} waveoutdevid={1}", pos, waveoutdevid);
            ucPlayer.InvokeApplyNewStateFromComponent(playerFormState, pos, waveoutdevid);
            _PlayerFormState = playerFormState;
        }
        public void OnPlayerWrapperSelectedChange()
        {
            // Asks the engine to raise its state and object events again so the panel catches up
            // with this device. Failures are reported and logged, not rethrown.
            try
            {
                Log.Debug("PlayerWrapper::OnPlayerWrapperSelectedChange:GetPlayerState");
                PlayerComponent.GetPlayerState();
                Log.Debug("PlayerWrapper::OnPlayerWrapperSelectedChange:GetStateObjects");
                PlayerComponent.GetStateObjects();
            }
            catch (Exception e)
            {
                PlayerError.ShowDefaultWavOutDeviceError();
                Log.Exception(e).Error("PlayerWrapper::OnPlayerWrapperSelectedChange");
            }
        }

        #region [Обработка событий COM объекта]

        private void PlayerState_OnRingSize(int sizeMs)
        {
            // Engine-event handlers catch only ObjectDisposedException, which invoking on a
            // disposed panel throws while the engine is still raising events. Those the engine
            // raises on its own thread while playing (levels, position, end of file, stop) catch
            // its base InvalidOperationException: a closing window destroys the panel's handle
            // before the panel disposes this wrapper, and invoking in between throws it.
            // Other exceptions propagate out of the handler.
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnRingSize sizeMs={0}", sizeMs);
                // A size of 0 is ignored. Any other size only triggers a settings refresh on the
                // UI thread; the value itself is used just for logging.
                if (sizeMs == 0) return;

                InvokeRingSize(sizeMs);
            }
            catch (ObjectDisposedException)
            { }
        }

        internal void InvokeRingSize(int sizeMs)
        {
            Log.Debug("PlayerWrapper::InvokeRingSize sizeMs={0} mWaveOutDevID={1}", sizeMs, mWaveOutDevID);

            // BeginInvoke posts without waiting, so the engine thread is not blocked.
            // delegatePositionChange is reused because MakeRingSize has the same two-int
            // signature.
            ucPlayer.BeginInvoke(new UCPlayer.delegatePositionChange(MakeRingSize), new object[] { sizeMs, mWaveOutDevID });
        }

        private void MakeRingSize(int sizeMs, int waveoutdevid)
        {
            // Runs on the UI thread from the message loop, where nothing above would catch an
            // exception, so errors are logged here.
            Log.Debug("PlayerWrapper::MakeRingSize sizeMs={0}, waveoutdevid={1}", sizeMs, waveoutdevid);
            try
            {
                _PlayerSettingsObject.ProcessOnSettingsChanged();
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("Exception occured");
            }
        }

        //Изменение состояний компонента воспроизведения
        private void PlayerState_OnPause(int pos)
        {
            try
            {
                Trace.WriteLine("OnPause " + pos.ToString());
                Trace.WriteLine(String.Format("PlayerWrapper::PlayerState_OnPause:ApplyNewStateFromComponent pos={0} mWaveOutDevID={1}", pos, mWaveOutDevID));
                // The engine's pause event moves the wrapper to FileOpenedPaused; the play button
                // handler then resumes with PlayFile.
                ApplyNewStateFromComponent(PlayerFormState.FileOpenedPaused, pos, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }
        private void PlayerState_OnVolumeChange(int left, int right)
        {
            // Left and right levels go straight to the panel's level display; no wrapper state
            // changes.
            Trace.WriteLine(String.Format("PlayerWrapper::PlayerState_OnPause left={0} right={1} mWaveOutDevID={2}", left, right, mWaveOutDevID));
            try
            {
                ucPlayer.InvokeLevelChange(left, right, mWaveOutDevID);
            }
            catch (InvalidOperationException)
            { }
        }
        private void PlayerState_OnGainBalance(int Gain, int Balance)
        {
            try
            {
                // The panel's gain and balance controls are updated first. A settings refresh is
                // then posted to the UI thread through InvokeChangeVolumeBalance.
                Log.Debug("PlayerWrapper::PlayerState_OnGainBalance Gain={0} Balance={1} mWaveOutDevID={2}", Gain, Balance, mWaveOutDevID);
                ucPlayer.InvokeChangeVolumeBalance(Gain, Balance, mWaveOutDevID);
                InvokeChangeVolumeBalance(Gain, Balance);
            }
            catch (ObjectDisposedException)
            { }
        }

        public void InvokeChangeVolumeBalance(int volume, int balance)
        {
            // Posts ChangeVolumeBalance with the current device id and returns at once.
            Log.Debug("PlayerWrapper::InvokeChangeVolumeBalance volume={0} balance={1} mWaveOutDevID={2}", volume, balance,mWaveOutDevID);
            ucPlayer.BeginInvoke(new UCPlayer.delegateInvokeChangeVolumeBalance(ChangeVolumeBalance),
            new object[] { volume, balance, mWaveOutDevID });
        }
        private void ChangeVolumeBalance(int volume, int balance, int waveoutdevid)
        {
            // Volume, balance and device id are only logged and traced; the work is
            // ProcessOnSettingsChanged, with errors logged because it runs from the message loop.
            Log.Debug("PlayerWrapper::ChangeVolumeBalance volume={0} balance={1} mWaveOutDevID={2}", volume, balance, mWaveOutDevID);
            try
            {
                Trace.WriteLine("ChangeVolumeBalance: " + balance.ToString());
                _PlayerSettingsObject.ProcessOnSettingsChanged();
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("Exception occured");
            }
        }

        private bool PositionChangedByEventEnabled
        {
            get
            {
                // CompareExchange with 1 as both new and comparand is an atomic read: it writes 1
                // only where 1 already is, and returns the current value. A stored 0 returns 0,
                // which yields false.
                if (System.Threading.Interlocked.CompareExchange(ref _PositionChangedByEventEnabled, 1, 1) == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                // Stored as 1 or 0 with Interlocked.Exchange, so the engine thread reading the
                // getter sees the change at once.
                int enable = value ? 1 : 0;
                System.Threading.Interlocked.Exchange(ref _PositionChangedByEventEnabled, enable);
            }
        }

        private void PlayerState_OnPositionChange(int pos)
        {
            Trace.WriteLine(String.Format("PlayerWrapper::PlayerState_OnPositionChange pos={0} mWaveOutDevID={1}", pos,mWaveOutDevID));
            try
            {               
                // False between mouse down and mouse up on the slider, so engine position updates
                // do not move the slider under the user's drag.
                if (PositionChangedByEventEnabled)
                {
                    //передаём позицию в ProgressBar
                    ucPlayer.InvokePositionChange(pos, mWaveOutDevID);
                }
            }
            catch (InvalidOperationException)
            { }
        }
        private void PlayerState_OnMonitor(bool enabled, int channelID)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnMonitor enabled={0} channelID={1} mWaveOutDevID={2}", enabled, channelID, mWaveOutDevID);
                Trace.WriteLine("OnMonitor " + enabled.ToString());
                // The public OnMonitoring event is posted to the UI thread. Because BeginInvoke
                // does not wait, the remote screen show or hide below can run before subscribers
                // are notified.
                ucPlayer.BeginInvoke(new delegateOnMonitoring(MakeOnMonitoring), new object[] { enabled, channelID });
                if (enabled)
                {
                    ucPlayer.InvokeShowRemoteScr(m_MonitoringSettings);
                }
                else
                {
                    ucPlayer.InvokeHideRemoteScr();
                    // After the remote screen is hidden, the video stream settings are refreshed.
                    _PlayerSettingsObject.VideoStreamSettingsUpdate();
                }
            }
            catch (ObjectDisposedException)
            { }
        }
        private void MakeOnMonitoring(bool enabled, int channelID)
        {
            Log.Debug("PlayerWrapper::MakeOnMonitoring enabled={0} channelID={1} mWaveOutDevID={2}", enabled, channelID,mWaveOutDevID);
            try
            {
                // Subscriber exceptions are logged and not rethrown, since this runs from the
                // message loop.
                if (m_OnMonitoring != null)
                    m_OnMonitoring(enabled, channelID);
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("Exception occured");
            }
        }
        private void PlayerState_OnOpenFile(Object strArray)
        {
            Log.Debug("PlayerWrapper::PlayerState_OnOpenFile");
            // The engine passes the opened names as an object that must be a string array;
            // anything else throws InvalidCastException here, which this handler does not catch.
            string[] fileNames = (string[])strArray;
            int numFiles = fileNames.Length;
            Trace.WriteLine("OnOpen");
            // Only the video settings are refreshed here; OpenFile itself sets the stopped state.
            _PlayerSettingsObject.VideoSettingsUpdate();
        }

        private void PlayerState_OnCloseFile()
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnCloseFile");
                Trace.WriteLine("OnClose");
                // Closing a file returns the panel to the not-loaded state at position 0.
                ApplyNewStateFromComponent(PlayerFormState.FileNotLoaded, 0, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }

        private void PlayerState_OnSetFileSize(int size)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnSetFileSize size={0} mWaveOutDevID={1}", size, mWaveOutDevID);
                Trace.WriteLine("Player::OnSetFileSize = " + size.ToString());
                // The panel uses the reported size; the start time shift is applied in OpenFile,
                // not here.
                ucPlayer.InvokeSetFileSize(size, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }

        private void PlayerState_OnRing(bool mode, int hogh, int low)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnRing mode={0} hogh={1} low={2} mWaveOutDevID={3}", mode, hogh, low, mWaveOutDevID);
                // Only the mode sets the ring button image; the loop bounds are just logged.
                ucPlayer.InvokeSetRingButtonImage(mode, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }
        public int ReadyClosed
        {
            get
            {
                // Atomic read of _ReadyClosed through the same CompareExchange trick as
                // PositionChangedByEventEnabled, returned as 1 or 0.
                if (System.Threading.Interlocked.CompareExchange(ref _ReadyClosed, 1, 1) == 1)
                    return 1;
                else
                    return 0;
            }
        }
        private void PlayerState_OnBegConf()
        {
            // Start of an engine configuration burst; only logged.
            Log.Debug("PlayerWrapper::PlayerState_OnBegConf mWaveOutDevID={0}", mWaveOutDevID);
            Trace.WriteLine("OnBeginConf");
        }
        private void PlayerState_OnPlay(int pos)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnPlay pos={0 }mWaveOutDevID={1}", pos, mWaveOutDevID);
                Trace.WriteLine("OnPlay " + pos.ToString());
                // The engine's play event confirms the playing state and position.
                ApplyNewStateFromComponent(PlayerFormState.FileOpenedPlayed, pos, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }
        private void PlayerState_OnEndConf()
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnEndConf mWaveOutDevID={0}", mWaveOutDevID);
                // At the end of a configuration burst, the panel controls are enabled only when a
                // file is loaded.
                if (_PlayerFormState == PlayerFormState.FileNotLoaded)
                {
                    ucPlayer.InvokeEnableControls(false, mWaveOutDevID);
                }
                else
                {
                    ucPlayer.InvokeEnableControls(true, mWaveOutDevID);
                }
                Trace.WriteLine("OnEndConf");
            }
            catch (ObjectDisposedException)
            { }
        }
        private void PlayerState_OnStop(int pos)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnStop pos={0} mWaveOutDevID={1}", pos, mWaveOutDevID);
                Trace.WriteLine("OnStop " + pos.ToString());
                // The engine's stop event moves the wrapper to FileOpenedStopped at the reported
                // position.
                ApplyNewStateFromComponent(PlayerFormState.FileOpenedStopped, pos, mWaveOutDevID);
            }
            catch (InvalidOperationException)
            { }
        }
        private void PlayerState_OnObject(int objIndex, int cmd)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnObject objIndex={0} cmd={1} mWaveOutDevID={2}", objIndex, cmd, mWaveOutDevID);
                // Passes an object's on or off state to the panel so its button matches the
                // engine.
                ucPlayer.InvokeObjectEnabled(objIndex, cmd, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }
        private void PlayerState_OnStretcher(int speed)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnStretcher speed={0} mWaveOutDevID={1}", speed, mWaveOutDevID);
                // Passes the engine's speed value to the panel's stretcher control.
                ucPlayer.InvokeChangeStretcherK(speed, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }      

        private void PlayerState_OnMixer(int _channel_id, bool _mute, bool _solo, int _left, int _right)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnMixer _channel_id={0} _mute={1} _solo={2} _left={3} _right={4} mWaveOutDevID={5}", _channel_id, _mute, _solo, _left, _right, mWaveOutDevID);
                // Mirrors one engine mixer channel into the panel.
                ucPlayer.InvokeMixer(_channel_id, _mute, _solo, _left, _right, mWaveOutDevID);
            }
            catch (ObjectDisposedException)
            { }
        }
        private void PlayerState_OnSpeechSearch(int threshold)
        {

        }
        private void PlayerState_OnAgc(int coefficient)
        {
        }

        private void PlayerState_OnDenoiser(int mode, int depth)
        {
        }

        #endregion

        private void OnPositionMove(int pos)
        {
            //передвигаемся в позицию на компоненте
            try
            {
                // Seeks the engine. A failure shows the device error and is logged; it is not
                // rethrown.
                PlayerComponent.CurrentPos = pos;
            }
            catch (Exception e)
            {
                PlayerError.ShowDefaultWavOutDeviceError();
                Log.Exception(e).Error("PlayerWrapper::OnPositionMove");
            }
        }

        #region [Events from ucPlayer]

        // баланс
        private void ucPlayer_OnBalanceSettingChanged(int val)
        {

            try
            {
                // Balance from the panel goes straight to the engine. The resulting OnGainBalance
                // event updates the panel and refreshes settings.
                PlayerComponent.Balance = val;
            }
            catch (Exception e)
            {
                PlayerError.ShowDefaultWavOutDeviceError();
                Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnBalanceSettingChanged");
            }
        }

        // смеситель
        private void ucPlayer_OnMixerChanged(int cmd)
        {
        }

        // установка\снятие метки вкл. повтор
        private void ucPlayer_OnRingClick(Boolean currentRingEnabled, int waveoutdevid)
        {
            // Toggles an A-B loop. When off, the loop ends at the current position and starts
            // RingSize before it, clamped to 0. For example, CurrentPos 1500 with RingSize 5000
            // gives Ring(true, 0, 1500), and CurrentPos 8000 gives 3000 to 8000. A position of 0
            // or less returns without changing the loop or the button. When on, Ring(false, 0, 0)
            // removes the loop.
            if (waveoutdevid == mWaveOutDevID)
            {
                try
                {
                    if (currentRingEnabled == false)
                    {
                        // записать новые метки в CLW
                        int CurrentPos = PlayerComponent.CurrentPos;
                        int StartPos = CurrentPos - PlayerComponent.RingSize;
                        if (CurrentPos <= 0)
                            return;
                        if (StartPos < 0)
                        {
                            PlayerComponent.Ring(true, 0, CurrentPos);
                            PlayerComponent.RingOn();
                        }
                        else
                        {
                            PlayerComponent.Ring(true, StartPos, CurrentPos);
                            PlayerComponent.RingOn();
                        }
                    }
                    else
                    {
                        PlayerComponent.Ring(false, 0, 0);
                    }
                    // The button image is flipped here from the state the panel passed, rather
                    // than waiting for the engine's ring event.
                    ucPlayer.InvokeSetRingButtonImage(!currentRingEnabled, mWaveOutDevID);
                }
                catch (Exception e)
                {
                    PlayerError.ShowDefaultWavOutDeviceError();
                    Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnRingClick");
                }
            }
        }

        // play\pause
        private void ucPlayer_OnPlayButtonClick(int waveoutdevid)
        {
            // In reduced mode the play button does nothing, whatever the device id.
            if (ucPlayer._IsReducedMode)
                return;
            if (waveoutdevid == mWaveOutDevID)
            {
                // The play button doubles as pause. Stopped or paused starts playback, playing
                // pauses it, and with no file nothing happens. Pause does not set the state here;
                // the engine's pause event does.
                switch (_PlayerFormState)
                {
                    case PlayerFormState.FileNotLoaded:
                        {
                            break;
                        }
                    case PlayerFormState.FileOpenedStopped:
                        {
                            PlayFile();
                            break;
                        }
                    case PlayerFormState.FileOpenedPaused:
                        {
                            PlayFile();
                            break;
                        }
                    case PlayerFormState.FileOpenedPlayed:
                        {
                            // состояние Play, нажата Pause
                            try
                            {
                                PlayerComponent.Pause();
                            }
                            catch (Exception e)
                            {
                                PlayerError.ShowDefaultWavOutDeviceError();
                                Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnPlayButtonClick");
                            }
                            break;
                        }
                }
            }
        }

        // Stop
        private void ucPlayer_OnStopButtonClick(int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                try
                {
                    // The state is set to stopped directly, without waiting for the engine's stop
                    // event. The play button caption is reset so the next click starts playback.
                    PlayerComponent.Stop();
                    ucPlayer.SetPlayButtonCaption(true);
                    _PlayerFormState = PlayerFormState.FileOpenedStopped;
                }
                catch (Exception e)
                {
                    PlayerError.ShowDefaultWavOutDeviceError();
                    Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnStopButtonClick");
                }
            }
        }

        internal void OnPrevButtonClick(int pos)
        {
            // Any state other than playing goes to the previous item. While playing, a position
            // under 2000 also goes to the previous item, and a later position restarts the current
            // file. For example, pos 1500 moves to the previous item and pos 5000 seeks to 0.
            if (_PlayerFormState != PlayerFormState.FileOpenedPlayed)
            {
                ucPlayer.RaiseOnPrevButtonClick();
                return;
            }
            if (pos < (int)Constants.PrevClickPeriodMs)
            {
                ucPlayer.RaiseOnPrevButtonClick();
            }
            else
            {
                OnPositionMove(0);
            }
        }

        internal void OnNextButtonClick(bool fromButton)
        {
            // Passed to the panel, which raises its own next event.
            ucPlayer.RaiseOnNextButtonClick(fromButton);
        }

        // движение ползунка - зафиксировать факт перемотки
        private void ucPlayer_OnPositionMouseDown(int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                // Mouse down on the slider stops engine position events from reaching the panel
                // until mouse up.
                PositionChangedByEventEnabled = false;
            }
        }

        // движение ползунка - перемотка
        private void ucPlayer_OnPositionMouseUp(int pos, int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                // The seek happens before position updates are turned back on, so position events
                // from before the seek are still suppressed.
                OnPositionMove(pos);
                PositionChangedByEventEnabled = true;
            }
        }

        // close
        private void ucPlayer_OnCloseButtonClick(int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                try
                {
                    // The state change arrives later through the engine's close event, which sets
                    // FileNotLoaded.
                    PlayerComponent.CloseFile();
                }
                catch (Exception e)
                {
                    PlayerError.ShowDefaultWavOutDeviceError();
                    Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnCloseButtonClick");
                }
            }
        }

        // изменение контрола громкости
        private void ucPlayer_OnVolumeScroll(int pos, int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                try
                {
                    // The volume slider value is written to the engine's Gain as is.
                    PlayerComponent.Gain = pos;
                }
                catch (Exception e)
                {
                    PlayerError.ShowDefaultWavOutDeviceError();
                    Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnVolumeScroll");
                }
            }
        }

        // включение АРУ платы - тип int используется для любого объекта на плате расширения
        private void ucPlayer_OnAruChanged(Boolean enabled)
        {
            // The panel's AGC event carries no device id, so it is not filtered by device.
            EnableObject((int)UCPlayer.ObjectButtonID.AGC, enabled, ObjectOrder.AGC);
        }
        private void EnableObject(int index, bool enabled, CLIWrapper.ObjectOrder objectCode)
        {
            try
            {
                // The incoming flag is treated as the object's current state, and the opposite is
                // sent. For example, true becomes 0 for Object(index, 0) and an off button image.
                // The error log shows the inverted value.
                enabled = !enabled;
                int enableInt = 0;
                if (enabled)
                {
                    enableInt = 1;
                }
                PlayerComponent.Object(index, enableInt);
                ucPlayer.InvokeSetObjectButtonImage(objectCode, enabled, mWaveOutDevID);
            }
            catch (Exception e)
            {
                PlayerError.ShowDefaultWavOutDeviceError();
                Log.Exception(e).Error(String.Format("PlayerWrapper::EnableObject index={0}, enable={1}", index, enabled));
            }
        }
        private void ucPlayer_OnSpeechSearchEnabled(Boolean enabled, int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                // Speech search goes through the same object toggle as AGC and the denoiser.
                EnableObject((int)UCPlayer.ObjectButtonID.SpeechSearch, enabled, ObjectOrder.SpeechSearch);
            }
        }

        // включение ускорения\замедления     
        private void ucPlayer_OnStretcherChanged(Int32 k, int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                try
                {
                    // The stretcher factor from the panel is passed to the engine unchanged.
                    PlayerComponent.SetStretcher(k);
                }
                catch (Exception e)
                {
                    PlayerError.ShowDefaultWavOutDeviceError();
                    Log.Exception(e).Error(String.Format("PlayerWrapper::ucPlayer_OnStretcherChanged k={0}, PlayerWrapperSelected={1}", k, waveoutdevid));
                }
            }
        }

        // включение Denoiser'а
        private void ucPlayer_OnDenoiserEnabled(Boolean enabled, int waveoutdevid)
        {
            if (waveoutdevid == mWaveOutDevID)
            {
                // The denoiser uses the same toggle as AGC, filtered by device.
                EnableObject((int)UCPlayer.ObjectButtonID.Denoiser, enabled, ObjectOrder.Denoiser);
            }
        }

        #endregion

        // стандартные функции:

        private string CallLIDtoString(long callLID)
        {
            // Inserts a dash after the characters at indexes 3, 5 and 7 of the decimal text. For
            // example, 123456789012 becomes 1234-56-78-9012, and a four-digit id ends with a dash.
            string formatLID = String.Empty;
            string callLIDStr = callLID.ToString();

            for (int i = 0; i < callLIDStr.Length; i++)
            {
                formatLID += callLIDStr[i];
                switch (i)
                {
                    case 3:
                    case 5:
                    case 7: 
                        formatLID += '-';
                        break;
                }
            }

            return formatLID;
        }

        public void SetUseStartTimeShift(bool _useShift) { 
            // Arms or disarms the one-shot start shift for the next OpenFile call.
            m_FirstSetFileSize = _useShift;
        }
        public bool OpenFile(string fileName, long callID, int channelID, DateTime startTime, bool play, bool shift)
        {
            try
            {
                PlayerComponent.Stop();
                PlayerComponent.CloseFile();
                // shift only ever arms the flag; false leaves a flag set earlier by
                // SetUseStartTimeShift in place.
                if (shift)
                    m_FirstSetFileSize = true;
                PlayerComponent.OpenFile(fileName);
                _PlayerFormState = PlayerFormState.FileOpenedStopped;

                // Positive call and channel ids give "call/channel - time". A positive call id
                // with channel 0 gives the dashed id with "/IP". Any other combination keeps the
                // previous title.
                if (callID > 0 && channelID > 0)
                    _Title = callID.ToString() + "/" + channelID.ToString() + " - " + startTime.ToString();
                else if ((callID > 0) && (channelID == 0))
                    _Title = CallLIDtoString(callID) + "/IP" + " - " + startTime.ToString();

                // The start shift is multiplied by 1000 and applied only when armed, positive and
                // below MaxPos. For example, a shift of 5 gives 5000, which seeks when MaxPos is
                // 60000 but not when it is 4000.
                if (m_FirstSetFileSize && _PlayerSettingsObject.StartTimeShift * 1000 < PlayerComponent.MaxPos && _PlayerSettingsObject.StartTimeShift > 0)
                {
                    PlayerComponent.CurrentPos = _PlayerSettingsObject.StartTimeShift * 1000;
                }
                // Cleared whether or not the seek happened. An exception before this line leaves
                // the flag armed for the next open.
                m_FirstSetFileSize = false;

                // вызов play
                if (play)
                    PlayFile();
                
                // A COMException is treated as an unreadable file and warns with the file name;
                // any other exception shows the device error. Both paths log and return false.
                return true;
            }
            catch (COMException e)
            {
                Log.Exception(e).Error("Exception occured");
                Warnings.ShowWarningAndInfo("PlayerCannotOpenFile", fileName);
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("PlayerWrapper::OpenFile");
                PlayerError.ShowDefaultWavOutDeviceError();
            }
            return false;
        }
        public bool OpenFile(string fileName, long callID, int channelID, DateTime startTime)
        {
            // Opens, plays, and arms the start shift.
            return OpenFile(fileName, callID, channelID, startTime, true,true);
        }
        public bool OpenFile(string fileName, long callID, int channelID, DateTime startTime, bool play)
        {
            // Like the full overload with the start shift armed; play decides whether playback
            // starts.
            return OpenFile(fileName, callID, channelID, startTime, play, true);
        }
        private void PlayFile()
        {
            try
            {
                // The state is set to playing only after Play succeeds; on failure the error is
                // logged and shown, and the state is unchanged.
                PlayerComponent.Play();
                ucPlayer.SetPlayButtonCaption(false);
                ucPlayer.SetTitle(_Title, _DateTime);
                _PlayerFormState = PlayerFormState.FileOpenedPlayed;
            }
            catch (Exception e)
            {
                Errors.LogAndShow(Errors.Modules.PlayerGUI, e);
            }
        }

        #region [Настройки работы плеера]

        private void ucPlayer_OnSettingsButtonClicked(int waveoutdevid)
        {
            // The video settings are refreshed before the dialog is built, so it shows current
            // values. ShowDialog blocks until the user closes the dialog.
            Log.Debug("PlayerWrapper::OnSettingsButtonClicked PlayerWrapperSelected={0} mWaveOutDevID={1}", waveoutdevid, mWaveOutDevID);
            if (waveoutdevid == mWaveOutDevID)
            {
                _PlayerSettingsObject.VideoSettingsUpdate();
                _PlayerSettingsObject.VideoStreamSettingsUpdate();
                bool noTryVideoSettings = ucPlayer._IsShowVideoSettings;
                FormPlayerSettingsGrid formPlayerSettingsGrid = new FormPlayerSettingsGrid(noTryVideoSettings);                
                formPlayerSettingsGrid.SettingsObject = _PlayerSettingsObject;
                formPlayerSettingsGrid.ShowDialog();
            }

        }

        #endregion
  
        private void ucPlayer_OnPropertyClicked(int waveoutdevid)
        {
            try
            {
                if (waveoutdevid == mWaveOutDevID)
                {
                    // Shows the opened file's format, channel count, sample rate and bit depth,
                    // read from the engine.
                    ucPlayer.ShowProperties(
                        PlayerComponent.FileFormat, 
                        PlayerComponent.FileChannelCount, 
             			PlayerComponent.FileSampleRate, 
                        PlayerComponent.FileBitsPerSample);
                }
            }
            catch (Exception e)
            {
                PlayerError.ShowDefaultWavOutDeviceError();
                Log.Exception(e).Error("PlayerWrapper::ucPlayer_OnPropertyClicked");
            }
        }

        private void PlayerState_OnEndOfFile()
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnEndOfFile mWaveOutDevID={0}", mWaveOutDevID);
                // End of file is passed to the panel, which decides what happens next.
                ucPlayer.InvokeEndOfFile(mWaveOutDevID);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Delegate type matching MakeOnMixerChannelsCounter, used for BeginInvoke.
        /// </summary>
        private delegate void OnMixerChannelsCounterHandler(int count);
        private void PlayerState_OnMixerChannelsCounter(int _channels_count)
        {
            try
            {
                Log.Debug("PlayerWrapper::PlayerState_OnMixerChannelsCounter _channels_count={0} mWaveOutDevID={1}", _channels_count, mWaveOutDevID);
                OnMixerChannelsCounterHandler d = new OnMixerChannelsCounterHandler(this.MakeOnMixerChannelsCounter);
                // The channel count from the engine is applied on the UI thread, because it
                // resizes the shared mixer settings.
                ucPlayer.BeginInvoke(d, new object[] { _channels_count });
            }
            catch (ObjectDisposedException)
            { }
        }

        private void MakeOnMixerChannelsCounter(int count)
        {
            Log.Debug("PlayerWrapper::MakeOnMixerChannelsCounter count={0} mWaveOutDevID={1}", count, mWaveOutDevID);
            try
            {
                // Errors are logged because this runs from the message loop.
                _PlayerSettingsObject.Mixer.Count = count;
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("Exception occured");
            }
        }

        /// <summary>
        /// Pushes stored per-channel mixer states to the engine by index and skips channels whose
        /// ChannelID is -1. With _resetMute true, stored values are sent as they are. With false,
        /// each mixer channel is matched to a phonogram by its position in the expanded phonogram
        /// list built below.
        /// </summary>
        public void RefreshMixer(bool _resetMute)
        {
            try
            {
                Log.Debug(@"PlayerMixer::RefreshMixer _resetMute={0}", _resetMute);
                if (_resetMute)
                {
                    for (int i = 0; i < _PlayerSettingsObject.Mixer.Count; i++)
                    {
                        var state = _PlayerSettingsObject.Mixer[i];
                        if (state.ChannelID == -1)
                        {
                            Log.Debug(@"PlayerMixer::RefreshMixer - Call Player.SetMixer ({0}) SKIPPED It's not inited! ChannelState = {1}", i, state);
                            continue;
                        }
                        Log.Debug(@"PlayerMixer::RefreshMixer - Call Player.SetMixer ({0}) ChannelState = {1}", i, state);
                        Player.SetMixer(i, state.IsMute, state.IsSolo, state.Left, state.Right);
                    }
                }
                else
                {
                    // The list gets one entry per audio channel of each loaded phonogram, so index
                    // i maps mixer channel i to its phonogram. A mono A and a stereo B give [A, B,
                    // B].
                    var currentPhonograms = ucPlayer.LoadedPhonograms;
                    List<PhonogramDescriptor> currentPhonogramsHelper = new List<PhonogramDescriptor>();
                    foreach (var item in currentPhonograms)
                    {
                        for (var i = 0; i < item.PcmData.Channels; i++)
                        {
                            currentPhonogramsHelper.Add(item);
                        }
                    }

                    // The check box mapping is used only when the counts agree. Otherwise the
                    // stored states are sent unchanged.
                    if (_PlayerSettingsObject.Mixer.Count == currentPhonogramsHelper.Count)
                    {
                        for (var i = 0; i < _PlayerSettingsObject.Mixer.Count; i++)
                        {
                            var state = _PlayerSettingsObject.Mixer[i];

                            if (state.ChannelID == -1)
                            {
                                Log.Debug(@"PlayerMixer::RefreshMixer - Call Player.SetMixer ({0}) SKIPPED It's not inited! ChannelState = {1}", i, state);
                                continue;
                            }

                            System.Drawing.Point phIndex = PhonogramDescriptorCollection.FindPhonogramIndex(this.ucPlayer.oscillogramViewer.LoadedPhonograms, currentPhonogramsHelper[i]);

                            // A channel is muted if its stored state says so or if its phonogram
                            // is found in the oscillogram viewer and unchecked. For [A, B, B] with
                            // B unchecked, channels 1 and 2 are muted. A phonogram that is not
                            // found keeps its stored mute.
                            bool isMute = phIndex.X >= 0 ? state.IsMute || !ucPlayer.oscillogramViewer.LoadedPhonograms[phIndex.X].Checked : state.IsMute;
                            Log.Debug(@"PlayerMixer::RefreshMixer - Call Player.SetMixer ({0}) ChannelState = {1}", i, state);
                            Player.SetMixer(i, isMute, state.IsSolo, state.Left, state.Right);
                        }
                    }
                    else
                    {
                        for (var i = 0; i < _PlayerSettingsObject.Mixer.Count; i++)
                        {
                            var state = _PlayerSettingsObject.Mixer[i];
                            if (state.ChannelID == -1)
                            {
                                Log.Debug(@"PlayerMixer::RefreshMixer - Call Player.SetMixer ({0}) SKIPPED It's not inited! ChannelState = {1}", i, state);
                                continue;
                            }
                            Log.Debug(@"PlayerMixer::RefreshMixer - Call Player.SetMixer ({0}) ChannelState = {1}", i, state);
                            Player.SetMixer(i, state.IsMute, state.IsSolo, state.Left, state.Right);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PlayerError.ShowDefaultWavOutDeviceError();
                Log.Exception(e).Error("PlayerMixer::RefreshMixer");
            }
        }

        private void Mixer_OnApply()
        {
            // Applying mixer settings from the dialog goes through the same check box mapping as a
            // track check change.
            RefreshMixer(false);
        }

        /// <summary>
        /// Delegate type matching MakeMixerChannelsLevel, used for BeginInvoke.
        /// </summary>
        private delegate void delegateMixerChannelsLevelHandler(int[] _channels_level);
        private void PlayerState_OnMixerChannelsLevel(int[] _channels_level)
        {
            try
            {
                Trace.WriteLine(String.Format("PlayerWrapper::PlayerState_OnMixerChannelsLevel mWaveOutDevID={0}", mWaveOutDevID));
                delegateMixerChannelsLevelHandler d = new delegateMixerChannelsLevelHandler(MakeMixerChannelsLevel);
                // Level meters are posted to the UI thread without waiting, so the engine thread
                // is not blocked.
                ucPlayer.BeginInvoke(d, new Object[] { _channels_level });
            }
            catch (InvalidOperationException)
            { }
        }

        private void MakeMixerChannelsLevel(int[] _channels_level)
        {
            Trace.WriteLine(String.Format("PlayerWrapper::MakeMixerChannelsLevel mWaveOutDevID={0}", mWaveOutDevID));
            try
            {
                int cnt = _PlayerSettingsObject.Mixer.Count;
                // Copies only as many levels as both the mixer and the array hold. With 4 channels
                // and 2 levels, only the first 2 are updated. A null array fails here and is
                // logged.
                if (_channels_level.Length < cnt)
                    cnt = _channels_level.Length;
                for (int i = 0; i < cnt; i++)
                {
                    _PlayerSettingsObject.Mixer[i].Level = _channels_level[i];
                }
                // Change notification is raised once after all levels are written, not once per
                // channel.
                _PlayerSettingsObject.Mixer.ValuesChanged();
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("Exception occured");
            }
        }

        #region "Функции, для общего доступа требуемые задачами"
        public bool GetAbsoluteTimeEnabled()
        {
            // The accessors in this region read or write panel display options directly, with no
            // device check and no marshalling.
            return ucPlayer.AbsoluteTime;
        }
        public void SetAbsoluteTimeEnabled(bool _enabled)
        {
            ucPlayer.AbsoluteTime = _enabled;
        }

        public bool GetVideoEnabled()
        {
            return ucPlayer.GetVideoEnabled();
        }
        public void SetVideoEnabled(bool enabled)
        {
            ucPlayer.SetVideoEnabled(enabled);
        }

        public int GetVideoSize()
        {
            return ucPlayer.GetVideoSize();
        }
        public void SetVideoSize(int percent)
        {
            ucPlayer.SetVideoSize(percent);
        }

        public bool GetVideoAutoScaling()
        {
            return ucPlayer.GetVideoAutoScaling();
        }
        public void SetVideoAutoScaling(bool _enabled)
        {
            ucPlayer.SetVideoAutoScaling(_enabled);
        }
        // ============= видеопоток
        public bool GetVideoStreamEnabled()
        {
            // The video stream accessors mirror the video accessors above but act on the stream
            // view.
            return ucPlayer.GetVideoStreamEnabled();
        }
        public void SetVideoStreamEnabled(bool enabled)
        {
            ucPlayer.SetVideoStreamEnabled(enabled);
        }

        public int GetVideoStreamSize()
        {
            return ucPlayer.GetVideoStreamSize();
        }
        public void SetVideoStreamSize(int percent)
        {
            ucPlayer.SetVideoStreamSize(percent);
        }

        public bool GetVideoStreamAutoScaling()
        {
            return ucPlayer.GetVideoStreamAutoScaling();
        }
        public void SetVideoStreamAutoScaling(bool enabled)
        {
            ucPlayer.SetVideoStreamAutoScaling(enabled);
        }

        //приватные для сохранения профиля пользователя
        public void SetOscillogramShowTextLabels(bool enabled)
        {
            // Used when the user profile is saved and restored; the value lives in the panel, not
            // in this wrapper.
            ucPlayer.SetOscillogramShowTextLabels(enabled);
        }
        public bool GetOscillogramShowTextLabels()
        {
            return ucPlayer.GetOscillogramShowTextLabels();
        }

        #endregion
    }
}

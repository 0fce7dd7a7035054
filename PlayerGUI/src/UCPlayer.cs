/*
 * Declares the fields, events and properties of a WinForms player control. The control combines
 * transport buttons, a volume bar, left and right progress bars, an oscillogram viewer, video
 * flags and download state. Each event keeps its subscribers in a private delegate field through
 * custom add and remove accessors, so the control can invoke those fields directly when a button
 * or setting changes. Changing AbsoluteTime pushes a new start offset into the oscillogram viewer
 * and then notifies absoluteTimeChanged subscribers. Download state is held in a thread reference,
 * a volatile stop flag and a running total, and one static flag and one static height-handler list
 * are shared by every instance.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Imaging;

using OscillogramBuilder.OscilloBox;

using Infragistics.Win.Misc;
using VideoPlayerGUI;

using DigitalSignatureModels;
using System.Threading;


namespace PlayerGUI
{
    public partial class UCPlayer : UserControl
    {
        private const int OSCILLOGRAM_PROGRESS_BAR_HEIGHT = 5;
        private const string DOWNLOAD_WAV_DIR = "SmartLogger2Cache";

        #region Members

        /// <summary>
        /// Backing delegates for the events declared below: each event's accessors add to and
        /// remove from its matching field here, and a field stays null until its first handler is
        /// attached.
        /// </summary>
        private delegateOnClickButton onStopButtonClick;
        private delegateOnClickButton onPlayButtonClick;
        private delegateOnClickButton onCloseButtonClick;
        private delegateOnPrevButtonClick onPrevButtonClick;
        private delegateOnNextClickButton onNextButtonClick;
        private delegateOnPositionMouseUp onPositionMouseUp;
        private delegateOnClickButton onPositionMouseDown;
        private delegateOnVolumeScroll onVolumeScroll;
        private delegateOnBalanceSettingChanged onBalanceSettingChanged;
        private delegateOnMixerChanged onMixerChanged;
        private delegateOnRingClick onRingClick;
        private delegateOnAruChanged onAruChanged;
        private delegateOnStretcherChanged onStretcherChanged;
        private delegateOnSpeechSearchEnabled onSpeechSearchEnabled;
        private delegateOnDenoiserEnabled onDenoiserEnabled;
        private delegateOnPropertyClicked onPropertyClicked;
        private delegateOnSettingsButtonClicked onSettingsButtonClicked;
        private Infragistics.Win.Misc.UltraButton ultraButtonStop;
        private ScrollControlLibrary.ExScrollBar trackBarVolume;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Infragistics.Win.Misc.UltraButton ultraButtonSettings;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBarLeft;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBarRight;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraButton ultraButtonPrev;
        private Infragistics.Win.Misc.UltraButton ultraButtonNext;
        private UltraButtonEx ultraButtonPlay;
        private UltraButtonEx ultraButtonRing;
        private Infragistics.Win.Misc.UltraButton ultraButtonClose;
        private Infragistics.Win.Misc.UltraLabel ultraLabelPosition;
        private Infragistics.Win.Misc.UltraButton ultraButtonSpeedUp;
        private Infragistics.Win.Misc.UltraButton ultraButtonSpeedDown;
        private Infragistics.Win.Misc.UltraLabel ultraLabelStretcherK;
        private bool _RingEnabled;
        private bool _SpeechSearchEnabled;
        private bool _DenoiserEnabled;
        private bool _AgcEnabled;
        private int _StretcherK;
        private UltraButtonEx ultraButtonMixer;
        private TextLabelEventHandler textLabelEvent;
        private UltraButtonEx ultraButtonDenoiser;
        private UltraButtonEx ultraButtonSpeechSearch;
        private UltraButtonEx ultraButtonAgc;
        /// <summary>
        /// Backing fields for DownloadProgressChanged and DownloadProgressCompleted; the completion
        /// callback carries an Exception argument rather than a bool.
        /// </summary>
        private Action<int> downloadProgressChanged;
        private Action<Exception> downloadProgressCompleted;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabelDateTime;
        private Infragistics.Win.Misc.UltraButton ultraButtonProperties;
        private Infragistics.Win.UltraWinGrid.UltraCombo ultraCombo1;

        /// <summary>
        /// These start at -1 rather than the default 0, so an unassigned value cannot be mistaken
        /// for the first index.
        /// </summary>
        public int PlayerWrapperSelected = -1;
        public int PlayerWrapperDevID = -1;
        public int PlayerWrapperListSize;
        public bool IsSlavicPlayer = false;

        private MixerEditForm mixerEditWnd;
        private SyncWrapper m_SyncWrapper = null;
        private ThreadVideoWrapper m_ThreadVideoWrapper = null;
        private bool m_bVideo;                                          //флаг - есть ли видеоряд
        private bool m_bVideoMonitoring;                                //флаг - мониторинг видеопотока
        private System.Windows.Forms.ImageList RecOptionsImgList;
        internal OscillogramBuilder.OscilloBox.OscillogramBox oscillogramViewer;
        private Panel panel1;
        private Panel panel2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private MainChecker m_mainChecker;
        //флаг для отключения событий при галочке чекбокса
        private bool _BlockEventsOnCheckChanged = false;
        /// <summary>
        /// Read and written in this file only through AbsoluteTime, whose setter compares against
        /// it to skip repeated assignments.
        /// </summary>
        private bool m_absoluteTime;
        private Thread m_downloadThread;
        /// <summary>
        /// Volatile, so a value written through StopDownloadingFlag on one thread is seen by reads
        /// on another thread rather than a stale cached copy.
        /// </summary>
        private volatile bool m_stopDownloadFlag;
        private long m_totalDownload;
        private PictureBox buttonSignBox;
        private EventHandler signatureEvent;
        private EventHandler videoPlayerCreate;

        #endregion

        #region Public Events
        
        /// <summary>
        /// Internal rather than public, so only code in the same assembly can subscribe; the remove
        /// accessor skips the subtraction when no handler is attached.
        /// </summary>
        internal event delegateOnClickButton OnStopButtonClick
        {
            add { onStopButtonClick += value; }
            remove { if (onStopButtonClick != null) onStopButtonClick -= value; }
        }

        public event delegateOnClickButton OnPlayButtonClick
        {
            add { onPlayButtonClick += value; }
            remove { if (onPlayButtonClick != null) onPlayButtonClick -= value; }
        }

        internal event delegateOnClickButton OnCloseButtonClick
        {
            add { onCloseButtonClick += value; }
            remove { if (onCloseButtonClick != null) onCloseButtonClick -= value; }
        }

        public event delegateOnPrevButtonClick OnPrevButtonClick
        {
            add { onPrevButtonClick += value; }
            remove { if (onPrevButtonClick != null) onPrevButtonClick -= value; }
        }

        public event delegateOnNextClickButton OnNextButtonClick
        {
            add { onNextButtonClick += value; }
            remove { if (onNextButtonClick != null) onNextButtonClick -= value; }
        }

        /// <summary>
        /// Mouse up uses its own delegate type, while mouse down reuses the plain button-click
        /// delegate type.
        /// </summary>
        internal event delegateOnPositionMouseUp OnPositionMouseUp
        {
            add { onPositionMouseUp += value; }
            remove { if (onPositionMouseUp != null) onPositionMouseUp -= value; }
        }

        internal event delegateOnClickButton OnPositionMouseDown
        {
            add { onPositionMouseDown += value; }
            remove { if (onPositionMouseDown != null) onPositionMouseDown -= value; }
        }

        internal event delegateOnVolumeScroll OnVolumeScroll
        {
            add { onVolumeScroll += value; }
            remove { if (onVolumeScroll != null) onVolumeScroll -= value; }
        }

        internal event delegateOnBalanceSettingChanged OnBalanceSettingChanged
        {
            add { onBalanceSettingChanged += value; }
            remove { if (onBalanceSettingChanged != null) onBalanceSettingChanged -= value; }
        }

        internal event delegateOnMixerChanged OnMixerChanged
        {
            add { onMixerChanged += value; }
            remove { if (onMixerChanged != null) onMixerChanged -= value; }
        }

        internal event delegateOnRingClick OnRingClick
        {
            add { onRingClick += value; }
            remove { if (onRingClick != null) onRingClick -= value; }
        }

        internal event delegateOnAruChanged OnAruChanged
        {
            add { onAruChanged += value; }
            remove { if (onAruChanged != null) onAruChanged -= value; }
        }

        internal event delegateOnStretcherChanged OnStretcherChanged
        {
            add { onStretcherChanged += value; }
            remove { if (onStretcherChanged != null) onStretcherChanged -= value; }
        }

        internal event delegateOnSpeechSearchEnabled OnSpeechSearchEnabled
        {
            add { onSpeechSearchEnabled += value; }
            remove { if (onSpeechSearchEnabled != null) onSpeechSearchEnabled -= value; }
        }

        internal event delegateOnDenoiserEnabled OnDenoiserEnabled
        {
            add { onDenoiserEnabled += value; }
            remove { if (onDenoiserEnabled != null) onDenoiserEnabled -= value; }
        }

        public event delegateOnPropertyClicked OnPropertyClicked
        {
            add { onPropertyClicked += value; }
            remove { if (onPropertyClicked != null) onPropertyClicked -= value; }
        }

        internal event delegateOnSettingsButtonClicked OnSettingsButtonClicked
        {
            add { onSettingsButtonClicked += value; }
            remove {if (onSettingsButtonClicked!=null) onSettingsButtonClicked -= value;}
        }
        /// <summary>
        /// Public, like the play, previous, next and property events, while most of the other
        /// events are internal to the assembly.
        /// </summary>
        public event TextLabelEventHandler TextLabelEvent
        {
            add { textLabelEvent += value; }
            remove {if(textLabelEvent!=null) textLabelEvent -= value;}
        }

        /// <summary>
        /// Written on one line each but built the same way as the events above, over
        /// downloadProgressChanged and downloadProgressCompleted.
        /// </summary>
        public event Action<int> DownloadProgressChanged {add{downloadProgressChanged +=value;} remove{if(downloadProgressChanged!=null) downloadProgressChanged -=value;}}
        public event Action<Exception> DownloadProgressCompleted {add{downloadProgressCompleted +=value;} remove{if(downloadProgressCompleted!=null) downloadProgressCompleted -=value;}}

        #endregion

        #region Public Properties

        /// <summary>
        /// True only when PlayerWrapperList exists and holds at least one entry. The null test
        /// comes first, so a missing list yields false instead of throwing on Count. For example,
        /// an empty list gives false and a two-item list gives true.
        /// </summary>
        public bool AudioDeviceEnabled
        {
            get { return ((PlayerWrapperList != null)&&(PlayerWrapperList.Count!=0)); }
        }

        /// <summary>
        /// Passes straight through to the oscillogram viewer, so the viewer holds the editor and
        /// this property keeps no copy of its own.
        /// </summary>
        public OscillogramBuilder.OscilloBox.ITextLabelEditor TextLabelEditor
        { 
            get { return this.oscillogramViewer.TextLabelEditor; } 
            set { oscillogramViewer.TextLabelEditor = value; }
        }

        /// <summary>
        /// Maps to the viewer's TimeLineHeight, not to the height of this control.
        /// </summary>
        public int OscillogramHeight
        {
            get { return oscillogramViewer.TimeLineHeight; }
            set { this.oscillogramViewer.TimeLineHeight = value; }
        }

        public bool AbsoluteTime
        {
            get { return m_absoluteTime; }
            set 
            {
                // Only a real change does anything, so assigning the current value again neither
                // resets the viewer offset nor raises absoluteTimeChanged.
                if (m_absoluteTime != value)
                {
                    m_absoluteTime = value;
                    // Switching on uses m_offsetTime and switching off passes DateTime.MinValue,
                    // so the viewer gets an offset in both directions and the event args carry
                    // that same value.
                    DateTime offset = m_absoluteTime ? m_offsetTime : DateTime.MinValue;
                    oscillogramViewer.SetStartTimeOffset(offset);
                    // The handler is copied into a local before the null test, so a handler
                    // removed between the test and the call cannot leave a null to invoke.
                    EventHandler<AbsoluteTimeChangedEventArgs> h = absoluteTimeChanged;
                    if (h != null)
                        h(this, new AbsoluteTimeChangedEventArgs(value, offset));
                }
            }
        }

        /// <summary>
        /// Static, so one setting applies to every UCPlayer in the process rather than to each
        /// control separately.
        /// </summary>
        public static bool DownloadFilesBeforePlay { get; set; }

        /// <summary>
        /// Wraps the volatile field with no extra logic; setting it to true only records the
        /// request and does not stop anything by itself.
        /// </summary>
        public bool StopDownloadingFlag
        {
            get { return m_stopDownloadFlag; }
            set { m_stopDownloadFlag = value; }
        }

        /// <summary>
        /// Plain auto-properties with no validation; they stay false or null until set.
        /// </summary>
        public bool IsFileAccessProtocol { get; set; }
        public string RecordingAccessHost { get; set; }
        public bool RecordingAccessBySsl { get; set; }

        #endregion

        #region Private Fields

        private bool _IsControlsEnabled;
        /// <summary>
        /// Internal, unlike the neighbouring private fields, so other types in the assembly can
        /// read or set it directly.
        /// </summary>
        internal bool _IsReducedMode;
        private delegateOnTitleChanged titleChanged;
        private bool _BlockVolumeChange;
        /// <summary>
        /// A byte, so the colour index is limited to the range 0 through 255.
        /// </summary>
        private byte m_oscillogramColorIndex;
        private List<PhonogramDescriptorCollection> phonoGroupList;
        private OnChecked onChecked;
        private bool m_isHideSettingButtons;

        #endregion

        #region Public Methods

        /// <summary>
        /// Event delegates held without accessors here; absoluteTimeChanged is the one the
        /// AbsoluteTime setter raises, passing the new flag and the offset it chose.
        /// </summary>
        private EventHandler<PositionChangedEventArgs> positionChanged;
        private EventHandler<StateChangedEventArgs> stateChanged;
        private EventHandler<AbsoluteTimeChangedEventArgs> absoluteTimeChanged;
        /// <summary>
        /// Static, so one list of height-change handlers is shared by all player instances.
        /// </summary>
        private static HeightChangeDlg onNewHeight;

        #endregion
    }
}

/*
 * Builds the player control, wires it to its oscillogram viewer, volume bar and a SyncWrapper, and
 * tears those links down again on disposal. The constructor subscribes one handler per SyncWrapper
 * callback, and FreeSyncWrapper removes that same set before disposing the wrapper, so both lists
 * must be edited together. The wav device selection comes from the user profile only outside
 * reduced mode. OnVideoPlayerCreate is a thread-safe public event that relays the SyncWrapper's
 * video-player-created callback. Dispose releases the player wrappers, then the SyncWrapper, then
 * designer components. DeleteTempFiles separately clears the download folder under the system temp
 * path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OscillogramBuilder.OscilloBox;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Threading;
using System.Diagnostics;
using Mixer;
using CLIWrapper;
using RALMEFEN.Utils;

using Dalc;
using MetaData;
using UserProfile;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using PropertyGridUtils;
using VideoPlayerGUI;
using OscillogramBuilder;
using ScrollControlLibrary;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using ArGui;
using DigitalSignatureModels;
using ToolTip = System.Windows.Forms.ToolTip;

namespace PlayerGUI
{
    public partial class UCPlayer : UserControl
    {
        /// <summary>
        /// Starts empty; the constructor replaces it with the profile's SelWavDevs list when not in
        /// reduced mode and WavDevsOutput is set.
        /// </summary>
        public System.Collections.ArrayList WavDevices = new System.Collections.ArrayList();
        /// <summary>
        /// Dispose casts every element to PlayerWrapper while iterating, so only PlayerWrapper
        /// instances may be added.
        /// </summary>
        public System.Collections.ArrayList PlayerWrapperList = new System.Collections.ArrayList();  // player will play several channels simultaneously

        private Dictionary<string, FileData> m_fileDataMap = new Dictionary<string, FileData>();
        /// <summary>
        /// Starts at DateTime.MaxValue, which is later than any real DateTime.
        /// </summary>
        private DateTime m_offsetTime = DateTime.MaxValue;

        int m_LastValueOfSetPosLabel = -1;

        internal bool _IsShowVideoSettings = true;


        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Fixed palette of ten colours.
        /// </summary>
        private Color[] m_oscilloColors =
            new Color[10]
        {
            Color.Crimson, Color.RoyalBlue, Color.OrangeRed,
            Color.Teal, Color.HotPink, Color.OliveDrab,
            Color.Orchid, Color.SeaGreen, Color.MediumPurple, Color.CadetBlue
        };

        internal List<PhonogramDescriptor> LoadedPhonograms = new List<PhonogramDescriptor>();
        /// <summary>
        /// A fresh Guid is generated for each control instance.
        /// </summary>
        private Guid m_Guid = Guid.NewGuid();

        public UCPlayer()
        {
            // Set before InitializeComponent and used again below by UpdateStretcherControls.
            _StretcherK = (int)Constants.INIT_STRETCHER_K;

            InitializeComponent();

            // DesignMode is not yet reliable inside a constructor, so the LicenseManager check is
            // also needed; in the designer this returns before events, profile settings or the
            // SyncWrapper are touched.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            oscillogramViewer.OnPositionChange += new PositionChangeDlg(oscillogramViewer_Scroll);
            oscillogramViewer.OnPositionChangeBegin += new PositionChangeDlg(oscillogramViewer_MouseDown);
            oscillogramViewer.OnPositionChangeEnd += new PositionChangeDlg(oscillogramViewer_MouseUp);

            oscillogramViewer.ScrollButtonColor = Color.FromArgb(139, 174, 255);

            oscillogramViewer.EnableMenuForLabel = true;
            oscillogramViewer.TextLabelTopMargin = 0;


            trackBarVolume.Scroll +=
                new EventHandler(trackBarVolume_Scroll_1);

            UpdateStretcherControls(_StretcherK, false, PlayerWrapperDevID);

            //check if we have wav devs (ie we are in smartlogger) and load
            //the impt from config
            if ((!_IsReducedMode) && UserProfileConfig.Instance.Options.WavDevsOutput != null)
            {
                // The control then works on the profile's own list object.
                WavDevices = UserProfileConfig.Instance.Options.WavDevsOutput.SelWavDevs;
            }


            // A failure while creating or subscribing to the SyncWrapper is logged and
            // construction continues; in that case m_ThreadVideoWrapper may be left unset.
            try
            {

                m_SyncWrapper = new SyncWrapper();

                // Event handlers for m_SyncWrapper
                this.m_SyncWrapper.OnSetFilesSize += new SyncWrapper.delegateOnSetFilesSize(OnSetSummFileSize);
                this.m_SyncWrapper.OnSetStartAudio += new SyncWrapper.delegateOnSetStartAudio(OnSetPlay);
                this.m_SyncWrapper.OnSetStopAudio += new SyncWrapper.delegateOnSetStopAudio(OnSetStop);
                this.m_SyncWrapper.OnSetPrevFile += new SyncWrapper.delegateOnSetPrevFile(OnSetPrevFile);
                this.m_SyncWrapper.OnSetNextFile += new SyncWrapper.delegateOnSetNextFile(OnSetNextFile);
                this.m_SyncWrapper.OnSetChangePos += new SyncWrapper.delegateOnSetChangePos(OnSetChangePos);
                this.m_SyncWrapper.OnSetEnableCtrls += new SyncWrapper.delegateOnSetEnableCtrls(OnSetEnableCtrls);
                this.m_SyncWrapper.OnApplyChangePos += new SyncWrapper.delegateOnApplyChangePos(OnSetApplyChangePos);
                this.m_SyncWrapper.OnApplyPlay += new SyncWrapper.delegateOnApplyPlay(OnSetApplyPlay);
                this.m_SyncWrapper.OnVideoPlayerCreate += new SyncWrapper.delegateOnVideoPlayerCreate(OnVideoPlayerCreateInternal);
                this.m_SyncWrapper.OnApplyPause += new SyncWrapper.delegateOnApplyPause(OnSetApplyPause);
                this.m_SyncWrapper.OnApplyStop += new SyncWrapper.delegateOnApplyStop(OnSetApplyStop);
                this.m_SyncWrapper.OnApplyEnd += new SyncWrapper.delegateOnApplyEnd(OnSetApplyEnd);
                this.m_SyncWrapper.OnApplyFileClose += new SyncWrapper.delegateOnApplyFileClose(OnSetApplyFileClose);
                this.m_SyncWrapper.OnApplyRing += new SyncWrapper.delegateOnApplyRing(OnSetApplyRing);
                this.m_SyncWrapper.OnVideoOpenFileError += new SyncWrapper.delegateOnVideoOpenFileError(OnVideoOpenFileError);

                m_ThreadVideoWrapper = new ThreadVideoWrapper();
            }
            catch (Exception ex)
            {
                RALMEFEN.Utils.Log.Instance.Exception(ex).Error("Exception occured");
            }
            // Reset whether or not the try block above succeeded.
            m_bVideo = false;
            m_bVideoMonitoring = false;

            {
                MetaData.TypesCacheTools.Initialize(MetaData.TypesCache.Instance);
            }
            // Called last, after the viewer's position handlers are attached.
            oscillogramViewer.LoadState();
        }        
       
       
        /// <summary>
        /// Add and remove swap the handler list with a compare-and-exchange loop instead of a lock:
        /// if another thread changes videoPlayerCreate between the read and the swap, the exchange fails and the
        /// combine or remove is retried on the fresh value.
        /// </summary>
        public event EventHandler	OnVideoPlayerCreate	{
	        add	 {
                EventHandler	oldHandler;
                EventHandler	newHandler;
		        do {
			        oldHandler = videoPlayerCreate;
                    // Delegate.Combine with a null first argument returns value itself, so the
                    // first subscriber needs no special case.
                    newHandler = (EventHandler)System.Delegate.Combine(oldHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref videoPlayerCreate, newHandler, oldHandler) != oldHandler);
	        }
	        remove {
                EventHandler	oldHandler;
                EventHandler	newHandler;
		        do {
			        oldHandler = videoPlayerCreate;
                    // Delegate.Remove returns null once the last handler is removed, which puts
                    // the field back to its empty state.
                    newHandler = (EventHandler)System.Delegate.Remove(oldHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref videoPlayerCreate, newHandler, oldHandler) != oldHandler);
	        }
        }
        /// <summary>
        /// Relays the SyncWrapper callback as a standard event, with this control as sender and
        /// empty EventArgs.
        /// </summary>
        void OnVideoPlayerCreateInternal ()
        {
            if (videoPlayerCreate != null)
                videoPlayerCreate(this, new System.EventArgs ());
        }

        /// <summary>
        /// Each file is deleted inside its own try, so a locked file is logged as a warning and the
        /// loop goes on to the next one.
        /// </summary>
        void DeleteTempFiles()
        {
            try
            {
                string downloadDir = Path.Combine(Path.GetTempPath(), DOWNLOAD_WAV_DIR);

                if (Directory.Exists(downloadDir))
                {
                    // AllDirectories includes files in nested subfolders.
                    string[] filePaths = Directory.GetFiles(downloadDir, "*.*", SearchOption.AllDirectories);
                    
                    foreach (string filePath in filePaths)
                    {
                        try
                        {
                            Log.Instance.Debug("UCPlayer.DeleteTempFiles: Deleting file: '{0}'...", filePath);
                            File.Delete(filePath);
                            Log.Instance.Debug("UCPlayer.DeleteTempFiles: File deleted OK.");

                        }
                        catch (Exception exFile)
                        {
                            Log.Instance.Exception(exFile).Warning("UCPlayer.DeleteTempFiles: Failed to delete file!");
                        }                        
                    }

                    Log.Instance.Debug("UCPlayer.DeleteTempFiles: Deleting directory: '{0}'...", downloadDir);
                    // Recursive delete removes whatever remains, including subfolders; if a file
                    // skipped above is still locked, this throws and the outer catch logs it.
                    Directory.Delete(downloadDir, true);                    
                    Log.Instance.Debug("UCPlayer.DeleteTempFiles: Directory deleted OK.");
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Warning("UCPlayer.DeleteTempFiles: Failed to delete directory!");
            }
        }

        /// <summary>
        /// A height-change handler that ignores the height it receives.
        /// </summary>
        HeightChangeDlg m_emptyHeightChangeDlg = new HeightChangeDlg((_height) => { });

        /// <summary>
        /// Unsubscribes the same handlers the constructor attached, then disposes the wrapper.
        /// Removal works with new delegate instances because delegates compare equal when target
        /// and method match. If m_SyncWrapper is null or any step throws, the rest is skipped and
        /// the error is logged rather than propagated.
        /// </summary>
        void FreeSyncWrapper()
        {
            try
            {
                this.m_SyncWrapper.OnSetFilesSize     -= new SyncWrapper.delegateOnSetFilesSize(OnSetSummFileSize);
                this.m_SyncWrapper.OnSetStartAudio    -= new SyncWrapper.delegateOnSetStartAudio(OnSetPlay);
                this.m_SyncWrapper.OnSetStopAudio     -= new SyncWrapper.delegateOnSetStopAudio(OnSetStop);
                this.m_SyncWrapper.OnSetPrevFile      -= new SyncWrapper.delegateOnSetPrevFile(OnSetPrevFile);
                this.m_SyncWrapper.OnSetNextFile      -= new SyncWrapper.delegateOnSetNextFile(OnSetNextFile);
                this.m_SyncWrapper.OnSetChangePos     -= new SyncWrapper.delegateOnSetChangePos(OnSetChangePos);
                this.m_SyncWrapper.OnSetEnableCtrls   -= new SyncWrapper.delegateOnSetEnableCtrls(OnSetEnableCtrls);
                this.m_SyncWrapper.OnApplyChangePos   -= new SyncWrapper.delegateOnApplyChangePos(OnSetApplyChangePos);
                this.m_SyncWrapper.OnApplyPlay        -= new SyncWrapper.delegateOnApplyPlay(OnSetApplyPlay);
                this.m_SyncWrapper.OnVideoPlayerCreate-= new SyncWrapper.delegateOnVideoPlayerCreate(OnVideoPlayerCreateInternal );
                this.m_SyncWrapper.OnApplyPause       -= new SyncWrapper.delegateOnApplyPause(OnSetApplyPause);
                this.m_SyncWrapper.OnApplyStop        -= new SyncWrapper.delegateOnApplyStop(OnSetApplyStop);
                this.m_SyncWrapper.OnApplyEnd         -= new SyncWrapper.delegateOnApplyEnd(OnSetApplyEnd);
                this.m_SyncWrapper.OnApplyFileClose   -= new SyncWrapper.delegateOnApplyFileClose(OnSetApplyFileClose);
                this.m_SyncWrapper.OnApplyRing        -= new SyncWrapper.delegateOnApplyRing(OnSetApplyRing);
                this.m_SyncWrapper.OnVideoOpenFileError -= new SyncWrapper.delegateOnVideoOpenFileError(OnVideoOpenFileError);
                
                // Runs only after every handler above has been removed.
                m_SyncWrapper.Dispose();
            }
            catch ( Exception ex )
            {
                Log.Instance.Exception(ex).Error("Exception occured");
            }        
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when called from Dispose(), not from a
            // finalizer.
            if (disposing){

                // Player wrappers are disposed before the SyncWrapper is unhooked and disposed.
                foreach (PlayerWrapper wp in PlayerWrapperList)
                {
                    wp.Dispose();
                }

                FreeSyncWrapper();


                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always reached, so the base control is disposed in both modes.
            base.Dispose(disposing);
        }



    }
}

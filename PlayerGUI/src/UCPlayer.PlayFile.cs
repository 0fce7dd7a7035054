/*
 * Loads the audio output devices, starts playback of a call's files and turns engine callbacks
 * into UI updates. The Load handler creates one PlayerWrapper per output device, or a single 'Wave
 * Mapper' one. The device combo sets PlayerWrapperSelected and PlayerWrapperDevID, which the
 * callbacks compare with their device id before acting. Callbacks from other threads arrive
 * through the Invoke methods, which queue their Make counterparts on the UI thread with
 * BeginInvoke. PlayFile resets the current playback and then either plays at once through
 * PlayFileInternal or first downloads on a background thread. PlayFileInternal builds the
 * oscillogram, opens it in the selected wrapper and, for a single file, starts the signature
 * checks.
 */
namespace PlayerGUI
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;
	using System.Text.RegularExpressions;
    using System.Resources;
    using System.Web.Security;
    using System.Security.Cryptography;

    using PlayerGUI.Metadata;
    using RALMEFEN.Utils;
    using OscillogramBuilder;
    using UserProfile;
    using ArGui;
    using DigitalSignatureModels;
    using CheckState = DigitalSignatureModels.CheckState;
    using OscilloBox = OscillogramBuilder.OscilloBox;
    using ScrollControlLibrary;

    /// <summary>
    /// Summary description for UCPlayer.
    /// </summary>
    public partial class UCPlayer : System.Windows.Forms.UserControl
    {
        private void UCPlayer_Load(object sender, EventArgs e)
        {
			// Returns before any device or player setup when hosted by the designer.
			if(DesignMode || System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}
			ultraButtonAgc.SwitchBgImages(false);
			ultraButtonDenoiser.SwitchBgImages(false);
            ultraButtonPlay.SwitchBgImages(false);
            ultraButtonRing.SwitchBgImages(false);
			ultraButtonSpeechSearch.SwitchBgImages(false);

            // Starts with no oscillogram strips; PlayFileInternal sets the height again once the
            // file count is known.
            SetPlayerHeight(0);

			trackBarVolume.ButtonsBreak = true;
			toolTip1.SetToolTip(trackBarVolume.panelScrollBase, NetUIResources.ResStringLoader.LoadString("toolTipForVolume"));
			toolTip1.SetToolTip(trackBarVolume.panelStick, NetUIResources.ResStringLoader.LoadString("toolTipForVolume"));

			double k = 1;
			ultraLabelStretcherK.Text = k.ToString("0.0");

			// Reduced mode hides navigation, speech search and the device list and shows the mixer
			// button; full mode does the reverse.
			ultraButtonClose.Visible = !_IsReducedMode;
			ultraButtonNext.Visible = !_IsReducedMode;
			ultraButtonPrev.Visible = !_IsReducedMode;
			ultraButtonSpeechSearch.Visible = !_IsReducedMode;
			pictureBox2.Visible = !_IsReducedMode;
			ultraButtonMixer.Visible = _IsReducedMode;

			m_SyncWrapper.SetOwner(ParentForm);
			this.m_ThreadVideoWrapper.SetOwner(ParentForm);

			if(_IsReducedMode)
			{
				try
				{
					// The remaining buttons shift left to close the gaps: Play moves to 12 pixels
					// left of Prev's X, Stop takes Play's old X and Properties takes Stop's old X.
					// Settings and Mixer then take the places of Next and speech search, and the
					// control ends 45 pixels after the mixer button.
					Point p = this.ultraButtonPlay.Location;
					int x1 = p.X;
					p = this.ultraButtonPrev.Location;
					int x2 = p.X;
					ultraButtonPlay.Location = new Point(x2 - 12, ultraButtonPlay.Location.Y);
					x2 = x1;
					p = this.ultraButtonStop.Location;
					x1 = p.X;
					this.ultraButtonStop.Location = new Point(x2, ultraButtonStop.Location.Y);
					x2 = x1;
					this.ultraButtonProperties.Location = new Point(x2, ultraButtonStop.Location.Y);

					this.ultraButtonSettings.Location = new Point(ultraButtonNext.Location.X, ultraButtonStop.Location.Y);
					this.ultraButtonMixer.Location = this.ultraButtonSpeechSearch.Location;
					this.ultraButtonMixer.SwitchBgImages(false);

					this.Width = this.ultraButtonMixer.Location.X + 45;

					ultraCombo1.Visible = false;

					Trace.WriteLine("PlayerWrapper Creation for Wave Device: 'Wave Mapper'");
					// Reduced mode always plays through the default mapper, device id -1, as the
					// only wrapper, at index 0.
					PlayerWrapper playerWrapper = new PlayerWrapper(this, -1, "Wave Mapper", true);
					PlayerWrapperList.Add(playerWrapper);

					PlayerWrapperListSize = this.PlayerWrapperList.Count;
					PlayerWrapperDevID = playerWrapper.WavOutDevID;
					PlayerWrapperSelected = 0;
				}
				catch (Exception ex)
				{
					Log.Instance.Exception(ex).Error("UCPlayer_Load() exception", ex);
				}
			}
			else
			{
				bool noplayer = false;
				try
				{
					// Any value named noplayer, in any letter case, under this machine-wide key
					// stops players from being created. A missing key or a read failure leaves
					// players enabled.
					using(Microsoft.Win32.RegistryKey oRootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Speech Technology Center\SmartLogger2"))
					{
						if(oRootKey != null)
						{
							string[] subkeynames = oRootKey.GetValueNames();
							foreach(string aSubKeyName in subkeynames)
							{
								if(aSubKeyName.ToLower() == "noplayer")
								{
									noplayer = true;
								}
							}
						}
					}
				}
				catch(Exception ex)
				{
					Log.Instance.Debug("Невозможно считать ключ реестра.", ex);
				}

				if(!noplayer)
				{
					ArrayList selwavdevs = new ArrayList();
					ArrayList ids = new ArrayList();

					// With no configured devices a single default mapper wrapper is used, and the
					// combo list and saved selection stay empty.
					if(WavDevices.Count == 0)
					{
						try
						{
							Trace.WriteLine("PlayerWrapper Creation for Wave Device: 'Wave Mapper'");
							PlayerWrapper playerWrapper = new PlayerWrapper(this, -1, "Wave Mapper", false);
							PlayerWrapperList.Add(playerWrapper);
							PlayerWrapperDevID = playerWrapper.WavOutDevID;
							PlayerWrapperSelected = 0;
						}
						catch (Exception ex)
						{
							Log.Instance.Exception(ex).Error("UCPlayer_Load() exception", ex);
						}
					}
					else
					{
						// A device whose wrapper fails to start is logged and skipped and left out
						// of both the saved selection and the combo ids, so combo row i always
						// matches PlayerWrapperList[i].
						foreach(UserProfile.WavDev wd in WavDevices)
						{
							try
							{
								Trace.WriteLine(string.Format("PlayerWrapper Creation for Wave Device: '{0}'", wd.Name));
								PlayerWrapper playerWrapper = new PlayerWrapper(this, wd.Number, wd.Name, false);
								PlayerWrapperList.Add(playerWrapper);
								selwavdevs.Add(wd);
								ids.Add(wd.Number);
							}
							catch (Exception ex)
							{
								Log.Instance.Exception(ex).Error("UCPlayer_Load() exception", ex);
							}
						}
					}

					PlayerWrapperListSize = this.PlayerWrapperList.Count;
					UserProfileConfig.Instance.Options.WavDevsOutput.SelWavDevs = selwavdevs;
					ultraCombo1.DataSource = ids;
				}

				// The device combo is shown only when there is a choice, and its first row is then
				// selected.
				if(PlayerWrapperListSize > 1)
				{
					ultraCombo1.Visible = !_IsReducedMode;
					Trace.WriteLine("RowSelected 0 = TRUE");
					ultraCombo1.Rows[0].Selected = true;
				}
				else
				{
					ultraCombo1.Visible = false;
				}
				Log.Instance.Debug("UCPlayer.UCPlayer_Load : Found {0} way out devices", (null != PlayerWrapperList ? PlayerWrapperList.Count : 0));
			}
        }

        private void ultraProgressBarRight_ValueChanged(object sender, System.EventArgs e)
        {
        }

		/// <summary>
		/// The click toggles nothing itself. It passes the current flag, which
		/// MakeSetObjectButtonImage updates, and raises nothing while _BlockEventsOnCheckChanged is
		/// set.
		/// </summary>
		private void ultraButtonDenoiser_Click(object sender, System.EventArgs e)
		{
			if(null != onDenoiserEnabled)
			{
				if(!_BlockEventsOnCheckChanged)
					onDenoiserEnabled(_DenoiserEnabled, this.PlayerWrapperDevID);
			}
		}

		private void ultraButtonSpeechSearch_Click(object sender, System.EventArgs e)
		{
			if(null != onSpeechSearchEnabled)
			{
				if(!_BlockEventsOnCheckChanged)
					onSpeechSearchEnabled(_SpeechSearchEnabled, this.PlayerWrapperDevID);
			}
		}

        /// <summary>
        /// Toggles the mixer window: a second click closes it. Opening works only in reduced mode
        /// and uses the mixer of the first and only wrapper.
        /// </summary>
        private void ultraButtonMixer_Click(object sender, System.EventArgs e)
        {
            if (null != mixerEditWnd)
            {
                mixerEditWnd.Close();
                mixerEditWnd = null;
                ultraButtonMixer.SwitchBgImages(false);
            }
            else if (_IsReducedMode)
            {
                PlayerSettingsObject pset = (PlayerWrapperList[0] as PlayerWrapper)._PlayerSettingsObject;
                Mixer.MyMixer pmixer = pset.Mixer;
                mixerEditWnd = new MixerEditForm(pmixer, Parent);
                mixerEditWnd.Show(this);
                ultraButtonMixer.SwitchBgImages(true);
            }
        }

		private void ultraButtonAgc_Click(object sender, System.EventArgs e)
		{
			if(null != onAruChanged)
			{
				if(!_BlockEventsOnCheckChanged)
					onAruChanged(_AgcEnabled);
			}
		}

		/// <summary>
		/// Can be called off the UI thread: BeginInvoke queues MakeSetObjectButtonImage on the
		/// control's thread and returns without waiting.
		/// </summary>
		internal void InvokeSetObjectButtonImage(CLIWrapper.ObjectOrder objectCode, bool enabled, int waveoutdevid)
		{
			object[] args = new object[] { objectCode, enabled, waveoutdevid };
			delegateSetObjectButtonImage dlg = new delegateSetObjectButtonImage(MakeSetObjectButtonImage);
			BeginInvoke(dlg, args);
		}

        private void MakeSetObjectButtonImage(CLIWrapper.ObjectOrder objectCode, bool enabled, int waveoutdevid)
        {
            // Reports for any device other than the selected one are ignored, so the buttons and
            // flags reflect only the selected device.
            if (this.PlayerWrapperDevID == waveoutdevid)
            {
                try
                {
                    switch (objectCode)
                    {
                        case CLIWrapper.ObjectOrder.AGC:
                            Log.Instance.Debug("UCPlayer.MakeSetObjectButtonImage: Button AGC");
                            ultraButtonAgc.SwitchBgImages(enabled);
                            _AgcEnabled = enabled;
                            break;
                        case CLIWrapper.ObjectOrder.DENOISER:
                            Log.Instance.Debug("UCPlayer.MakeSetObjectButtonImage: Button DENOISER");
                            ultraButtonDenoiser.SwitchBgImages(enabled);
                            _DenoiserEnabled = enabled;
                            break;
                        case CLIWrapper.ObjectOrder.SPEECH_SEARCH:
                            Log.Instance.Debug("UCPlayer.MakeSetObjectButtonImage: Button SPEECH_SEARCH");
                            ultraButtonSpeechSearch.SwitchBgImages(enabled);
                            _SpeechSearchEnabled = enabled;
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception e)
                {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

		public event delegateOnTitleChanged OnTitleChanged;

		/// <summary>
		/// Subscribers are notified before the date label changes.
		/// </summary>
		public void SetTitle(string title, string datetime)
		{
			if(OnTitleChanged != null)
			{
				OnTitleChanged(title, datetime);
			}
			Log.Instance.Debug("UCPlayer.SetTitle datetime={0}", datetime);
			ultraLabelDateTime.Text = datetime;
		}

        /// <summary>
        /// _BlockVolumeChange stays set while a mouse button is held on the volume bar and is
        /// cleared on release.
        /// </summary>
        private void trackBarVolume_MouseDown(object sender, MouseEventArgs e)
        {
            _BlockVolumeChange = true;
        }

        private void trackBarVolume_MouseUp(object sender, MouseEventArgs e)
        {
            _BlockVolumeChange = false;
        }

		private void ultraButtonProperties_Click(object sender, System.EventArgs e)
		{
			if(null != onPropertyClicked)
			{
				onPropertyClicked(this.PlayerWrapperDevID);
			}
		}

		/// <summary>
		/// Reads from the PlayerGUI.UCPlayer resources of this assembly, creating a new
		/// ResourceManager on each call; a missing name gives null.
		/// </summary>
		internal string LoadString(string rname)
		{
			System.Resources.ResourceManager resMngr = new System.Resources.ResourceManager("PlayerGUI.UCPlayer", System.Reflection.Assembly.GetExecutingAssembly());
			return resMngr.GetString(rname);
		}

        public void ShowProperties(string fileFormat, int fileChannelCount, 
            int fileSampleRate, int fileBitsPerSample)
		{
			// Does nothing while the player controls are disabled.
			if(this._IsControlsEnabled)
			{
				Dictionary<string, string> dict = new Dictionary<string, string>();
				// Metadata for the first loaded phonogram is loaded on first use and cached in its
				// m_fileDataMap entry, which PlayFileInternal keys by file name. If the source is
				// not in the map, the list stays empty.
				if(LoadedPhonograms.Count >= 1 && m_fileDataMap.ContainsKey(LoadedPhonograms[0].PcmData.SourceName))
				{
					if(m_fileDataMap[LoadedPhonograms[0].PcmData.SourceName].MetadataDict == null)
					{
						string fname = LoadedPhonograms[0].PcmData.SourceName;
                        m_fileDataMap[LoadedPhonograms[0].PcmData.SourceName].MetadataDict = MetadataTools.LoadMetaData(fname);
					}
					dict = m_fileDataMap[LoadedPhonograms[0].PcmData.SourceName].MetadataDict;
				}

				// For example, 16 bits, 2 channels and 44100 Hz put the bits text, the stereo text
				// and 44.1 into the main format string. Zero bits leaves the bits part empty, and
				// any channel count other than 1 or 2, including 0, uses the multichannel text.
				string sbits = fileBitsPerSample != 0 ? string.Format(LoadString("WaveFileStringFormat_bitspersample"), fileBitsPerSample) : "";
				string sformat = "";
				if(fileChannelCount == 1) { sformat = LoadString("WaveFileStringFormat_Mono"); }
				else if(fileChannelCount == 2) { sformat = LoadString("WaveFileStringFormat_Stereo"); }
				else { sformat = string.Format(LoadString("WaveFileStringFormat_multichannel"), fileChannelCount); }

                // The dialog is modal and owned by this control.
                FormPlayerRecordProperties f =  new FormPlayerRecordProperties();
                f.ultraLabelFormat.Text = string.Format(LoadString("WaveFileStringFormat_main"), fileFormat,
                    fileSampleRate / 1000.0, sbits, sformat);
				if(dict != null)
				{
					f.SetDataContext(dict);
				}
				else
				{
					Log.Instance.Warning("DictMeta is't loaded!");
				}
				f.ShowDialog(this);
			}
		}
        //End ShowProperties

        private void UCPlayer_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void UCPlayer_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void ultraLabelDateTime_Click(object sender, System.EventArgs e)
        {
        }

        private void ultraProgressBarLeft_ValueChanged(object sender, System.EventArgs e)
        {
        }

		public void InvokeEndOfFile(int waveoutdevid)
		{
			delegateEndOfFile del = new delegateEndOfFile(MakeEndOfFile);
			object[] args = new object[] { waveoutdevid };
			BeginInvoke(del, args);
		}
		
		public void MakeEndOfFile(int waveoutdevid)
        {
            // During video playback the end of file goes to the sync wrapper whatever the device
            // id.
            if(m_bVideo)
            {
                this.m_SyncWrapper.sPlayer_OnApplyEnd();
                return;
            }

			if(this.PlayerWrapperDevID == waveoutdevid)
			{
				try
				{
					// For the selected device the end of a file acts like pressing Next, with
					// false passed to the handler.
					if (null != onNextButtonClick)
					{
						onNextButtonClick(false);
					}
				}
				catch (Exception e)
				{
					Log.Instance.Exception(e).Error("Exception occured");
				}
			}
        }
		
		public void InvokeMixer(int _channel_id, bool _mute, bool _solo, int _left, int _right, int waveoutdevid)
		{
			delegateMakeMixer del = new delegateMakeMixer(MakeMixer);
			object[] args = new object[] { _channel_id, _mute, _solo, _left, _right, waveoutdevid };
			BeginInvoke(del, args);
		}

        public void MakeMixer(int _channel_id, bool _mute, bool _solo, int _left, int _right, int waveoutdevid)
        {
			// Applies a channel change to the selected wrapper's mixer only when it concerns the
			// selected device and an audio device is available, then signals that the mixer's
			// values changed.
			if(this.PlayerWrapperDevID == waveoutdevid)
			{
				try
                    {
                        if (!CheckAudioDeviceAvailabled())
                        {
                            return;
                        }

                        Mixer.ChannelState cs = ((PlayerWrapper) PlayerWrapperList[this.PlayerWrapperSelected])._PlayerSettingsObject.Mixer[_channel_id];
                        cs.IsSolo = _solo;
                        cs.Left = _left;
                        cs.Right = _right;
                        cs.ChannelID = _channel_id;
                        ((PlayerWrapper)PlayerWrapperList[this.PlayerWrapperSelected])._PlayerSettingsObject.Mixer.ValuesChanged();
				}
				catch(Exception e)
				{
					Log.Instance.Exception(e).Error("Exception occured");
				}
			}
        }

        /// <summary>
        /// Row indexes match PlayerWrapperList positions because the combo ids were added in the
        /// same order as the wrappers. The position label is reset to 0 before the new wrapper is
        /// told it was selected.
        /// </summary>
        private void ultraCombo1_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            Trace.WriteLine("RowSelected");
            PlayerWrapperSelected = e.Row.Index;
            PlayerWrapperDevID = ((PlayerWrapper)PlayerWrapperList[this.PlayerWrapperSelected]).WavOutDevID;
            SetPosLabel(0);
            Trace.WriteLine("OnPlayerWrapperSelectedChange");
            ((PlayerWrapper)PlayerWrapperList[this.PlayerWrapperSelected]).OnPlayerWrapperSelectedChange();
            Log.Instance.Debug("UCPlayer.ultraCombo1_RowSelected: Device with id='{0}' was selected.", this.PlayerWrapperDevID);
        }

        /// <summary>
        /// Returns whether playback opened. With DownloadFilesBeforePlay it instead returns true as
        /// soon as the download thread starts, and the outcome is known only inside that thread.
        /// Throws ArgumentNullException for null data.
        /// </summary>
        public bool PlayFile(PlayerDataLoader _data, long _callLID, int _channelID, DateTime _startTime)
        {
            if (_data == null)
            {
                throw new ArgumentNullException("_data");
            }

            if (_data.Files != null)
            {
                Log.Instance.Information("[PlayerGUI] PlayFile(filesCount = {0}), files list:\r\n\t{1}",
                    _data.Files.Count(), string.Join("\r\n\t", _data.Files.Select(x => string.Format("{0} (callId={1})", x.FileName, x.CallID))));
            }
            this.ultraButtonProperties.Enabled = true;
            if (_data.Files != null && _data.Files.Length > 1)
            {
                this.ultraButtonProperties.Enabled = false; //многофайловая не поддерживается
            }
            // Any current video, synchronised file and audio playback is stopped and closed before
            // the new files are handled.
            m_bVideo = false;
            this.HideRemoteScr();
			this.m_SyncWrapper.CloseFile();

            this.OnStop();
            this.CloseFile();

            if (DownloadFilesBeforePlay)
            {
				// A running download is stopped and the stop flag cleared before the new thread
				// starts; a flag still set would make the new download abort at its first progress
				// report.
				this.StopDownloadingFiles();
                this.m_stopDownloadFlag = false;
				this.m_downloadThread = new Thread(() =>
					{
						this.DownloadAndPlayThread(_data, new VideoPlayerGUI.VideoFileInfo(), _callLID, _channelID, _startTime, true, true);
					});
				this.m_downloadThread.Start();
                return true;            
            }
            return PlayFileInternal(_data, _callLID, _channelID, _startTime, true, true);
        }

        /// <summary>
        /// Sets the flag that makes OnDowloadProgress return 1, waits up to 500 ms for the thread
        /// to end, and only then aborts it.
        /// </summary>
        public void StopDownloadingFiles()
        {
			if(m_downloadThread != null && m_downloadThread.IsAlive)
			{
                m_stopDownloadFlag = true;
				if(!m_downloadThread.Join(500))
				{
					m_downloadThread.Abort();
				}
			}
        }

		public bool IsDownloadingFilesNow
		{
			get { return m_downloadThread != null && m_downloadThread.IsAlive; }
		}

        //1 - abort
        private int OnDowloadProgress(double download, double total)
        {
            // Progress callback for the file manager. While the stop flag is set it returns 1.
            // Otherwise it reports download/total as a whole percent and returns 0; for example,
            // 30 of 120 gives 25.
            if (m_stopDownloadFlag)
            {
                return 1;
            }
            if (downloadProgressChanged != null)
            {
                downloadProgressChanged((int)((download / total) * 100));
            }
            return 0;
        }

        /// <summary>
        /// Builds the file manager for one file. The server address uses https when
        /// RecordingAccessBySsl is set, the file is named by call id and its start time in
        /// milliseconds, and progress goes to OnDowloadProgress.
        /// </summary>
        private NetworkFileLibWrapper.FileManager CreateFileManager(FileData _fileData)
        {
            string userName = ArManager.Instance.User.UserName;
            string passwordHash = FormsAuthentication.HashPasswordForStoringInConfigFile(userName + ArManager.Instance.User.Password, "md5").ToLower();
            return new NetworkFileLibWrapper.FileManager(
                (RecordingAccessBySsl ? "https://" : "http://") + RecordingAccessHost,
                userName,
                passwordHash,
                _fileData.CallID.ToString(),
                Genname.FileNameGenerator.ConvertToMs(_fileData.StartTime).ToString(),
                new Func<double, double, int>(OnDowloadProgress));
        }

        internal bool PlayFileInternal(PlayerDataLoader _data, long _callLID, int _channelID, DateTime _startTime, bool _play, bool _shift)
        {
            // Fails without opening anything when no audio device is available or there are no
            // files.
            if (!CheckAudioDeviceAvailabled())
            {
                return false;
            }
            if (_data.Files == null)
            {
                return false;
            }
            bool retVal = false;
			((PlayerWrapper)this.PlayerWrapperList[this.PlayerWrapperSelected]).RefreshMixer(true);

            UCPlayer.FilegroupDescriptor[] filegroups = _data.getFileGroup();

            string fileNames = string.Empty;
            string[] paths = fileNames.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (paths.Length != _data.Files.Length)
            {
                foreach (FileData f in _data.Files)
                {
                    // Each file's data is kept by name so ShowProperties can later find its
                    // metadata.
                    m_fileDataMap[f.FileName] = f;
                }
                // There is one oscillogram strip per file plus one more for each file with desktop
                // logger labels, so three files, one of them with labels, give four strips.
                byte vertstripsCount = CalculateFilesCount(_data.Files);
				this.SetPlayerHeight(vertstripsCount);
                
                string fileName = this.ShowOscillogram(filegroups);	//процесс формирования осциллограммы
                
				if (!string.IsNullOrEmpty(fileName))
                {
                    retVal = ((PlayerWrapper)this.PlayerWrapperList[this.PlayerWrapperSelected]).OpenFile(fileName, _callLID, _channelID, _startTime, _play, _shift);	//осциллограмма построилась, если она неудачно строиться - то плеер недоступен)))

                    // Signature checks run only for a single file, since MainChecker takes one
                    // file name.
                    if (_data.Files.Length == 1)
                    {
                        StartChecks(_data.Files[0].FileName);
                    }
                }
            }
            return retVal;
        }

        private byte CalculateFilesCount(FileData[] _fileData)
        {
            byte res = (byte)_fileData.Length;
            foreach (var fileData in _fileData)
            {
                if (fileData.DesktopLoggerLabels != null)
                {
                    res++;
                }
            }
            return res;
        }

        /// <summary>
        /// Opens the signature details only after StartChecks has created a checker, placing the
        /// window with its bottom-right corner at the mouse pointer.
        /// </summary>
        private void ButtonSign_Click(object sender, EventArgs e)
        {
            if (m_mainChecker != null)
            {
                var mousePoint = Control.MousePosition;
                var point = new Point(mousePoint.X, Control.MousePosition.Y);
                var form = new DigitalSignatureUI.FormDigitalSignatureUI(m_mainChecker);
                form.StartPosition = FormStartPosition.Manual;
                form.OnWatermarkPlay += this.FormDigitalSignatureOnWatermarkPlay;
                form.Location = new Point(point.X - form.Width, point.Y - form.Height);
                form.Show(this);
            }
        }

        /// <summary>
        /// Seeking to a watermark position goes through the sync wrapper for video and through
        /// OnSetCurrentPos for audio.
        /// </summary>
        private void FormDigitalSignatureOnWatermarkPlay(int position)
        {
            if(m_bVideo)
            {
                this.m_SyncWrapper.OnPosMouseUp(position);
                return;
            }
            this.OnSetCurrentPos(position);
        }

        private void StartChecks(string _fileName)
        {
            // The previous checker is disposed and the button reset to the progress image before a
            // new check starts; the button is shown only outside reduced mode.
            ClearMainChecker();
            toolTip.SetToolTip(buttonSignBox, Localization.DigitalSignatureProgress);
            buttonSignBox.Visible = !_IsReducedMode;
            m_mainChecker = new MainChecker(_fileName);
            m_mainChecker.OnAllCompleted += MainCheckerOnAllCompleted;
            m_mainChecker.StartWork();
        }

        private void MainCheckerOnAllCompleted(CheckState completestate)
        {
            // A bad check and a failed check share the fail image; any other state shows the
            // neutral image.
            switch (completestate)
            {
                case CheckState.CheckStateGood:
                    buttonSignBox.Image = DigitalSignatureUI.Images.all_ok;
                    toolTip.SetToolTip(buttonSignBox, Localization.DigitalSignatureOk);
                    break;
                case CheckState.CheckStateBad:
                case CheckState.CheckStateFail:
                    buttonSignBox.Image = DigitalSignatureUI.Images.fail;
                    toolTip.SetToolTip(buttonSignBox, Localization.DigitalSignatureFail);
                    break;
                default:
                    buttonSignBox.Image = DigitalSignatureUI.Images.normal;
                    toolTip.SetToolTip(buttonSignBox, Localization.DigitalSignatureNone);
                    break;
            }
        }

        private void ClearMainChecker()
        {
            if (m_mainChecker != null)
            {
                m_mainChecker.Dispose();
            }
            buttonSignBox.Image = DigitalSignatureUI.Images.progress;
            buttonSignBox.Visible = false;
        }

        private bool CheckIfFileWithoutAccess(string _file)
        {
            try
            {
                var fs = new FileStream(_file, FileMode.Open,
                    FileAccess.Read, FileShare.ReadWrite);
                fs.Close();
            }
            catch (IOException)
            {
                return true;
            }
            catch
            {
                // ignored
            }
            return false;
        }

		private bool AreAllFilesAccessible(FilegroupDescriptor[] _fileGroups, out string _inaccessibleFiles)
		{
			StringBuilder sb = new StringBuilder(500);
			foreach(FilegroupDescriptor fg in _fileGroups)
			{
				foreach(FileDescriptor f in fg.Files)
				{
					try
					{
						// Files are opened for reading with ReadWrite sharing, so other open
						// handles that read or write the file do not by themselves cause a
						// failure.
						FileStream fs = new FileStream(f.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						fs.Close();
					}
					catch
					{
						// Every failure, whatever the exception, adds a newline and then the file
						// name. Two failures therefore give a string that starts with a newline,
						// and the result is true only when nothing was added.
						sb.AppendFormat("{0}{1}", Environment.NewLine, f.FileName);
					}
				}
			}
			_inaccessibleFiles = sb.ToString();
			return (sb.Length == 0);
		}

        private FilegroupDescriptor[] ParseFileNames(string _fileName)
        {
            // имя файла имеет формат: <имя файла><0><>|<имя файла><0><IP tunnel 1 client>|
            Regex r = new Regex(@"^(([^<>|]+)<([0-9]+)><([^<>|]*)>[|])+$"); // 3 группы: полное имя файла, смещение по времени, имя агента
            //Регулярные выражения позволяют найти множество файлов (а может быть и одинарный формат файла) 
            //и создать группы файлов с их смещениями, в одном FilegroupDescriptor содержится множество FileDescriptor формирующих параллельные файлы
            Match m;
            int iUnnamed = 1;
            // For "a.wav<0><>|b.wav<500><Op>|" the repeated group captures twice, and the captures
            // of groups 2, 3 and 4 at the same index describe one file: a.wav at 0 ms and b.wav at
            // 500 ms.
            if ((m = r.Match(_fileName)) != Match.Empty)
            {
                Dictionary<string, UCPlayer.FilegroupDescriptor> dict = new Dictionary<string, UCPlayer.FilegroupDescriptor>();
                int captCount = m.Groups[1].Captures.Count;
                for (int i = 0; i < captCount; i++)
                {
                    string aGroupName = m.Groups[4].Captures[i].Value;
                    // Each file with an empty agent name gets its own numbered group (Agent #1,
                    // Agent #2 and so on), while files with the same agent name share one group.
                    if (aGroupName == "")
                    {
                        aGroupName = string.Format("Agent #{0}", iUnnamed++);
                    }
                    if (!dict.ContainsKey(aGroupName))
                    {
                        dict.Add(aGroupName, new UCPlayer.FilegroupDescriptor(aGroupName));
                    }

                    UCPlayer.FileDescriptor fd = new UCPlayer.FileDescriptor();
                    fd.FileName = m.Groups[2].Captures[i].Value;
                    // The pattern allows only digits here, but an offset beyond int range makes
                    // int.Parse throw.
                    fd.StartOffsetInMs = int.Parse(m.Groups[3].Captures[i].Value);
                    dict[aGroupName].AddFile(fd);
                }

                UCPlayer.FilegroupDescriptor[] ret = new UCPlayer.FilegroupDescriptor[dict.Count];
                dict.Values.CopyTo(ret, 0);
                return ret;
            }
            else
            {
                // A name that does not match the pattern is played as one file with no offset, in
                // a single group with a null name.
                UCPlayer.FileDescriptor fd = new UCPlayer.FileDescriptor();
                fd.FileName = _fileName;
                fd.StartOffsetInMs = 0;

                UCPlayer.FilegroupDescriptor fg = new UCPlayer.FilegroupDescriptor(null);
                fg.AddFile(fd);
                return new UCPlayer.FilegroupDescriptor[] { fg };
            }
        }

        /// <summary>
        /// Colors are taken cyclically from m_oscilloColors, continuing where the last call stopped
        /// unless a new queue is started. With four colors, index 3 and a count of 3, the result is
        /// colors 3, 0 and 1, and the index becomes 6.
        /// </summary>
        private Color[] GetOscillogramColors(byte _colorCount, bool _beginNewColorQueue)
        {
            if (_beginNewColorQueue)
            {
                m_oscillogramColorIndex = 0;
            }

            Color[] ret = new Color[_colorCount];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = m_oscilloColors[m_oscillogramColorIndex % m_oscilloColors.Length];
                m_oscillogramColorIndex++;
            }
            return ret;
        }

        /// <summary>
        /// These two detach and attach phono_CheckedChanged on every collection; attaching twice
        /// without detaching makes the handler run twice per change.
        /// </summary>
        private void unadvice_phonoGroupList()
        {
            if (phonoGroupList != null)
            {
                foreach (OscilloBox.PhonogramDescriptorCollection item in phonoGroupList)
                {
                    item.CheckedChanged -= phono_CheckedChanged;
                }
            }
        }

        private void advice_phonoGroupList()
        {
            if (phonoGroupList != null)
            {
                foreach (OscilloBox.PhonogramDescriptorCollection item in phonoGroupList)
                {
                    item.CheckedChanged += phono_CheckedChanged;
                }
            }
        }
    }
}

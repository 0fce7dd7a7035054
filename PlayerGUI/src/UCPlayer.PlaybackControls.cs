/*
 * Routes the player's playback commands (play, stop, ring, previous, next, seek, speed, volume)
 * either to m_SyncWrapper when m_bVideo is set or to this control's own events and the selected
 * PlayerWrapper otherwise. Updates coming from playback components enter through the Invoke*
 * methods, which queue their arguments onto the UI thread with BeginInvoke. There the matching
 * Make* method applies them only when the waveoutdevid argument equals PlayerWrapperDevID. The
 * OnSet* and OnSetApply* handlers feed back into the same helpers, such as OnPlay, EnableControls
 * and ChangePosition. Shared state includes PlayerWrapperDevID, PlayerWrapperSelected,
 * _StretcherK, _IsControlsEnabled and m_LastValueOfSetPosLabel.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using NetUIResources;
using CLIWrapper;
using VideoPlayerGUI;
using RALMEFEN.Utils;


namespace PlayerGUI
{
    /// <summary>
    /// GUI-визуализация игрока
    /// </summary>
    public partial class UCPlayer : UserControl
    {
        /// <summary>
        /// обработчик события смены имени файла
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="datetime"></param>

        public delegate void delegateOnTitleChanged(string filename, string datetime);

        /// <summary>
        /// Converts the viewer cursor from seconds to whole milliseconds, truncating, so 12.3456 s
        /// becomes 12345 ms; SetPosLabel then refreshes the label only when the 100 ms bucket
        /// changes.
        /// </summary>
        private void oscillogramViewer_Scroll(double _startPos, double _currPos)
        {
            SetPosLabel((int)(oscillogramViewer.CursorPosInSeconds*1000));
        }

        /// <summary>
        /// Raises onSettingsButtonClicked with the current device id and does nothing when there is
        /// no subscriber.
        /// </summary>
        public void OnSettings()
        {
            if (onSettingsButtonClicked != null)
                onSettingsButtonClicked(PlayerWrapperDevID);
        }

        private void ultraButtonSettings_Click(object sender, EventArgs e)
        {
            OnSettings();
        }
  
        /// <summary>
        /// Shutdown sequence: the viewer state is saved while the control is still intact, then the
        /// control is disabled so no more user input arrives, then each of the first
        /// PlayerWrapperListSize wrappers is told to close, then the sync wrapper, and the video
        /// thread wrapper only when video monitoring is on.
        /// </summary>
        public void OnClosing()
        {
            oscillogramViewer.SaveState();

            Enabled = false;

            for (int i=0; i<PlayerWrapperListSize; i++)
                ((PlayerWrapper)PlayerWrapperList[i]).OnClosing();

            m_SyncWrapper.OnClosing();
            if (m_bVideoMonitoring)
                m_ThreadVideoWrapper.OnClosing();
        }

        /// <summary>
        /// обработка изменения баланса каналов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBarBalance_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// обработка нажатия кнопки закрытия файла
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonClose_Click(object sender, EventArgs e)
        {            
            // In video mode the sync wrapper closes its file before the audio side runs its own
            // close path.
            if (m_bVideo)
            {
                m_SyncWrapper.CloseFile();
            }
            CloseFile();
        }

        /// <summary>
        /// Stops playback through OnStop before closing, then empties LoadedPhonograms so nothing
        /// from the closed session stays listed.
        /// </summary>
        public void StopClose()
        {
            OnStop();
            if (m_bVideo)
            {
                m_SyncWrapper.CloseFile();
            }
            CloseFile();
            LoadedPhonograms.Clear();
        }

        /// <summary>
        /// Shared close path: notifies onCloseButtonClick subscribers, blanks the title through
        /// OnTitleChanged with two empty strings, clears the main checker and the date label,
        /// unloads the viewer signals and finally resizes the player to the requested height.
        /// </summary>
        private void CloseFile(byte _desiredPlayerHeight)
        {
            if (onCloseButtonClick != null)
                onCloseButtonClick(PlayerWrapperDevID);

            if (OnTitleChanged != null)
                OnTitleChanged("", "");
            ClearMainChecker();

            Log.Instance.Debug("UCPlayer.ultraButtonClose_Click datetime=\"\"");

            ultraLabelDateTime.Text = "";
            oscillogramViewer.UnloadSignals();
            SetPlayerHeight(_desiredPlayerHeight);
        }

        /// <summary>
        /// The button and StopClose close paths collapse the player to height 0.
        /// </summary>
        private void CloseFile()
        {
            CloseFile(0);
        }
        /// <summary>
        /// обработка нажатия кнопки фонового режима
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonRing_Click(object sender, EventArgs e)
        {
            // Ring needs a valid selected wrapper; this check may reset PlayerWrapperSelected to 0
            // as a side effect.
            if (!CheckAudioDeviceAvailabled())
                return;

            if (m_bVideo) {
                // The wrapper's Ring setting is multiplied by 1000 before the call, so a setting
                // of 5 is passed as 5000 ms.
                int _ring = (((PlayerWrapper)PlayerWrapperList[PlayerWrapperSelected])._PlayerSettingsObject.Ring)*1000; //ms
                m_SyncWrapper.OnRingButtonClick(_ring);
            } else {
                // _RingEnabled changes only in MakeSetRingButtonImage, so the value sent here is
                // the state the ring button currently shows.
                if (onRingClick != null)
                    onRingClick(_RingEnabled, PlayerWrapperDevID);
            }
        }

        /// <summary>
        /// метод запуска проигрывания
        /// </summary>
        public void OnPlay()
        {
            if (onPlayButtonClick != null)
                onPlayButtonClick(PlayerWrapperDevID);
        }
        

        /// <summary>
        /// обработка нажатия кнопки запуска проигрывания
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonPlay_Click(object sender, EventArgs e)
        {
            // Play is accepted when controls are enabled or when reduced mode is on; stop,
            // previous and next require enabled controls only.
            if (!_IsControlsEnabled && !_IsReducedMode)
                return;

            if (m_bVideo) {
                m_SyncWrapper.OnPlayButtonClick();
            } else {
                OnPlay();
            }
        }

        
        /// <summary>
        /// метод паузы проигрывания
        /// </summary>
        public void OnStop()
        {
            if (onStopButtonClick != null)
                onStopButtonClick(PlayerWrapperDevID);
        }
	

        /// <summary>
        /// обработка нажатия кнопки паузы проигрывания
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonStop_Click(object sender, EventArgs e)
        {
            // Ignored while controls are disabled, for example after EnableControls(false) on file
            // close.
            if (!_IsControlsEnabled)
                return;

            if (m_bVideo) {
                m_SyncWrapper.OnStopButtonClick();
            } else {
                OnStop();
            }
        }


        /// <summary>
        /// Returns true whenever AudioDeviceEnabled is set. If PlayerWrapperSelected is out of
        /// range it is reset to 0, PlayerWrapperDevID is taken from that wrapper's WavOutDevID, the
        /// position label is reset and the wrapper is told it was selected. This reset relies on
        /// the list holding at least one entry while AudioDeviceEnabled is true.
        /// </summary>
        internal bool CheckAudioDeviceAvailabled()
        {
            if (AudioDeviceEnabled) {
                if ((PlayerWrapperSelected >= 0) && (PlayerWrapperSelected < PlayerWrapperList.Count))
                    return true;
                Log.Instance.Debug("PlayerWrapperSelected index invalid and was been changed to default = 0");
                PlayerWrapperSelected = 0;
                PlayerWrapperDevID = ((PlayerWrapper)PlayerWrapperList[PlayerWrapperSelected]).WavOutDevID;
                // SetPosLabel skips the update if its last 100 ms bucket was already 0.
                SetPosLabel(0);
                Log.Instance.Debug("OnPlayerWrapperSelectedChange");
                ((PlayerWrapper)PlayerWrapperList[PlayerWrapperSelected]).OnPlayerWrapperSelectedChange();
            return true;
            }
            // A null list is logged as count 0, then the user gets a localized message box and the
            // caller receives false.
            Log.Instance.Error("UCPlayer Error: the PlayerWrapperList.Count is {0}", PlayerWrapperList == null? 0 : PlayerWrapperList.Count);
            MessageBox.Show(this, ResStringLoader.LoadString("Player_NoEnabledAudioDevices"), ResStringLoader.LoadString("Player_PlayErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// In audio mode the previous-file handler receives the cursor position in ms, for example
        /// 4.5 s becomes 4500.
        /// </summary>
        public void OnPrevious()
        {
            if (m_bVideo) {
                m_SyncWrapper.OnPrevButtonClick();
            } else {
                if (!CheckAudioDeviceAvailabled())
                    return;

                ((PlayerWrapper)PlayerWrapperList[PlayerWrapperSelected]).OnPrevButtonClick(
                    (int)(oscillogramViewer.CursorPosInSeconds * 1000));
            }
        }

        /// <summary>
        /// обработка нажатия кнопки открытия предыдущего файла
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonPrev_Click(object sender, EventArgs e)
        {
            if (!_IsControlsEnabled)
                return;

            OnPrevious();
        }

        /// <summary>
        /// In audio mode the wrapper's next handler receives true; OnSetApplyEnd reaches the
        /// onNextButtonClick event with false instead.
        /// </summary>
        public void OnNext()
        {
            if (m_bVideo) {
                m_SyncWrapper.OnNextButtonClick();
            } else {
                if (!CheckAudioDeviceAvailabled())
                    return;

                ((PlayerWrapper)PlayerWrapperList[PlayerWrapperSelected]).OnNextButtonClick(true);
            }
        }

        /// <summary>
        /// обработка нажатия кнопки открытия следующего файла
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonNext_Click(object sender, EventArgs e)
        {
            if (!_IsControlsEnabled)
                return;

            OnNext();
        }

        /// <summary>
        /// fromButton is true for user or component next commands and false when reached from
        /// OnSetApplyEnd at file end.
        /// </summary>
        internal void RaiseOnNextButtonClick(bool fromButton)
        {
            if (onNextButtonClick != null)
                onNextButtonClick(fromButton);
        }

        internal void RaiseOnPrevButtonClick()
        {
            if (onPrevButtonClick != null)
                onPrevButtonClick();
        }

        /// <summary>
        /// Start of a drag on the viewer cursor: video mode informs the sync wrapper, audio mode
        /// raises onPositionMouseDown for the current device.
        /// </summary>
        void oscillogramViewer_MouseDown(double _startPos, double _currPos)
        {
            if (m_bVideo) {
                m_SyncWrapper.OnPosMouseDown();
            } else {
                if (onPositionMouseDown != null)
                    onPositionMouseDown(PlayerWrapperDevID);
            }
		}

        /// <summary>
        /// Release of the cursor sends the final position in ms; audio mode goes through
        /// OnSetCurrentPos, which raises onPositionMouseUp.
        /// </summary>
        void oscillogramViewer_MouseUp(double _startPos, double _currPos)
        {
            if (m_bVideo) {
                m_SyncWrapper.OnPosMouseUp((int)(1000 * oscillogramViewer.CursorPosInSeconds));
            } else {
                OnSetCurrentPos((int)(1000 * oscillogramViewer.CursorPosInSeconds));
            }
		}

        void OnSetCurrentPos(int _pos)
        {
            if (onPositionMouseUp != null)
                onPositionMouseUp(_pos, PlayerWrapperDevID);
        }

        /// <summary>
        /// Speed buttons do nothing in video mode; in audio mode _StretcherK steps by one and stops
        /// at MAX_STRETCHER_K or MIN_STRETCHER_K.
        /// </summary>
        private void ultraButtonSpeedUp_Click(object sender, EventArgs e)
        {
            if (m_bVideo)
                return;

            if (_StretcherK < (int)Constants.MAX_STRETCHER_K) {
                _StretcherK++;
                UpdateStretcherControls(_StretcherK, false, PlayerWrapperDevID);
            }
        }

        private void ultraButtonSpeedDown_Click(object sender, EventArgs e)
        {
            if (m_bVideo)
                 return;

           if (_StretcherK > (int)Constants.MIN_STRETCHER_K)
            {
                _StretcherK--;
                UpdateStretcherControls(_StretcherK, false, PlayerWrapperDevID);
            }
        }

        /// <summary>
        /// Maps the speed step k to a factor shown on the label: -7 gives 0.3 and 0 gives 1.0,
        /// while positive steps grow unevenly, so 2 gives 1.3 and 6 gives 3.0. A k outside -7..6
        /// leaves s at 0, shown as 0.0. onStretcherChanged is raised only when
        /// blockEventSending2COM is false.
        /// </summary>
        private void UpdateStretcherControls(int k, bool blockEventSending2COM, int waveoutdevid)
        {
            // Button callers pass PlayerWrapperDevID itself, so this test passes for them and
            // filters only values queued by InvokeChangeStretcherK.
            if (PlayerWrapperDevID == waveoutdevid) {
                try {
                    // _StretcherK is stored before the label is formatted, so it keeps the new
                    // value even if a later step throws.
                    _StretcherK = k;

                    double s = 0;
                    switch (_StretcherK) {
                        case -7:
                            s = 0.3;
                            break;
                        case -6:
                            s = 0.4;
                            break;
                        case -5:
                            s = 0.5;
                            break;
                        case -4:
                            s = 0.6;
                            break;
                        case -3:
                            s = 0.7;
                            break;
                        case -2:
                            s = 0.8;
                            break;
                        case -1:
                            s = 0.9;
                            break;
                        case 0:
                            s = 1;
                            break;
                        case 1:
                            s = 1.1;
                            break;
                        case 2:
                            s = 1.3;
                            break;
                        case 3:
                            s = 1.5;
                            break;
                        case 4:
                            s = 2;
                            break;
                        case 5:
                            s = 2.5;
                            break;
                        case 6:
                            s = 3;
                            break;
                    }
                    // One decimal place with the current culture's separator, so 2.5 shows as 2.5
                    // or 2,5 depending on locale.
                    string caption = s.ToString("0.0");

                    ultraLabelStretcherK.Text = caption;
                
                    if (onStretcherChanged != null && !blockEventSending2COM) {
                        onStretcherChanged(_StretcherK, PlayerWrapperDevID);
                    }
                } catch (Exception e) {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

 
        /// <summary>
        /// такт для делегата смены громкости и баланса каналов
        /// </summary>
        /// <param name="volume"></param>
        /// <param name="balance"></param>
        private void ChangeVolumeBalance(int volume, int balance, int waveoutdevid)
        {
            // The balance argument is not used; only the volume reaches the track bar.
            if (PlayerWrapperDevID == waveoutdevid) {
                try {
                    // While _BlockVolumeChange is set, incoming volume values are dropped. A value
                    // outside the track bar range makes TrackBar.Value throw
                    // ArgumentOutOfRangeException, which is caught and logged.
                    if (!_BlockVolumeChange) {
                        Log.Instance.Debug("UCPlayer.ChangeVolumeBalance volume={0}", volume);
                        trackBarVolume.Value = volume;
                    }
                } catch (Exception e) {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

        public delegate void delegateInvokeChangeVolumeBalance(int volume, int balance, int waveoutdevid);
        /// <summary>
        /// Safe to call from a non-UI thread: BeginInvoke queues ChangeVolumeBalance on the UI
        /// thread and returns at once. It needs the control's window handle to exist, otherwise
        /// BeginInvoke throws.
        /// </summary>
        public void InvokeChangeVolumeBalance(int volume, int balance, int waveoutdevid)
        {
            delegateInvokeChangeVolumeBalance delegateVar =
                new delegateInvokeChangeVolumeBalance(ChangeVolumeBalance);
            object[] arr = {
				volume,
				balance,
                waveoutdevid};

            BeginInvoke(delegateVar, arr);
        }

        /// <summary>
        /// The flag is inverted before SwitchBgImages, so play=true passes false; only the logged
        /// word distinguishes Play from Pause.
        /// </summary>
        internal void SetPlayButtonCaption(bool play)
        {
            if (play)
                Log.Instance.Debug("UCPlayer.SetPlayButtonCaption: Play");
            else
                Log.Instance.Debug("UCPlayer.SetPlayButtonCaption: Pause");

            ultraButtonPlay.SwitchBgImages(!play);
        }

        internal void SetFileName(string filename)
        {
        }

        public delegate void delegateSetRingButtonImage(bool ringEnabled, int waveoutdevid);
        /// <summary>
        /// Queues MakeSetRingButtonImage on the UI thread; the device id filter is applied there,
        /// not here.
        /// </summary>
        internal void InvokeSetRingButtonImage(bool ringEnabled, int waveoutdevid)
        {
            delegateSetRingButtonImage delegateVar =
                new delegateSetRingButtonImage(MakeSetRingButtonImage);
            object[] arr = { 
                ringEnabled,
                waveoutdevid
			};

            BeginInvoke(delegateVar, arr);
        }


        /// <summary>
        /// Updates the ring button image and _RingEnabled together, so the stored state and the
        /// image stay in step for the matching device.
        /// </summary>
        private void MakeSetRingButtonImage(bool ringEnabled, int waveoutdevid)
        {
            if (PlayerWrapperDevID == waveoutdevid) {
                try {
                    if (ringEnabled)
                        Log.Instance.Debug("UCPlayer.MakeSetRingButtonImage: Ring Enabled");
                    else
                        Log.Instance.Debug("UCPlayer.MakeSetRingButtonImage: Ring Disabled");

                    ultraButtonRing.SwitchBgImages(ringEnabled);
                    _RingEnabled = ringEnabled;
                } catch (Exception e) {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

        public delegate void delegateMakeApplyNewStateFromComponent(PlayerFormState playerFormState, int pos, int waveoutdevid);
        /// <summary>
        /// The view update is queued, but stateChanged is raised at once on the calling thread
        /// without waiting for it and regardless of whether waveoutdevid matches this player.
        /// </summary>
        internal void InvokeApplyNewStateFromComponent(PlayerFormState playerFormState, int pos, int waveoutdevid)
        {
            object[] arr = { 
                playerFormState,
                pos,
                waveoutdevid
			};
            delegateMakeApplyNewStateFromComponent delegateVar =
                new delegateMakeApplyNewStateFromComponent(MakeApplyNewStateFromComponent);

            BeginInvoke(delegateVar, arr);
            if (stateChanged != null)
                stateChanged(this, new PlayerGUI.StateChangedEventArgs(playerFormState));
        }

        private void MakeApplyNewStateFromComponent(PlayerFormState playerFormState, int pos, int waveoutdevid)
        {
            if (waveoutdevid == PlayerWrapperDevID) {
                try {
                    // Each state applies its view with pos in ms; any other PlayerFormState value
                    // leaves the view unchanged.
                    switch (playerFormState) {
                        case PlayerFormState.FileNotLoaded:
                            ApplyView_FileNotLoaded();
                            break;
                        case PlayerFormState.FileOpenedPaused:
                            ApplyView_FileOpenedPaused(pos);
                            break;
                        case PlayerFormState.FileOpenedPlayed:
                            ApplyView_FileOpenedPlayed(pos);
                            break;
                        case PlayerFormState.FileOpenedStopped:
                            ApplyView_FileOpenedStopped(pos);
                            break;
                    }
                } catch (Exception e) {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

        /// <summary>
        /// Video mode returns at once; in audio mode the cursor goes to 0 and the button is set to
        /// its play state.
        /// </summary>
        private void ApplyView_FileNotLoaded()
        {
            if(m_bVideo)
                return;

            Log.Instance.Debug("UCPlayer.ApplyView_FileNotLoaded position={0}", 0);

            oscillogramViewer.CursorPosInSeconds = 0;

            Log.Instance.Debug("UCPlayer.ApplyView_FileNotLoaded max={0}", 0);

            SetFileName("");
            SetPlayButtonCaption(true);
        }

        /// <summary>
        /// Audio mode converts pos from ms to seconds, for example 1500 becomes 1.5 s; video mode
        /// hands pos to the sync wrapper unchanged.
        /// </summary>
        private void ApplyView_FileOpenedPaused(int pos)
        {
            if(m_bVideo) {
                m_SyncWrapper.sPlayer_OnApplyPause(pos);
            } else {
                oscillogramViewer.CursorPosInSeconds = pos / 1000.0;
                SetPlayButtonCaption(true);
            }
        }

        private void OnSetApplyPause()
        {
            SetPlayButtonCaption(true);
        }

        private void ApplyView_FileOpenedPlayed(int pos)
        {
            if(m_bVideo) {
                m_SyncWrapper.sPlayer_OnApplyPlay();
            } else {
                oscillogramViewer.CursorPosInSeconds = pos / 1000.0;
                SetPlayButtonCaption(false);
            }
        }

        private void OnSetApplyPlay()
        {
            SetPlayButtonCaption(false);
        }

        private void ApplyView_FileOpenedStopped(int pos)
        {
            if(m_bVideo) {
                m_SyncWrapper.sPlayer_OnApplyStop();
            } else {
                oscillogramViewer.CursorPosInSeconds = pos / 1000.0;
                SetPlayButtonCaption(true);
            }
        }

        private void OnSetApplyStop()
        {
            SetPlayButtonCaption(true);
        }

        /// <summary>
        /// Reaching the end of a file is treated as a request for the next file, with fromButton
        /// false.
        /// </summary>
        private void OnSetApplyEnd()
        {
            RaiseOnNextButtonClick(false);  
        }

        /// <summary>
        /// Resets the view like ApplyView_FileNotLoaded, but also disables the controls, which
        /// blocks stop, previous and next until they are enabled again.
        /// </summary>
        private void OnSetApplyFileClose()
        {
            oscillogramViewer.CursorPosInSeconds = 0;

            Log.Instance.Debug("UCPlayer.ApplyView_FileNotLoaded max={0}", 0);

            SetFileName("");
            SetPlayButtonCaption(true);
            EnableControls(false);
        }


        /// <summary>
        /// Passes this player's own device id, so the queued MakeSetRingButtonImage always passes
        /// its filter.
        /// </summary>
        private void OnSetApplyRing(bool enabled)
        {
            InvokeSetRingButtonImage(enabled, PlayerWrapperDevID);
        }

        /// <summary>
        /// Queued with BeginInvoke so the error box is shown on the UI thread even when this is
        /// called from another thread.
        /// </summary>
        private void OnVideoOpenFileError()
        {
            this.BeginInvoke( (Action)delegate()
            {
                MessageBox.Show(this, ResStringLoader.LoadString("ErrorVideoFileFormatOrCorrupted"));
            });
        }

        public delegate void delegateSetFileSize(int sizeMs, int waveoutdevid);

        /// <summary>
        /// If the control is already disposed, BeginInvoke throws ObjectDisposedException, which is
        /// swallowed here so a late file-size callback is dropped.
        /// </summary>
        internal void InvokeSetFileSize(int sizeMs, int waveoutdevid)
        {
            try {
                delegateSetFileSize delegateVar = new delegateSetFileSize(MakeSetFileSize);
                object[] arr = { 
                    sizeMs,
                    waveoutdevid
			    };
                BeginInvoke(delegateVar, arr);
            } catch(ObjectDisposedException ) {
            }
        }


        /// <summary>
        /// In video mode a valid selected wrapper is required, and its StartTimeShift in seconds is
        /// sent in ms, so 3 becomes 3000.
        /// </summary>
        private void MakeSetFileSize(int sizeMs, int waveoutdevid)
        {
            if (PlayerWrapperDevID == waveoutdevid) {
                if(m_bVideo) {
                    if (!CheckAudioDeviceAvailabled())
                        return;
                    int _startpos = (((PlayerWrapper)PlayerWrapperList[PlayerWrapperSelected])._PlayerSettingsObject.StartTimeShift) * 1000;  
                    m_SyncWrapper.sPlayer_OnSetFileSize(sizeMs, _startpos);
                } else {
                    SetFileSize(sizeMs);
                }
            }
        }

        public delegate void delegateEnableControls(bool enable, int waveoutdevid);
        internal void InvokeEnableControls(bool enable, int waveoutdevid)
        {
            delegateEnableControls delegateVar =
                new delegateEnableControls(EnableControls);
            object[] arr = { 
                enable,
                waveoutdevid
			};
            BeginInvoke(delegateVar, arr);
        }

        private void OnSetSummFileSize(int sizeMs)
        {
            SetFileSize(sizeMs);
        }

        private void OnSetChangePos(int pos)
        {
            OnSetCurrentPos(pos);
        }

        /// <summary>
        /// A pos of -1 means keep the current position and only start playback.
        /// </summary>
        private void OnSetPlay(int pos)
        {
            if (pos != -1)
                OnSetCurrentPos(pos);
            OnPlay();
        }

        private void OnSetStop()
        {
            OnStop();
        }

        private void OnSetEnableCtrls(bool enable)
        {
            EnableControls(enable);
        }

        private void OnSetPrevFile()
        {
            RaiseOnPrevButtonClick();
        }

        private void OnSetNextFile()
        {
            RaiseOnNextButtonClick(true);
        }

        /// <summary>
        /// Rejects negative sizes with a trace line. LargeChange is a tenth of the size,
        /// SmallChange a fifth of that, and each has a floor of 1. For 95000 ms this gives 9500,
        /// 1900 and 9500; for 7 ms LargeChange is 0 and becomes 1, and SmallChange is 1/5 = 0 and
        /// also becomes 1.
        /// </summary>
        private void SetFileSize(int sizeMs)
        {
            try {
                Log.Instance.Debug("UCPlayer.MakeSetFileSize New filesize: {0}", sizeMs);
               
                if (sizeMs < 0) {
                    Trace.WriteLine("UCPlayer::MakeSetFileSize size<0 " + sizeMs);
                    return;
                }

                Log.Instance.Debug("UCPlayer.MakeSetFileSize max={0}", sizeMs);

                int LargeChange = sizeMs / 10;

                if (LargeChange == 0)
                    LargeChange = 1;

                int SmallChange = LargeChange / 5;

                if (SmallChange == 0)
                    SmallChange = 1;

                int TickFrequency = LargeChange;

                if (TickFrequency == 0)
                    TickFrequency = 1;

                Log.Instance.Debug("UCPlayer.MakeSetFileSize LargeChange={0}, SmallChange={1}, TickFrequency={2}",
                    LargeChange,
                    SmallChange,
                    TickFrequency);
            } catch (Exception e) {
                Log.Instance.Exception(e).Error("Exception occured");
            }
        }

        /// <summary>
        /// Обработчик события при изменении позиции
        /// </summary>
        /// <param name="posMs">Новая позиция в мс</param>
        /// <param name="waveoutdevid">Id устройства</param>
        public delegate void delegatePositionChange(int posMs, int waveoutdevid);
        /// <summary>
        /// Queues MakePositionChange on the UI thread; for the matching device, video mode forwards
        /// the position and audio mode moves the cursor and label.
        /// </summary>
        internal void InvokePositionChange(int posMs, int waveoutdevid)
        {
            delegatePositionChange delegateVar = new delegatePositionChange(MakePositionChange);
            object[] arr = {
				posMs, waveoutdevid
			};

            BeginInvoke(delegateVar, arr);
        }
 
        public delegate void delegateSetLabelPosition(int posMs);

        /// <summary>
        /// Raises positionChanged first, then shows the position as HH:MM:SS. For example 3725400
        /// ms gives 01:02:05. TimeSpan.Hours excludes whole days, so 25 hours shows as 01.
        /// </summary>
        private void SetLabelPosition(int posMs)
        {
            try {
                if (positionChanged != null)
                    positionChanged(this, new PositionChangedEventArgs(posMs));
                
                Trace.WriteLine(string.Format("UCPlayer.SetPosLabel: position={0}", posMs));
      
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, posMs);

                // Capacity 8 matches the length of the usual HH:MM:SS text.
                StringBuilder sb = new StringBuilder(8);
                sb.Append(ts.Hours.ToString("00"));
                sb.Append(":");
                sb.Append(ts.Minutes.ToString("00"));
                sb.Append(":");
                sb.Append(ts.Seconds.ToString("00"));

                Trace.WriteLine(string.Format("UCPlayer.SetPosLabel: Text={0}", sb.ToString()));

                ultraLabelPosition.Text = sb.ToString();
            } catch (Exception e) {
                Log.Instance.Exception(e).Error("UCPlayer.SetLabelPosition: throw exception");
            }
        }

        /// <summary>
        /// Limits label updates to changes of the 100 ms bucket: 1234 and 1299 both give 12, so the
        /// second call queues nothing, while 1300 gives 13 and queues an update. positionChanged is
        /// raised only through these queued updates.
        /// </summary>
        private void SetPosLabel(int posMs)
        {
            int _new_val = posMs / 100;
            if (m_LastValueOfSetPosLabel != _new_val) {
                delegateSetLabelPosition delegateVar = new delegateSetLabelPosition(SetLabelPosition);
                object[] arr = {
                    posMs,
                };

                BeginInvoke(delegateVar, arr);
                m_LastValueOfSetPosLabel = _new_val;
            }
        }

        /// <summary>
        /// For the matching device, video mode hands the position to the sync wrapper and audio
        /// mode moves the cursor and label together.
        /// </summary>
        private void MakePositionChange(int posMs, int waveoutdevid)
        {
            if (PlayerWrapperDevID == waveoutdevid) {
                if (m_bVideo) {
                    m_SyncWrapper.sPlayer_OnChangePos(posMs);
                } else {
                    ChangePosition(posMs);
                }
            }
        }

        /// <summary>
        /// The cursor moves to pos/1000 seconds and the label goes through SetPosLabel's 100 ms
        /// throttle, so the cursor can change while the label text stays the same.
        /// </summary>
        private void ChangePosition(int pos)
        {
            try {
                oscillogramViewer.CursorPosInSeconds = pos / 1000.0;
                SetPosLabel(pos);
            } catch (Exception e) {
                Log.Instance.Exception(e).Error("Exception occured");
            }
        }

        private void OnSetApplyChangePos(int pos)
        {
            ChangePosition(pos);
        }

        public delegate void delegateLevelChange(int left, int right, int waveoutdevid);

        /// <summary>
        /// Queues the left and right levels for MakeInvokeLevelChange on the UI thread.
        /// </summary>
        internal void InvokeLevelChange(int left, int right, int waveoutdevid) {
            delegateLevelChange delegateVar =
                new delegateLevelChange(MakeInvokeLevelChange);
            object[] arr = { 
				left, 
				right,
    			waveoutdevid
			};

            BeginInvoke(delegateVar, arr);
        }

        /// <summary>
        /// Writes both levels straight to the progress bars; any exception from their setters is
        /// caught and logged.
        /// </summary>
        private void MakeInvokeLevelChange(int left, int right, int waveoutdevid) {
            if (PlayerWrapperDevID == waveoutdevid) {
                try {
                    Trace.WriteLine(string.Format("UCPlayer.MakeInvokeLevelChange: left={0}(max={1}), right={2}(max={3})",
                        left,
                        ultraProgressBarLeft.Maximum,
                        right,
                        ultraProgressBarRight.Maximum));

                    ultraProgressBarLeft.Value = left;
                    ultraProgressBarRight.Value = right;
                } catch (Exception e) {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

        public delegate void delegateObjectEnabled(int objIndex, int cmd, int waveoutdevid);
        internal void InvokeObjectEnabled(int objIndex, int cmd, int waveoutdevid)
        {
            delegateObjectEnabled delegateVar =
                new delegateObjectEnabled(MakeObjectEnabled);
            object[] arr = { 
                objIndex, 
                cmd,
                waveoutdevid
			};

            BeginInvoke(delegateVar, arr);
        }

        /// <summary>
        /// Any nonzero cmd means enabled. _BlockEventsOnCheckChanged is set for the duration of the
        /// image update, and objIndex is cast directly to CLIWrapper.ObjectOrder.
        /// </summary>
        private void MakeObjectEnabled(int objIndex, int cmd, int waveoutdevid)
        {	
            if (PlayerWrapperDevID == waveoutdevid)
            {
                try {
                    bool state = false;
                    if (cmd != 0)
                        state = true;

                    _BlockEventsOnCheckChanged = true;
                    MakeSetObjectButtonImage((CLIWrapper.ObjectOrder)objIndex, state, waveoutdevid);
                    _BlockEventsOnCheckChanged = false;
                } catch (Exception e) {
                    Log.Instance.Exception(e).Error("Exception occured");
                }
            }
        }

        public delegate void delegateChangeStretcherK(int stretcherK, bool blockEventSending2COM, int waveoutdevid);

        /// <summary>
        /// Passes true for blockEventSending2COM, so a speed value coming from a component updates
        /// the label without raising onStretcherChanged.
        /// </summary>
        internal void InvokeChangeStretcherK(int k, int waveoutdevid)
        {
            delegateChangeStretcherK delegateVar =
                new delegateChangeStretcherK(UpdateStretcherControls);
            object[] arr = { 
                k,
                true,
                waveoutdevid
			};

            BeginInvoke(delegateVar, arr);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Reports the user's new track bar volume for the current device.
        /// </summary>
        private void trackBarVolume_Scroll_1(object sender, EventArgs e)
        {
            if (onVolumeScroll != null)
                onVolumeScroll(trackBarVolume.Value, PlayerWrapperDevID);
        }

        /// <summary>
        /// Applies only to the matching device. Video mode translates enable into the sync
        /// wrapper's file-loaded or file-closed notification, while audio mode toggles the controls
        /// directly.
        /// </summary>
        public void EnableControls(bool enable, int waveoutdevid)
        {
            if (PlayerWrapperDevID == waveoutdevid) {
                if (m_bVideo) {
                    if (enable) {
                        m_SyncWrapper.sPlayer_OnFileLoaded();
                    } else {
                        m_SyncWrapper.sPlayer_OnApplyFileClose();
                    }
                } else {
                    EnableControls(enable);
                }
            }
        }

        /// <summary>
        /// _IsControlsEnabled gates the play, stop, previous and next buttons, and the viewer is
        /// enabled or disabled along with it.
        /// </summary>
        private void EnableControls(bool enable)
        {
            _IsControlsEnabled = enable;
            oscillogramViewer.Enabled = enable;
        }

        /// <summary>
        /// When true, play still works while the controls are disabled.
        /// </summary>
        public void SetReducedMode(bool reducedMode)
        {
            _IsReducedMode = reducedMode;
        }

        /// <summary>
        /// Stores only the flag.
        /// </summary>
        public void SetShowPlayerVideoSetting(bool _showVideoSettings)
        {
            _IsShowVideoSettings = _showVideoSettings;
        }
 
    }

}

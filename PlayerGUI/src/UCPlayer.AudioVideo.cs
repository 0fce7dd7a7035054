/*
 * Builds the oscillogram view from groups of recorded files and opens audio, video or both for
 * playback, optionally copying the files to a local temp folder on a worker thread first.
 * ShowOscillogram turns each file into a phonogram descriptor backed by a PCM data provider,
 * gathers them per group into collections with alternating backgrounds, and hands them to
 * oscillogramViewer, with LoadedPhonograms and phonoGroupList holding what is shown. The
 * PlayAudioVideoFile overloads each close current playback and reset m_bVideo; without download
 * they try video through m_SyncWrapper, which sets m_bVideo, and then open audio with !m_bVideo as
 * its play flag. With DownloadFilesBeforePlay set, DownloadAndPlayThread copies each file via
 * DownloadFile, reports progress through events and queues the open back on the UI thread with
 * BeginInvoke. The remaining members forward video, stream and label settings to m_SyncWrapper,
 * m_ThreadVideoWrapper or oscillogramViewer.
 */
namespace PlayerGUI
{
    using System;
    using System.Data;
    using System.Text;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinGrid;

    using System.IO;
    using PcmDataProviders;
    using OscillogramBuilder.OscilloBox;
    using CLIWrapper;
    using VideoPlayerGUI;
    using UVStream;
    using OscillogramBuilder;
    using ErrorsHandling;
    using RALMEFEN.Utils;

    /// <summary>
    /// Summary description for UCPlayer.
    /// </summary>
    public partial class UCPlayer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns each loaded file as name&lt;offsetMs&gt;| joined together, e.g. a.wav at 0 and
        /// b.wav at 1500 give "a.wav&lt;0&gt;|b.wav&lt;1500&gt;|". A file whose provider fails is
        /// skipped after a message box and is left out of both the string and the viewer.
        /// </summary>
        public string ShowOscillogram(FilegroupDescriptor[] _fileGroups)
        {
            // The old signals are unloaded and pending window messages processed, and
            // unadvice_phonoGroupList runs while phonoGroupList still refers to the previous
            // groups, since the list is replaced right after.
            oscillogramViewer.UnloadSignals();
            Application.DoEvents();
            unadvice_phonoGroupList();
			phonoGroupList = null;
			phonoGroupList = new List<PhonogramDescriptorCollection>(_fileGroups.Length);
            StringBuilder phonofiles = new StringBuilder();
            // Starts at MaxValue so the first opened file's StartTime always replaces it; it stays
            // MaxValue if no file opens.
            m_offsetTime = DateTime.MaxValue;
            oscillogramViewer.LevelHeightInPx = 5;

            // base_color flips once per group to alternate backgrounds; isFirst stays true until
            // the first file that opens successfully and is passed to GetOscillogramColors for
            // that file.
            bool base_color = true;
            bool isFirst = true;

            LoadedPhonograms.Clear();
			for (int gi = 0; gi < _fileGroups.Length; gi++)
			{
				FilegroupDescriptor fileGroup = _fileGroups[gi];
				List<PhonogramDescriptor> descriptors = new List<PhonogramDescriptor>(fileGroup.Files.Length);
				List<PhonogramDescriptor> eventsDescriptors = new List<PhonogramDescriptor>();

				for (int fi = 0; fi < fileGroup.Files.Length; fi++)
				{
					FileDescriptor file = fileGroup.Files[fi];
					PhonoDescriptor phonoDesc = new PhonoDescriptor();
					phonoDesc.FileName = file.FileName;
					// Milliseconds to seconds, e.g. 2500 ms gives 2.5.
					phonoDesc.StartOffsetInSec = file.StartOffsetInMs / 1000.0;
					IPcmDataProvider pcmDataProvider;
					try
					{
						pcmDataProvider = new WaveFileLibDataProvider(file.FileName);
						// A provider that constructs but reports a failed init is turned into an
						// exception so both failures take the same catch path.
						if (!pcmDataProvider.InitSuccessfully)
							throw new ApplicationException(pcmDataProvider.ErrorDescription);
					}
					catch (Exception ex)
					{
						string message = string.Empty;
						// The message is picked in order: no access, then missing file, then
						// unknown error; it is logged with the exception, shown to the user, and
						// the file is skipped.
						if (CheckIfFileWithoutAccess(file.FileName))
							message = string.Format(Localization.FileAccessErrorFormat, file.FileName);
						else if (!File.Exists(file.FileName))
							message = string.Format("{0}", string.Format(Localization.FileNotFoundFormat, file.FileName));
						else
							message = string.Format("{0}", string.Format(Localization.UnknownFileErrorFormat, file.FileName));

						Log.Instance.Exception(ex).Error(message);

						MessageBox.Show(message, Localization.CannotStartPlayback, MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}
					phonoDesc.Phonogram = new PhonogramDescriptor(pcmDataProvider, phonoDesc.StartOffsetInSec, GetOscillogramColors(pcmDataProvider.Channels, isFirst), file.Labels);
					// Keeps the earliest start time among files that opened.
					if (file.StartTime < m_offsetTime)
						m_offsetTime = file.StartTime;
					if (AbsoluteTime)
						phonoDesc.Phonogram.StartTime = file.StartTime;


					// A file carrying DesktopLoggerLabels gets an extra labels-only track: a
					// FakeWavProvider with the audio file's sample rate carries the labels in
					// fixed colors, and its source name includes the file index so each is
					// distinct within a group.
					if (file.DesktopLoggerLabels != null)
					{
						PhonoDescriptor DesktopLoggerDescriptor = new PhonoDescriptor();
						DesktopLoggerDescriptor.FileName = file.FileName;
						DesktopLoggerDescriptor.StartOffsetInSec = file.StartOffsetInMs / 1000.0;

						IPcmDataProvider fakeProvider = new FakeWavProvider(pcmDataProvider.SampleRate, 0, 0, 0)
						{
							SourceName = string.Format("DesktopLoggerEvents{0}", fi)
						};
						DesktopLoggerDescriptor.Phonogram = new PhonogramDescriptor(fakeProvider, 
							DesktopLoggerDescriptor.StartOffsetInSec, 
							new Color[] { Color.Green, Color.BlueViolet },
							file.DesktopLoggerLabels);

						if (AbsoluteTime)
							DesktopLoggerDescriptor.Phonogram.StartTime = file.StartTime;

						// The event track goes into LoadedPhonograms before its audio track and
						// into a separate per-group collection.
						LoadedPhonograms.Add(DesktopLoggerDescriptor.Phonogram);
						eventsDescriptors.Add(DesktopLoggerDescriptor.Phonogram);
					}

					// Reached only after a successful open, so only loaded files reach the
					// returned string and the descriptor lists.
					isFirst = false;
					phonofiles.Append(string.Format("{0}<{1}>|", file.FileName, file.StartOffsetInMs));
					LoadedPhonograms.Add(phonoDesc.Phonogram);
					descriptors.Add(phonoDesc.Phonogram);
				} //for each file in FileGroup


				// The background is taken once per group and flips even when the group adds no
				// collection, e.g. three groups get White, ControlLight, White.
				Color backgroundColor = base_color ? Color.White : SystemColors.ControlLight;
				base_color = !base_color;

				// A group's events collection is added to phonoGroupList before its audio
				// collection, and both use the same background.
				if (eventsDescriptors.Count > 0)
				{
					PhonogramDescriptorCollection newEventsDescriptorCollection = new PhonogramDescriptorCollection(eventsDescriptors.ToArray(), backgroundColor, 
						"События", 1, false);

					phonoGroupList.Add(newEventsDescriptorCollection);
				}

				if (descriptors.Count > 0)
				{
					// A blank or whitespace AgentName becomes a null title for the group.
					PhonogramDescriptorCollection newDescriptorCollection = new PhonogramDescriptorCollection(descriptors.ToArray(), backgroundColor, 
						(!string.IsNullOrWhiteSpace(fileGroup.AgentName)) ? fileGroup.AgentName : null, 1, true);

					phonoGroupList.Add(newDescriptorCollection);
				}

			} //for each group of files;

            // Handlers are attached to the new groups even when the list is empty.
            advice_phonoGroupList();

            // With at least one collection the cursor is reset to 0; with none, the loaded list is
            // cleared and the viewer left empty.
            if (phonoGroupList.Count > 0)
            {
                oscillogramViewer.LoadSignals(phonoGroupList.ToArray());
				oscillogramViewer.CursorPosInSeconds = 0;
			}
            else
            {
                LoadedPhonograms.Clear();
                oscillogramViewer.UnloadSignals();
            }

            return phonofiles.ToString();
        }


        #region channelPhonogramChangedHandling

        /// <summary>
        /// Forwards subscriptions to the onChecked delegate that phono_CheckedChanged raises.
        /// </summary>
        public event OnChecked EventOnTrackChecked
        {
            add { onChecked += value; }
            remove { onChecked -= value; }
        }
        /// <summary>
        /// Relays a track's check change to EventOnTrackChecked subscribers; sender and arguments
        /// are dropped because the delegate takes none.
        /// </summary>
        private void phono_CheckedChanged(object sender, EventArgs e)
        {
            if (onChecked != null)
            {
                onChecked.Invoke();
            }
        }

        #endregion

 

        /// <summary>
        /// Метод воспорищизведениия видеофайла из плейлиста по времени. 
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="CallLID"></param>
        /// <param name="ChannelID"></param>
        /// <param name="soundStTime"></param>
        /// <param name="playlist"></param>
        /// <returns></returns>
        public bool PlayAudioVideoFile(PlayerDataLoader _data, long CallLID, int ChannelID, DateTime soundStTime, SL2PlayList playlist)
        {
            // The audio name comes from the first file only and decides whether audio is tried at
            // all.
            string audioname = string.Empty;
            if ((_data != null) && (_data.Files != null) && (_data.Files.Length > 0))
                audioname = _data.Files[0].FileName;            

			// Logs the CallLID when no audio name is available; playlist is dereferenced here, so
			// it must not be null.
			Log.Instance.Debug("UCPlayer.PlayAudioVideoFile: Start. Audio File Name {0} Video file name {1}",
				(!string.IsNullOrWhiteSpace(audioname)) ? audioname : "CallLID=" + CallLID.ToString(),
                playlist.ToString());

            // Remote monitoring is stopped and both synchronized video and current audio are
            // closed before anything new opens; m_bVideo is reset so it reflects only this call's
            // video.
            HideRemoteScr();
            m_SyncWrapper.CloseFile();
            CloseFile();

            m_bVideo = false;

            if (!GetVideoEnabled())
            {
                playlist = new SL2PlayList();
            }
            
            bool bVideo = false;
            if (GetVideoEnabled())
            {
                // PlayVideoInternal sets m_bVideo on success; a failure is only logged and audio
                // is still tried.
                bVideo =  PlayVideoInternal(playlist);
                if (!bVideo)
                {
					Log.Instance.Error("UCPlayer.PlayAudioVideoFile: Can't open video file {0}", playlist.ToString());
                }
            }

            bool bAudio = false;
            // The play flag is !m_bVideo, so audio is passed true when no video opened and false
            // when video did.
            if (!string.IsNullOrEmpty(audioname))
                bAudio = PlayFileInternal(_data, CallLID, ChannelID, soundStTime, !m_bVideo, true);
            
            // A failed or skipped audio open warns and returns false unless IsSlavicPlayer is set;
            // a successful video alone does not count. With IsSlavicPlayer set the method returns
            // true even if nothing opened.
            if (!bAudio && !IsSlavicPlayer)
            {
                Log.Instance.Debug("UCPlayer.PlayAudioVideoFile: Can't open audio file {0}", audioname);
                Warnings.ShowWarningAndInfo("PlayerCannotOpenFile", audioname);
                return false;
            }  
            return true;
        }

        /// <summary>
        /// Same flow as the PlayerDataLoader overload, but phonoData is wrapped in a one-file
        /// loader and audio is gated on soundFName instead of the loader's first file name.
        /// </summary>
        public bool PlayAudioVideoFile(Guid callID, long CallLID, int ChannelID, FileData phonoData, string soundFName, DateTime soundStTime, SL2PlayList playlist)
        {
			Log.Instance.Debug("UCPlayer.PlayAudioVideoFile: Start. Audio File Name {0} Video file name {1}",
				soundFName, playlist.ToString());

            HideRemoteScr();
            m_SyncWrapper.CloseFile();
            CloseFile();

            m_bVideo = false;

            PlayerDataLoader dataLoader = new PlayerDataLoader(new FileData[] { phonoData });
            
            if (!GetVideoEnabled())
            {
                playlist = new SL2PlayList();
            }
            
            bool bVideo = false;
            if (GetVideoEnabled())
            {
                bVideo = PlayVideoInternal(playlist);
                if (!bVideo)
                {
					Log.Instance.Error("UCPlayer.PlayAudioVideoFile: Can't open video file {0}", playlist.ToString());
                }
            }

            bool bAudio = false;
            if (!string.IsNullOrEmpty(soundFName))
                bAudio = PlayFileInternal(dataLoader, CallLID, ChannelID, soundStTime, !m_bVideo, true);

            if (!bAudio && !IsSlavicPlayer)
            {
				Log.Instance.Debug("UCPlayer.PlayAudioVideoFile: Can't open audio file {0}", soundFName);
				Warnings.ShowWarningAndInfo("PlayerCannotOpenFile", soundFName);
                return false;
            }  
            return true;
        }

        /// <summary>
        /// Variant taking one VideoFileInfo: video opens through PlayVideoFileInternal, which
        /// offsets it against soundStTime, and with DownloadFilesBeforePlay the whole open moves to
        /// a worker thread.
        /// </summary>
        public bool PlayAudioVideoFile(Guid callID, long CallLID, int ChannelID, FileData phonoData, string soundFName, DateTime soundStTime, VideoFileInfo videoFileInfo)
        {
			Log.Instance.Debug("UCPlayer.PlayAudioVideoFile: Start. Audio File Name {0} Video file name {1}",
				soundFName, videoFileInfo.VideoFilePathOrUrl);

            HideRemoteScr();
            m_SyncWrapper.CloseFile();
            CloseFile();

            m_bVideo = false;

            PlayerDataLoader dataLoader = new PlayerDataLoader(new FileData[] { phonoData });

            if (!GetVideoEnabled())
            {
                videoFileInfo = new VideoFileInfo();
            }

			// Any running download is stopped and the stop flag cleared before a new thread
			// starts; the method returns true at once, and the outcome is reported later through
			// the download events.
			if (DownloadFilesBeforePlay)
			{
				StopDownloadingFiles();
				m_stopDownloadFlag = false;
				m_downloadThread = new Thread(() =>
					{
						DownloadAndPlayThread(dataLoader, videoFileInfo, CallLID, ChannelID, soundStTime, !m_bVideo, true);
					});
				m_downloadThread.Start();

				return true;
			}

			bool bVideo = false;
			if (GetVideoEnabled())
			{
				bVideo = PlayVideoFileInternal(videoFileInfo, soundStTime);
				if (!bVideo)
				{
					Log.Instance.Error("UCPlayer.PlayAudioVideoFile: Can't open video file {0}", videoFileInfo.VideoFilePathOrUrl);
				}
			}

			bool bAudio = false;
			if (!string.IsNullOrEmpty(soundFName))
				bAudio = PlayFileInternal(dataLoader, CallLID, ChannelID, soundStTime, !m_bVideo, true);

			if (!bAudio && !IsSlavicPlayer)
			{
				Log.Instance.Debug("UCPlayer.PlayAudioVideoFile: Can't open audio file {0}", soundFName);
				Warnings.ShowWarningAndInfo("PlayerCannotOpenFile", soundFName);
				return false;
			} 
            return true;
        }


        /// <summary>
        /// Progress callback for the cached WMV: for 1 to 99 percent it builds a label at that
        /// fraction of the oscillogram's duration, e.g. 40 percent of a 300 s recording gives 120
        /// s, and swaps it in on the UI thread via BeginInvoke; 0, 100 or anything outside that
        /// range only removes it. The label is keyed by m_Guid so each update replaces the previous
        /// one.
        /// </summary>
        private void BufferedWmvFileOnOnProgressWmvCache(int percent)
        {
            try
            {
                if (oscillogramViewer != null && LoadedPhonograms.Count > 0)
                {
                    if (percent > 0 && percent < 100)
                    {
                        var textLabel = new TextLabel(m_Guid, percent + " % ", 0, oscillogramViewer.FullDuration * (percent / 100.0), ChannelsEnum.LeftChannel, Color.Lime,
                                                      new TextTags(LoadString("Download")), 1);
                        BeginInvoke(new Action(() =>
                            {
                                oscillogramViewer.DeleteLabel(m_Guid);
                                // LoadedPhonograms is checked again inside the queued action
                                // because signals may have been unloaded between queueing and
                                // running.
                                if (LoadedPhonograms.Count > 0)
                                    oscillogramViewer.AddLabelsToPhonogramm(new List<TextLabel>(1) {textLabel});
                            }));
                    }
                    else
                        BeginInvoke(new Action(() =>
                            {
                                oscillogramViewer.DeleteLabel(m_Guid);
                            }));
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
				Log.Instance.Debug("UCPlayer.BufferedWmvFileOnOnProgressWmvCache: ThreadAbortException");
                // ThreadAbortException is logged and rethrown; any other error is logged and
                // swallowed.
                throw;
            }
            catch (Exception exc)
            {
				Log.Instance.Exception(exc).Error("UCPlayer.BufferedWmvFileOnOnProgressWmvCache");
            }
        }

		/// <summary>
		/// Worker-thread body for download-before-play: sums sizes, copies every audio file and
		/// then the video into the temp folder, and queues the open on the UI thread.
		/// m_stopDownloadFlag is checked between files and, once set, ends the method before the
		/// final events and the open. Progress starts at 0 and ends at 100 followed by
		/// downloadProgressCompleted(null); failures pass the exception instead.
		/// </summary>
		private void DownloadAndPlayThread(PlayerDataLoader _data, VideoFileInfo _videoFileInfo, long _callLID, int _channelID, DateTime _startTime, bool _play, bool _shift)
		{       
			Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: Starting download thread...");
			
            string currentProcessingFile = null;
			try
			{
				if (downloadProgressChanged != null)
				{
					downloadProgressChanged(0);
				}

				// totalSize is summed only under the file access protocol, since it reads sizes
				// with FileInfo from the given paths; otherwise it stays 0.
				long totalSize = 0;
				//Calc size onloy for file access protocol
				if (IsFileAccessProtocol)
				{
					foreach (FileData fd in _data.Files)
					{
							FileInfo fiSize = new FileInfo(fd.FileName);
							totalSize += fiSize.Length;
					}
					
					if (!string.IsNullOrEmpty(_videoFileInfo.VideoFilePathOrUrl) && File.Exists(_videoFileInfo.VideoFilePathOrUrl))
					{
						FileInfo fiVideoSize = new FileInfo(_videoFileInfo.VideoFilePathOrUrl);
						totalSize += fiVideoSize.Length;
					}
				}

				string wavDir = CreateTempDownloadBeforeDir();

				// m_totalDownload accumulates across all files, so DownloadFile reports an overall
				// percentage rather than a per-file one.
				m_totalDownload = 0;

				foreach (FileData fd in _data.Files)
				{	
					currentProcessingFile = fd.FileName;
					if (m_stopDownloadFlag)
						break;

					// The FileData is updated in place, so the later PlayFileInternal call reads
					// the local copy.
					fd.FileName = DownloadFile(fd, totalSize, wavDir, string.Empty);
				}

				if (!string.IsNullOrEmpty(_videoFileInfo.VideoFilePathOrUrl) )
				{
					currentProcessingFile = _videoFileInfo.VideoFilePathOrUrl;
					// The video's FileData reuses the first audio file's CallID, start time, agent
					// and offset, so its local name shares the audio's base name with the video
					// extension; Files must hold at least one entry here.
					FileData audioDownloadFile = _data.Files[0];
					FileData videoFileInfo = new FileData(audioDownloadFile.CallID, audioDownloadFile.StartTime,
						_videoFileInfo.VideoFilePathOrUrl, audioDownloadFile.AgentName, audioDownloadFile.StartOffsetInMs,
						null, null, null);

					try
					{
						// Any failure other than a thread abort is logged and audio still plays;
						// the path keeps its original value and the UI-thread step then finds no
						// such file and logs it.
						_videoFileInfo.VideoFilePathOrUrl = DownloadFile(videoFileInfo, totalSize, wavDir, _videoFileInfo.VideoFileExt);
					}
					catch (ThreadAbortException exTAE)
					{
						throw exTAE;
					}
					catch (Exception ex)
					{
						Log.Instance.Exception(ex).Error("UCPlayer.DownloadFile: Can't download video file {0}", _videoFileInfo.VideoFilePathOrUrl);
					}
				}

				currentProcessingFile = null;

				if (m_stopDownloadFlag)
					return;

				if (downloadProgressChanged != null)
				{
					downloadProgressChanged(100);
				}

				if (downloadProgressCompleted != null)
				{
					downloadProgressCompleted(null);
				}

				
				//Open file asynchronously
				if (!string.IsNullOrEmpty(_videoFileInfo.VideoFilePathOrUrl))
				{
					// The open is queued to the UI thread; the video is opened first so m_bVideo
					// is set before audio is opened with !m_bVideo. Without a video path, audio is
					// opened with true.
					this.BeginInvoke(new Action(() =>
						{
							if (File.Exists(_videoFileInfo.VideoFilePathOrUrl))
							{
								PlayVideoFileInternal(_videoFileInfo, _startTime);
							}
							else
							{
								Log.Instance.Error("UCPlayer.DownloadFile: Can't download video file {0}", _videoFileInfo.VideoFilePathOrUrl);
							}
							
							
							PlayFileInternal(_data, _callLID, _channelID, _startTime, !m_bVideo, true);
						}));
				}
				else
				{
					this.BeginInvoke(new Action(() =>
						{
							PlayFileInternal(_data, _callLID, _channelID, _startTime, true, true);
						}));
				}
            }
            catch (ThreadAbortException)
            {
                //this one is normal
                if (downloadProgressCompleted != null)
                {
                    downloadProgressCompleted(null);
                }
            }
			catch (Exception ex)
			{
				Log.Instance.Exception(ex).Error("UCPlayer.DownloadAndPlayThread");

				// An IOException while a file is being copied gets a localized hint appended
				// before it is passed to downloadProgressCompleted.
				if (ex is IOException && currentProcessingFile != null)
				{
					ex = new Exception(ex.Message + " " + NetUIResources.ResStringLoader.LoadString("CantPlayRecordingFile"));
				}

				if (downloadProgressCompleted != null)
				{
					downloadProgressCompleted(ex);
				}
			}

			// Also reached after a general exception has been reported, but not after the early
			// return on a stop request.
			Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: Download thread completed OK.");
		}

		/// <summary>
		/// Copies one file into wavDir and returns the local path. The name comes from the file's
		/// start time and CallID with .wav, or videoFileExt when given; if that path already exists
		/// nothing is copied. Data goes to a .downloading name first and is renamed at the end, so
		/// a copy stopped by m_stopDownloadFlag stays under the temporary name.
		/// </summary>
		private string DownloadFile(FileData fileData, long totalSize, string wavDir, string videoFileExt)
		{
			string downloadFileName = Genname.FileNameGenerator.GetFileName(fileData.StartTime, fileData.CallID) + ".wav";
			if (!string.IsNullOrEmpty(videoFileExt))
			{
				downloadFileName = Path.ChangeExtension(downloadFileName, videoFileExt);
			}
			string downloadFilePath = Path.Combine(wavDir, downloadFileName);
			if (File.Exists(downloadFilePath))
			{
				Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: File: '{0}' is already exists.", downloadFilePath);
			}
			else
			{
				Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: Downloading file: '{0}'...", downloadFilePath);
				string downloadingFilePath = downloadFilePath + ".downloading";

				// 32 KB chunks; each adds to m_totalDownload and reports the overall percentage,
				// e.g. 3 MB done of 12 MB total gives 25.
				byte[] buffer = new byte[32768];

				//Download file here using File Access Protocol or NetFileAccess
				if (IsFileAccessProtocol)
				{
					using (FileStream sourceStream = File.OpenRead(fileData.FileName))
					{
						using (FileStream targetStream = File.Create(downloadingFilePath))
						{
							int lenght;
							while ((lenght = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
							{
								if (m_stopDownloadFlag)
									break;

								m_totalDownload += lenght;

								if (downloadProgressChanged != null)
								{
									downloadProgressChanged((int)((m_totalDownload * 100.0) / totalSize));
								}
								targetStream.Write(buffer, 0, lenght);
							}
						}
					}
				}
				else
				{
					// Other protocols use a FileManager for this FileData: video is fetched
					// directly, while audio first reads the JSON file list and takes the extension
					// of the first entry ending exactly in .sl2 or .wav (case-sensitive) for the
					// local name.
					using (NetworkFileLibWrapper.FileManager fm = CreateFileManager(fileData))
					{
						if (!string.IsNullOrEmpty(videoFileExt))
						{
							fm.DownloadVideo(downloadingFilePath);
						}
						else
						{
							//WAV OR SL2 File Download
							string json = fm.GetFileList();
							UCPlayer.Files files = Deserialize<UCPlayer.Files>(json);
							if (files != null && files.FileList != null)
							{
								foreach (string f in files.FileList)
								{
									string fileExtension = Path.GetExtension(f);
									if (fileExtension.Equals(".sl2") || fileExtension.Equals(".wav"))
									{
										downloadFileName = Path.ChangeExtension(downloadFileName, fileExtension);
										downloadFilePath = Path.ChangeExtension(downloadFilePath, fileExtension);
										break;
									}
								}
							}

							// Checked again because the extension may have changed to a file
							// already present.
							if (!File.Exists(downloadFilePath)) 
								fm.Download(downloadFileName, downloadingFilePath);
						}
					}
				}
				//Ckeck if file is downloaded completely and move it because there may be a bug in FileManager
				if (!m_stopDownloadFlag)
				{
					// The rename is skipped when the final name already exists.
					if (!File.Exists(downloadFilePath))
					{
						File.Move(downloadingFilePath, downloadFilePath);
					}
				}
			
				Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: File downloading completed OK.", downloadFilePath);
			}

			return downloadFilePath;
		}

		/// <summary>
		/// Returns DOWNLOAD_WAV_DIR under the user's temp path, creating it when absent; repeated
		/// calls return the same path.
		/// </summary>
		public static string CreateTempDownloadBeforeDir()
		{
			string wavDir = Path.Combine(Path.GetTempPath(), DOWNLOAD_WAV_DIR);
			if (!Directory.Exists(wavDir))
			{
				Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: Creating directory: '{0}'...", wavDir);
				Directory.CreateDirectory(wavDir);
				Log.Instance.Debug("UCPlayer.DownloadAndPlayThread: Directory created OK.");
			}

			return wavDir;
		}

		/// <summary>
		/// Parses JSON with DataContractJsonSerializer from the string's UTF-16 bytes; the
		/// Activator instance only supplies the runtime type, so T needs a public parameterless
		/// constructor.
		/// </summary>
		private static T Deserialize<T>(string json)
        {
            T obj = Activator.CreateInstance<T>();

            using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer djs = new System.Runtime.Serialization.Json.DataContractJsonSerializer(obj.GetType());
                return (T)djs.ReadObject(ms);
            }
        }

        /// <summary>
        /// An OpenFile result of -1 means failure; a result of 1 passes false to
        /// EnableChangePosition, any other result true. On success m_bVideo is set and the
        /// stretcher is reset to Constants.INIT_STRETCHER_K.
        /// </summary>
        internal bool PlayVideoInternal(SL2PlayList _playlist, bool only_video = false)
        {
            int ret = -1;
            bool bStarting = false;
            ret = m_SyncWrapper.OpenFile(_playlist, only_video);
            if (ret == -1)
            {
                return false;
            }

            if (ret == 1)
            {
                bStarting = true;
            }

            m_bVideo = true;
            UpdateStretcherControls((int)Constants.INIT_STRETCHER_K, false, PlayerWrapperDevID);
            m_SyncWrapper.EnableChangePosition(!bStarting);
            return true;
        }

        internal bool PlayVideoFileInternal(VideoFileInfo vfi, DateTime _stTime)
        {
            int ret = -1;
            bool bStarting = false;
			// Offset is video start minus audio start, e.g. video at 10:00:05 and audio at
			// 10:00:00 give 5000 ms, truncated to whole milliseconds; OnlyVideo files open without
			// it.
			TimeSpan offset = vfi.StTime.Subtract(_stTime);
			if (vfi.OnlyVideo)
            {
                ret = m_SyncWrapper.OpenFile(vfi);
            }
            else
            {
				ret = m_SyncWrapper.OpenFile(vfi, (int)offset.TotalMilliseconds);
            }
            if (ret == -1)
            {
				return false;
            }

			if (ret == 1)
            {
                bStarting = true;
            }

            m_bVideo = true;

			UpdateStretcherControls((int)Constants.INIT_STRETCHER_K, false, PlayerWrapperDevID);
            m_SyncWrapper.EnableChangePosition(!bStarting);
            
			return true;
        }

        /// <summary>
        /// Shown only with more than one player wrapper and not in reduced mode; the first row is
        /// selected whenever there is more than one wrapper, so the combo needs at least one row.
        /// </summary>
        public void MultiChanComboEnabled()
        {
            if (PlayerWrapperListSize > 1)
            {                
                ultraCombo1.Visible = !_IsReducedMode;
                ultraCombo1.Rows[0].Selected = true;
            }
        }

        public void MultiChanComboDisabled()
        {            
            ultraCombo1.Visible = false;
        }
        
        /// <summary>
        /// Returns null with nDeviceID -1 when nIndex is past the list or the wrapper is disposed,
        /// e.g. with 2 wrappers index 2 gives null.
        /// </summary>
        public PlayerCase GetSaPlayer(int nIndex, out int nDeviceID)
        {
            nDeviceID = -1;

            if (PlayerWrapperList.Count < nIndex + 1)
            {
                return null;
            }

            PlayerWrapper pw = (PlayerWrapper)PlayerWrapperList[nIndex];
            
            if (pw.DisposedFlag)
            {
                return null;
            }

            nDeviceID = pw.WavOutDevID;
            return pw.Player;
        }

        /// <summary>
        /// Видео включено?
        /// </summary>
        /// <returns></returns>
        public bool GetVideoEnabled()
        {
            return m_SyncWrapper.GetVideoEnabled();
        }

        /// <summary>
        /// Включение и отключение видео 
        /// </summary>
        /// <param name="enabled"></param>
        public void SetVideoEnabled(bool enabled)
        {
            m_SyncWrapper.SetVideoEnabled(enabled);
        }
        
        /// <summary>
        /// Размер видеопроигрывателя
        /// </summary>
        /// <returns></returns>
        public int GetVideoSize()
        {
            return m_SyncWrapper.GetVideoSize();
        }

        /// <summary>
        /// Установка размера видеопроигрывателя
        /// </summary>
        /// <param name="percent"></param>
        public void SetVideoSize(int percent)
        {
            m_SyncWrapper.SetVideoSize(percent);
        }
        
        /// <summary>
        /// VideoAutoScaling включено?
        /// </summary>
        /// <returns></returns>
        public bool GetVideoAutoScaling()
        {
            return m_SyncWrapper.GetVideoAutoScaling();
        }

        /// <summary>
        /// Включение и отключение VideoAutoScaling
        /// </summary>
        /// <param name="_enabled"></param>
        public void SetVideoAutoScaling(bool _enabled)
        {
            m_SyncWrapper.SetVideoAutoScaling(_enabled);
        }

        /// <summary>
        /// Поточное видео включено?
        /// </summary>
        /// <returns></returns>
        public bool GetVideoStreamEnabled()
        {
            // Stream settings go to m_ThreadVideoWrapper, while the recording video settings above
            // go to m_SyncWrapper.
            return m_ThreadVideoWrapper.GetVideoEnabled();
        }
        
        /// <summary>
        /// Включение и отключение видео 
        /// </summary>
        /// <param name="enabled"></param>
        public void SetVideoStreamEnabled(bool enabled)
        {
            m_ThreadVideoWrapper.SetVideoEnabled(enabled);
        }

        /// <summary>
        /// Размер видеопроигрывателя
        /// </summary>
        /// <returns></returns>
        public int GetVideoStreamSize()
        {
            return m_ThreadVideoWrapper.GetVideoSize();
        }

        /// <summary>
        /// Установка размера видеопроигрывателя
        /// </summary>
        /// <param name="percent"></param>
        public void SetVideoStreamSize(int percent)
        {
            m_ThreadVideoWrapper.SetVideoSize(percent);
        }

        /// <summary>
        /// VideoAutoScaling включено?
        /// </summary>
        /// <returns></returns>
        public bool GetVideoStreamAutoScaling()
        {
            return m_ThreadVideoWrapper.GetVideoAutoScaling();
        }

        public bool GetOscillogramShowTextLabels()
        {
            return oscillogramViewer.ShowTextLabelToolTip;
        }

        /// <summary>
        /// Включение и отключение VideoAutoScaling
        /// </summary>
        /// <param name="_enabled"></param>
        public void SetVideoStreamAutoScaling(bool _enabled)
        {
            m_ThreadVideoWrapper.SetVideoAutoScaling(_enabled);
        }

        public void SetOscillogramShowTextLabels(bool _enabled)
        {
            oscillogramViewer.ShowTextLabelToolTip = _enabled;
        }

        private delegate void delegateShowRemoteScr(MonitoringSettings ms);
        
        /// <summary>
        /// Queues ShowRemoteScr on the UI thread with BeginInvoke and returns without waiting.
        /// </summary>
        internal void InvokeShowRemoteScr(MonitoringSettings ms)
        {
            delegateShowRemoteScr dsrs = new delegateShowRemoteScr(ShowRemoteScr);
            object[] oParam = new object[1];
            oParam[0] = ms;

            BeginInvoke(dsrs, oParam);
        }

        /// <summary>
        /// Ignored while monitoring is active. Otherwise synced video is closed and controls
        /// disabled before the settings are checked, so a null, blank-IP or video-disabled setting
        /// leaves the player closed with monitoring off.
        /// </summary>
        public void ShowRemoteScr(MonitoringSettings ms)
        {
            if (m_bVideoMonitoring)
            {
                return;
            }

            m_SyncWrapper.CloseFile();
            EnableControls(false);

            if (ms == null || string.IsNullOrWhiteSpace(ms.ip) || !ms.VideoEnabled)
            {
                return;
            }

            m_ThreadVideoWrapper.ShowRemoteScr(ms.ip, ms.port, ms.fps, ms.vsoptimization, ms.phoneNumber);
            m_bVideoMonitoring = true;
        }

        private delegate void delegateHideRemoteScr();

        /// <summary>
        /// Queues HideRemoteScr on the UI thread without waiting.
        /// </summary>
        internal void InvokeHideRemoteScr()
        {
            delegateHideRemoteScr dhrs = new delegateHideRemoteScr(HideRemoteScr);

            BeginInvoke(dhrs);
        }

        /// <summary>
        /// Does nothing unless monitoring is active; clearing the flag lets ShowRemoteScr start
        /// again.
        /// </summary>
        public void HideRemoteScr()
        {
            if (m_bVideoMonitoring)
            {
                m_ThreadVideoWrapper.HideRemoteScr();
                m_bVideoMonitoring = false;
            }
        }

        public event HeightChangeDlg OnNewHeight
        {
            add { onNewHeight += value; }
            remove { onNewHeight -= value; }
        }

        public bool WrapVideoInControl()
        {
            return m_SyncWrapper.WrapVideoInControl();
        }

        public System.Windows.Forms.UserControl GetVideoControl()
        {
            return m_SyncWrapper.GetVideoControl();
        }

        public void DisposeVideoControl()
        {
            m_SyncWrapper.DisposeVideoControl();
        }

        /// <summary>
        /// Raises onNewHeight for the phonogram count: 0 gives the panel height, 1 to 3 add the
        /// timeline plus 60, more add 20 per phonogram, e.g. 5 gives panel plus timeline plus 100.
        /// onNewHeight is invoked without a null check, so a handler must be attached.
        /// </summary>
        private void SetPlayerHeight(byte _phonoCount)
        {
            switch (_phonoCount)
            {
                case 0:
                    {
						onNewHeight(panel1.Height);
                        break;
                    }
                case 1:
                case 2:
                case 3:
                    {
						onNewHeight(panel1.Height + oscillogramViewer.TimeLineHeight + 60);
                        break;
                    }
                default:
                    {
						onNewHeight(panel1.Height + oscillogramViewer.TimeLineHeight + _phonoCount * 20);
                        break;
                    }
            }
        }

		public event System.EventHandler<PositionChangedEventArgs> PositionChanged
		{
			add { positionChanged += value; }
			remove { positionChanged -= value; }
		}

        /// <summary>
        /// Forwards a label operation only when its source is in m_fileDataMap and someone
        /// subscribes, adding that file's CallID and StartTime; a null argument is ignored.
        /// </summary>
        protected virtual void OnTextLabelEvent(TextLabelOperationEventArgs e)
        {
            if (e == null) return;

            if (m_fileDataMap.ContainsKey(e.Source) && textLabelEvent != null)
                textLabelEvent(this, new TextLabelEventArgs(m_fileDataMap[e.Source].CallID, m_fileDataMap[e.Source].StartTime, e.Label, e.Operation));
        }

        private void oscillogramViewer_TextLabelOperation(object sender, TextLabelOperationEventArgs e)
        {
            OnTextLabelEvent(e);
        }

        public bool IsHideSettingButtons { get { return m_isHideSettingButtons; } }

        /// <summary>
        /// Hides or shows Close and Properties together and moves Settings to one of two fixed
        /// positions to match.
        /// </summary>
        public void HideSettingButtons(bool hide)
        {
            m_isHideSettingButtons = hide;
            
            ultraButtonClose.Visible = !hide;
            ultraButtonProperties.Visible = !hide;

            if (hide)
            {
                ultraButtonSettings.Location = new Point(801, 14);
            }
            else
            {
                ultraButtonSettings.Location = new Point(843, 14);
            }
        }
    }
}

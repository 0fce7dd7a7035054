/*
 * Downloads a call's video into a temporary directory on a background thread and starts audio and
 * video playback on the player control once enough data has arrived. StartThread runs
 * BufferAndPlayThread, which calls DownloadWmvFile. A cached copy counts only if a ".videofull"
 * marker sits next to it, and then it plays at once. Otherwise a FileManager fetches the file, and
 * its progress callback starts playback after more than 5 percent or 1048576 of data, then reports
 * progress in steps of 5. StopThread sets the volatile stop flag that every step checks before
 * touching the UI, and it aborts the thread if the thread does not finish in time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;

using System.IO;

using RALMEFEN.Utils;

using VideoPlayerGUI;

namespace PlayerGUI
{
    public class DownloadWmvBeforeSeek
    {
        public delegate void delegateOnProgressWmvCache(int percent);
        /// <summary>
        /// Raised directly from whichever thread reports progress, so UI handlers have to marshal
        /// back to their own thread.
        /// </summary>
        public event delegateOnProgressWmvCache OnProgressWmvCache;

        private const int PROGRESS_STEP = 5;
        private const int PERSENT_VIDEO_FOR_START_PLAY = 5;
        /// <summary>
        /// Compared with the downloaded amount passed to OnDowloadWmvProgress, and 1048576 equals
        /// 1024 * 1024.
        /// </summary>
        private const double MIN_BUFFER_WMV_SIZE_FOR_PLAY = 1048576; 

        /// <summary>
        /// Path.ChangeExtension swaps the video extension for this one, so "Xvideo.wmv" gets the
        /// marker "Xvideo.videofull" beside it.
        /// </summary>
        private const string FULL_FILE_DOWNLOAD_FLAG_EXT = ".videofull";

        private UCPlayer m_ucPlayer;

        private FileData m_phonoData;
        private string m_soundFileName;
        private DateTime m_soundStTime;
        private VideoFileInfo m_videoFileInfo;

        private Thread m_downloadThread;

        private bool m_playStart;
        /// <summary>
        /// Volatile because StopThread writes it on the caller's thread while the download thread
        /// and progress callback read it.
        /// </summary>
        private volatile bool m_stopDownloadFlag;
        
        public DownloadWmvBeforeSeek(UCPlayer ucPlayer, FileData phonoData, string soundFName, DateTime soundStTime, VideoFileInfo videoFileInfo)
        {
            m_ucPlayer = ucPlayer;

            m_phonoData = phonoData;
            m_soundFileName = soundFName;
            m_soundStTime = soundStTime;
            m_videoFileInfo = videoFileInfo;

            m_playStart = false;
            m_lastPercent = 0;
            m_stopDownloadFlag = false;

            // The thread is created here but not started, and as a background thread it does not
            // keep the process alive.
            m_downloadThread = new Thread(() => BufferAndPlayThread(phonoData, videoFileInfo));
            m_downloadThread.IsBackground = true;
        }

        private void BufferAndPlayThread(FileData phonoData, VideoFileInfo videoFileInfo)
        {
            Log.Instance.Debug("DownloadWmvBeforeSeek.BufferAndPlayThread: Starting download thread...");
            // Read before DownloadWmvFile overwrites VideoFilePathOrUrl, so the error log names
            // the source rather than the local copy.
            string videoFilePathOrUrl = videoFileInfo.VideoFilePathOrUrl;
            try
            {
                if (m_stopDownloadFlag)
                {
                    return;
                }

                string wavDir = UCPlayer.CreateTempDownloadBeforeDir();

                string fileName = DownloadWmvFile(m_phonoData, wavDir, videoFileInfo.VideoFileExt);
                m_videoFileInfo.VideoFilePathOrUrl = fileName;

                Log.Instance.Debug("DownloadWmvBeforeSeek.BufferAndPlayThread: Download thread completed OK.");
            }
            catch (ThreadAbortException)
            {
                Log.Instance.Debug("DownloadWmvBeforeSeek.BufferAndPlayThread: ThreadAbortException");
                // When StopThread caused the abort, the stop flag is already set, so ApplyProgress
                // returns without raising the event.
                ApplyProgress(100);
                throw;
            }
            catch (ApplicationException ex)
            {
                Log.Instance.Exception(ex).Error("DownloadWmvBeforeSeek.BufferAndPlayThread: Can't download video file {0}", videoFilePathOrUrl);
                // On failure playback still starts with startVideo false, so the audio plays
                // without video.
                ApplyPlayAudioVideo(false);
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("DownloadWmvBeforeSeek.BufferAndPlayThread");
                ApplyPlayAudioVideo(false); 
            }
        }

        private string DownloadWmvFile(FileData fileData, string wavDir, string videoFileExt)
        {
            // The local name comes from the call's start time and call ID, so the same call always
            // maps to the same cached file.
            string callFileName = Genname.FileNameGenerator.GetFileName(fileData.StartTime, fileData.CallID);
            string store_file_name = callFileName + "video" + videoFileExt;
            string store_file_name_full = Path.Combine(wavDir, store_file_name);

            ApplyProgress(0);

            // A file without its marker, such as one left by an interrupted download, fails this
            // test and is downloaded again over it.
            if (File.Exists(store_file_name_full) && File.Exists(Path.ChangeExtension(store_file_name_full, FULL_FILE_DOWNLOAD_FLAG_EXT)))
            {
                m_videoFileInfo.VideoFilePathOrUrl = store_file_name_full;

                if (m_stopDownloadFlag)
                {
                    return store_file_name_full;
                }
                ApplyProgress(100);

                // On a cache hit, playback starts here without waiting for the progress
                // thresholds.
                ApplyPlayAudioVideo();
                Log.Instance.Debug("DownloadWmvBeforeSeek.BufferAndPlayThread: File: '{0}' is already exists.", store_file_name_full);

                return store_file_name_full;
            }

            using (var file = CreateFileManager(fileData))
            {
                // The path is set before DownloadVideo so that playback started from the progress
                // callback mid-download opens the local file being written.
                m_videoFileInfo.VideoFilePathOrUrl = store_file_name_full;
                file.DownloadVideo(store_file_name_full);
            }

            if (m_stopDownloadFlag)
            {
                return store_file_name_full;
            }

            try
            {
                if (File.Exists(store_file_name_full))
                {
                    // File.Create returns an open stream, and disposing it at once leaves an empty
                    // marker file.
                    File.Create(Path.ChangeExtension(store_file_name_full, FULL_FILE_DOWNLOAD_FLAG_EXT)).Dispose();
                }
            }
            catch (ThreadAbortException)
            {
                Log.Instance.Debug("DownloadWmvBeforeSeek.BufferAndPlayThread: ThreadAbortException");
                throw;
            }
            catch (Exception ex)
            {
                // A failed marker write is only logged, so the video still plays but is downloaded
                // again next time.
                Log.Instance.Exception(ex).Error("DownloadWmvBeforeSeek.BufferAndPlayThread");
            }

            if (m_stopDownloadFlag)
            {
                return store_file_name_full;
            }

            ApplyProgress(100);

            Log.Instance.Debug("DownloadWmvBeforeSeek.BufferAndPlayThread: Downloading file: '{0}'...", store_file_name_full);

            return store_file_name_full;
        }

        /// <summary>
        /// The event goes out only after playback has started and while no stop is requested, so
        /// earlier calls raise nothing.
        /// </summary>
        private void ApplyProgress(int persent)
        {
            if (m_stopDownloadFlag)
            {
                return;
            }
            if (m_playStart && OnProgressWmvCache != null)
            {
                OnProgressWmvCache(persent);
            }
        }

        /// <summary>
        /// With startVideo false no video is opened, and PlayFileInternal receives true for its
        /// fifth argument because videoResult stays false.
        /// </summary>
        private void ApplyPlayAudioVideo(bool startVideo = true)
        {
            if (m_stopDownloadFlag)
            {
                return;
            }

            var dataLoader = new PlayerDataLoader(new FileData[] { m_phonoData });
            // BeginInvoke queues the play calls on the control's UI thread and returns at once, so
            // m_playStart becomes true before playback actually begins.
            m_ucPlayer.BeginInvoke(new Action(() =>
                {
                    bool videoResult = false;
                    if (startVideo)
                    {
                        videoResult = m_ucPlayer.PlayVideoFileInternal(m_videoFileInfo, m_videoFileInfo.StTime);
                    }
                            
                    m_ucPlayer.PlayFileInternal(dataLoader, m_videoFileInfo.CallId, m_videoFileInfo.ChannelId, m_soundStTime, !videoResult, true);
                }));

            m_playStart = true;
        }

        private static bool GetLData(string url, out string user, out string password)
        {
            bool isOk = false;
            user = "";
            password = "";
            try
            {
                if (string.IsNullOrWhiteSpace(url))
                {
                    throw new ArgumentException("CreateFileManager Invalid Argument!");
                }

                var trimUrl = url.Trim();
                const string prefix = "sl2://";

                int prefixIndex = trimUrl.IndexOf(prefix);
                if (prefixIndex == -1)
                {
                    throw new ArgumentException("CreateFileManager Invalid Argument!");
                }
                var _startIndex = prefixIndex + prefix.Length;
                var cIndex      = trimUrl.IndexOf(':', _startIndex);
                if (cIndex == -1)
                {
                    throw new ArgumentException("CreateFileManager Invalid Argument!");
                }
                var dogIndex = trimUrl.IndexOf('@', cIndex + 1);
                if (dogIndex == -1)
                {
                    throw new ArgumentException("CreateFileManager Invalid Argument!");
                }

                user = trimUrl.Substring(_startIndex, cIndex - _startIndex);
                password = trimUrl.Substring(cIndex + 1, dogIndex - (cIndex + 1));
                isOk = !string.IsNullOrWhiteSpace(user) && !string.IsNullOrWhiteSpace(password);
            }
            catch(Exception ex)
            {
                Log.Instance.Exception(ex).Error("DownloadWmvBeforeSeek.GetLData throw exception: ", ex.Message);
            }
            
            return isOk;
        }

        private NetworkFileLibWrapper.FileManager CreateFileManager(FileData _fileData)
        {
            string userName = "", password = "";
            // Credentials come from FileData.FileName, and a parse failure propagates as an
            // exception to BufferAndPlayThread, which then plays audio only.
            if (!GetLData(_fileData.FileName, out userName, out password))
            {
                throw new ArgumentException("CreateFileManager Invalid Argument!");
            }

            // The base address uses https or http depending on RecordingAccessBySsl, and the
            // password is lowercased before use.
            return new NetworkFileLibWrapper.FileManager(
                    (m_ucPlayer.RecordingAccessBySsl ? "https://" : "http://") + m_ucPlayer.RecordingAccessHost,
                    userName,
                    password.ToLower(),
                    _fileData.CallID.ToString(),
                    Genname.FileNameGenerator.ConvertToMs(_fileData.StartTime).ToString(),
                    OnDowloadWmvProgress);
        }

        /// <summary>
        /// Percent at the last progress event, so a new event needs at least PROGRESS_STEP more.
        /// </summary>
        private int m_lastPercent;

        /// <summary>
        /// Returns 1 to the FileManager once a stop is requested and 0 otherwise. Before playback
        /// starts, for example, 600 of 10000 gives 6 percent, which is above 5 and starts playback.
        /// After that, with m_lastPercent at 10, 14 raises nothing and 15 raises an event and
        /// stores 15.
        /// </summary>
        private int OnDowloadWmvProgress(double download, double total)
        {
            if (m_stopDownloadFlag)
            {
                return 1;
            }
            int persent = (int)((download / total) * 100);

            if (m_playStart)
            {
                if ((persent - m_lastPercent) >= PROGRESS_STEP)
                {
                    ApplyProgress(persent);

                    m_lastPercent = persent;
                }
            }
            else
            {
                if (persent > PERSENT_VIDEO_FOR_START_PLAY || download > MIN_BUFFER_WMV_SIZE_FOR_PLAY)
                {
                    if (m_stopDownloadFlag)
                    {
                        return 1;
                    }
                    ApplyPlayAudioVideo();
                }
            }
            return 0;
        }

        /// <summary>
        /// Thread.Start may run only once per thread, so a second call throws ThreadStateException.
        /// </summary>
        public void StartThread()
        {
            if (m_downloadThread != null)
            {
                m_downloadThread.Start();
            }
        }

        public void StopThread()
        {
            if (m_downloadThread != null && m_downloadThread.IsAlive)
            {
                // The flag is set before waiting so the thread's remaining checks skip UI calls
                // and progress events while it winds down.
                m_stopDownloadFlag = true;

                //даем потоку 0.5 секунды времени на завершение 
                if (!m_downloadThread.Join(500))
                {
                    //если поток не завершился - прерываем его 
                    m_downloadThread.Abort();
                }
            }
        }
    }
}

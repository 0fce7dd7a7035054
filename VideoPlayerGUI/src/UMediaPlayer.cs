/*
 * Opening a file or play list sets the length and the Stopped state and starts the timer. The
 * timer's first tick raises the load events. Later ticks raise the position while Running, reopen
 * the play list's recording and stop at the end. The position is kept as a start position plus the
 * stopwatch time since the last play or seek, so Pause freezes it and Play resumes from it.
 * CloseFile returns everything to Closed, and most calls check for that state first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UVStream;
using RALMEFEN.Utils;

namespace VideoPlayerGUI
{
    /// <summary>
    /// The video window: opens a file or a play list, keeps the position (ms) by a clock and
    /// reports loading, position, pause, stop and end through the IVideoPlayer events.
    /// The loading and position events come from the window's timer, as from a player.
    /// No frames are decoded: the window shows the current file and position. A play list's recording is opened
    /// when the position reaches it; a recording server's sl2:// address is downloaded through its client.
    /// </summary>
    internal class UMediaPlayer : Form, IVideoPlayer
    {
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// In milliseconds, so position events come about ten times a second while playing.
        /// </summary>
        private const int TIMER_INTERVAL = 100;

        private enum PlayState { Closed, Stopped, Paused, Running }

        #region EVENTS
        public event VideoPlayerEvents.delegateOnSetFileSize OnSetFileSize;
        public event VideoPlayerEvents.delegateOnChangePos OnChangePos;
        public event VideoPlayerEvents.delegateOnFileLoaded OnFileLoaded;
        public event VideoPlayerEvents.delegateOnApplyPlay OnApplyPlay;
        public event VideoPlayerEvents.delegateOnApplyPause OnApplyPause;
        public event VideoPlayerEvents.delegateOnApplyStop OnApplyStop;
        public event VideoPlayerEvents.delegateOnApplyEnd OnApplyEnd;
        public event VideoPlayerEvents.delegateOnApplyFileClose OnApplyFileClose;
        public event VideoPlayerEvents.delegateOnError OnError;
        public event VideoPlayerEvents.delegateOnRequestPause OnRequestPause;
        #endregion

        #region Fields
        private readonly Timer m_Timer = new Timer();
        private readonly Stopwatch m_Clock = new Stopwatch();
        /// <summary>
        /// Closed means no file is open: Play, Stop and SetPosition refuse in this state, and
        /// CloseFile does nothing.
        /// </summary>
        private PlayState m_State = PlayState.Closed;
        /// <summary>
        /// Set by Open and cleared by the next tick, so the load events come after OpenFile has
        /// returned.
        /// </summary>
        private bool m_LoadPending;
        private string m_FileName;
        private SL2PlayList m_PlayList;
        private SL2PlayItem m_Item;         // the play list's recording at the current position
        private string m_ItemFile;          // its opened file (null if it did not open)
        private long m_Length;      // ms
        private long m_StartPos;    // ms, position at the last play/seek
        private int m_Bitrate;
        private double m_Zoom = 1.0;
        private bool m_AutoScaling = true;
        private bool m_ShowEnable = true;
        #endregion

        public UMediaPlayer()
        {
            Text = "Video";
            BackColor = Color.Black;
            ForeColor = Color.White;
            ShowInTaskbar = false;
            m_Timer.Interval = TIMER_INTERVAL;
            m_Timer.Tick += OnTimer;
            // A click on the window asks the owner to pause and passes true while playing. The
            // window itself does not change state here.
            Click += (s, e) => { if (OnRequestPause != null) OnRequestPause(m_State == PlayState.Running); };
        }

        private long Position
        {
            // The stopwatch only counts while Running; paused or stopped, the position is the
            // start position. Capped at the length: with a 10000 ms length, a start of 9950 and
            // 120 ms elapsed, it gives 10000.
            get { return Math.Min(m_Length, m_StartPos + (m_State == PlayState.Running ? m_Clock.ElapsedMilliseconds : 0)); }
        }

        #region CONTROL
        public int OpenFile(SL2PlayList _playList)
        {
            // Closing first raises OnApplyFileClose for the previous file, even when the new play
            // list is then refused.
            CloseFile();
            if (_playList == null || _playList.VideoItemsCount == 0)
                return -1;
            m_PlayList = _playList;
            // Duration is in seconds, so 90.5 s gives a length of 90500 ms. Open runs before
            // OpenItem so that the start position is 0 and the recording at the play list's start
            // is chosen.
            int result = Open((long)(_playList.Duration * 1000), 0);
            OpenItem();
            return result;
        }

        /// <summary>
        /// Opens the play list's recording at the current position if it changed: a file as it is, a recording
        /// server's address is downloaded.
        /// </summary>
        private void OpenItem()
        {
            DateTime time = m_PlayList.Time.AddMilliseconds(Position);
            SL2PlayItem item = null;
            foreach (SL2PlayItem x in m_PlayList.VideoItems)
            {
                // Each recording covers [Time, Time + Duration). If several cover the moment, the
                // last in the list wins.
                if (x.Time <= time && time < x.Time.AddSeconds(x.Duration))
                    item = x;
            }
            // Ticks call this about ten times a second. Returning here keeps the same recording
            // from being resolved and downloaded again.
            if (item == m_Item)
                return;
            m_Item = item;
            // Cleared before the attempt, so a failed open leaves no file name and the window
            // shows the play list's description instead.
            m_ItemFile = null;
            try
            {
                if (item != null)
                    m_ItemFile = NetworkFileLibWrapper.Sl2Address.GetLocalPath(item.FileName);
            }
            catch (Exception ex)
            {
                // the address carries the user's password: it is not written to the log
                Log.Exception(ex).Error("UMediaPlayer.OpenItem: can't open the video of {0}", item.Time);
            }
        }

        /// <summary>
        /// 0 - a local file is open, 1 - a stream by URL (loading), -1 - no file.
        /// </summary>
        public int OpenFile(string _fileName)
        {
            CloseFile();
            if (string.IsNullOrEmpty(_fileName))
                return -1;
            m_FileName = _fileName;
            // An address is taken as a stream: no length is known, so the length is 0 and the
            // result is 1.
            if (_fileName.Contains("://"))
                return Open(0, 1);
            if (!File.Exists(_fileName))
            {
                Log.Error("UMediaPlayer.OpenFile: file not found {0}", _fileName);
                m_FileName = null;
                return -1;
            }
            // A file that is not AVI gets length 0. Seeks are then not bounded by a length and the
            // end is never reached.
            return Open(ReadAviLength(_fileName, out m_Bitrate), 0);
        }

        private int Open(long _length, int _result)
        {
            m_Length = _length;
            m_StartPos = 0;
            m_State = PlayState.Stopped;
            m_LoadPending = true;
            m_Timer.Start();
            Invalidate();
            return _result;
        }

        /// <summary>
        /// AVI duration from the avih header (us per frame * number of frames); 0 if not AVI.
        /// </summary>
        private static long ReadAviLength(string _fileName, out int _bitrate)
        {
            _bitrate = 0;
            // 52 bytes cover the RIFF header and the avih fields up to the total frame count at
            // offset 48.
            var header = new byte[52];
            using (var file = File.OpenRead(_fileName))
            {
                if (file.Read(header, 0, header.Length) < header.Length)
                    return 0;
            }
            // The RIFF form type must be AVI and the first chunk after the LIST header must be
            // avih; otherwise nothing is read.
            if (Encoding.ASCII.GetString(header, 0, 4) != "RIFF" || Encoding.ASCII.GetString(header, 8, 4) != "AVI "
                || Encoding.ASCII.GetString(header, 24, 4) != "avih")
                return 0;
            // Offset 36 holds the maximum bytes per second, turned into bits.
            _bitrate = BitConverter.ToInt32(header, 36) * 8;
            // Microseconds per frame (offset 32) times frames (offset 48), divided by 1000, gives
            // ms: 40000 × 250 / 1000 = 10000. The cast to long keeps the product from overflowing
            // 32 bits.
            return (long)BitConverter.ToUInt32(header, 32) * BitConverter.ToUInt32(header, 48) / 1000;
        }

        public void CloseFile()
        {
            if (m_State == PlayState.Closed)
                return;
            m_Timer.Stop();
            m_Clock.Reset();
            m_State = PlayState.Closed;
            m_LoadPending = false;
            m_FileName = null;
            m_PlayList = null;
            m_Item = null;
            m_ItemFile = null;
            m_Length = 0;
            Invalidate();
            if (OnApplyFileClose != null)
                OnApplyFileClose();
        }

        public bool Play()
        {
            if (m_State == PlayState.Closed)
                return false;
            if (m_State != PlayState.Running)
            {
                m_State = PlayState.Running;
                // Restart counts from zero, so elapsed time adds to the start position kept by
                // Pause or SetPosition.
                m_Clock.Restart();
                m_Timer.Start();
                if (OnApplyPlay != null)
                    OnApplyPlay();
            }
            return true;
        }

        public void Pause()
        {
            if (m_State != PlayState.Running)
                return;
            // Stores the current position before leaving Running, since Position stops adding the
            // clock once the state changes.
            m_StartPos = Position;
            m_State = PlayState.Paused;
            if (OnApplyPause != null)
                OnApplyPause((int)m_StartPos);
        }

        public void Stop()
        {
            if (m_State == PlayState.Closed || m_State == PlayState.Stopped)
                return;
            // Stop rewinds, so the next Play starts from 0. The timer keeps running to serve a
            // later Play.
            m_StartPos = 0;
            m_State = PlayState.Stopped;
            Invalidate();
            if (OnApplyStop != null)
                OnApplyStop();
        }

        public bool SetPosition(long _pos)
        {
            // A zero length (stream or unknown format) accepts any non-negative position.
            if (m_State == PlayState.Closed || _pos < 0 || (_pos > m_Length && m_Length > 0))
                return false;
            m_StartPos = _pos;
            // Restarted even when paused. Position ignores the clock until Play, which restarts it
            // again.
            m_Clock.Restart();
            if (m_PlayList != null)
                OpenItem();
            Invalidate();
            return true;
        }

        private void OnTimer(object sender, EventArgs e)
        {
            if (m_LoadPending)
            {
                m_LoadPending = false;
                if (OnSetFileSize != null)
                    OnSetFileSize((int)m_Length);
                if (OnFileLoaded != null)
                    OnFileLoaded();
                // The load tick raises no position event, even if Play was called before it.
                return;
            }
            if (m_State != PlayState.Running)
                return;
            long pos = Position;
            if (m_PlayList != null)
                OpenItem();
            Invalidate();
            if (OnChangePos != null)
                OnChangePos((int)pos);
            // Reached only while Running. OnApplyEnd comes first, then Stop rewinds and raises
            // OnApplyStop.
            if (m_Length > 0 && pos >= m_Length)
            {
                if (OnApplyEnd != null)
                    OnApplyEnd();
                Stop();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string source = m_FileName;
            if (m_PlayList != null)
                source = m_ItemFile ?? m_PlayList.TextDescription;
            if (source != null)
                e.Graphics.DrawString(source + Environment.NewLine + TimeSpan.FromMilliseconds(Position).ToString(@"hh\:mm\:ss"), Font, Brushes.White, 4, 4);
        }
        #endregion

        #region display
        public void Zoom(double _multiplier)
        {
            m_Zoom = _multiplier;
            // The value is stored either way, but the window is only repainted when auto scaling
            // is off.
            if (!m_AutoScaling)
                Invalidate();
        }

        public double GetZoom()
        {
            return m_Zoom;
        }

        public void ChangeVisible(bool _show)
        {
            // The window is shown only while showing is enabled; hiding always works.
            Visible = _show && m_ShowEnable;
        }

        public void ShowEnable(bool _enable)
        {
            m_ShowEnable = _enable;
            // Enabling again does not show the window; ChangeVisible(true) must follow.
            if (!_enable)
                Visible = false;
        }

        public bool IsShowEnable()
        {
            return m_ShowEnable;
        }

        public void SetAutoScaling(bool _enable)
        {
            m_AutoScaling = _enable;
        }

        public bool IsAutoScaling()
        {
            return m_AutoScaling;
        }

        public void OnClosing()
        {
            CloseFile();
        }
        #endregion

        public int GetBitrate()
        {
            return m_Bitrate;
        }

        public double GetDuration()
        {
            return m_Length / 1000.0;
        }

        public bool GetVBR()
        {
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}

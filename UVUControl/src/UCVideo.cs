/*
 * Queues the UI's play, seek, open and audio calls as PlayerCommands, and a background thread
 * applies them under m_Lock. Between commands it checks for the playlist's end. The play time is
 * m_BaseTime plus the stopwatch's elapsed time, capped at TimeEnd: playing restarts the stopwatch,
 * while pausing or seeking folds the time into m_BaseTime and resets it. A UI timer repaints every
 * 40 ms, and OnPaint reads the state under the lock, draws the current file's name and time, then
 * syncs and draws the overlay widgets. Dispose stops the thread before releasing the timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using RALMEFEN.Utils;
using UVStream;

namespace UVUControl
{
    /// <summary>
    /// Video host: plays an SL2PlayList on the player thread's clock and paints the overlay widgets
    /// over the picture: the bottom panel (time slider, play button, volume slider), the time hint
    /// over the time slider, the repeat button at the top right and the loading, play and pause
    /// animations. A plain stand-in for the decoding (a renderer): frames are not decoded, the picture shows the
    /// current file and its time.
    /// Calls from the UI are queued as PlayerCommands and carried out by the player thread.
    /// </summary>
    public class UCVideo : UserControl, IPlayerControl, IPlayListControl, IAudioSettings
    {
        /// <summary>
        /// In milliseconds, used both for the repaint timer and for the player thread's longest
        /// wait, so about 25 repaints or end checks per second.
        /// </summary>
        private static readonly int mRepaintInterval = 40;
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// Carries volume and balance in one command, so both change together on the player thread.
        /// </summary>
        private class AudioSettings : IAudioSettings
        {
            public int Volume { get; set; }
            public int Balance { get; set; }
        }

        #region Fields
        /// <summary>
        /// Guards the command queue and all player state; Execute runs while holding it, so getters
        /// called from the UI wait for the command in progress.
        /// </summary>
        private readonly object m_Lock = new object();
        private readonly Queue<PlayerCommand> m_Commands = new Queue<PlayerCommand>();
        private readonly Thread m_Thread;
        /// <summary>
        /// Volatile so the player thread sees the flag set by Dispose without taking the lock.
        /// </summary>
        private volatile bool m_Exit;

        private PlayerState m_State = PlayerState.PRECREATE;
        private SL2PlayList m_PlayList;
        private DateTime m_BaseTime;                        // playlist time at the last play, pause or seek
        /// <summary>
        /// Runs only while playing; its elapsed time is added to m_BaseTime to give TimeCurrent.
        /// </summary>
        private readonly Stopwatch m_Clock = new Stopwatch();
        private bool m_Repeat;
        private int m_Volume = 100;
        private int m_Balance;

        private readonly CtrlPanel m_Panel;
        private readonly CtrlSlider m_SliderTime;
        private readonly CtrlButtonChecked m_BtnPlay;
        private readonly CtrlSlider m_SliderVolume;
        private readonly CtrlHint m_Hint = new CtrlHint(Point.Empty, null);
        private readonly AnimLoading m_AnimLoading = new AnimLoading();
        private readonly AnimPlay m_AnimPlay = new AnimPlay();
        private readonly AnimPause m_AnimPause = new AnimPause();
        private readonly AnimCheckedButton m_AnimRepeat;
        /// <summary>
        /// A Forms timer ticks on the UI thread, so Invalidate is called from the thread that owns
        /// the control.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_Repaint = new System.Windows.Forms.Timer();
        #endregion

        public UCVideo()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;

            // The panel spans the width at the bottom: the time slider on its top row, the play
            // button and the volume slider below it.
            m_Panel = new CtrlPanel(new Point(0, 0), new Size(0, 48), CtrlAnchor.Button, null);
            m_SliderTime = new CtrlSlider(new Point(0, 2), new Size(0, 12), CtrlAnchor.Top | CtrlAnchor.Left);
            // The slider works in per cent: with a 600 s playlist, 25 seeks to 150 s past
            // TimeStart.
            m_SliderTime.OnChangeValue = v => TimePosition = TimeDuration * v / 100.0;
            m_BtnPlay = new CtrlButtonChecked(new Point(8, 18), new Size(24, 24), CtrlAnchor.Top | CtrlAnchor.Left,
                new CtrlButtonChecked.ImagePair { Checked = Glyph(1), Unchecked = Glyph(0) });
            // The button's checked state drives play and pause, and OnPaint sets it back from
            // m_State.
            m_BtnPlay.OnCheckedChanged = c => { if (c) Play(); else Pause(); };
            m_SliderVolume = new CtrlSlider(new Point(8, 24), new Size(80, 12), CtrlAnchor.Top | CtrlAnchor.Right);
            m_SliderVolume.Value = m_Volume;
            m_SliderVolume.OnChangeValue = v => Volume = (int)v;
            m_Panel.AddChild(m_SliderTime);
            m_Panel.AddChild(m_BtnPlay);
            m_Panel.AddChild(m_SliderVolume);
            m_Hint.Visible = false;
            m_AnimRepeat = new AnimCheckedButton(new Size(5, 5), Glyph(2), Glyph(3));

            m_Repaint.Interval = mRepaintInterval;
            m_Repaint.Tick += (s, e) => Invalidate();
            m_Repaint.Start();

            // A background thread does not keep the process alive; Dispose still stops it and
            // waits for it.
            m_Thread = new Thread(Run) { IsBackground = true, Name = "UCVideo player" };
            m_Thread.Start();
        }

        /// <summary>
        /// The button images: 0 play, 1 pause, 2 repeat on, 3 repeat off.
        /// </summary>
        private static Bitmap Glyph(int _kind)
        {
            var bmp = new Bitmap(24, 24, CtrlBase.mDestPixelFormat);
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(_kind == 3 ? Color.Gray : Color.White, 3))
            {
                if (_kind == 0)
                    g.FillPolygon(Brushes.White, new[] { new Point(6, 4), new Point(20, 12), new Point(6, 20) });
                else if (_kind == 1)
                    g.FillRectangles(Brushes.White, new[] { new Rectangle(5, 4, 5, 16), new Rectangle(14, 4, 5, 16) });
                else
                    g.DrawArc(pen, 4, 4, 16, 16, 30, 300);
            }
            return bmp;
        }

        #region Player thread
        private void Run()
        {
            // Stays PRECREATE until the thread is actually running.
            lock (m_Lock)
                m_State = PlayerState.IDLE;
            while (!m_Exit)
            {
                lock (m_Lock)
                {
                    // Wait releases the lock and wakes on Post's Pulse or after 40 ms, so
                    // end-of-playlist checks continue without commands.
                    if (m_Commands.Count == 0)
                        Monitor.Wait(m_Lock, mRepaintInterval);
                    try
                    {
                        // One command is run per pass and the end check is skipped while commands
                        // wait; an exception in either is logged below and the loop goes on.
                        if (m_Commands.Count > 0)
                            Execute(m_Commands.Dequeue());
                        else
                            CheckEnd();
                    }
                    catch (Exception exc)
                    {
                        Log.Exception(exc).Error("UCVideo.Run: command failed");
                    }
                }
            }
        }

        private void Post(PlayerCmdType _type, object _arg)
        {
            var cmd = new PlayerCommand(_type, _arg);
            lock (m_Lock)
            {
                // A command still waiting in the queue is not queued twice.
                if (!m_Commands.Contains(cmd))
                    m_Commands.Enqueue(cmd);
                // Pulses even when a duplicate was dropped, so the thread still wakes to drain the
                // queue.
                Monitor.Pulse(m_Lock);
            }
        }

        private void Execute(PlayerCommand _cmd)
        {
            // Tests the LOADED bit rather than equality, so states that include that bit count as
            // loaded.
            bool loaded = (m_State & PlayerState.LOADED) != 0;
            switch (_cmd.CmdType)
            {
                case PlayerCmdType.Cmd_Open:
                    m_PlayList = (SL2PlayList)_cmd.Argument;
                    m_Clock.Reset();
                    // Read after m_PlayList is set, because TimeStart comes from the new playlist;
                    // a null playlist gives DateTime.MinValue and IDLE.
                    m_BaseTime = TimeStart;
                    m_State = (m_PlayList != null) ? PlayerState.LOADED : PlayerState.IDLE;
                    // Ends the loading animation that Open started on the UI thread.
                    m_AnimLoading.End();
                    Log.Debug("UCVideo.Open: {0}", m_PlayList);
                    break;
                case PlayerCmdType.Cmd_Close:
                    m_PlayList = null;
                    m_Clock.Reset();
                    m_State = PlayerState.IDLE;
                    break;
                case PlayerCmdType.Cmd_Play:
                    if (loaded && m_State != PlayerState.PLAY)
                    {
                        // Restart measures from m_BaseTime, so play after a pause resumes at the
                        // paused time and play after a stop starts at the playlist's start.
                        m_Clock.Restart();
                        m_State = PlayerState.PLAY;
                    }
                    break;
                case PlayerCmdType.Cmd_Pause:
                    if (m_State == PlayerState.PLAY)
                    {
                        // The time is captured before the reset; reset first, TimeCurrent would
                        // lose the played span.
                        m_BaseTime = TimeCurrent;
                        m_Clock.Reset();
                        m_State = PlayerState.PAUSE;
                    }
                    break;
                case PlayerCmdType.Cmd_Stop:
                    if (loaded)
                    {
                        m_BaseTime = TimeStart;
                        m_Clock.Reset();
                        m_State = PlayerState.LOADED;
                    }
                    break;
                case PlayerCmdType.Cmd_TimePosition:
                    // The argument is seconds from the playlist's start, as sent by the
                    // TimePosition setter.
                    Seek(TimeStart.AddSeconds((double)_cmd.Argument));
                    break;
                case PlayerCmdType.Cmd_TimeCurrent:
                    Seek((DateTime)_cmd.Argument);
                    break;
                case PlayerCmdType.Cmd_Next:
                    {
                        DateTime now = TimeCurrent;
                        // Takes the first item in list order that starts after now; at the last
                        // item nothing happens.
                        SL2PlayItem next = (m_PlayList != null) ? m_PlayList.VideoItems.FirstOrDefault(x => x.Time > now) : null;
                        if (next != null)
                            Seek(next.Time);
                    }
                    break;
                case PlayerCmdType.Cmd_Prev:
                    {
                        // Goes to the start of the item before the current one; on the first item,
                        // or before any item, nothing happens.
                        int index = CurrentIndex();
                        if (index > 0)
                            Seek(m_PlayList.VideoItems[index - 1].Time);
                    }
                    break;
                case PlayerCmdType.Cmd_AudioSettings:
                    var audio = (IAudioSettings)_cmd.Argument;
                    m_Volume = audio.Volume;
                    m_Balance = audio.Balance;
                    break;
            }
        }

        /// <summary>
        /// The time is kept inside the playlist; playing goes on from it.
        /// </summary>
        private void Seek(DateTime _time)
        {
            if (m_PlayList == null)
                return;
            // Clamped to the playlist: with TimeStart 10:00:00 and 600 s, a seek to 10:12:00 lands
            // on 10:10:00.
            m_BaseTime = (_time < TimeStart) ? TimeStart : (_time > TimeEnd) ? TimeEnd : _time;
            // While playing, time runs on from the new point; otherwise the zeroed clock holds
            // TimeCurrent at m_BaseTime.
            if (m_State == PlayerState.PLAY)
                m_Clock.Restart();
            else
                m_Clock.Reset();
        }

        /// <summary>
        /// At the end of the playlist playing starts again from its beginning when repeat is on;
        /// otherwise the player stops.
        /// </summary>
        private void CheckEnd()
        {
            // TimeCurrent is capped at TimeEnd, so once the elapsed time passes the end this test
            // is reached and not skipped.
            if (m_State != PlayerState.PLAY || TimeCurrent < TimeEnd)
                return;
            m_BaseTime = TimeStart;
            if (m_Repeat)
                m_Clock.Restart();
            else
            {
                m_Clock.Reset();
                m_State = PlayerState.LOADED;
            }
        }

        /// <summary>
        /// The index of the last item started by the current time, -1 before the first.
        /// </summary>
        private int CurrentIndex()
        {
            if (m_PlayList == null)
                return -1;
            DateTime now = TimeCurrent;
            int index = -1;
            // The loop stops at the first item later than now, so the result relies on VideoItems
            // being in ascending time order.
            for (int i = 0; i < m_PlayList.VideoItemsCount && m_PlayList.VideoItems[i].Time <= now; i++)
                index = i;
            return index;
        }

        private SL2PlayItem CurrentItem()
        {
            int index = CurrentIndex();
            return (index < 0) ? null : m_PlayList.VideoItems[index];
        }
        #endregion

        #region IPlayerControl, IPlayListControl, IAudioSettings
        public PlayerState State
        {
            get { lock (m_Lock) return m_State; }
        }

        public void Open(SL2PlayList pl)
        {
            // Started on the calling thread at once; the player thread ends it when Cmd_Open runs.
            m_AnimLoading.Begin();
            Post(PlayerCmdType.Cmd_Open, pl);
        }

        public void Close()
        {
            Post(PlayerCmdType.Cmd_Close, null);
        }

        public void Play()
        {
            m_AnimPlay.Begin();
            Post(PlayerCmdType.Cmd_Play, null);
        }

        public void Stop()
        {
            Post(PlayerCmdType.Cmd_Stop, null);
        }

        public void Pause()
        {
            m_AnimPause.Begin();
            Post(PlayerCmdType.Cmd_Pause, null);
        }

        /// <summary>
        /// Seconds from the start of the current file.
        /// </summary>
        public double Position
        {
            get
            {
                lock (m_Lock)
                {
                    SL2PlayItem item = CurrentItem();
                    // Example: with the item starting at 10:02:00 and now at 10:02:30, this gives
                    // 30.
                    return (item == null) ? 0 : (TimeCurrent - item.Time).TotalSeconds;
                }
            }
            set
            {
                lock (m_Lock)
                {
                    SL2PlayItem item = CurrentItem();
                    if (item != null)
                        Post(PlayerCmdType.Cmd_TimeCurrent, item.Time.AddSeconds(value));
                }
            }
        }

        public double Duration
        {
            get
            {
                lock (m_Lock)
                {
                    SL2PlayItem item = CurrentItem();
                    return (item == null) ? 0 : item.Duration;
                }
            }
        }

        public DateTime TimeStart
        {
            get { lock (m_Lock) return (m_PlayList == null) ? DateTime.MinValue : m_PlayList.Time; }
        }

        public DateTime TimeCurrent
        {
            get
            {
                lock (m_Lock)
                {
                    // With m_BaseTime 10:05:00 and 2500 ms elapsed, this gives 10:05:02.5 unless
                    // the playlist ends sooner.
                    DateTime now = m_BaseTime.AddMilliseconds(m_Clock.ElapsedMilliseconds);
                    return (now > TimeEnd) ? TimeEnd : now;
                }
            }
        }

        public DateTime TimeEnd
        {
            get { lock (m_Lock) return TimeStart.AddSeconds(TimeDuration); }
        }

        /// <summary>
        /// Seconds from the start of the playlist.
        /// </summary>
        public double TimePosition
        {
            get { lock (m_Lock) return (m_PlayList == null) ? 0 : (TimeCurrent - TimeStart).TotalSeconds; }
            // Only queued, so the getter shows the new position once the player thread has run the
            // seek.
            set { Post(PlayerCmdType.Cmd_TimePosition, value); }
        }

        public double TimeDuration
        {
            get { lock (m_Lock) return (m_PlayList == null) ? 0 : m_PlayList.Duration; }
        }

        public void PlayListNext()
        {
            Post(PlayerCmdType.Cmd_Next, null);
        }

        public bool CanPlayListNext
        {
            get
            {
                lock (m_Lock)
                {
                    DateTime now = TimeCurrent;
                    return m_PlayList != null && m_PlayList.VideoItems.Any(x => x.Time > now);
                }
            }
        }

        public void PlayListPrev()
        {
            Post(PlayerCmdType.Cmd_Prev, null);
        }

        public bool CanPlayListPrev
        {
            get { lock (m_Lock) return CurrentIndex() > 0; }
        }

        public bool PlayListRepeat
        {
            get { lock (m_Lock) return m_Repeat; }
            // Set directly under the lock instead of through the queue; CheckEnd reads it when the
            // playlist ends.
            set { lock (m_Lock) m_Repeat = value; }
        }

        public int Volume
        {
            get { lock (m_Lock) return m_Volume; }
            // The queued settings take the current balance, so only the volume changes; Balance
            // does the same with the volume.
            set { Post(PlayerCmdType.Cmd_AudioSettings, new AudioSettings { Volume = value, Balance = Balance }); }
        }

        public int Balance
        {
            get { lock (m_Lock) return m_Balance; }
            set { Post(PlayerCmdType.Cmd_AudioSettings, new AudioSettings { Volume = Volume, Balance = value }); }
        }
        #endregion

        #region Overlay
        private static CtrlMousePressed Pressed(MouseButtons _buttons)
        {
            // Only the left and right buttons are passed to the widgets; other buttons give no
            // pressed flags.
            CtrlMousePressed pressed = 0;
            if ((_buttons & MouseButtons.Left) != 0)
                pressed |= CtrlMousePressed.Left;
            if ((_buttons & MouseButtons.Right) != 0)
                pressed |= CtrlMousePressed.Right;
            return pressed;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_Panel.OnMouseMove(e.Location, ClientRectangle, Pressed(e.Button));
            // Over the time slider the hint shows the playlist time under the mouse.
            Rectangle rc = m_SliderTime.getRect(m_Panel.getRect(ClientRectangle));
            double duration = TimeDuration;
            m_Hint.Visible = m_SliderTime.InHover && duration > 0;
            if (m_Hint.Visible)
            {
                m_Hint.ControlPoint = new Point(e.X, rc.Top);
                // With the slider at x 0 and 600 px wide, a 600 s playlist and the mouse at x 300,
                // the hint shows TimeStart plus 300 s.
                m_Hint.HintText = TimeStart.AddSeconds(duration * (e.X - rc.X) / rc.Width).ToString("HH:mm:ss");
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_Hint.Visible = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
                return;
            // The repeat button is tested first, so a click on it never reaches the panel.
            if (m_AnimRepeat.PointInBox(ClientRectangle, e.Location))
            {
                PlayListRepeat = !PlayListRepeat;
                m_AnimRepeat.Checked = PlayListRepeat;
            }
            else
                m_Panel.OnClick(e.Location, ClientRectangle);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;

            lock (m_Lock)
            {
                // The picture: the file playing at the current time, none in a gap between files.
                SL2PlayItem item = CurrentItem();
                DateTime now = TimeCurrent;
                // In a gap between files, the last started item has ended and no text is drawn.
                if (item != null && now < item.Time.AddSeconds(item.Duration))
                    g.DrawString(item.FileName + Environment.NewLine + now.ToString("HH:mm:ss"), Font, Brushes.White, 4, 4);

                // The widgets are synced from the state on every paint, so changes made by the
                // player thread show up on the next tick.
                m_BtnPlay.Checked = (m_State == PlayerState.PLAY);
                m_SliderTime.Value = (TimeDuration > 0) ? 100.0 * TimePosition / TimeDuration : 0;
                m_SliderVolume.Value = m_Volume;
            }

            // Drawn after the lock is released; these widgets hold only UI-thread state.
            m_Panel.OnPaint(g, client);
            m_Hint.OnPaint(g, client);
            m_AnimRepeat.Draw(g, client);
            m_AnimLoading.Draw(g, client);
            m_AnimPlay.Draw(g, client);
            m_AnimPause.Draw(g, client);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is set first, then the pulse ends the thread's wait early, and Join
                // returns once Run leaves its loop.
                m_Exit = true;
                lock (m_Lock)
                    Monitor.Pulse(m_Lock);
                m_Thread.Join();
                m_Repaint.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

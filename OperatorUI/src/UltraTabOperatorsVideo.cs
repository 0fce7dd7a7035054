using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArGui;
using Dalc;
using Genname;
using Infragistics.Win.UltraWinTabControl;
using RALMEFEN.Utils;
using TimeControls;
using UVStream;
using VideoPlayerGUI;

namespace OperatorUI
{
    /// <summary>
    /// Tab hosting the operators' video timeline (TimeControls) of a day: the operators' screen recordings and their
    /// calls. A span selected on an operator's line plays its recordings in the video player (VideoPlayerGUI) from the
    /// selection's slider, which follows the video; Go to recordings hands the span to the form, which opens a
    /// calls tab filtered by the operator and the span.
    /// </summary>
    public class UltraTabOperatorsVideo : UltraTab
    {
        private readonly OperatorsSchedule m_schedule;
        private readonly DateTimePicker m_date;
        private readonly Button m_play;
        private readonly Button m_goToRecordings;
        private readonly SyncWrapper m_player = new SyncWrapper();
        private TimeSpan m_playerStart;
        private bool m_playing;

        /// <summary>
        /// The user asks for the calls of the selected span.
        /// </summary>
        public event EventHandler<GoToRecordingsEventArgs> GoToRecordings;

        public UltraTabOperatorsVideo()
        {
            TabPage = new UltraTabPageControl();
            Key = "OperatorsVideo";
            Text = string.Format(Localization.txt_OperatorsVideo, string.Empty);

            m_schedule = new OperatorsSchedule { Dock = DockStyle.Fill };
            m_schedule.SelectionChanged += (sender, e) => UpdateButtons();

            m_date = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today, Dock = DockStyle.Left };
            m_date.ValueChanged += (sender, e) => Refresh();
            m_play = new Button { Text = "\u25B6", Width = 32, Dock = DockStyle.Left };
            m_play.Click += (sender, e) => PlayerPlay();
            m_goToRecordings = new Button { Text = Localization.txt_goToRecordings, AutoSize = true, Dock = DockStyle.Left };
            m_goToRecordings.Click += (sender, e) => OnGoToRecordings();

            var toolbar = new Panel { Dock = DockStyle.Top, Height = Math.Max(m_date.PreferredHeight, m_goToRecordings.PreferredSize.Height) + 4, Padding = new Padding(2) };
            toolbar.Controls.Add(m_goToRecordings);
            toolbar.Controls.Add(m_play);
            toolbar.Controls.Add(m_date);

            TabPage.Controls.Add(m_schedule);
            TabPage.Controls.Add(toolbar);

            m_player.OnApplyPlay += () => m_playing = true;
            m_player.OnApplyPause += () => m_playing = false;
            m_player.OnApplyStop += () => m_playing = false;
            m_player.OnApplyChangePos += Player_ChangePos;
            UpdateButtons();
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public OperatorsSchedule Schedule
        {
            get { return m_schedule; }
        }

        /// <summary>
        /// The day shown (setting it loads that day).
        /// </summary>
        public DateTime Date
        {
            get { return m_date.Value.Date; }
            set { m_date.Value = value.Date; }
        }

        /// <summary>
        /// Loads the day's operators and their recordings; a selection stays on its operator.
        /// </summary>
        public void Refresh()
        {
            try
            {
                DateTime date = Date;
                m_schedule.Model = OperatorsVideoDalc.Instance.GetOperatorsModel(date);
                m_schedule.DrawDate = date;
                m_schedule.ReloadSelection();
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UltraTabOperatorsVideo.Refresh()");
            }
            UpdateButtons();
        }

        /// <summary>
        /// Binds the saved selection again to the loaded operators.
        /// </summary>
        public void Reload()
        {
            m_schedule.SelectionRestore();
            UpdateButtons();
        }

        /// <summary>
        /// Plays the recordings of the selected span from its slider (from its start when it has none) to its end,
        /// as a play list of the video player, as the main window plays a call's video.
        /// </summary>
        public void PlayerPlay()
        {
            var selection = m_schedule.OperatorSelection;
            if (selection == null)
                return;
            if (selection.SliderPosition < selection.Start || selection.SliderPosition >= selection.Stop)
                selection.SliderPosition = selection.Start;
            var span = new SelectedSpan(selection);
            m_playerStart = selection.SliderPosition;
            var playList = new SL2PlayList
            {
                Time = span.ToDate(m_playerStart),
                Duration = (selection.Stop - m_playerStart).TotalSeconds,
                TextDescription = span.OperatorName
            };
            foreach (var video in span.Video ?? Enumerable.Empty<IVideo>())
            {
                var file = video.VideoFile;
                // Without file-protocol access the recording is asked of the recording server by its id.
                if (!RecordingAccess.Instance.IsFileAccessProtocol)
                    file = FileNameGenerator.CreateUrlPermVideo(video.VideoId, RecordingAccess.Instance.RecordingAccessHost,
                        ArManager.Instance.User.UserName, ArManager.Instance.User.Password,
                        RecordingAccess.Instance.RecordingAccessProtocol, RecordingAccess.Instance.RecordingAccessBySsl);
                playList.VideoInsert(SL2PlayItem.Create(file, (uint)video.VideoType, video.DateStart, video.Length.TotalSeconds));
            }
            m_player.SetOwner(TabPage.FindForm());
            int result = m_player.OpenFile(playList, true);
            // 1: still loading, the position is not moved until it has loaded
            m_player.EnableChangePosition(result == 0);
        }

        public void PlayerPause()
        {
            if (m_playing)
                m_player.OnPlayButtonClick();
        }

        /// <summary>
        /// Stops playing and puts the slider back at the start of the span.
        /// </summary>
        public void PlayerClose()
        {
            m_player.CloseFile();
            var selection = m_schedule.OperatorSelection;
            if (selection != null)
                selection.SliderPosition = selection.Start;
        }

        /// <summary>
        /// The slider follows the video's position, ms from where it started.
        /// </summary>
        private void Player_ChangePos(int _pos)
        {
            var selection = m_schedule.OperatorSelection;
            if (selection != null && m_playing)
                selection.SliderPosition = m_playerStart + TimeSpan.FromMilliseconds(_pos);
        }

        private void UpdateButtons()
        {
            m_play.Enabled = m_goToRecordings.Enabled = m_schedule.OperatorSelection != null;
        }

        private void OnGoToRecordings()
        {
            var selection = m_schedule.OperatorSelection;
            if (selection == null)
                return;

            var span = new SelectedSpan(selection);
            DateTime pointed = selection.SliderPosition > TimeSpan.MinValue ? span.ToDate(selection.SliderPosition) : span.DateStart;
            DateTime end = span.DateStart + span.Length;
            // The call under the slider, else the first call of the span
            var calls = (span.Video ?? Enumerable.Empty<IVideo>()).SelectMany(v => v.Calls ?? Enumerable.Empty<IVideoCall>())
                .Where(c => c.DateStart < end && c.DateStart + c.Length > span.DateStart).OrderBy(c => c.DateStart).ToList();
            var call = calls.FirstOrDefault(c => c.DateStart <= pointed && c.DateStart + c.Length >= pointed) ?? calls.FirstOrDefault();

            EventHandler<GoToRecordingsEventArgs> handler = GoToRecordings;
            if (handler != null)
                handler(this, GoToRecordingsEventArgs.Create(span, call));
        }

        /// <summary>
        /// The timeline's selection as a span of the day: the timeline counts from TimeLine.DefaultBorderHours
        /// before the day's start.
        /// </summary>
        private class SelectedSpan : IOperatorTimeLineSelection
        {
            private readonly OperatorsSchedule.Selection m_selection;

            public SelectedSpan(OperatorsSchedule.Selection _selection)
            {
                m_selection = _selection;
                DateStart = ToDate(_selection.Start);
            }

            public DateTime ToDate(TimeSpan _timeLine)
            {
                return m_selection.Date.Date + _timeLine - TimeSpan.FromHours(TimeLine.DefaultBorderHours);
            }

            public string OperatorName
            {
                get { return m_selection.Operator.OperatorName; }
                set { m_selection.Operator.OperatorName = value; }
            }

            public Guid OperatorId
            {
                get { return m_selection.Operator.OperatorId; }
                set { m_selection.Operator.OperatorId = value; }
            }

            public IEnumerable<IVideo> Video
            {
                get { return m_selection.Operator.Video; }
            }

            public TimeSpan Start
            {
                get { return DateStart - m_selection.Date.Date; }
            }

            public TimeSpan Length
            {
                get { return m_selection.Length; }
            }

            public DateTime DateStart { get; set; }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VideoPlayerGUI;
using Xunit;

// Windows Forms under Mono: the forms of one test at a time (tests on several UI threads at once disturb each other)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoPlayerGUI.Tests
{
    /// <summary>
    /// Audio and video on one timeline through SyncWrapper: the test plays the audio side as the
    /// player pane does (sPlayer_* calls), the video side is the wrapper's own video window.
    /// </summary>
    public class AudioVideoSyncTests : IDisposable
    {
        private readonly string m_Avi = Path.Combine(Path.GetTempPath(), "sync-" + Guid.NewGuid().ToString("N") + ".avi");
        private readonly SyncWrapper m_Sync = new SyncWrapper();
        private readonly List<int> m_Positions = new List<int>();
        private readonly List<string> m_Events = new List<string>();
        private int m_TotalSize = -1;

        public AudioVideoSyncTests()
        {
            // AVI header of a 2 s video: 40000 us a frame, 50 frames
            var header = new byte[64];
            System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(header, 0);
            System.Text.Encoding.ASCII.GetBytes("AVI LIST").CopyTo(header, 8);
            System.Text.Encoding.ASCII.GetBytes("hdrlavih").CopyTo(header, 20);
            BitConverter.GetBytes(40000).CopyTo(header, 32);
            BitConverter.GetBytes(50).CopyTo(header, 48);
            File.WriteAllBytes(m_Avi, header);

            m_Sync.EnableChangePosition(true);
            m_Sync.OnApplyChangePos += pos => m_Positions.Add(pos);
            m_Sync.OnSetFilesSize += size => m_TotalSize = size;
            m_Sync.OnSetStartAudio += pos => m_Events.Add("audio " + pos);
            m_Sync.OnApplyPlay += () => m_Events.Add("play");
            m_Sync.OnApplyPause += () => m_Events.Add("pause");
            m_Sync.OnApplyEnd += () => m_Events.Add("end");
        }

        public void Dispose()
        {
            m_Sync.Dispose();
            File.Delete(m_Avi);
        }

        private static void Pump(int ms, Func<bool> until = null)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms && (until == null || !until()))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Video that starts 1 s after the audio: opened, both loaded, audio started.</summary>
        private void OpenAndLoad(int audioSize)
        {
            Assert.Equal(0, m_Sync.OpenFile(new VideoFileInfo { VideoFilePathOrUrl = m_Avi }, 1000));
            m_Sync.sPlayer_OnSetFileSize(audioSize, 0);
            m_Sync.sPlayer_OnFileLoaded();
            Pump(2000, () => m_Events.Contains("audio 0"));
            m_Sync.sPlayer_OnApplyPlay();
        }

        [Fact]
        public void VideoFollowsAudioOnOneTimeline()
        {
            OpenAndLoad(4000);
            Assert.Equal(4000, m_TotalSize);
            Assert.Equal(new[] { "audio 0", "play" }, m_Events);

            // before the video's start only the audio moves the timeline
            m_Sync.sPlayer_OnChangePos(500);
            Pump(300);
            Assert.Equal(new[] { 500 }, m_Positions);

            // past it the video starts at audio position less the offset and drives the timeline
            m_Sync.sPlayer_OnChangePos(1500);
            m_Positions.Clear();
            Pump(400);
            m_Sync.sPlayer_OnChangePos(3900); // ignored while the video runs
            Pump(200);
            Assert.NotEmpty(m_Positions);
            Assert.All(m_Positions, p => Assert.InRange(p, 1500, 2400));
            Assert.True(m_Positions[m_Positions.Count - 1] > 1700);
        }

        [Fact]
        public void LongerStreamReportsTheEnd()
        {
            // audio 2500 against video 2000 + 1000: the video ends last and reports the end
            OpenAndLoad(2500);
            Assert.Equal(3000, m_TotalSize);
            m_Sync.sPlayer_OnApplyEnd();
            Assert.DoesNotContain("end", m_Events);
            m_Sync.sPlayer_OnChangePos(2900); // video at 1900, 100 ms from its end
            Pump(2000, () => m_Events.Contains("end"));
            Assert.Contains("end", m_Events);
        }

        [Fact]
        public void PauseResumesFromTheEarlierStream()
        {
            OpenAndLoad(4000);
            m_Sync.sPlayer_OnChangePos(1500);
            Pump(300);
            // the play button pauses both; audio paused at 1600 while the video went further
            m_Sync.OnPlayButtonClick();
            Assert.Contains("audio -1", m_Events);
            Assert.DoesNotContain("pause", m_Events);
            m_Sync.sPlayer_OnApplyPause(1600);
            Assert.Contains("pause", m_Events);
            Assert.Equal(1600, ResumeAt());
        }

        // A video without audio opened after a call's synced video plays on its own timeline (no
        // offset left over) and reports its close.
        [Fact]
        public void VideoOnlyAfterSyncedVideo_PlaysFromItsStartAndReportsClose()
        {
            OpenAndLoad(4000);
            Assert.Equal(0, m_Sync.OpenFile(new VideoFileInfo { VideoFilePathOrUrl = m_Avi }));
            m_Positions.Clear();
            Pump(2000, () => m_Positions.Count > 2);
            Assert.Equal(2000, m_TotalSize);
            Assert.NotEmpty(m_Positions);
            Assert.All(m_Positions, p => Assert.InRange(p, 0, 999));

            bool closed = false;
            m_Sync.OnApplyFileClose += () => closed = true;
            m_Sync.CloseFile();
            Assert.True(closed);
        }

        private int ResumeAt()
        {
            m_Events.Clear();
            m_Sync.OnPlayButtonClick();
            return int.Parse(m_Events.Find(e => e.StartsWith("audio ")).Substring(6));
        }
    }
}

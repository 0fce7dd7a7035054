using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using UVStream;
using UVUControl;
using Xunit;

// Windows Forms under Mono: the forms of one test at a time (tests on several UI threads at once disturb each other)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UVUControl.Tests
{
    public class VideoTests
    {
        /// <summary>The video host with the mouse and paint messages a window would send it.</summary>
        private class Host : UCVideo
        {
            public void Click(int _x, int _y)
            {
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, _x, _y, 0));
            }

            public void Move(int _x, int _y)
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, _x, _y, 0));
            }

            public Bitmap Paint()
            {
                var bmp = new Bitmap(Width, Height);
                using (var g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bmp;
            }
        }

        private static void WaitFor(Func<bool> _until)
        {
            var sw = Stopwatch.StartNew();
            while (!_until() && sw.ElapsedMilliseconds < 3000)
                Thread.Sleep(10);
            Assert.True(_until());
        }

        // Job: the video host plays a playlist and the widgets over the picture drive it: the play
        // button plays and pauses, a click on the time slider seeks into the second file, and over
        // the slider the hint shows the time under the mouse.
        [Fact]
        public void Video_OverlayPlaysSeeksAndPausesThePlaylist()
        {
            var start = new DateTime(2026, 1, 5, 10, 0, 0);
            var list = new SL2PlayList { Time = start, Duration = 20, TextDescription = "call" };
            list.VideoInsert(SL2PlayItem.Create("b.avi", 1, start.AddSeconds(10), 10));
            list.VideoInsert(SL2PlayItem.Create("a.avi", 1, start, 10));

            using (var video = new Host { Size = new Size(200, 100) })
            {
                video.Open(list);
                WaitFor(() => video.State == PlayerState.LOADED);

                // The panel takes the bottom 48 px: the time slider on its top row, the play button below.
                video.Click(20, 80);
                WaitFor(() => video.State == PlayerState.PLAY && video.TimePosition > 0.1);
                Assert.True(video.CanPlayListNext);
                Assert.False(video.CanPlayListPrev);

                video.Click(150, 60);
                WaitFor(() => video.TimePosition >= 15);
                Assert.InRange(video.Position, 5, 6);
                Assert.Equal(10, video.Duration);
                Assert.True(video.CanPlayListPrev);
                Assert.False(video.CanPlayListNext);

                video.Click(20, 80);
                WaitFor(() => video.State == PlayerState.PAUSE);
                double paused = video.TimePosition;
                Thread.Sleep(200);
                Assert.Equal(paused, video.TimePosition);

                using (var bmp = video.Paint())
                    Assert.Equal(0, bmp.GetPixel(50, 45).A);
                video.Move(50, 60);
                using (var bmp = video.Paint())
                    Assert.NotEqual(0, bmp.GetPixel(50, 45).A);
            }
        }
    }
}

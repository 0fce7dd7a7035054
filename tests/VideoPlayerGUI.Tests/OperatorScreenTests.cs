using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using VideoPlayerGUI;
using Xunit;

namespace VideoPlayerGUI.Tests
{
    /// <summary>
    /// The live operator-screen window that live monitoring opens: shown for a session, closed and
    /// reopened as video is switched off and on, forgotten once hidden.
    /// </summary>
    public class OperatorScreenTests : IDisposable
    {
        private readonly ThreadVideoWrapper m_Video = new ThreadVideoWrapper();

        public void Dispose()
        {
            m_Video.HideRemoteScr();
        }

        private static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static Form ScreenWindow
        {
            get { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "RemoteScreenForm" && f.Visible); }
        }

        [Fact]
        public void ShowsTheOperatorsScreenWhileVideoIsOn()
        {
            m_Video.ShowRemoteScr("127.0.0.1", 5900, 5, 0, "2104");
            Pump(200);
            Form window = ScreenWindow;
            Assert.NotNull(window);
            Assert.Contains("2104", window.Text);
            Assert.Contains("127.0.0.1", window.Text);

            // video off closes the window, on again reopens the same session
            m_Video.SetVideoEnabled(false);
            Pump(200);
            Assert.Null(ScreenWindow);
            m_Video.SetVideoEnabled(true);
            Pump(200);
            Assert.Contains("2104", ScreenWindow.Text);

            // once hidden the session is forgotten
            m_Video.HideRemoteScr();
            m_Video.SetVideoEnabled(false);
            m_Video.SetVideoEnabled(true);
            Pump(200);
            Assert.Null(ScreenWindow);
        }

        [Fact]
        public void VideoOffKeepsTheWindowClosed()
        {
            m_Video.SetVideoEnabled(false);
            m_Video.ShowRemoteScr("127.0.0.1", 5900, 5, 0, "2104");
            Pump(200);
            Assert.Null(ScreenWindow);
        }
    }
}

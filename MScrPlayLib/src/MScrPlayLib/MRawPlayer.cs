/*
 * Wraps a native raw player alongside a native critical section. Position, duration, size, frame
 * rate and bitrate read from the player and are zero while none is set. Native code calls
 * RiseOnScreenReceived with a timestamp and a frame buffer, and subscribers receive it as a Bitmap
 * with this instance as sender.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using std;

namespace MScrPlayLib
{
    public partial class MRawPlayer : IDisposable
    {
        private unsafe _RTL_CRITICAL_SECTION* pcs;
        private unsafe RawScreenReceiver* m_IScreenReceiver;
        private unsafe CRawPlayer* m_Player;
        private int screen_width;
        private int screen_height;
        private unsafe byte* screen;

        public unsafe long Position => (m_Player != null) ? (long)NativeMethods.l_GetCurrentPos(m_Player) : 0;

        public unsafe long Duration => (m_Player != null) ? (long)NativeMethods.l_GetTotalTime(m_Player) : 0;

        public unsafe int Width => (m_Player != null) ? NativeMethods.g_GetWidth(m_Player) : 0;

        public unsafe int Height => (m_Player != null) ? NativeMethods.g_GetHeight(m_Player) : 0;

        public unsafe int Fps => (m_Player != null) ? NativeMethods.g_GetFPS(m_Player) : 0;

        public unsafe int Bitrate => (int)((m_Player != null) ? NativeMethods.l_GetBitrate(m_Player) : 0);

        public virtual void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is raised while screen is null. Otherwise a 32-bit Bitmap is built over
        /// new_screen without copying, so the buffer must stay valid while handlers use it, and
        /// time is passed through unchanged.
        /// </summary>
        public unsafe void RiseOnScreenReceived(double time, byte* new_screen)
        {
            if (screen != null)
            {
                int stride = screen_width * 4;
                if (OnScreenReceived != null)
                {
                    IntPtr Scan0 = new IntPtr(new_screen);
                    Bitmap bitmap = new Bitmap(screen_width, screen_height, stride, System.Drawing.Imaging.PixelFormat.Format32bppRgb, Scan0);
                    RawScreenReceivedDelegate screenReceivedDelegate = OnScreenReceived;
                    screenReceivedDelegate?.Invoke(this, time, bitmap);
                }
            }
        }

        public event RawScreenReceivedDelegate OnScreenReceived;

        protected void raise_OnScreenReceived(object sender, double time, Bitmap bitmap)
        {
            RawScreenReceivedDelegate screenReceivedDelegate = OnScreenReceived;
            screenReceivedDelegate?.Invoke(sender, time, bitmap);
        }

        public void ForceFinalize()
        {
            // Finalization is suppressed before Release, whereas Dispose suppresses it after.
            GC.SuppressFinalize(this);
            Release();
        }
    }
}

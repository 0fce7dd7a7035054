/*
 * Wraps a native player for .NET callers. State properties forward to native getters and read as
 * zero or false while no player pointer is set. Each screen pushed in from native code reaches
 * subscribers as a Bitmap. Dispose and ForceFinalize both call Release and differ only in whether
 * finalization is suppressed before or after it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MScrPlayLib
{
    public partial class MPlayer : IDisposable
    {
        private unsafe IScreenReceiver* m_IScreenReceiver;
        private unsafe Player* m_Player;
        private int screen_width;
        private int screen_height;
        private unsafe byte* screen;

        public unsafe bool IsConnected
        {
            // The getter marshals as a one-byte boolean that is true only when a player exists and
            // the native call returns nonzero.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Player != null && NativeMethods.g_IsConnected(m_Player) != 0; }
        }

        public unsafe bool IsAccumulation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Player != null && NativeMethods.g_IsAccumulation(m_Player) != 0; }
        }

        public unsafe int AccumulationTime => (m_Player != null) ? NativeMethods.g_GetAccumulationTime(m_Player) : 0;

        public unsafe int FramesToAccumulate => (m_Player != null) ? NativeMethods.g_GetFramesToAccumulate(m_Player) : 0;

        public unsafe int AccumulatedFrames => (m_Player != null) ? NativeMethods.g_GetAccumulatedFrames(m_Player) : 0;

        public unsafe uint CurrentFrame => (uint)((m_Player != null) ? NativeMethods.g_GetCurrentFrame(m_Player) : 0);

        public unsafe uint TotalFrames => (uint)((m_Player != null) ? NativeMethods.g_GetTotalFrames(m_Player) : 0);

        public unsafe int TransferSpeed => (m_Player != null) ? NativeMethods.g_GetTransferSpeed(m_Player) : 0;

        public unsafe int QueueFreeSize => (m_Player != null) ? NativeMethods.g_GetQueueFreeSize(m_Player) : 0;

        public unsafe ushort TransferLimit => (ushort)((m_Player != null) ? NativeMethods.g_GetTransferLimit(m_Player) : 0);

        public unsafe short Encoding => (short)((m_Player != null) ? NativeMethods.g_GetEncodeAlgorithm(m_Player) : 0);

        public virtual void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        public unsafe void RiseOnScreenReceived(byte* new_screen)
        {
            // The screen field only gates the call. The pixels come from new_screen, and the size
            // comes from screen_width and screen_height.
            if (screen != null)
            {
                // The stride in bytes: four bytes per pixel, so a width of 1920
                // gives 7680.
                int stride = screen_width * 4;
                if (OnScreenReceived != null)
                {
                    IntPtr Scan0 = new IntPtr(new_screen);
                    // The Bitmap reads its pixels directly from new_screen rather than copying
                    // them, so that buffer must stay valid for as long as subscribers use the
                    // bitmap.
                    Bitmap bitmap = new Bitmap(screen_width, screen_height, stride, System.Drawing.Imaging.PixelFormat.Format32bppRgb, Scan0);
                    ScreenReceivedDelegate screenReceivedDelegate = OnScreenReceived;
                    screenReceivedDelegate?.Invoke(bitmap);
                }
            }
        }

        public event ScreenReceivedDelegate OnScreenReceived;

        /// <summary>
        /// The event is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a call on null.
        /// </summary>
        protected void raise_OnScreenReceived(Bitmap bitmap)
        {
            ScreenReceivedDelegate screenReceivedDelegate = OnScreenReceived;
            screenReceivedDelegate?.Invoke(bitmap);
        }

        public void ForceFinalize()
        {
            // Finalization is suppressed before Release runs, so it stays suppressed even if
            // Release throws.
            GC.SuppressFinalize(this);
            Release();
        }
    }
}

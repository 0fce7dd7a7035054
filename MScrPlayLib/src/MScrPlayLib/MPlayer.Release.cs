using System;

namespace MScrPlayLib
{
    public partial class MPlayer
    {
        ~MPlayer()
        {
            Release();
        }

        /// <summary>
        /// Frees the native player, its receiver and the frame buffer.
        /// </summary>
        public unsafe void Release()
        {
            NativeMethods.delete(m_Player);
            m_Player = null;
            NativeMethods.delete(m_IScreenReceiver);
            m_IScreenReceiver = null;
            NativeMethods.delete(screen);
            screen = null;
        }
    }
}

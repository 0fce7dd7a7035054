using System;

namespace MScrPlayLib
{
    public partial class MRawPlayer
    {
        ~MRawPlayer()
        {
            Release();
        }

        /// <summary>
        /// Frees the native player, its receiver, the critical section and the frame buffer.
        /// </summary>
        public unsafe void Release()
        {
            NativeMethods.delete(m_Player);
            m_Player = null;
            NativeMethods.delete(m_IScreenReceiver);
            m_IScreenReceiver = null;
            NativeMethods.delete(pcs);
            pcs = null;
            NativeMethods.delete(screen);
            screen = null;
        }
    }
}

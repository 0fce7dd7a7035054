using System;

namespace ChannelManager
{
    /// <summary>
    /// Основа оберток каналов: флаги собственного состояния канала и события вызова, о которых он сообщает
    /// </summary>
    public abstract class IChannelWrapper
    {
        [Flags]
        public enum ChannelState
        {
            None = 0,
            IsMonitoring = 1,
            IsPaused = 2,
        }

        public enum SoundEvents
        {
            None,
            IncomingCallStarted,
            OutgoingCallStarted,
            CallEnded,
        }
    }
}

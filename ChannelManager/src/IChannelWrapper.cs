using System;

namespace ChannelManager
{
    /// <summary>
    /// Base of the channel wrappers: flags of the channel's own state and the call events it reports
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

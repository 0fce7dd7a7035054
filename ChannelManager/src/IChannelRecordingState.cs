/*
 * Per-id enabled check that SoundBlockComWrapper.CreateEventSection takes as input.
 */
using System;

namespace ChannelManager
{
    public interface IChannelRecordingState
    {
        bool IsEnabled(Guid _id);
    }
}

/*
 * Immutable pair of a channel number and a station Guid; the constructor assigns each value and
 * then rejects a zero channel id or Guid.Empty with ArgumentException.
 */
using System;

namespace ChannelManager
{
    public class SbChannelIdentity
    {
        public int ChannelId { get; private set; }
        public Guid StationId { get; private set; }

        public SbChannelIdentity(int _channelId, Guid _stationId)
        {
            if ((ChannelId = _channelId) == 0)
            {
                throw new ArgumentException("_channelId");
            }

            if ((StationId = _stationId) == Guid.Empty)
            {
                throw new ArgumentException("_stationId");
            }
        }
    }
}

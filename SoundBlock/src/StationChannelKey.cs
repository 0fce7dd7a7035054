/*
 * Pairs a station ID with a channel ID as an immutable value. As a struct of two Int32 fields, it
 * compares equal whenever both IDs match.
 */
using System;

namespace SoundBlock
{
    public struct StationChannelKey
    {
        private Int32 _StationID;
        private Int32 _ChannelID;

        public StationChannelKey(Int32 stationID, Int32 channelID)
        {
            _StationID = stationID;
            _ChannelID = channelID;
        }

        public Int32 StationID
        {
            get
            {
                return _StationID;
            }
        }

        public Int32 ChannelID
        {
            get
            {
                return _ChannelID;
            }
        }
    }
}

/*
 * Extension helpers for sound-block data. They build a lookup key from event info, find a
 * sound-block source by its integer channel id within a station or a gateway source, and pair a
 * channel with its source.
 */
using DomainModel;
using RemoteSbInterface;

namespace ChannelManager
{
    public static class SbTools
    {
        public static string GetKey(this EventInfo _info)
        {
            var retVal = string.Empty;

            if (_info != null)
            {
                // The three fields are joined with no separator; a null info gives an empty key.
                retVal = string.Format("{0}{1}{2}",
                                       _info.eventType_,
                                       _info.channelId_,
                                       _info.stationId_);
            }

            return retVal;
        }

        public static SourceSB FindChannelByID(this Station _station, int _channelId)
        {
            SourceSB retVal = null;

            if (_station != null)
            {
                // Gateway sources are searched in order and the first match wins; null comes back
                // for a null station or when nothing matches.
                foreach (var source in _station.GWSources)
                {
                    retVal = source.FindChannelByID(_channelId);

                    if (retVal != null)
                    {
                        break;
                    }
                }
            }

            return retVal;
        }

        public static SourceSB FindChannelByID(this GWSource _gwSource, int _channelId)
        {
            SourceSB retVal = null;

            if (_gwSource != null)
            {
                foreach (var source in _gwSource.Sources)
                {
                    retVal = source as SourceSB;

                    if (retVal != null)
                    {
                        if (retVal.ChannelId == _channelId)
                        {
                            break;
                        }
                        // Reset so that a non-matching sound-block source isn't returned if the
                        // loop ends without a match; sources of other types are skipped by the
                        // cast.
                        retVal = null;
                    }
                }
            }

            return retVal;
        }

        public static SbChannelWrapper Wrap(this ICommonChannel _channel, SourceSB _source)
        {
            return new SbChannelWrapper(_channel, _source);
        }
    }
}

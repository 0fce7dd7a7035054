/*
 * Declares what every active channel exposes, plus a factory that picks the concrete channel class
 * from the source's Type. Each new channel is given an empty state for the supplied station before
 * it is returned.
 */
using DomainModel;

namespace ChannelManager
{
    public interface IActiveChannel
    {
        DomainModel.Operator Operator { get; set; }
        DomainModel.Source Source { get; }

        ScreenChannel GetScreen();

        void SetState(ScreenChannel _state);
    }
    public static class IActiveChannelTools
    {
        /// <summary>
        /// Returns null for a null source or for any Type other than SB or IP, so callers must
        /// handle a null result.
        /// </summary>
        public static IActiveChannel CreateActiveChannel(this Source _source, ScreenStation _station)
        {
            var instance = null as IActiveChannel;

            if (null != _source)
            {
                switch (_source.Type)
                {
                case SourceType.SB:
                    var sb = new SbActiveChannel(_source as SourceSB);
                    instance = sb;
                    sb.SetEmptyState(_station);

                    break;

                case SourceType.IP:

                    var gw = new GwActiveChannel(_source as SourceIP);
                    instance = gw;
                    gw.SetEmptyState(_station);

                    break;
                }
            }

            return instance;
        }
    }
}

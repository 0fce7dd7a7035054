/*
 * Pairs a required DomainModel.Source with a mutable SbChannelState that stays null until it is
 * set; a null source throws ArgumentNullException.
 */
using System;
using DomainModel;

namespace ChannelManager
{
    public class SbChannelInfo
    {
        public DomainModel.Source Channel { get; private set; }
        public SbChannelState State { get; set; }

        public SbChannelInfo(DomainModel.Source _channel)
        {
            if (_channel != null)
            {
                Channel = _channel;
            }
            else
            {
                throw new ArgumentNullException("_channel");
            }
        }
    }
}

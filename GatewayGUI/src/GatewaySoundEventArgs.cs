/*
 * Carries raw sound bytes with their channel count and sample rate to event handlers, as public
 * fields set by the constructor.
 */
using System;

namespace GatewayGUI
{
    public class GatewaySoundEventArgs : EventArgs
    {
        public GatewaySoundEventArgs(int count_, int rate_, byte[] data)
        {
            channelsCount_ = count_;
            sampleRate_ = rate_;
            sound_ = data;
        }

        public byte[] sound_;
        public int channelsCount_;
        public int sampleRate_;
    }
}

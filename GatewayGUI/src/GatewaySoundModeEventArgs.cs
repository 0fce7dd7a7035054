/*
 * Event data for turning a sound mode on or off, optionally with an IP string, a vsoptim_ value, a
 * frame rate and a video flag.
 */
using System;

namespace GatewayGUI
{
    public class GatewaySoundModeEventArgs : EventArgs
    {
        /// <summary>
        /// This short form fills the rest with fixed defaults: empty IP, vsoptim_ 2, fps_ 0 and
        /// video off.
        /// </summary>
        public GatewaySoundModeEventArgs(bool enabled)
        {
            enabled_ = enabled;
            ip_ = "";
            vsoptim_ = 2;
            fps_ = 0;
            videoEnabled_ = false;
        }

        public GatewaySoundModeEventArgs(bool enabled, string ip, uint optim, int fps, bool videoEn)
        {
            enabled_ = enabled;
            ip_ = ip;
            vsoptim_ = optim;
            fps_ = fps;
            videoEnabled_ = videoEn;
        }

        public bool enabled_;
        public string ip_;
        public uint vsoptim_;
        public int fps_;
        public bool videoEnabled_;
    }
}

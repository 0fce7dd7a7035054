/*
 * Tracks one monitoring session on a gateway station's channel. Start closes any open session,
 * asks the gateway to monitor the given channel and keeps the client id it returns. CloseIfAny
 * later stops monitoring with that channel and client id pair. Exceptions from the gateway are
 * logged and swallowed in both methods, so callers must check Enabled to learn whether a session
 * is active.
 */
using System;
using RALMEFEN.Utils;

namespace GatewayGUI
{
    public class MonitoringInfo
    {
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        private GatewayStation gateway_ = null;
        /// <summary>
        /// Set true only after StartMonitoring returns, so CloseIfAny never calls StopMonitoring
        /// for a start that threw.
        /// </summary>
        private bool enabled_ = false;

        private System.Guid channelId_ = System.Guid.Empty;
        private System.Guid clientId_  = System.Guid.Empty;

        //_________________________________________________________________________
        public MonitoringInfo()
        {
        }
        //_________________________________________________________________________
        public void CloseIfAny()
        {
            try
            {
                if (enabled_)
                {
                    gateway_.Gateway.StopMonitoring(channelId_, clientId_);
                    // Cleared only once StopMonitoring returns; if it throws, enabled_ stays true
                    // and a later call retries the stop.
                    enabled_ = false;
                }
            }
            catch (Exception x)
            {
                Log.Error("UCGateway.CloseIfAny", x);
            }
        }
        //_________________________________________________________________________
        public void Start(GatewayStation gs, System.Guid id)
        {
            // Stops the previous channel while its ids are still stored, before they are
            // overwritten.
            CloseIfAny();

            try
            {
                // If StartMonitoring throws, gateway_ and channelId_ already hold the new values
                // while clientId_ keeps the old one and enabled_ stays false.
                gateway_ = gs;
                channelId_ = id;
                clientId_ = gateway_.Gateway.StartMonitoring(channelId_);

                enabled_ = true;
            }
            catch (Exception x)
            {
                Log.Error("UCGateway.Start", x);
            }
        }

        //_________________________________________________________________________
        public bool Enabled { get { return enabled_; } }
        //_________________________________________________________________________
        public GatewayStation GatewayStation { get { return gateway_; } }
        //_________________________________________________________________________
        public System.Guid ChannelId { get { return channelId_; } }
        //_________________________________________________________________________
        public System.Guid ClientId { get { return clientId_; } }
       
    }
}

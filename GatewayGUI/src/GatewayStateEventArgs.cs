/*
 * Immutable event data reporting the new boolean gateway state of one station, identified by its
 * Guid; both values are fixed at construction and exposed read-only.
 */
using System;

namespace GatewayGUI
{
    public class GatewayStateEventArgs : EventArgs
    {
        public GatewayStateEventArgs(Guid stationId, bool gatewayState)
        {
            this.stationId_ = stationId;
            this.gatewayState_ = gatewayState;
        }

        public Guid StationId
        {
            get { return this.stationId_; }
        }

        public bool GatewayState
        {
            get { return this.gatewayState_; }
        }

        private Guid stationId_;
        private bool gatewayState_;
    }
}

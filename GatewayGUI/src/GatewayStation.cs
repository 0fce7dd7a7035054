/*
 * Represents one remote gateway station: the constructor writes per-station connection settings
 * and derives its address, and TryToCreateBusClient later builds the RPC bus client against that
 * host. Access to the client goes through lock_gateway_, shared by the Gateway getter and the
 * creation path. Changes of the Created flag are pushed to the owning UCGateway, so the control is
 * told whenever the flag flips.
 */
using System;
using RpcRemoteGateway;
using RALMEFEN.Utils;
using RemoteGatewayInterface;
using RemotingUtils = SettingsManager;

namespace GatewayGUI
{
    public class GatewayStation : IDisposable
    {
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        public void Dispose()
        {
            if (this.gateway_ != null)
            {
                this.gateway_.Dispose();
            }
        }

        public GatewayStation(string uncName, Guid stationId, UCGateway ucGateway)
        {
            this.stationId_ = stationId;
            this.ucGateway_ = ucGateway;
            // The settings file name is unique per station Guid, e.g.
            // GatewayConnectionSettings_<guid>.xml, and the file is saved at once.
            var connectionSettings = RemotingUtils.ConnectionSettings.Create(string.Format("GatewayConnectionSettings_{0}.xml", stationId), 5112, 5113);
            connectionSettings.Save();

            this.connectionHostName = uncName;
            this.connectionPort = connectionSettings._RemotingServerChannelSettings.port;

            // Gives <protocol in lower case>://<uncName>:<port>/<RemoteGatewayConnection.Uri>,
            // with the port taken from the saved settings.
            this.uri_ = connectionSettings._Protocol.ToString().ToLower() + "://" + uncName + ":" + connectionSettings._RemotingServerChannelSettings.port.ToString()
                + "/" + RemoteGatewayConnection.Uri;
        }

        public bool Created
        {
            get { return this.created__; }
            set
            {
                // Only a real change is reported, so setting the same value again raises no event.
                if (this.created__ != value)
                {
                    this.created__ = value;
                    this.ucGateway_.RaiseGatewayStateChanged(this.StationId, value);
                }
            }
        }

        public IRemoteGatewayBase Gateway
        {
            get
            {
                lock (this.lock_gateway_)
                {
                    return this.gateway_;
                }
            }
        }

        public bool TryToCreateBusClient()
        {
            lock (this.lock_gateway_)
            {
                // Once Created is true, the call returns true at once without reconnecting.
                if (!this.Created)
                {
                    this.Created = false;

                    try
                    {
                        Log.Debug("GatewayStation: try to create bus client.");
                        // A client left over from an earlier failed attempt is disposed before a
                        // new one replaces it.
                        if (this.gateway_ != null)
                        {
                            this.gateway_.Dispose();
                            this.gateway_ = null;
                        }
                        this.gateway_ = new RpcRemoteGateway.RemoteGatewayBusClient<IRemoteGatewayCSC>( connectionHostName, 5000);
                        // Reading DataSourceName before setting Created means that if this read
                        // throws, the station stays not created and the exception is only logged.
                        var dataSourceName = this.gateway_.DataSourceName;

                        this.Created = true;
                        Log.Debug("GatewayStation: created ok");
                    }
                    catch (Exception ex)
                    {
                        Log.Debug("GatewayStation.TryToCreateBusClient: {0}", ex);
                    }                    
                }

                // Read inside the lock, so the result matches the state this call left behind.
                return this.Created;
            }
        }

        public Guid StationId
        {
            get { return this.stationId_; }
        }

        private bool created__;
        private string uri_;
        private Guid stationId_;
        private UCGateway ucGateway_;

        private object lock_gateway_ = new object();

        private String connectionHostName;
        private int connectionPort;
        private RemoteGatewayBusClient<IRemoteGatewayCSC> gateway_;
    }
}

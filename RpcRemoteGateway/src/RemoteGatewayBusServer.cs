/*
 * Hosts a gateway on the RPC bus. The core gateway is wrapped in a RemoteGatewayProxy, which an
 * RpcBusServer exposes as T. Channel state changes pushed here are forwarded to that proxy's
 * per-client caches.
 */
using System;
using BusLib;
using RemoteGatewayInterface;
using RALMEFEN.Utils;

namespace RpcRemoteGateway
{
    public class RemoteGatewayBusServer<T> : IDisposable
        where T : class, IRemoteGatewayBase
    {
        private RpcBusServer<T> m_RpcServer;
        private T m_GatewayProxy;
        private bool m_Started;

        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        public RemoteGatewayBusServer(IRemoteGatewayBase gatewaycore)
        {
            m_GatewayProxy = RemoteGatewayProxy.Factory<T>(gatewaycore);
            m_RpcServer = new RpcBusServer<T>(m_GatewayProxy, null);
        }

        public void Start()
        {
            // The proxy's cleanup thread starts before the bus server accepts calls, and Stop
            // reverses that order.
            Log.Debug("RemoteGatewayBusServer.Start: Starting bus server...");
            ((RemoteGatewayProxy)(object)m_GatewayProxy).Start();
            m_RpcServer.Start();
            m_Started = true;
        }

        public void Stop()
        {
            Log.Debug("RemoteGatewayBusServer.Stop: Stopping bus server...");
            m_RpcServer.Stop();
            ((RemoteGatewayProxy)(object)m_GatewayProxy).Stop();
            m_Started = false;
        }

        public void UpdateChannelState(ChannelStatePoco[] changes, ChannelStateChangesType type)
        {
            ((RemoteGatewayProxy)(object)m_GatewayProxy).UpdateChannelState(changes, type);
        }

        public void Dispose()
        {
            Log.Debug("RemoteGatewayBusServer.Dispose: Disposing...");
            // Stop runs only after a Start, so disposing a server that was never started does
            // nothing beyond logging.
            if (m_Started)
                Stop();
        }
    }
}

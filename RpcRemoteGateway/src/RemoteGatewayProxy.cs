/*
 * Server-side gateway adapter that forwards each call to a wrapped IRemoteGatewayBase. It catches
 * and logs any exception and returns a fallback instead: null, Guid.Empty or an empty AudioData.
 * It also keeps one RemoteGatewayBusClientHandler per polling client id: GetChangedState registers
 * or refreshes the handler, UpdateChannelState pushes changes into every handler, and a background
 * cleanup thread removes handlers whose heartbeat has elapsed. After construction, every access to
 * m_BusClients is taken under a lock on the dictionary itself.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RemoteGatewayInterface;
using RALMEFEN.Utils;
using GatewayDataSource;

namespace RpcRemoteGateway
{
    internal class RemoteGatewayProxy : IRemoteGatewayCSC, IRemoteGatewayCSGW, IRemoteGatewayBase, IServerState, IClientIdAttached
    {
        private IRemoteGatewayBase m_Gateway;
        /// <summary>
        /// Keyed by the clientId that callers pass to GetChangedState. Entries are added only there
        /// and removed only by OnCleanUp.
        /// </summary>
        private Dictionary<Guid, RemoteGatewayBusClientHandler> m_BusClients;
        private CoreThread m_CleanupThread = null;


        /// <summary>
        /// 600000 ms is ten minutes. It serves both as the cleanup thread's period and as each
        /// client handler's heartbeat interval, so a client that stops polling for that long is
        /// removed on a later cleanup pass.
        /// </summary>
        static readonly int m_GetAllStateInterval = 600000;

        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// The cast uses as, so if the proxy does not implement T, the result is null rather than
        /// an exception.
        /// </summary>
        public static T Factory<T>(IRemoteGatewayBase gateway)
            where T : class
        {
            return new RemoteGatewayProxy(gateway) as T;
        }

        private RemoteGatewayProxy(IRemoteGatewayBase gateway)
        {
            m_Gateway = gateway;
            m_BusClients = new Dictionary<Guid, RemoteGatewayBusClientHandler>();
        }

        public Guid ClientId
        {
            // Reading this always throws. Per-client ids exist only as keys of m_BusClients.
            get { throw new NotImplementedException("RemoteGatewayProxy does not implement ClientId!"); }
        }
        
        /// <summary>
        /// Calling Start twice keeps the first thread. Stop sets the field back to null, so a later
        /// Start creates a fresh thread.
        /// </summary>
        public void Start()
        {
            if (m_CleanupThread == null)
            {
                Log.Debug("RemoteGatewayProxy.Start: Starting cleanup thread...");
                m_CleanupThread = new CoreThread(OnCleanUp);
                m_CleanupThread.Name = "RemoteGatewayProxyCleanUp";
                m_CleanupThread.Interval = m_GetAllStateInterval;
                m_CleanupThread.Start();
            }
        }

        public void Stop()
        {            
            if (m_CleanupThread != null)
            {
                Log.Debug("RemoteGatewayProxy.Stop: Stopping cleanup thread...");
                m_CleanupThread.Stop();
                m_CleanupThread = null;
            }
        }

        /// <summary>
        /// Every registered client receives the same changes. Locks are taken in the order
        /// dictionary first, then each handler's own lock, which is the same order GetChangedState
        /// uses.
        /// </summary>
        public void UpdateChannelState(ChannelStatePoco[] changes, ChannelStateChangesType type)
        {
            lock (m_BusClients)
            {
                foreach (var client in m_BusClients.Values)
                {
                    client.UpdateChannelState(changes, type);
                }
            }
        }

        /// <summary>
        /// Dead keys are copied into a list first because removing from a Dictionary while
        /// enumerating it throws InvalidOperationException.
        /// </summary>
        private void OnCleanUp()
        {
            Log.Debug("RemoteGatewayProxy.OnCleanUp: Removing dead clients...");
            lock (m_BusClients)
            {
                var deadclients = m_BusClients.Where(busClient => busClient.Value.IsDead).Select(busClient => busClient.Key).ToList();
                foreach (var deadclient in deadclients)
                {
                    m_BusClients.Remove(deadclient);
                }
                Log.Debug(String.Format("RemoteGatewayProxy.OnCleanUp: {0} removed.", deadclients.Count));
            }
        }

        #region IRemoteGatewayCSC
        /// <summary>
        /// Each forwarding member below has the same shape: call m_Gateway, log and swallow any
        /// exception, and return a fallback, so exceptions from the wrapped gateway never reach the
        /// bus server.
        /// </summary>
        public string[] GetCodecList()
        {
            try
            {
                return m_Gateway.GetCodecList();
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.GetCodecList: {0}!", err);
            }
            return null;
        }

        public ChannelStatePoco[] GetAllState()
        {
            try
            {
                return m_Gateway.GetAllState();
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.GetAllState: {0}!", err);
            }
            return null;
        }

        /// <summary>
        /// For an unknown id, the handler is registered first and the full GetAllState snapshot is
        /// returned, so the client starts with the complete state and any change pushed after
        /// registration is cached for its next poll. For a known id, the heartbeat is refreshed and
        /// only the changes cached since the previous poll are returned. A client dropped by
        /// OnCleanUp is treated as new on its next poll and receives the full snapshot again.
        /// </summary>
        public ChannelStatePoco[] GetChangedState(Guid clientId)
        {
            lock (m_BusClients)
            {
                if (!m_BusClients.ContainsKey(clientId))
                    m_BusClients.Add(clientId, new RemoteGatewayBusClientHandler(clientId, m_GetAllStateInterval));
                else
                {
                    m_BusClients[clientId].Update();
                    return m_BusClients[clientId].ClientGetChangedState();
                }
            }
         
            // This runs outside the lock, so a slow GetAllState on the wrapped gateway does not
            // hold up UpdateChannelState or other clients' polls.
            try
            {
                return m_Gateway.GetAllState();
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.GetChangedState/GetAllState: {0}!", err);
            }
            return null;
        }

        public void SetChannelsMode(Guid[] channels, ChannelState.Mode mode)
        {
            try
            {
                m_Gateway.SetChannelsMode(channels, mode);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelMode: {0}!", err);
            }
        }


        public void SetChannelsRecordMode(Guid[] channels, ChannelState.RecordMode record_mode)
        {
            try
            {
                m_Gateway.SetChannelsRecordMode(channels, record_mode);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelRecordMode: {0}!", err);
            }
        }

        public void SetChannelsCodec(Guid[] channels, ChannelState.OutputFormat output_format, string user_defined_codec)
        {
            try
            {
                m_Gateway.SetChannelsCodec(channels, output_format, user_defined_codec);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelCodec: {0}!", err);
            }
        }

        public void SetChannelsAudioContainer(Guid[] channels, ChannelState.AudioContainer audio_container)
        {
            try
            {
                m_Gateway.SetChannelsAudioContainer(channels, audio_container);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelsAudioContainer: {0}!", err);
            }
        }

        public void SetChannelsWatermarkEnabled(Guid[] channels, bool watermark_enabled)
        {
            try
            {
                m_Gateway.SetChannelsWatermarkEnabled(channels, watermark_enabled);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelsWatermarkEnabled: {0}!", err);
            }
        }

        public void SetChannelsCallLabel(Guid[] channels, Guid labelID, string labelName)
        {
            try
            {
                m_Gateway.SetChannelsCallLabel(channels, labelID, labelName);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelCallLabel: {0}!", err);
            }
        }

        public Guid[] GetChannelsCallLabels(Guid[] channels)
        {
            try
            {
                return m_Gateway.GetChannelsCallLabels(channels);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.GetChannelCallLabel: {0}!", err);
            }
            return null;
        }

        public Guid StartMonitoring(Guid channelID)
        {
            try
            {
                return m_Gateway.StartMonitoring(channelID);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.StartMonitoring: {0}!", err);
            }
            // Guid.Empty signals that monitoring did not start.
            return Guid.Empty;
            
        }

        public void StopMonitoring(Guid channelID, Guid clientID)
        {
            try
            {
                m_Gateway.StopMonitoring(channelID, clientID);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.StopMonitoring: {0}!", err);
            }
        }

        /// <summary>
        /// On failure this returns a non-null AudioData with zero channels, a zero sample rate and
        /// an empty Data array, matching the client-side fallback.
        /// </summary>
        public AudioData GetSoundData(Guid channelID, Guid clientId)
        {
            try
            {
                return m_Gateway.GetSoundData(channelID, clientId);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.GetSoundData: {0}!", err);
            }
            return new AudioData {ChannelsCount = 0, SampleRate = 0, Data = new byte[0]};
        }

        public void SetChannelsVideoRecordingProfiles(VideoRecordingProfile[] profiles)
        {
            try
            {
                m_Gateway.SetChannelsVideoRecordingProfiles(profiles);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelVideoRecordingProfile: {0}!", err);
            }
        }

        public VideoRecordingProfile[] GetChannelsVideoRecordingProfiles(Guid[] channels)
        {
            try
            {
                return m_Gateway.GetChannelsVideoRecordingProfiles(channels);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.GetChannelVideoRecordingProfile: {0}!", err);
            }
            return null;
        }

        public void SetChannelsVideoMode(Guid[] channels, ChannelState.Mode mode)
        {
            try
            {
                m_Gateway.SetChannelsVideoMode(channels, mode);
            }
            catch (Exception err)
            {
                Log.Error("RemoteGatewayProxy.SetChannelVideoMode: {0}!", err);
            }
        }

        #endregion

        #region IServerState

        public string DataSourceTextId
        {
            get
            {
                try
                {
                    return m_Gateway.DataSourceTextId;
                }
                catch (System.Exception err)
                {
                    Log.Error("RemoteGatewayProxy.DataSourceTextId: {0}!", err);
                }
                return null;
            }
        }

        /// <summary>
        /// Same pattern as DataSourceTextId: returns the wrapped gateway's value, or null if
        /// reading it throws.
        /// </summary>
        public string DataSourceName
        {
            get
            {
                try
                {
                    return m_Gateway.DataSourceName;
                }
                catch (System.Exception err)
                {
                    Log.Error("RemoteGatewayProxy.DataSourceName: {0}!", err);
                }
                return null;
            }
        }
        #endregion
    }
}

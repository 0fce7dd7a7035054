/*
 * Client-side wrapper that forwards gateway calls to a remote T over an RpcBusClient and keeps
 * remote failures from reaching the caller. Each call reads m_Bus.Channel and invokes the member
 * of the same name on it. On any exception it logs the error and returns a fallback: null for
 * arrays and strings, Guid.Empty for ids, an empty AudioData for sound, and nothing for void
 * setters. The instance owns a random ClientId and the bus client, and Dispose releases the bus.
 * Because the exception is never rethrown, callers must treat a null or fallback result as a
 * possible failure.
 */
using System;
using BusLib;
using RemoteGatewayInterface;
using RALMEFEN.Utils;
using GatewayDataSource;

namespace RpcRemoteGateway
{
    public class RemoteGatewayBusClient<T> : IRemoteGatewayBase, IServerState, RemoteGatewayInterface.IClientIdAttached, IDisposable
        where T : class, RemoteGatewayInterface.IRemoteGatewayBase
    {
        /// <summary>
        /// Owned bus connection. Every remote call goes through its Channel property, and Dispose
        /// disposes it.
        /// </summary>
        private RpcBusClient<T> m_Bus;
        /// <summary>
        /// Random per-instance id that stays fixed for the life of this object. It is not sent
        /// automatically; callers pass it to GetChangedState themselves.
        /// </summary>
        private Guid m_ClientId;
        private string m_HostName;
        
        /// <summary>
        /// requestsTimeoutMs is converted with TimeSpan.FromMilliseconds, so the default of 5000
        /// gives the bus client a 5-second request timeout.
        /// </summary>
        public RemoteGatewayBusClient(string destinationHost, int requestsTimeoutMs = 5000)
        {
            // A new Guid per instance means two clients built for the same host still poll as
            // separate subscribers.
            m_ClientId = Guid.NewGuid();
            m_HostName = destinationHost;
            m_Bus = new RpcBusClient<T>(destinationHost)
                {
                    RequestsTimeout = TimeSpan.FromMilliseconds(requestsTimeoutMs)
                };                       
        }
        
        /// <summary>
        /// Only the bus client is released. The log call runs first, so the message appears even if
        /// disposing the bus throws.
        /// </summary>
        public void Dispose()
        {
            Log.Instance.Debug("RemoteGatewayBusClient.Dispose: Disposing...");
            m_Bus.Dispose();
        }

        public Guid ClientId
        {
            get { return m_ClientId; }
        }

      
        public string HostName
        {
            get { return m_HostName; }
        }

        /// <summary>
        /// Reads and writes go straight to the bus client, so a new value replaces the constructor
        /// value for requests made after it.
        /// </summary>
        public TimeSpan RequestsTimeout
        {
            get { return m_Bus.RequestsTimeout; }
            set {  m_Bus.RequestsTimeout = value; }
        }

        #region IRemoteGatewayCSC
        /// <summary>
        /// Returns null, not an empty array, when the remote call throws, so callers must
        /// null-check before iterating.
        /// </summary>
        public string[] GetCodecList()
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.GetCodecList().");
                T iface = m_Bus.Channel;
                return iface.GetCodecList();
                
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.GetCodecList: {0}!", e));
            }
            return null;
        }

        /// <summary>
        /// A null reply from the server becomes an empty array, while an exception yields null, so
        /// callers can tell "no changes" from "call failed". On RemoteGatewayProxy, the first call
        /// for an unknown clientId returns the full state, and later calls return only the changes
        /// cached since the previous call. The same id must therefore be reused on every poll.
        /// </summary>
        public ChannelStatePoco[] GetChangedState(Guid clientId)
        {
            try
            {
                T iface = m_Bus.Channel;
                return iface.GetChangedState(clientId) ?? new ChannelStatePoco[0];

            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.GetChangedState: {0}!", e));
            }
            return null;
        } 

        /// <summary>
        /// Uses the same null-versus-empty convention as GetChangedState: an empty array means the
        /// server had nothing, and null means the call threw.
        /// </summary>
        public ChannelStatePoco[] GetAllState()
        {
            try
            {
                T iface = m_Bus.Channel;
                return iface.GetAllState() ?? new ChannelStatePoco[0];

            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.GetAllState: {0}!", e));
            }
            return null;
        }

        /// <summary>
        /// Setters report nothing back, so a failure shows only in the error log. Callers that need
        /// confirmation must read the state afterwards, for example through GetChangedState.
        /// </summary>
        public void SetChannelsMode(Guid[] channels, ChannelState.Mode mode)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelMode().");
                T iface = m_Bus.Channel;
                iface.SetChannelsMode(channels, mode);  
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelMode: {0}!", e));
            }
        }


        public void SetChannelsRecordMode(Guid[] channels, ChannelState.RecordMode record_mode)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelRecordMode().");
                T iface = m_Bus.Channel;
                iface.SetChannelsRecordMode(channels, record_mode);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelRecordMode: {0}!", e));
            }
        }

        public void SetChannelsCodec(Guid[] channels, ChannelState.OutputFormat output_format, string user_defined_codec)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelCodec().");
                T iface = m_Bus.Channel;
                iface.SetChannelsCodec(channels, output_format, user_defined_codec);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelCodec: {0}!", e));
            }
        }

        public void SetChannelsAudioContainer(Guid[] channels, ChannelState.AudioContainer audio_container)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelsAudioContainer().");
                T iface = m_Bus.Channel;
                iface.SetChannelsAudioContainer(channels, audio_container);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelsAudioContainer: {0}!", e));
            }
        }

        public void SetChannelsWatermarkEnabled(Guid[] channels, bool watermark_enabled)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelsWatermarkEnabled().");
                T iface = m_Bus.Channel;
                iface.SetChannelsWatermarkEnabled(channels, watermark_enabled);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelsWatermarkEnabled: {0}!", e));
            }
        }

        public void SetChannelsCallLabel(Guid[] channels, Guid labelId, string labelName)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelCallLabel().");
                T iface = m_Bus.Channel;
                iface.SetChannelsCallLabel(channels, labelId, labelName);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelCallLabel: {0}!", e));
            }
        }

        /// <summary>
        /// Returns null on failure; on success it returns whatever array the remote gives for the
        /// listed channels.
        /// </summary>
        public Guid[] GetChannelsCallLabels(Guid[] channels)
        {

            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.GetChannelCallLabel().");
                T iface = m_Bus.Channel;
                return iface.GetChannelsCallLabels(channels);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.GetChannelCallLabel: {0}!", e));
            }
            return null;
        }

        /// <summary>
        /// Guid.Empty is the failure value here, so check for it before passing the id on.
        /// </summary>
        public Guid StartMonitoring(Guid channelID)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.StartMonitoring().");
                T iface = m_Bus.Channel;
                return iface.StartMonitoring(channelID);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.StartMonitoring: {0}!", e));
            }
            return Guid.Empty;
        }

        public void StopMonitoring(Guid channelID, Guid clientID)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.StopMonitoring().");
                T iface = m_Bus.Channel;
                iface.StopMonitoring(channelID, clientID);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.StopMonitoring: {0}!", e));
            }
        }

        /// <summary>
        /// On failure this returns a non-null AudioData with ChannelsCount 0, SampleRate 0 and a
        /// zero-length Data array, so callers can read Data.Length without a null check.
        /// </summary>
        public AudioData GetSoundData(Guid channelID, Guid clientId)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.GetSoundData().");
                T iface = m_Bus.Channel;
                return iface.GetSoundData(channelID, clientId);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.GetSoundData: {0}!", e));
            }
            return new AudioData {ChannelsCount = 0, SampleRate = 0, Data = new byte[0]};
        }

        /// <summary>
        /// Unlike the other setters, this takes no channel list; the profiles array is passed
        /// through unchanged.
        /// </summary>
        public void SetChannelsVideoRecordingProfiles(VideoRecordingProfile[] profiles)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelVideoRecordingProfile().");
                T iface = m_Bus.Channel;
                iface.SetChannelsVideoRecordingProfiles(profiles);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelVideoRecordingProfile: {0}!", e));
            }

        }

        public VideoRecordingProfile[] GetChannelsVideoRecordingProfiles(Guid[] channels)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.GetChannelVideoRecordingProfile().");
                T iface = m_Bus.Channel;
                return iface.GetChannelsVideoRecordingProfiles(channels);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.GetChannelVideoRecordingProfile: {0}!", e));
            }
            return null;
        }

        public void SetChannelsVideoMode(Guid[] channels, ChannelState.Mode mode)
        {
            try
            {
                Log.Instance.Debug("> RemoteGatewayBusClient.SetChannelVideoMode().");
                T iface = m_Bus.Channel;
                iface.SetChannelsVideoMode(channels, mode);
            }
            catch (Exception e)
            {
                Log.Instance.Error(String.Format("RemoteGatewayBusClient.SetChannelVideoMode: {0}!", e));
            }
        }

        #endregion


        #region IServerState

        /// <summary>
        /// Each read of this property is a separate remote call through the bus, and it returns
        /// null if that call fails, so read it once and keep the value rather than reading it
        /// repeatedly.
        /// </summary>
        public string DataSourceTextId
        {
            get
            {
                try
                {
                    Log.Instance.Debug("> RemoteGatewayBusClient.DataSourceTextId.");
                    T iface = m_Bus.Channel;
                    return iface.DataSourceTextId;
                }
                catch (System.Exception e)
                {
                    Log.Instance.Error(String.Format("RemoteGatewayBusClient.DataSourceTextId: {0}!", e));
                }
                return null;
            }
        }

        /// <summary>
        /// Same as DataSourceTextId: one remote call per read, with null on failure.
        /// </summary>
        public string DataSourceName
        {
            get
            {
                try
                {
                    Log.Instance.Debug("> RemoteGatewayBusClient.DataSourceName.");
                    T iface = m_Bus.Channel;
                    return iface.DataSourceName;
                }
                catch (System.Exception e)
                {
                    Log.Instance.Error(String.Format("RemoteGatewayBusClient.DataSourceName: {0}!", e));
                }
                return null;
            }
        } 
        #endregion
    }   
}

/*
 * Per-client cache used by RemoteGatewayProxy. It records channel state changes pushed to it
 * between polls and hands each one out once, when the client polls. It also tracks through a
 * heartbeat interval whether the client has polled recently.
 */
using System;
using System.Collections.Generic;
using RemoteGatewayInterface;
using RALMEFEN.Utils;

namespace RpcRemoteGateway
{
    internal class RemoteGatewayBusClientHandler : IDisposable
    {
        private TimeInterval m_ClientAliveHeartBeatInterval;

        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// Guards cachChannelStatePoco, which UpdateChannelState writes and ClientGetChangedState
        /// drains from different callers.
        /// </summary>
        private object lock_cachChannelState = new object();

        private Dictionary<Guid, ChannelStatePoco> cachChannelStatePoco = new Dictionary<Guid, ChannelStatePoco>();

        public RemoteGatewayBusClientHandler(Guid clientId, int heartBeatInterval)
        {
            ClientId = clientId;
            m_ClientAliveHeartBeatInterval = new TimeInterval(TimeSpan.FromMilliseconds(heartBeatInterval));
        }

        public Guid ClientId { get; set;}

        public void Update()
        {
            m_ClientAliveHeartBeatInterval.Update();
        }

        public bool IsDead { get { return m_ClientAliveHeartBeatInterval.IsElapsed; } }

        /// <summary>
        /// ADDED and CHANGED upsert by ChannelId, so only the latest state per channel survives:
        /// two CHANGED entries for channel A before a poll leave one entry, the second. REMOVED
        /// drops any pending entry for that channel and records nothing, so the removal itself is
        /// never delivered. Any other type value is ignored.
        /// </summary>
        public void UpdateChannelState(ChannelStatePoco[] changes, ChannelStateChangesType type)
        {
            lock (lock_cachChannelState)
            {
                foreach(var change in changes)
                {
                    switch (type)
                    {
                        case ChannelStateChangesType.ADDED:
                        case ChannelStateChangesType.CHANGED:
                            if (!cachChannelStatePoco.ContainsKey(change.ChannelId))
                                cachChannelStatePoco.Add(change.ChannelId, change);
                            else
                                cachChannelStatePoco[change.ChannelId] = change;
                            break;
                    
                        case ChannelStateChangesType.REMOVED:
                            if (cachChannelStatePoco.ContainsKey(change.ChannelId))
                                cachChannelStatePoco.Remove(change.ChannelId);
                            break;
                        
                    }
                    

                }
            }
        }

        /// <summary>
        /// Copying the values and clearing the cache happen under one lock, so each pushed change
        /// is returned by exactly one poll. An empty cache yields a zero-length array, never null.
        /// </summary>
        public ChannelStatePoco[] ClientGetChangedState()
        {
            ChannelStatePoco[] res = null;
            lock (lock_cachChannelState)
            {
                int idx;

                var channels_list = cachChannelStatePoco.Values;
                if (channels_list != null && channels_list.Count > 0)
                {
                    res = new ChannelStatePoco[channels_list.Count];
                    idx = 0;

                    foreach (var channelState in channels_list)
                    {
                        res[idx++] = channelState;
                    }
                }

                cachChannelStatePoco.Clear();
            }
            return res ?? new ChannelStatePoco[0];
        }

  

        public void Dispose()
        {
            Log.Debug("RemoteGatewayClientHandler.Dispose");
        }
    }
}

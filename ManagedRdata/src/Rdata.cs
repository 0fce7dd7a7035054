namespace ManagedRdata
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RALMEFEN.Utils;

    /// <summary>
    /// Holds the channels reported by the service over the pipe. m_Channels also serves as the lock
    /// for the readiness flags, the ready count and the station id.
    /// </summary>
    public sealed class Rdata
    {
        /// <summary>
        /// Log instance
        /// </summary>
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
        /// <summary>
        /// indicates about channels state
        /// </summary>
        private bool m_AreChannelsReady;
        /// <summary>
        /// Counts how many channels are ready
        /// </summary>
        private int m_ReadyChannelsCount;
        /// <summary>
        /// Pipe
        /// </summary>
        private readonly PipeCore m_Pipe;

        public delegate void MessageEventHandler(object sender, RdataMessageEventArgs e);

        public event MessageEventHandler OnMessage;
        /// <summary>
        /// All channels
        /// </summary>
        private readonly Dictionary<uint, RdataChan> m_Channels = new Dictionary<uint, RdataChan>();
        /// <summary>
        /// Station guid
        /// </summary>
        private Guid m_StationGuid = Guid.Empty;
        /// <summary>
        /// registry function maps
        /// </summary>
        private readonly RegFuncMaps m_H537RegFuncMaps = RegFuncMaps.CreateMapH537();
        private readonly RegFuncMaps m_H199RegFuncMaps = RegFuncMaps.CreateMapH199();
        private readonly RegFuncMaps m_H324RegFuncMaps = RegFuncMaps.CreateMapH324();
        private readonly RegFuncMaps m_AnalogRegFuncMaps = RegFuncMaps.CreateMapAnalog();
        private readonly RegFuncMaps m_H219DRegFuncMaps = RegFuncMaps.CreateMapH219D();
        private readonly RegFuncMaps m_H433_H465RegFuncMap = RegFuncMaps.CreateMapH433H465();
        private readonly RegFuncMaps m_H597_RegFuncMap = RegFuncMaps.CreateMapH597();
        public enum CardType
        {
            DIGITAL_H199 = 0,
            DIGITAL_SMALL = 1,
            ANALOG = 2,
            H219D = 3,
            DIGITAL_H537 = 4,
            DIGITAL_H529 = 5,
            ANALOG_H433_H465 = 6,
            DIGITAL_H597 = 7,
            // The names the station adapter (SbCPWrapperCore) picks a channel class by: analog
            // cards, the H529/H537 cards with dump registers (H537 also raw dump), the other digital.
            eMeasCard = ANALOG,
            eMctmCard = H219D,
            eDSiCard = ANALOG_H433_H465,
            eGdkMctmCard = DIGITAL_H529,
            eGdkMctmCardRaw = DIGITAL_H537,
            eDSoCard = DIGITAL_H199,
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Rdata()
        {
            m_Pipe = new PipeCore(this);
        }
        /// <summary>
        /// Stop
        /// </summary>
        public void Stop()
        {
            m_Pipe.Stop();
        }
        /// <summary>
        /// Station Id
        /// </summary>
        public Guid StationId
        {
            get
            {
                // The station id is written together with the channel set, so it is read under the
                // same lock.
                lock (m_Channels)
                {
                    return m_StationGuid;
                }
            }
        }
        /// <summary>
        /// Get all channels id`s
        /// </summary>
        /// <returns>ids</returns>
        public List<int> GetChannelIds()
        {
            var ids = new List<int>();
            lock (m_Channels)
            {
                foreach (var channel in m_Channels.Values)
                {
                    // The network id is cast to int, so ids above int.MaxValue come out negative.
                    ids.Add((int)channel.m_LocalId.m_NetworkId);
                }
            }
            return ids;
        }
        /// <summary>
        /// Get card type
        /// </summary>
        /// <param name="channelId">channelId</param>
        /// <returns>card type</returns>
        public CardType GetCardType(uint channelId)
        {
            CardType res;
            lock (m_Channels)
            {
                res = m_Channels[channelId].m_CardType;
            }
            return res;
        }
        /// <summary>
        /// Get card type by channel type
        /// </summary>
        /// <param name="channelType">channel type</param>
        /// <returns>card type</returns>
        public static CardType GetCardTypeByChannelType(uint channelType)
        {
            // Only the low 16 bits of the channel type name the card. For example 0x00120005 and
            // 0x00000005 map to the same card.
            var card = (CardId)(channelType & 0x0000FFFF);
            switch (card)
            {
                case CardId.ID_CARD_H207:
                case CardId.ID_CARD_H204:
                case CardId.ID_CARD_H199:
                case CardId.ID_CARD_H199_12:
                case CardId.ID_CARD_H199_E1:
                case CardId.ID_CARD_H199_SS7:
                case CardId.ID_CARD_H199_BRI_6:
                case CardId.ID_CARD_H199_BRI_12:
                case CardId.ID_CARD_H199_T1:
                case CardId.ID_CARD_H199_DECT:
                case CardId.ID_CARD_H199_DECT_2:
                case CardId.ID_CARD_H199_E1_R2:
                    return CardType.DIGITAL_H199;
                case CardId.ID_CARD_H529:
                case CardId.ID_CARD_H529_BRI:
                    return CardType.DIGITAL_H529;
                case CardId.ID_CARD_H537:
                case CardId.ID_CARD_H537_BRI:
                    return CardType.DIGITAL_H537;
                case CardId.ID_CARD_H324:
                case CardId.ID_CARD_H324_BRI_2:
                    return CardType.DIGITAL_SMALL;
                case CardId.ID_CARD_H219D:
                    return CardType.H219D;
                case CardId.ID_CARD_H433:
                case CardId.ID_CARD_H465:
                    return CardType.ANALOG_H433_H465;
                case CardId.ID_CARD_H597:
                case CardId.ID_CARD_H597_2:
                    return CardType.DIGITAL_H597;
            }
            // Any card id not listed here, including unknown ones, is treated as analog.
            return CardType.ANALOG;
        }
        /// <summary>
        /// Get card serial number
        /// </summary>
        /// <param name="channelId">channelid</param>
        /// <returns>serial number</returns>
        public uint GetCardSerialNumber(uint channelId)
        {
            uint res;
            lock (m_Channels)
            {
                res = m_Channels[channelId].m_SerialNumber;
            }
            return res;
        }
        /// <summary>
        /// Send new registry state
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="regFunc">registry function</param>
        /// <param name="id">local channel id</param>
        public void SetRegState(int value, RegFunc regFunc, uint id)
        {
            byte[] data = null;
            LocalChannelId channelId;
            lock (m_Channels)
            {
                if (!m_Channels.ContainsKey(id))
                {
                    Log.Error($"Rdata.SetRegState RegFunc={regFunc.ToString()}, cahnnel id={id} not found");
                    return;
                }
                channelId = m_Channels[id].m_LocalId;
                data = SerializeUtils.ConvertToBytes(value);
                // Values of functions 0 to 13 are sent to the service but not stored locally, so
                // the cache keeps the last value the service reported for them.
                if ((uint)regFunc > 13)
                {
                    m_Channels[id].m_Data[regFunc] = data;
                }
            }
            var msg = new NbMsgRegstate((uint)regFunc, data, channelId);
            SendRegstate(msg);
        }
        /// <summary>
        /// Send state
        /// </summary>
        /// <param name="value">sting value</param>
        /// <param name="regFunc">registry function</param>
        /// <param name="id">local channel id</param>
        public void SetRegState(string value, RegFunc regFunc, uint id)
        {
            byte[] data = null;
            LocalChannelId channelId;
            lock (m_Channels)
            {
                if (!m_Channels.ContainsKey(id))
                {
                    Log.Error($"Rdata.SetRegState RegFunc={regFunc.ToString()}, cahnnel id={id} not found");
                    return;
                }
                channelId = m_Channels[id].m_LocalId;
                // The string is sized to the value already stored for this function. If no value
                // has been received yet, the indexer throws KeyNotFoundException.
                int size = m_Channels[id].m_Data[regFunc].Length;
                data = SerializeUtils.ConvertToBytes(value, size);
                if ((uint)regFunc > 13)
                {
                    m_Channels[id].m_Data[regFunc] = data;
                }
            }
            var msg = new NbMsgRegstate((uint)regFunc, data, channelId);
            SendRegstate(msg);
        }
        /// <summary>
        /// Get int value for registry
        /// </summary>
        /// <param name="regFunc">registry function</param>
        /// <param name="id">local channel id</param>
        /// <returns>value</returns>
        public int GetRegStateInt(RegFunc regFunc, uint id)
        {
            RdataChan channel;
            byte[] value;
            lock (m_Channels)
            {
                // Throws KeyNotFoundException for an unknown id. GetRegStateString returns ""
                // instead.
                channel = m_Channels[id];
                // The value is read under the lock, so it does not race with OnNbRegstate
                // writing to the same dictionary.
                value = channel.m_Data[regFunc];
            }
            return SerializeUtils.ConvertBytesToInt(value);
        }
        /// <summary>
        /// Get string value for registry
        /// </summary>
        /// <param name="regFunc">registry function</param>
        /// <param name="id">local channel id</param>
        /// <returns>value</returns>
        public string GetRegStateString(RegFunc regFunc, uint id)
        {
            RdataChan channel;
            byte[] value;
            lock (m_Channels)
            {
                if (!m_Channels.ContainsKey(id))
                {
                    Log.Error($"Rdata.GetRegStateString RegFunc={regFunc.ToString()}, cahnnel id={id} not found");
                    return "";
                }
                channel = m_Channels[id];
                value = channel.m_Data[regFunc];
            }
            return SerializeUtils.ConvertBytesToString(value);
        }
        /// <summary>
        /// Get channel type
        /// </summary>
        /// <param name="id"> </param>
        /// <returns> channel type </returns>
        public int GetChanType(uint id)
        {
            RdataChan channel;
            lock (m_Channels)
            {
                channel = m_Channels[id];
            }
            // Returns only the low 16 bits, the same card-id part used by
            // GetCardTypeByChannelType.
            return (0xFFFF & (int)channel.m_Type);
        }
        /// <summary>
        /// Send new registry state
        /// </summary>
        /// <param name="msg">message</param>
        private void SendRegstate(NbMsgRegstate msg)
        {
            // Messages sent before all channels are ready are logged and dropped, not queued.
            bool isReady;
            try
            {
                lock (m_Channels)
                {
                    isReady = m_AreChannelsReady;
                }
                if (isReady)
                {
                    m_Pipe.SendRegstate(msg);
                }
                else
                {
                    Log.Debug($"Msg {msg} is ignored because channels are not ready");
                }
            }
            catch (Exception e)
            {
                Log.Exception(e).Error("SendRegstate msg = {0} exception = {1}", msg, e);
                throw;
            }
        }
        /// <summary>
        /// Get registry state value
        /// </summary>
        /// <param name="channelId">channelId</param>
        /// <param name="regFunc">registry function</param>
        /// <returns>value</returns>
        private byte[] GetRegState(uint channelId, RegFunc regFunc)
        {
            try
            {
                lock (m_Channels)
                {
                    // Reads are refused until ON_READY has been raised, and again after any
                    // connect, disconnect or new channel list.
                    if (!m_AreChannelsReady)
                    {
                        throw new ApplicationException("Channels are not ready yet");
                    }
                    var channel = m_Channels[channelId];
                    return channel.m_Data[regFunc];
                }
            }
            catch (Exception e)
            {
                Log.Exception(e).Warning("GetRegState channelId= {0} regFunc = {1} exception = {2}", channelId, regFunc, e);
                throw;
            }
        }
        /// <summary>
        /// Clear all channels
        /// </summary>
        private void ClearChannels()
        {
            // The lock on m_Channels guards every field reset here, so the station id and
            // readiness stay consistent with the channel set.
            lock (m_Channels)
            {
                m_Channels.Clear();
                m_ReadyChannelsCount = 0;
                m_AreChannelsReady = false;
                m_StationGuid = Guid.Empty;
            }
        }
        /// <summary>
        /// Channel info message
        /// </summary>
        internal void OnNbChanInfo(NbChanInfoMsg msg)
        {
            lock (m_Channels)
            {
                // A channel-info message replaces the whole channel set and resets readiness, so
                // every channel must send all its values again before ON_READY.
                ClearChannels();
                foreach (var chanInfo in msg.m_ChanList)
                {
                    RdataChan newChan = new RdataChan
                    {
                        m_LocalId = chanInfo.m_LocalChannelId,
                        m_SerialNumber = chanInfo.m_SerialNumber,
                        m_Type = chanInfo.m_ChanType,
                        m_CardType = GetCardTypeByChannelType(chanInfo.m_ChanType)
                    };
                    // Channels are keyed by network id. A repeated id in one message makes Add
                    // throw, partway through the rebuild.
                    m_Channels.Add(chanInfo.m_LocalChannelId.m_NetworkId, newChan);
                }
                m_StationGuid = msg.m_StationGuid.GetGuid();
            }
        }
        /// <summary>
        /// Registry state message
        /// </summary>
        internal void OnNbRegstate(NbMsgRegstate msg)
        {
            RdataChan chan;
            lock (m_Channels)
            {
                // The channel must already be known from the last channel-info message; an unknown
                // network id throws KeyNotFoundException out of this handler.
                chan = m_Channels[msg.m_LocalChannelId.m_NetworkId];
            }
            var regFunc = (RegFunc)msg.m_RegFunc;
            RegFuncMaps regFuncMap;
            switch (chan.m_CardType)
            {
                case CardType.DIGITAL_H199:
                    regFuncMap = m_H199RegFuncMaps;
                    break;
                case CardType.DIGITAL_SMALL:
                    regFuncMap = m_H324RegFuncMaps;
                    break;
                case CardType.ANALOG:
                    regFuncMap = m_AnalogRegFuncMaps;
                    break;
                case CardType.H219D:
                    regFuncMap = m_H219DRegFuncMaps;
                    break;
                case CardType.DIGITAL_H537:
                case CardType.DIGITAL_H529:
                    regFuncMap = m_H537RegFuncMaps;
                    break;
                case CardType.DIGITAL_H597:
                    regFuncMap = m_H597_RegFuncMap;
                    break;
                case CardType.ANALOG_H433_H465:
                    regFuncMap = m_H433_H465RegFuncMap;
                    break;
                default:
                    return;
            }
            // Values whose function is not in this card's map are dropped.
            if (regFuncMap.m_Map.ContainsKey(regFunc))
            {
                bool holdsAllMapped;
                lock (m_Channels)
                {
                    chan.m_Data[regFunc] = msg.m_Data;
                    holdsAllMapped = regFuncMap.m_Map.Keys.All(chan.m_Data.ContainsKey);
                }
                // A channel becomes ready once it holds a value for every function in its card's
                // map. m_Ready is set at most once
                // per channel, so the ready counter counts channels, not messages.
                if (!chan.m_Ready && holdsAllMapped)
                {
                    chan.m_Ready = true;
                    // This counter is changed outside the lock on m_Channels while ClearChannels
                    // resets it under that lock.
                    m_ReadyChannelsCount++;
                    lock (m_Channels)
                    {
                        // ON_READY is raised once, when the last channel completes. With an empty
                        // channel list it is never raised, because the count only rises from here.
                        if (m_ReadyChannelsCount == m_Channels.Count)
                        {
                            m_AreChannelsReady = true;
                            OnChannelsReady();
                        }
                    }
                }
                // Group events are raised only for ready channels, so the value that completes a
                // channel is followed by its own group event right after ON_READY.
                var group = regFuncMap.m_Map[regFunc];
                if (chan.m_Ready)
                {
                    if (group != FuncGroups.G4_VOLTAGE)
                    {
                        // Only the voltage group carries a value. Every other group passes
                        // Int32.MinValue, meaning there is no value.
                        OnGEvent(group, msg.m_LocalChannelId.m_NetworkId, Int32.MinValue);
                    }
                    else
                    {
                        var value = SerializeUtils.ConvertBytesToInt(msg.m_Data);
                        OnGEvent(group, msg.m_LocalChannelId.m_NetworkId, value);
                    }
                }
            }
        }
        /// <summary>
        /// New G event
        /// </summary>
        /// <param name="group">group</param>
        /// <param name="chanId">channel id</param>
        /// <param name="voltage">voltage</param>
        private void OnGEvent(FuncGroups group, uint chanId, int voltage)
        {
            OnMessage?.Invoke(this, new RdataMessageEventArgs(group, chanId, voltage));
        }
        /// <summary>
        /// OnChannelsReady
        /// </summary>
        private void OnChannelsReady()
        {
            Log.Information($"All channels are ready");
            OnMessage?.Invoke(this, new RdataMessageEventArgs(RdataMessageEventArgs.MessageType.ON_READY));
        }
        /// <summary>
        /// On stop all by error
        /// </summary>
        /// <param name="msg">error message</param>
        internal void OnStopThreadByError(string msg)
        {
            Log.Error(msg);
            OnMessage?.Invoke(this, new RdataMessageEventArgs(RdataMessageEventArgs.MessageType.ON_ERROR));
        }
        /// <summary>
        /// On pipe disconnect
        /// </summary>
        internal void OnPipeDisconnect()
        {
            Log.Information($"Pipe was disconnected");
            ClearChannels();
            OnMessage?.Invoke(this, new RdataMessageEventArgs(RdataMessageEventArgs.MessageType.ON_DISCONNECT));
        }
        /// <summary>
        /// On pipe connect
        /// </summary>
        internal void OnPipeConnect()
        {
            Log.Information($"Pipe was connected");
            // The channel set is cleared on both connect and disconnect, so state from an earlier
            // connection never mixes with the next channel-info message.
            ClearChannels();
            OnMessage?.Invoke(this, new RdataMessageEventArgs(RdataMessageEventArgs.MessageType.ON_CONNECT));
        }
    }
    /// <summary>
    /// Class describes the channel
    /// </summary>
    internal sealed class RdataChan
    {
        /// <summary>
        /// Channel ready
        /// </summary>
        internal bool m_Ready;
        /// <summary>
        /// LocalId
        /// </summary>
        internal LocalChannelId m_LocalId;
        /// <summary>
        /// Type of channel
        /// </summary>
        internal uint m_Type;
        /// <summary>
        /// Type of card
        /// </summary>
        internal Rdata.CardType m_CardType;
        /// <summary>
        /// Serial number
        /// </summary>
        internal uint m_SerialNumber;
        /// <summary>
        /// All channel values
        /// </summary>
        internal readonly Dictionary<RegFunc, byte[]> m_Data = new Dictionary<RegFunc, byte[]>();
    }
}

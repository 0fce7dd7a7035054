namespace OperatorUI.ChanneList
{
    public partial class ChannelsTree
    {
        /// <summary>
        /// Места картинок в IconManager (по одному на каждую картинку списков imlNodes, imlStates, imlDirection, imlGroupedState)
        /// </summary>
        private enum ImageIndex
        {
            Station,
            Group,
            ChannelSb,
            ChannelIp,
            Monitoring,
            Disabled,
            Enabled,
            Ringing,
            Recording,
            EnabledPause,
            RecordingPause,
            Incoming,
            Outgoing,
            Calling,
            GroupSingle,
            GroupMaster,
            GroupSlave
        }
    }
}

namespace OperatorUI.ChanneList
{
    public partial class ChannelsTree
    {
        /// <summary>
        /// Places of the images in IconManager (one for each image of the lists imlNodes, imlStates, imlDirection, imlGroupedState)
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

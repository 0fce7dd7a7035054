namespace ChannelManager
{
    /// <summary>
    /// An action on channels requested from the channels list
    /// </summary>
    public enum ChannelAction
    {
        None,
        StopRecord,
        ResumeRecord,
        SetAudioMode,
        SetVideoMode,
        SetMonitoring,
        SetChannelsJoin,
        SetRecordMode,
        SetColorLabel,
        ShowSbSettings,
        ShowGwSettings,
    }
}

namespace ChannelManager
{
    /// <summary>
    /// Действие с каналами, запрошенное из списка каналов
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

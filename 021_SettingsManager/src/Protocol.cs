namespace SettingsManager
{
    public enum Protocol
    {
        Undefined,
        Tcp,
        Http,
        Ipc
    }
}

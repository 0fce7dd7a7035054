namespace SettingsManager
{
    public enum Protocol
    {
        Undefined,
        Tcp,
        Http,
        // The names the remoting callers (SbCPWrapperCore) use; Ipc keeps its value.
        TCP = Tcp,
        HTTP = Http,
        Ipc
    }
}

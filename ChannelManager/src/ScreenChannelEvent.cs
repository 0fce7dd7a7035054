/*
 * Kinds of change to an on-screen channel; Undefined is the default value.
 */
namespace ChannelManager
{
    public enum ScreenChannelEvent
    {
        Undefined,

        Added,

        Changed,

        Removed
    }
}

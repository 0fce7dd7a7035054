// A plain stand-in for IMClient, the console's instant-messaging client; its server is not available, so
// connecting and disconnecting do nothing.
namespace IMClient
{
    public class IMClient
    {
        public static readonly IMClient Instance = new IMClient();

        public void Connect(object _settings)
        {
        }

        public void Disconnect()
        {
        }
    }
}

using Dalc.AR;

namespace Plugin
{
    /// <summary>
    /// What an IOperatorPlugin gets at start: the signed-in user.
    /// </summary>
    public class OperatorPluginInitializationInfo
    {
        public OperatorPluginInitializationInfo(User _user)
        {
            User = _user;
        }

        public User User { get; private set; }
    }
}

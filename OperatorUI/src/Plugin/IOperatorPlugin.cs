namespace Plugin
{
    /// <summary>
    /// A plugin that is told who signed in (checked before IOperatorPluginSimple).
    /// </summary>
    public interface IOperatorPlugin : IPlugin
    {
        void InitializePlugin(OperatorPluginInitializationInfo _info);
    }

    /// <summary>
    /// A plugin that takes the signed-in user's id, name and whether he is an administrator.
    /// </summary>
    public interface IOperatorPluginSimple : IPlugin
    {
        void InitializePlugin(System.Guid _userId, string _userName, bool _isAdministrator);
    }
}

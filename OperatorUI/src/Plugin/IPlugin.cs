namespace Plugin
{
    /// <summary>
    /// A tab that the console loads from Plugins\&lt;Name&gt;\&lt;Name&gt;.dll: a UserControl implementing it
    /// is shown in the calls tab control under its name.
    /// </summary>
    public interface IPlugin
    {
        string PluginName { get; }
    }
}

namespace ChannelManager
{
    /// <summary>
    /// A form showing the calls of a filter
    /// </summary>
    public interface ICallFilterViewForm
    {
    }
}

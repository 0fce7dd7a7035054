namespace ChannelManager
{
    /// <summary>
    /// Форма, показывающая звонки по фильтру
    /// </summary>
    public interface ICallFilterViewForm
    {
    }
}

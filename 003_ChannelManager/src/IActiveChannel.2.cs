using DomainModel;

namespace ChannelManager
{
    /// <summary>
    /// The channel contract that the gateway and sound-block wrappers fill in through
    /// SetChannelsStates.
    /// </summary>
    public interface IActiveChannel
    {
        Source Source { get; }

        Operator Operator { get; set; }

        void SetState(ScreenChannel _state);

        ScreenChannel GetScreen();
    }
}

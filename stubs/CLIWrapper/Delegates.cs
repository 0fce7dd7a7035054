// Stand-in for the CLIWrapper audio engine: the event handler types and the object order.
namespace CLIWrapper
{
    public delegate void OnBegConfEventHandler();
    public delegate void OnEndConfEventHandler();
    public delegate void OnOpenEventHandler(object strArray);
    public delegate void OnCloseEventHandler();
    public delegate void OnPlayEventHandler(int pos);
    public delegate void OnStopEventHandler(int pos);
    public delegate void OnPauseEventHandler(int pos);
    public delegate void OnSetFileSizeEventHandler(int size);
    public delegate void OnPositionChangeEventHandler(int pos);
    public delegate void OnLevelChangedEventHandler(int left, int right);
    public delegate void OnGainBalanceEventHandler(int gain, int balance);
    public delegate void OnRingEventHandler(bool mode, int high, int low);
    public delegate void OnRingSizeEventHandler(int sizeMs);
    public delegate void OnMixerEventHandler(int channelId, bool mute, bool solo, int left, int right);
    public delegate void OnMixerChannelsCounterEventHandler(int channelsCount);
    public delegate void OnMixerChannelsLevelEventHandler(int[] channelsLevel);
    public delegate void OnSpeechSearchEventHandler(int threshold);
    public delegate void OnObjectEventHandler(int objIndex, int cmd);
    public delegate void OnStretcherEventHandler(int speed);
    public delegate void OnAgcEventHandler(int coefficient);
    public delegate void OnDenoiserEventHandler(int mode, int depth);
    public delegate void OnMonitorEventHandler(bool enabled, int channelID);
    public delegate void OnEndOfFileEventHandler();

    /// <summary>Processing objects of the engine, by their index.</summary>
    public enum ObjectOrder
    {
        AGC,
        DENOISER,
        SPEECH_SEARCH,
        Denoiser = DENOISER,
        SpeechSearch = SPEECH_SEARCH
    }

    /// <summary>Opens an engine instance on an output device; here every device is a silent one.</summary>
    public class PlayerCaseFactory
    {
        public int GetDefaultDevNum()
        {
            return 0;
        }

        public PlayerCase OpenWaveOutInstance(int devNum)
        {
            return new PlayerCase(devNum);
        }
    }
}

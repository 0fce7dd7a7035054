/*
 * Supplies fixed PCM metadata (sample rate, channel count, samples per channel, duration) to the
 * oscillogram builder without any sample data behind it. It always reports successful
 * initialization with an empty error text. Seeking does nothing, and GetData returns 1 without
 * writing to the target buffer.
 */
using PlayerGUI;

namespace PlayerGUI
{
    class FakeWavProvider : OscillogramBuilder.IPcmDataProvider
    {
        public FakeWavProvider(int _sampleRate, int _channels, int _samplesPerChannel, double _duration)
        {
            SampleRate = _sampleRate;
            // The channel count is narrowed to a byte because the Channels property is a byte.
            Channels = (byte)_channels;
            SamplesPerChannel = _samplesPerChannel;
            Duration = _duration;
        }

        public bool InitSuccessfully
        {
            get {
                return true;
            }
        }

        public string ErrorDescription
        {
            get {
                return "";
            }
        }

        public void SetPosition(int _sampleIndex)
        {
            
        }

        /// <summary>
        /// The buffer, start index and count are ignored, and 1 is returned for every call.
        /// </summary>
        public int GetData(short[] _targetBuff, int _startIndex, int _toReadSamples)
        {
            return 1;
        }

        byte _Channels;
        public byte Channels { get { return _Channels; } private set { _Channels = value; } }

        int _SamplesPerChannel;
        public int SamplesPerChannel { get { return _SamplesPerChannel; } private set { _SamplesPerChannel = value; } }

        int _SamplesPerSecond;
        public int SampleRate { get { return _SamplesPerSecond; } private set { _SamplesPerSecond = value; } }

        double _Duration;
        public double Duration { get { return _Duration; } private set { _Duration = value; } }

        string _SourceName;
        /// <summary>
        /// The only property with a public setter, and since the constructor does not assign it, it
        /// stays null until set.
        /// </summary>
        public string SourceName { get { return _SourceName; } set { _SourceName = value; } }
    }
}

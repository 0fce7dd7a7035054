/*
 * Mirrors the analog channel's beep-detector settings (frequency, signal-to-noise value and
 * threshold) without any scaling. OnAnalogDigitalChanged loads them through the setters, and Apply
 * writes them back and then calls the base Apply. Channel errors are not caught here.
 */
using System.ComponentModel;
using RemoteSbInterface;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class SASignalsDetector : IObjectSettings
	{
		private int _Freq;
		private int _SignalNoice;
		private int _Threshold;

		public SASignalsDetector(SbChannel channel)
			: base(channel)
		{
		}

		internal override void Apply()
		{
			AnalogChannel.BeepDetectorFreq = Freq;
			// The value is stored under the channel's SignalNoise property exactly as held.
			AnalogChannel.BeepDetectorSignalNoise = SignalNoice;
			AnalogChannel.BeepDetectorThreshold = Threshold;
			base.Apply();
		}

		protected override void OnAnalogDigitalChanged()
		{
			Freq = AnalogChannel.BeepDetectorFreq;
			SignalNoice = AnalogChannel.BeepDetectorSignalNoise;
			Threshold = AnalogChannel.BeepDetectorThreshold;
		}

		[DisplayName("SASignalsDetectorFreq", 1)]
		[DefaultValue(425)]
		[PropertyGridUtils.DisplayTrackBar(300, 800)]
		[TypeConverter(typeof (PropertyGridUtils.MyInt32TypeConverter))]
		public int Freq
		{
			get
			{
				return _Freq;
			}

			set
			{
				// Modified is set only when the value actually differs, so reloading identical
				// channel values leaves the object unchanged.
				if (_Freq != value)
				{
					_Freq = value;
					Modified = true;
				}
			}
		}

		[DisplayName("SASignalsDetectorSignalNoice", 3)]
		[DefaultValue(55)]
		[PropertyGridUtils.DisplayTrackBar(1, 100)]
		[TypeConverter(typeof (PropertyGridUtils.MyInt32TypeConverter))]
		public int SignalNoice
		{
			get
			{
				return _SignalNoice;
			}

			set
			{
				if (_SignalNoice != value)
				{
					_SignalNoice = value;
					Modified = true;
				}
			}
		}

		[DisplayName("SASignalsDetectorThreshold", 4)]
		[DefaultValue(5)]
		[PropertyGridUtils.DisplayTrackBar(1, 100)]
		[TypeConverter(typeof (PropertyGridUtils.MyInt32TypeConverter))]
		public int Threshold
		{
			get
			{
				return _Threshold;
			}

			set
			{
				if (_Threshold != value)
				{
					_Threshold = value;
					Modified = true;
				}
			}
		}
	}
}

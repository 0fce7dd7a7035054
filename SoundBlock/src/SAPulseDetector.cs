/*
 * Copies the analog channel's pulse-detector settings (the digit pause and the minimum and maximum
 * durations) into editable properties and writes them back unchanged, with no scaling.
 * OnAnalogDigitalChanged loads them through the setters, and Apply stores them on the channel
 * before calling the base Apply. No exceptions are caught here, so a channel failure reaches the
 * caller.
 */
using System.ComponentModel;
using PropertyGridUtils;
using RemoteSbInterface;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class SAPulseDetector : IObjectSettings
	{
		private int _DigitPause;
		private int _DurationMax;
		private int _DurationMin;

		public SAPulseDetector(SbChannel channel)
			: base(channel)
		{
		}

		internal override void Apply()
		{
			// Values are written exactly as held, without checking them against each other or
			// against the track-bar bounds.
			AnalogChannel.PulseDetectorDigitPause = DigitPause;
			AnalogChannel.PulseDetectorDurationMax = DurationMax;
			AnalogChannel.PulseDetectorDurationMin = DurationMin;
			base.Apply();
		}

		protected override void OnAnalogDigitalChanged()
		{
			DigitPause = AnalogChannel.PulseDetectorDigitPause;
			DurationMax = AnalogChannel.PulseDetectorDurationMax;
			DurationMin = AnalogChannel.PulseDetectorDurationMin;
		}

		[DisplayTrackBar(100, 500)]
		[DefaultValue(350)]
		[DisplayName("SAPulseDetectorDigitPause", 1)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int DigitPause
		{
			get
			{
				return _DigitPause;
			}

			set
			{
				// Modified is set only when the value actually differs, so reloading identical
				// channel values does not flag a change.
				if (_DigitPause != value)
				{
					_DigitPause = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(50, 200)]
		[DefaultValue(90)]
		[DisplayName("SAPulseDetectorDurationMax", 3)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int DurationMax
		{
			get
			{
				return _DurationMax;
			}

			set
			{
				if (_DurationMax != value)
				{
					_DurationMax = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(20, 100)]
		[DefaultValue(20)]
		[DisplayName("SAPulseDetectorDurationMin", 2)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int DurationMin
		{
			get
			{
				return _DurationMin;
			}

			set
			{
				if (_DurationMin != value)
				{
					_DurationMin = value;
					Modified = true;
				}
			}
		}
	}
}

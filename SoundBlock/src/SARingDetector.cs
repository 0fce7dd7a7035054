/*
 * Mirrors the analog channel's ring-detector settings and readings. OnAnalogDigitalChanged loads
 * the counter, delay, pause, threshold and voltage from the channel. Apply writes back only the
 * delay, pause and threshold, because the counter and voltage are hidden read-only readings.
 * Threshold and voltage are held divided by 1000, and the threshold is multiplied by 1000 again on
 * the way out.
 */
using System.ComponentModel;
using PropertyGridUtils;
using RemoteSbInterface;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class SARingDetector : IObjectSettings
	{
		#region properties

		private int _Counter;
		private int _Delay;
		private int _Pause;
		private int _Threshold;
		private int _Voltage;

		#endregion

		public SARingDetector(SbChannel channel)
			: base(channel)
		{
		}

		internal override void Apply()
		{
			AnalogChannel.RingDetectorDelay = Delay;
			AnalogChannel.RingDetectorPause = Pause;
			// For example, a threshold of 40 is sent as 40000.
			AnalogChannel.RingDetectorThreshold = Threshold * 1000;
			base.Apply();
		}

		protected override void OnAnalogDigitalChanged()
		{
			Counter = AnalogChannel.RingDetectorCounter;
			Delay = AnalogChannel.RingDetectorDelay;
			Pause = AnalogChannel.RingDetectorPause;
			// Integer division drops the remainder, so 40999 reads back as 40.
			Threshold = AnalogChannel.RingDetectorThreshold/1000;
			Voltage = AnalogChannel.RingDetectorVoltage/1000;
		}

		#region Members

		/// <summary>
		/// The setter of Counter, like that of Voltage, never sets Modified, so refreshing these
		/// readings does not mark the settings as changed.
		/// </summary>
		[DisplayName("SARingDetectorCounter", 1)]
		[ReadOnly(true), Browsable(false)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		public int Counter
		{
			get { return _Counter; }
			set { _Counter = value; }
		}

		[DisplayTrackBar(50, 500)]
		[DefaultValue(200)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		[DisplayName("SARingDetectorDelay", 2)]
		public int Delay
		{
			get { return _Delay; }
			set
			{
				// Only the editable settings flag Modified, and only when the value differs.
				if (_Delay != value)
				{
					_Delay = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(2000, 6000)]
		[DefaultValue(6000)]
		[DisplayName("SARingDetectorPause", 3)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		public int Pause
		{
			get { return _Pause; }
			set
			{
				if (_Pause != value)
				{
					_Pause = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(0, 120)]
		[DefaultValue(40)]
		[DisplayName("SARingDetectorThreshold", 4)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		public int Threshold
		{
			get { return _Threshold; }
			set
			{
				if (_Threshold != value)
				{
					_Threshold = value;
					Modified = true;
				}
			}
		}

		[Browsable(false)]
		[DisplayName("SARingDetectorVoltage", 5)]
		[ReadOnly(true)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		public int Voltage
		{
			get { return _Voltage; }
			set { _Voltage = value; }
		}

		#endregion
	}
}

/*
 * Holds the analog channel's presence (warning) signal settings and writes them to the channel
 * with limits that depend on a registry flag. The constructor reads AccessRecordBeep into
 * AccessWarningGenerator. When the flag is off, Apply forces the signal visible and raises
 * too-small durations, out-of-range periods and low amplitudes to fixed values. When it is on, the
 * values go through as entered. OnLineEnabledChanged uses the same flag together with Enabled to
 * set the read-only state of the Enabled property.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using RemoteSbInterface;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class SAWarningGenerator : IObjectSettings
	{
		private BoolValues _Enabled;
		private int _Duration;
		private int _Period;
		internal bool AccessWarningGenerator;

		public enum WarnGeneratorAmpl {
			WarnGeneratorAmpl1 = 1,
			WarnGeneratorAmpl2 = 2,
			WarnGeneratorAmpl3 = 3,
			WarnGeneratorAmpl4 = 4,
			WarnGeneratorAmpl5 = 5,
			WarnGeneratorAmpl6 = 6,
			WarnGeneratorAmpl7 = 7,
			WarnGeneratorAmpl8 = 8,
			WarnGeneratorAmpl9 = 0,
			WarnGeneratorAmpl10 = 9,
			WarnGeneratorAmpl11 = 10,
			WarnGeneratorAmpl12 = 11,
			WarnGeneratorAmpl13 = 12,
			WarnGeneratorAmpl14 = 13,
			WarnGeneratorAmpl15 = 14,
		}

		private WarnGeneratorAmpl _Amplitude;

		public SAWarningGenerator(SbChannel channel)
			: base(channel)
		{
      // The third argument, 0, is passed as the default value; only a registry value of exactly 1
      // sets the flag.
      AccessWarningGenerator =
        (int)
          RALMEFEN.Utils.RegistryHelper.ReadRegistryValue(
            "SmartLogger2\\Sources\\SbSource",
            "AccessRecordBeep", 0) == 1;
		}

		internal override void OnLineEnabledChanged(bool lineEnabled)
		{
			// The computed flag is passed as the read-only state of the Enabled property.
			EnableProperies(!AccessWarningGenerator && !(Enabled == BoolValues.False));
		}

		internal void EnableProperies(bool enable)
		{
			try
			{
				Wrapper.SetPropertyDescriptorReadOnly("Enabled", enable);
			}
			catch (Exception e)
			{
				// Failures are only written to the trace output and are not rethrown.
				System.Diagnostics.Trace.WriteLine("SAWarningGenerator.EnableProperies throw exception: " + e.Message);
				System.Diagnostics.Trace.WriteLine(e.StackTrace);
			}
		}

		internal override void Apply()
		{
			AnalogChannel.PresenceSignalVisible = AccessWarningGenerator ? (int)Enabled : (int)BoolValues.True;
			// With the flag off, a Duration of 150 is sent as 200; with it on, 150 is sent
			// unchanged.
			AnalogChannel.PresenceSignalDuration = !AccessWarningGenerator && Duration < 200 ? 200 : Duration;
			// With the flag off, a Period of 0 or 45 becomes 15000, while 20 becomes 20000.
			AnalogChannel.PresenceSignalPeriod = !AccessWarningGenerator && (Period <= 0 || Period > 30) ? 15000 : (Period * 1000);
			// With the flag off, amplitudes 1 to 3 are raised to 4; 0 and values of 4 or more pass
			// unchanged.
			AnalogChannel.PresenceSignalAmplitude = (int)(!AccessWarningGenerator && Amplitude >= WarnGeneratorAmpl.WarnGeneratorAmpl1 && Amplitude < WarnGeneratorAmpl.WarnGeneratorAmpl4 ? WarnGeneratorAmpl.WarnGeneratorAmpl4 : Amplitude);
			base.Apply();
		}

		protected override void OnAnalogDigitalChanged()
		{
			Enabled = (BoolValues) AnalogChannel.PresenceSignalVisible;
			Duration = AnalogChannel.PresenceSignalDuration;
			// Period is held divided by 1000, the inverse of the scaling in Apply, so 15000 reads
			// back as 15.
			Period = AnalogChannel.PresenceSignalPeriod/1000;
			Amplitude = (WarnGeneratorAmpl) AnalogChannel.PresenceSignalAmplitude;
		}

		[DefaultValue(BoolValues.True)]
		[DisplayName("SAWarningGeneratorEnabled", 1)]
		public BoolValues Enabled
		{
			get
			{
				return _Enabled;
			}

			set
			{
				if (_Enabled != value)
				{
					_Enabled = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(0, 500)]
		[DefaultValue(400)]
		[DisplayName("SAWarningGeneratorDuration", 2)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		public int Duration
		{
			get
			{
				return _Duration;
			}

			set
			{
				if (_Duration != value)
				{
					_Duration = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(10, 30)]
		[DefaultValue(15)]
		[DisplayName("SAWarningGeneratorPeriod", 3)]
		[TypeConverter(typeof (MyInt32TypeConverter))]
		public int Period
		{
			get
			{
				return _Period;
			}

			set
			{
				if (_Period != value)
				{
					_Period = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(WarnGeneratorAmpl.WarnGeneratorAmpl6)]
		[DisplayName("SAWarningGeneratorAmplitude", 4)]
		public WarnGeneratorAmpl Amplitude
		{
			get
			{
				return _Amplitude;
			}

			set
			{
				if (_Amplitude != value)
				{
					_Amplitude = value;
					Modified = true;
				}
			}
		}
	}
}

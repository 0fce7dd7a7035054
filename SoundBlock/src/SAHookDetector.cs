/*
 * Mirrors the analog channel's hook (line state) detector settings into property-grid values and
 * pushes them back to the hardware. The constructor turns voltage notifications on and
 * StopNotification turns them off; while they are on, OnVoltageChanged stores each reported
 * voltage in the Voltage object. OnAnalogDigitalChanged pulls the state, threshold and delays from
 * the channel through the property setters, and Apply writes the edited threshold and delays back
 * before calling the base Apply. Channel errors are logged and not rethrown.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using RemoteSbInterface;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class SAHookDetector : IObjectSettings
	{
		private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

		#region properties

    /// <summary>
    /// Raw HardwareLineState values are cast straight into this enum, so its numbers must match the
    /// channel's encoding.
    /// </summary>
    public enum LineState
    {
      LineStateUndefined = -1,
      LineHookOn = 0,
      LineHookOff = 1
    }

    private int _HookTreshold;
    private int _HookOnDelay;
    private int _HookOffDelay;
		private MyVoltage _Voltage = new MyVoltage();
		private LineState _State = LineState.LineStateUndefined;

		#endregion

		public SAHookDetector(SbChannel channel)
			: base(channel)
		{
      try
      {
        AnalogChannel.VoltageNotificationEnable = 1;
      }
      catch (Exception e)
      {
        Log.Error("Error occured while communicating: ", e);
      }
		}
		
		internal override void StopNotification()
		{
      try
      {
        AnalogChannel.VoltageNotificationEnable = 0;
      }
      catch (Exception e)
      {
        Log.Error("Error occured while communicating: ", e);
      }
		}

		internal override void Apply()
		{
      try
      {
        // The threshold is held in whole units in the grid and multiplied by 1000 for the channel,
        // so 20 is sent as 20000. If any of these writes throws, base.Apply is skipped.
        AnalogChannel.HardwareLineThreshold = HookTreshold*1000;
        AnalogChannel.HardwareLineOnDelay = HookOnDelay;
        AnalogChannel.HardwareLineOffDelay = HookOffDelay;
        base.Apply();
      }
      catch (Exception e)
      {
        Log.Error("Error occured while communicating: ", e);
      }
		}

		[DisplayName("SAHookDetectorVoltage", 1)]
		[MergableProperty(false)]
		public MyVoltage Voltage
		{
			get { return _Voltage; }
		}

		[DisplayName("SAHookDetectorState", 3)]
		[DefaultValue(LineState.LineStateUndefined), Browsable(false)]
		public LineState State
		{
			get { return _State; }
		}

		[DisplayTrackBar(0, 120)]
		[DefaultValue(20)]
		[DisplayName("SAHookDetectorHookTreshold", 4)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int HookTreshold
		{
			get
			{
				return _HookTreshold;
			}

			set
			{
				// Modified is raised only on a real change, so reloading the same value from the
				// channel leaves the object unmodified.
				if (_HookTreshold != value)
				{
					_HookTreshold = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(50, 800)]
		[DefaultValue(150)]
		[DisplayName("SAHookDetectorHookOnDelay", 5)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int HookOnDelay
		{
			get
			{
				return _HookOnDelay;
			}

			set
			{
				if (_HookOnDelay != value)
				{
					_HookOnDelay = value;
					Modified = true;
				}
			}
		}

		[DisplayTrackBar(50, 1000)]
		[DefaultValue(200)]
		[DisplayName("SAHookDetectorHookOffDelay", 6)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int HookOffDelay
		{
			get
			{
				return _HookOffDelay;
			}

			set
			{
				if (_HookOffDelay != value)
				{
					_HookOffDelay = value;
					Modified = true;
				}
			}
		}

		internal override void OnVoltageChanged(int volatge_mV)
		{
			Voltage.Voltage = volatge_mV;
		}

		protected override void OnAnalogDigitalChanged()
		{
      try
      {
        // State is written to the field directly because the property has no setter.
        _State = (LineState)AnalogChannel.HardwareLineState;
        // Integer division truncates, so a hardware threshold of 20500 reads back as 20.
        HookTreshold = AnalogChannel.HardwareLineThreshold/1000;
        HookOnDelay = AnalogChannel.HardwareLineOnDelay;
        HookOffDelay = AnalogChannel.HardwareLineOffDelay;
      }
      catch (Exception e)
      {
        Log.Error("Error occured while communicating: ", e);
      }

		}
	}
}

/*
 * Settings object for a channel's tone detector, edited in a property grid. Its six integer
 * properties map one-to-one onto the CommonChannel ToneDetector fields. Apply writes them to the
 * channel and then calls the base Apply. OnAnalogDigitalChanged reads them back. Unlike the AON
 * timeout, no unit conversion happens here. Setters mark Modified only when the value actually
 * changes.
 */
using System.ComponentModel;
using PropertyGridUtils;
using RemoteSbInterface;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class SCDtmfDetector : IObjectSettings
	{
		private int _MinLength;
		private int _MinPause;
		private int _Pause;
		private int _SignalNoice;
		private int _Threshold;
		private int _Wait;

		// props
		[DisplayTrackBar(10, 60), TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(27)]						
		[DisplayName("SCDtmfDetectorMinLength", 1)]
		public int MinLength
		{
			get{return _MinLength;}
			set{if (_MinLength != value) {_MinLength = value; Modified = true;}}
		}
		[DisplayName("SCDtmfDetectorMinPause", 2)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(25)]
		[DisplayTrackBar(10, 100)]
		public int MinPause
		{
			get{return _MinPause;}
			set{if (_MinPause != value) {_MinPause = value; Modified = true;}}
		}
		[DisplayName("SCDtmfDetectorPause", 3)]
		[System.ComponentModel.DefaultValue(30000)]
		[DisplayTrackBar(1000, 50000)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int Pause
		{
			get{return _Pause;}
			set{if (_Pause != value) {_Pause = value; Modified = true;}}
		}
		[DisplayName("SCDtmfDetectorSignalNoice", 4)]
		[DisplayTrackBar(1, 100)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[System.ComponentModel.DefaultValue(17)]
		public int SignalNoice
		{
			get{return _SignalNoice;}
			set{if (_SignalNoice != value) {_SignalNoice = value; Modified = true;}}
		}
		[DisplayTrackBar(1, 100)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[System.ComponentModel.DefaultValue(17)]
		[DisplayName("SCDtmfDetectorThreshold", 5)]
		public int Threshold
		{
			get{return _Threshold;}
			set{if (_Threshold != value) {_Threshold = value; Modified = true;}}
		}
		/// <summary>
		/// Display order 0 places Wait first in the grid, although it is declared last.
		/// </summary>
		[DisplayName("SCDtmfDetectorWait", 0), DisplayTrackBar(10000, 100000)]
		[System.ComponentModel.DefaultValue(60000)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		public int Wait
		{
			get{return _Wait;}
			set{if (_Wait != value) {_Wait = value; Modified = true;}}
		}

		//creator
		public SCDtmfDetector(SbChannel channel) : base(channel)
		{}

		/// <summary>
		/// Values are copied without range checks: the setters do not enforce the DisplayTrackBar
		/// ranges.
		/// </summary>
		internal override void Apply()
		{
			CommonChannel.ToneDetectorMinLength = MinLength;
			CommonChannel.ToneDetectorMinPause = MinPause;
			CommonChannel.ToneDetectorPause = Pause;
			CommonChannel.ToneDetectorSignalNoice = SignalNoice;
			CommonChannel.ToneDetectorThreshold = Threshold;
			CommonChannel.ToneDetectorWait = Wait;			
			base.Apply();			
		}

		protected override void OnAnalogDigitalChanged()
		{
			// Reading through the setters sets Modified whenever the channel's value differs from
			// the value held here.
			MinLength = CommonChannel.ToneDetectorMinLength;
			MinPause = CommonChannel.ToneDetectorMinPause;
			Pause = CommonChannel.ToneDetectorPause;
			SignalNoice = CommonChannel.ToneDetectorSignalNoice;
			Threshold = CommonChannel.ToneDetectorThreshold;
			Wait = CommonChannel.ToneDetectorWait;
		}
	}
}

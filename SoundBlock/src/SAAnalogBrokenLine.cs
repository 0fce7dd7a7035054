/*
 * Edits an analog channel's broken-line threshold: OnAnalogDigitalChanged loads
 * BrokenLineThresholdmV divided by 1000, and Apply writes the property times 1000 before calling
 * base.Apply.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using NetUIResources;
using PropertyGridUtils;

namespace SoundBlock
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SAAnalogBrokenLine : IObjectSettings
	{
		private int _BrokenLineThreshold;

		public SAAnalogBrokenLine( SbChannel channel )
			: base( channel )
		{
		}
			
		internal override void Apply()
		{
			AnalogChannel.BrokenLineThresholdmV = BrokenLineThreshold * 1000;
			base.Apply();
		}

		protected override void OnAnalogDigitalChanged()
		{
			BrokenLineThreshold = AnalogChannel.BrokenLineThresholdmV / 1000;
		}

		[PropertyGridUtils.DisplayName( "SAAnalogBrokenLineBrokenLineThreshold", 1 )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[DefaultValue( 4 )]
		[DisplayTrackBar( 0, 120 )]
		public int BrokenLineThreshold
		{
			get
			{
				return Math.Abs( _BrokenLineThreshold );
			}
			set
			{
				// Setter and getter both drop the sign, so a channel value of -4000 loads as 4 and
				// is applied back as 4000.
				int val = Math.Abs( value );
				if( _BrokenLineThreshold != val )
				{
					_BrokenLineThreshold = val;
					Modified = true;
				}
			}
		}
	}
}

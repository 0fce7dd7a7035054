/*
 * The same AON generator editor as SAAonGenerator but with a nine-member amplitude enum.
 * Properties load from and apply to the same five AnalogChannel fields, and Apply finishes with
 * base.Apply.
 */
using System.ComponentModel;
using System.Windows.Forms;

using NetUIResources;
using PropertyGridUtils;

namespace SoundBlock
{
    using System.ComponentModel;
    using System.Windows.Forms;


    public class SAAonGeneratorBelow0 : IObjectSettings
	{
		/// <summary>
		/// Ampl1 to Ampl8 store 1 to 8 and Ampl9 stores 0, so channel values 0 to 8 have names. A
		/// value of 9 or more loads as an unnamed enum value and Apply writes it back unchanged.
		/// </summary>
		public enum AonGeneratorAmpl
		{
			AonGeneratorAmpl1 = 1,
			AonGeneratorAmpl2 = 2,
			AonGeneratorAmpl3 = 3,
			AonGeneratorAmpl4 = 4,
			AonGeneratorAmpl5 = 5,
			AonGeneratorAmpl6 = 6,
			AonGeneratorAmpl7 = 7,
			AonGeneratorAmpl8 = 8,
			AonGeneratorAmpl9 = 0,
		}

		/// <summary>
		/// The default is Ampl9, stored value 0, as in the DefaultValue attribute.
		/// </summary>
		private AonGeneratorAmpl _Ampl = AonGeneratorAmpl.AonGeneratorAmpl9;
		private int _Duration;
		private int _Pause;
		private int _FirstPause = 0;
		private int _QueryNumber;

		public SAAonGeneratorBelow0( SbChannel channel )
			: base( channel )
		{
		}

		internal override void Apply()
		{
			AnalogChannel.AonGeneratorAmpl = (int)Ampl;
			AnalogChannel.AonGeneratorDuration = Duration;
			AnalogChannel.AonGeneratorPause = Pause;
			AnalogChannel.AonGeneratorQueryNumber = QueryNumber;
			AnalogChannel.AonGeneratorFirstPause = FirstPause;
			base.Apply();
		}

		/// <summary>
		/// Each assignment goes through its setter, so only values that differ from the current
		/// ones set Modified.
		/// </summary>
		protected override void OnAnalogDigitalChanged()
		{
			Ampl = (AonGeneratorAmpl)AnalogChannel.AonGeneratorAmpl;
			Duration = AnalogChannel.AonGeneratorDuration;
			Pause = AnalogChannel.AonGeneratorPause;
			QueryNumber = AnalogChannel.AonGeneratorQueryNumber;
			FirstPause = AnalogChannel.AonGeneratorFirstPause;
		}


		[PropertyGridUtils.DisplayName( "SAAonGeneratorDuration", 1 )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[DefaultValue( 600 )]
		[DisplayTrackBar( 100, 700 )]
		public int Duration
		{
			get
			{
				return _Duration;
			}
			set
			{
				if( _Duration != value )
				{
					_Duration = value;
					Modified = true;
				}
			}
		}

		[PropertyGridUtils.DisplayName( "SAAonGeneratorPause", 2 )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[DefaultValue( 100 )]
		[DisplayTrackBar( 50, 500 )]
		public int Pause
		{
			get
			{
				return _Pause;
			}
			set
			{
				if( _Pause != value )
				{
					_Pause = value;
					Modified = true;
				}
			}
		}

		[PropertyGridUtils.DisplayName( "SAAonGeneratorFirstPause", 3 )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[DefaultValue( 0 )]
		[DisplayTrackBar( 0, 500 )]
		public int FirstPause
		{
			get
			{
				return _FirstPause;
			}
			set
			{
				if( _FirstPause != value )
				{
					_FirstPause = value;
					Modified = true;
				}
			}
		}

		/// <summary>
		/// The editor offers 0 to 5, but a loaded value outside that range is kept as it is.
		/// </summary>
		[PropertyGridUtils.DisplayName( "SAAonGeneratorQueryNumber", 4 )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[DefaultValue( 1 )]
		[DisplayTrackBar( 0, 5 )]
		public int QueryNumber
		{
			get
			{
				return _QueryNumber;
			}
			set
			{
				if( _QueryNumber != value )
				{
					_QueryNumber = value;
					Modified = true;
				}
			}
		}

		[PropertyGridUtils.DisplayName( "SAAonGeneratorAmpl", 5 )]
		[DefaultValue( AonGeneratorAmpl.AonGeneratorAmpl9 )]
		public AonGeneratorAmpl Ampl
		{
			get
			{
				return _Ampl;
			}
			set
			{
				if( _Ampl != value )
				{
					_Ampl = value;
					Modified = true;
				}
			}
		}
	}
}

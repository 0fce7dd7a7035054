/*
 * Edits the AON generator settings of an analog channel. OnAnalogDigitalChanged copies amplitude,
 * duration, pause, query number and first pause from AnalogChannel into the properties, and Apply
 * writes the same five back before calling base.Apply. Each setter sets Modified only on a real
 * change, so a reload that finds the same values leaves the object unmodified.
 */
using PropertyGridUtils;
using System.ComponentModel;
using NetUIResources;
using System.Windows.Forms;
namespace SoundBlock
{
    public class SAAonGenerator : IObjectSettings
    {
        /// <summary>
        /// Member names and stored values differ: Ampl1 to Ampl8 store 1 to 8, Ampl9 stores 0, and
        /// Ampl10 to Ampl15 store 9 to 14. Choosing Ampl10 therefore writes 9 to the channel, and a
        /// channel value of 0 loads as Ampl9.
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
            AonGeneratorAmpl10 = 9,
            AonGeneratorAmpl11 = 10,
            AonGeneratorAmpl12 = 11,
            AonGeneratorAmpl13 = 12,
            AonGeneratorAmpl14 = 13,
            AonGeneratorAmpl15 = 14,
        }

        public SAAonGenerator( SbChannel channel )
            : base( channel )
        {
        }

        internal override void Apply()
        {
            // The channel receives the enum's underlying value, so Ampl9 sends 0 and Ampl15 sends
            // 14.
            AnalogChannel.AonGeneratorAmpl = (int)Ampl;
            AnalogChannel.AonGeneratorDuration = Duration;
            AnalogChannel.AonGeneratorPause = Pause;
            AnalogChannel.AonGeneratorQueryNumber = QueryNumber;
            AnalogChannel.AonGeneratorFirstPause = FirstPause;
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            // A channel value outside 0 to 14 still casts, giving an enum value with no named
            // member, which Apply writes back unchanged.
            Ampl = (AonGeneratorAmpl)AnalogChannel.AonGeneratorAmpl;
            Duration = AnalogChannel.AonGeneratorDuration;
            Pause = AnalogChannel.AonGeneratorPause;
            QueryNumber = AnalogChannel.AonGeneratorQueryNumber;
            FirstPause = AnalogChannel.AonGeneratorFirstPause;
        }

        /// <summary>
        /// Starts at Ampl9, stored value 0, matching the DefaultValue attribute on Ampl.
        /// </summary>
        private AonGeneratorAmpl _Ampl = AonGeneratorAmpl.AonGeneratorAmpl9;
        private int _Duration;
        private int _Pause;
        private int _FirstPause = 0;
        private int _QueryNumber;

        /// <summary>
        /// The display numbers 1 to 5 set the grid order. The track bar ranges bound the editor
        /// only; these setters do not clamp values loaded from the channel.
        /// </summary>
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

/*
 * Edits an analog channel's auto-answer settings. OnAnalogDigitalChanged loads the enable flag,
 * busy, ring and stop timeout from AnalogChannel, substituting defaults for zero busy and ring
 * counts, and Apply writes them back. When auto-answer is off, Apply also warns the user and
 * clears the channel's PresenceRecordMode before base.Apply.
 */
using System;
using PropertyGridUtils;
using System.ComponentModel;
using NetUIResources;
using System.Windows.Forms;

namespace SoundBlock
{
    public class SAAutoAnswer : IObjectSettings
    {
        private PropertyGridUtils.BoolValues _Enabled = default( PropertyGridUtils.BoolValues );
        private int _Busy;
        private int _Ring;
        private int _StopTimeout = 0;

        public SAAutoAnswer( SbChannel channel )
            : base( channel )
        {
        }

        internal override void Apply()
        {
            AnalogChannel.AutoAnswerBusy = Busy;
            // Enabled goes through bool to the channel's integer form by way of the two
            // converters.
            AnalogChannel.AutoAnswerEnable = NetUtils.Bool2IntConverter.ToInt( PropertyGridUtils.ConvertBool.ToBool( Enabled ) );
            AnalogChannel.AutoAnswerRing = Ring;
            AnalogChannel.AutoAnswerStopTimeout = StopTimeout;

            // Any exception from reading or writing PresenceRecordMode, or from the message box,
            // is swallowed so that base.Apply still runs.
            try
            {
                // Only a disabled auto-answer with a nonzero presence record mode triggers the
                // warning, which names the channel ID before the mode is forced to 0.
                if( Enabled == BoolValues.False && AnalogChannel.PresenceRecordMode != 0 )
                {
                    string chStr = Channel.ChannelID.ToString();
                    MessageBox.Show( string.Format( ResStringLoader.LoadString( "WarningRecordMode_ModeResetMessage" ), chStr ),
                        ResStringLoader.LoadString( "Warning" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );

                    AnalogChannel.PresenceRecordMode = 0;
                }
            }
            catch( Exception )
            {
            }

            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            // A zero busy value loads as 3 and a zero ring value as 2; nonzero values pass
            // through, so AutoAnswerRing 4 gives Ring 4. Because these go through the setters, a
            // zero on the channel marks the object Modified, and Apply then writes the
            // substitutes.
            int busySec = AnalogChannel.AutoAnswerBusy;
            Busy = busySec == 0 ? 3 : busySec;
            Enabled = PropertyGridUtils.ConvertBool.ToBoolValues( NetUtils.Bool2IntConverter.ToBool( AnalogChannel.AutoAnswerEnable ) );
            int ringLoop = AnalogChannel.AutoAnswerRing;
            Ring = ringLoop == 0 ? 2 : ringLoop;
            StopTimeout = AnalogChannel.AutoAnswerStopTimeout;
        }

        [PropertyGridUtils.DisplayName( "SAAutoAnswerEnabled", 1 )]
        [DefaultValue( PropertyGridUtils.BoolValues.False )]
        public PropertyGridUtils.BoolValues Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                if( _Enabled != value )
                {
                    _Enabled = value;
                    Modified = true;
                }
            }
        }

        [PropertyGridUtils.DisplayName( "SAAutoAnswerBusy", 3 )]
        [TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
        [DefaultValue( 3 )]
        [DisplayTrackBar( 1, 10 )]
        public int Busy
        {
            get
            {
                return _Busy;
            }
            set
            {
                if( _Busy != value )
                {
                    _Busy = value;
                    Modified = true;
                }
            }
        }

        [PropertyGridUtils.DisplayName( "SAAutoAnswerRing", 2 )]
        [TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
        [DefaultValue( 5 )]
        [DisplayTrackBar( 1, 10 )]
        public int Ring
        {
            get
            {
                return _Ring;
            }
            set
            {
                if( _Ring != value )
                {
                    _Ring = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Unlike Busy and Ring, StopTimeout loads a zero unchanged.
        /// </summary>
        [PropertyGridUtils.DisplayName( "SAAutoAnswerStopTimeout", 4 )]
        [TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
        [DefaultValue( 0 )]
        [DisplayTrackBar( 0, 300 )]
        public int StopTimeout
        {
            get
            {
                return _StopTimeout;
            }
            set
            {
                if( _StopTimeout != value )
                {
                    _StopTimeout = value;
                    Modified = true;
                }
            }
        }
    }
}

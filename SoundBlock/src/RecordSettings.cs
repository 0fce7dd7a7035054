/*
 * Two property-grid editors for a channel's recording settings. RecorderSettings96 loads timing
 * values from CommonChannel in OnCommonChanged, dividing them by 1000. Its Apply writes them back
 * multiplied by 1000, together with the name and the missed-call flag. Its two VOX threshold
 * objects write to CommonChannel whenever their value changes, and a one-second timer feeds them
 * CommonChannel.Level until StopNotification removes it. RecorderSettingsRO holds the channel mode
 * and a codec index, offers the Sensors mode only when registry flags allow it, and maps codec
 * names to indexes through a shared names store.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using NetUIResources;
using PropertyGridUtils;
using RALMEFEN.Utils;

namespace SoundBlock
{
    using NetUtils;
    using RemoteSbInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Recording settings for one channel: integer properties edited in whole seconds and converted
    /// to CommonChannel's millisecond fields, plus VOX start and stop thresholds that reach the
    /// channel as they change rather than on Apply.
    /// </summary>
    public class RecorderSettings96 : IObjectSettings
	{
		private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

		/// <summary>
		/// Placeholder until OnCommonChanged assigns Channel.Number2.
		/// </summary>
		private string m_name = "noname";
		/// <summary>
		/// These hold CommonChannel's millisecond values divided by 1000; integer division drops
		/// the remainder, so 2500 ms loads as 2 and Apply writes back 2000.
		/// </summary>
		private int m_recordMinLenInMs;
		private int m_recordMinLenOutMs;
		private int m_recordMaxLenMs;
		private int m_recordOverlapMs;
		private int m_recordPrealarmMs;
		/// <summary>
		/// Loaded from VoxTimeoutMs with the same division by 1000, and written back times 1000.
		/// </summary>
		private int m_voxTimeout;
		/// <summary>
		/// Mirror of CommonChannel.StoreMissedCalls as True or False; Apply writes True as 1 and
		/// False as 0.
		/// </summary>
		private BoolValues m_fStoreMissedCalls;
		/// <summary>
		/// Each threshold object carries Value, the threshold itself, and Progress, which
		/// OnStateChanged refreshes from CommonChannel.Level.
		/// </summary>
		private MyProgressTrackValue m_myVoxThresholdStart = new MyProgressTrackValue();
		private MyProgressTrackValue m_myVoxThresholdStop = new MyProgressTrackValue();
		/// <summary>
		/// A WinForms timer, so its ticks run on the UI thread; it is null after StopNotification,
		/// which is why StopNotification checks it first.
		/// </summary>
		internal System.Windows.Forms.Timer m_thLevelWatch;

		public RecorderSettings96( SbChannel channel )
			: base( channel )
		{
			// ValueWithoutEvent is used before the handlers are attached, so loading the stored
			// threshold does not immediately write it back to CommonChannel.
			m_myVoxThresholdStart.ValueWithoutEvent = CommonChannel.VoxThresholdStart;
			m_myVoxThresholdStart.OnValueChanged += _MyVoxThresholdStart_OnValueChanged;
			m_myVoxThresholdStop.ValueWithoutEvent = CommonChannel.VoxThresholdStop;
			m_myVoxThresholdStop.OnValueChanged += _MyVoxThresholdStop_OnValueChanged;

			// Stored thresholds above the track bar's top of 96 are converted with 20·log10 and
			// rounded, so a stored 1000 becomes 60 and a stored 4000 becomes 72. This goes through
			// Value after the handlers are attached, so the converted figure can reach
			// CommonChannel through OnValueChanged.
			if( m_myVoxThresholdStart.Value > 96 )
				m_myVoxThresholdStart.Value = (int)Math.Round( 20d * Math.Log10( CommonChannel.VoxThresholdStart ) );
			if( m_myVoxThresholdStop.Value > 96 )
				m_myVoxThresholdStop.Value = (int)Math.Round( 20d * Math.Log10( CommonChannel.VoxThresholdStop ) );

			// On card types 17 and 18 the missed-call option is unavailable, so the channel's flag
			// is cleared before it is mirrored.
			if( !IsAvailabled_SroreMissedCallsEnabled() )
				CommonChannel.StoreMissedCalls = 0;
			m_fStoreMissedCalls = CommonChannel.StoreMissedCalls != 0 ? BoolValues.True : BoolValues.False;

			// Polls once a second; each tick calls OnStateChanged to copy the channel level into
			// both thresholds' Progress.
			m_thLevelWatch = new System.Windows.Forms.Timer();
			m_thLevelWatch.Tick += m_thLevelWatch_Tick;
			m_thLevelWatch.Interval = 1000;
			m_thLevelWatch.Enabled = true;
			m_thLevelWatch.Start();

			// Fills the progress values at once instead of waiting for the first tick.
			OnStateChanged();
		}

		[MergableProperty( false )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsLineName", 1 )]
		[DefaultValue( "" )]
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				if( m_name != value )
				{
					m_name = value;
					// Every setter in these classes follows this pattern: Modified is set only
					// when the value actually changes, so reassigning the current value leaves the
					// object unmodified.
					Modified = true;
				}
			}
		}

		/// <summary>
		/// Browsable(false) hides it from the grid, but it is still loaded in OnCommonChanged and
		/// written in Apply like the visible fields.
		/// </summary>
		[Browsable( false )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsRecordMinLenInMs", 3 )]
		[DefaultValue( 3 )]
		[DisplayTrackBar( 1, 120 )]
		public int RecordMinLenInMs
		{
			get
			{
				return m_recordMinLenInMs;
			}
			set
			{
				if( m_recordMinLenInMs != value )
				{
					m_recordMinLenInMs = value;
					Modified = true;
				}
			}
		}

		[Browsable( false )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsRecordMinLenOutMs", 4 )]
		[DefaultValue( 5 )]
		[DisplayTrackBar( 1, 120 )]
		public int RecordMinLenOutMs
		{
			get
			{
				return m_recordMinLenOutMs;
			}
			set
			{
				if( m_recordMinLenOutMs != value )
				{
					m_recordMinLenOutMs = value;
					Modified = true;
				}
			}
		}

		/// <summary>
		/// The editor allows up to 14400; Apply multiplies by 1000, so the largest value written is
		/// 14,400,000, well inside int range.
		/// </summary>
		[Browsable( false )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsRecordMaxLenMs", 5 )]
		[DefaultValue( 14400 )]
		[DisplayNumericEditor( 1, 14400 )]
		public int RecordMaxLenMs
		{
			get
			{
				return m_recordMaxLenMs;
			}
			set
			{
				if( m_recordMaxLenMs != value )
				{
					m_recordMaxLenMs = value;
					Modified = true;
				}
			}
		}

		[Browsable( false )]
		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsRecordOverlapMs", 6 )]
		[DefaultValue( 1 )]
		[DisplayTrackBar( 0, 5 )]
		public int RecordOverlapMs
		{
			get
			{
				return m_recordOverlapMs;
			}
			set
			{
				if( m_recordOverlapMs != value )
				{
					m_recordOverlapMs = value;
					Modified = true;
				}
			}
		}

		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsRecordPrealarmMs", 7 )]
		[DefaultValue( 1 )]
		[DisplayTrackBar( 0, 5 )]
		public int RecordPrealarmMs
		{
			get
			{
				return m_recordPrealarmMs;
			}
			set
			{
				if( m_recordPrealarmMs != value )
				{
					m_recordPrealarmMs = value;
					Modified = true;
				}
			}
		}

		[TypeConverter( typeof( PropertyGridUtils.MyInt32TypeConverter ) )]
		[PropertyGridUtils.DisplayName( "RecorderSettingsVoxTimeout", 10 )]
		[DefaultValue( 5 )]
		[DisplayTrackBar( 1, 10 )]
		public int VoxTimeout
		{
			get
			{
				return m_voxTimeout;
			}
			set
			{
				if( m_voxTimeout != value )
				{
					m_voxTimeout = value;
					Modified = true;
				}
			}
		}

		/// <summary>
		/// The OnValueChanged handlers are attached in the constructor to the object created by the
		/// field initializer; an object assigned through this setter gets no handler from this
		/// class.
		/// </summary>
		[PropertyGridUtils.DisplayName( "RecorderSettingsVoxThresholdStart", 8 )]
		[DisplayTrackBar( 0, 96 )]
		[MergableProperty( false )]
		public MyProgressTrackValue MyVoxThresholdStart
		{
			get
			{
				return m_myVoxThresholdStart;
			}
			set
			{
				if( !object.ReferenceEquals( m_myVoxThresholdStart, value ) )
					m_myVoxThresholdStart = value;
			}
		}

		[PropertyGridUtils.DisplayName( "RecorderSettingsVoxThresholdStop", 9 )]
		[DisplayTrackBar( 0, 96 )]
		[MergableProperty( false )]
		public MyProgressTrackValue MyVoxThresholdStop
		{
			get
			{
				return m_myVoxThresholdStop;
			}
			set
			{
				if( !object.ReferenceEquals( m_myVoxThresholdStop, value ) )
					m_myVoxThresholdStop = value;
			}
		}

		/// <summary>
		/// Read-only and forced to False whenever IsAvailabled_SroreMissedCallsEnabled reports the
		/// card type as unavailable.
		/// </summary>
		[PropertyGridUtils.DisplayName( "SroreMissedCallsEnabled", 1 )]
		[DefaultValue( BoolValues.False )]
		public BoolValues fSroreMissedCallsEnabled
		{
			get
			{
				if( !IsAvailabled_SroreMissedCallsEnabled() )
				{
					// The getter switches the grid descriptor to read-only itself, so each read on
					// such a card reasserts the lock.
					Wrapper.SetPropertyDescriptorReadOnly( "fSroreMissedCallsEnabled", true );
					return BoolValues.False;
				}
				return m_fStoreMissedCalls;
			}
			set
			{
				// Writes on an unavailable card type are coerced to False, so True cannot be
				// stored while the card type excludes the option.
				BoolValues storeMissedCalls = IsAvailabled_SroreMissedCallsEnabled() ? value : BoolValues.False;
				if( m_fStoreMissedCalls != storeMissedCalls )
				{
					m_fStoreMissedCalls = storeMissedCalls;
					Modified = true;
				}
			}
		}

		private void m_thLevelWatch_Tick( object sender, EventArgs e )
		{
			OnStateChanged();
		}

		/// <summary>
		/// Reloads the name from Channel.Number2 and each time field from CommonChannel divided by
		/// 1000, all through the setters, so differing values set Modified. The missed-call flag
		/// and the thresholds are not reloaded here.
		/// </summary>
		protected override void OnCommonChanged()
		{
			Name = Channel.Number2;
			RecordMinLenInMs = CommonChannel.RecordMinLenInMs / 1000;
			RecordMinLenOutMs = CommonChannel.RecordMinLenOutMs / 1000;
			RecordMaxLenMs = CommonChannel.RecordMaxLenMs / 1000;
			RecordOverlapMs = CommonChannel.RecordOverlapMs / 1000;
			RecordPrealarmMs = CommonChannel.RecordPrealarmMs / 1000;
			VoxTimeout = CommonChannel.VoxTimeoutMs / 1000;
			System.Diagnostics.Trace.WriteLine( string.Format( "OnCommonChanged in Channel#{0} the Name<='{1}'", ChannelID, Name ) );
		}

		/// <summary>
		/// First registers Name as this channel's phone through SourceDALC. Then it writes Name to
		/// both Channel.Number2 and CommonChannel.LineName, and each time field back in
		/// milliseconds (3 becomes 3000). base.Apply runs only after all CommonChannel fields are
		/// set, and the trace lines afterwards read the values back.
		/// </summary>
		internal override void Apply()
		{
			Dalc.SourceDALC.Instance.RegisterChannelPhone( ChannelID, Name );
			Channel.Number2 = Name;
			CommonChannel.LineName = Name;
			CommonChannel.RecordMinLenInMs = RecordMinLenInMs * 1000;
			CommonChannel.RecordMinLenOutMs = RecordMinLenOutMs * 1000;
			CommonChannel.RecordMaxLenMs = RecordMaxLenMs * 1000;
			CommonChannel.RecordOverlapMs = RecordOverlapMs * 1000;
			CommonChannel.RecordPrealarmMs = RecordPrealarmMs * 1000;
			CommonChannel.VoxTimeoutMs = VoxTimeout * 1000;
			CommonChannel.StoreMissedCalls = m_fStoreMissedCalls == BoolValues.True ? 1 : 0;
			base.Apply();
			System.Diagnostics.Trace.WriteLine( string.Format( "Apply in Channel#{0} SET Name<='{1}'", ChannelID, Name ) );
			System.Diagnostics.Trace.WriteLine( string.Format( "Apply in Channel#{0} GET Channel.Number2 = '{1}'; CommonChannel.LineName = '{2}'",
				ChannelID, Channel.Number2, CommonChannel.LineName ) );
		}

		/// <summary>
		/// Rejects Name if a phone at another address already has it as its number. For channel 5,
		/// a phone at address 7 with that number is a clash, while the phone at address "5" is
		/// skipped. On a clash it shows an error box and returns false.
		/// </summary>
		internal override bool Check()
		{
			Dalc.CTIPhone[] phones = Dalc.CTIDALC.Instance.GetPhones();
			string phoneAddress = ChannelID.ToString();
			Dalc.CTIPhone usedPhone = phones.FirstOrDefault( phone => phoneAddress != phone.PhoneAddress && phone.PhoneNumber == Name );
			if( usedPhone != null )
			{
				MessageBox.Show( ResStringLoader.LoadString( "FormPhones_ErrPhoneNumberIsUsed" ), ResStringLoader.LoadString( "ERROR" ),
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Both reset methods set Progress to 40 and copy it into Value, so the threshold becomes
		/// 40. Because it goes through Value with the handler attached, it can reach CommonChannel
		/// the same way an edit does.
		/// </summary>
		public void ResetMyVoxThresholdStart()
		{
			m_myVoxThresholdStart.Progress = 40;
			m_myVoxThresholdStart.Value = m_myVoxThresholdStart.Progress;
		}

		public void ResetMyVoxThresholdStop()
		{
			m_myVoxThresholdStop.Progress = 40;
			m_myVoxThresholdStop.Value = m_myVoxThresholdStop.Progress;
		}

		/// <summary>
		/// The handler ignores its argument and reads Value from the field object; the stop handler
		/// does the same.
		/// </summary>
		private void _MyVoxThresholdStart_OnValueChanged( int value )
		{
			CommonChannel.VoxThresholdStart = m_myVoxThresholdStart.Value;
		}

		private void _MyVoxThresholdStop_OnValueChanged( int value )
		{
			CommonChannel.VoxThresholdStop = m_myVoxThresholdStop.Value;
		}

		/// <summary>
		/// Any exception from reading Level is logged and swallowed, so a failed read does not
		/// escape the timer's tick handler.
		/// </summary>
		protected override void OnStateChanged()
		{
			try
			{
				m_myVoxThresholdStart.Progress = CommonChannel.Level;
				m_myVoxThresholdStop.Progress = CommonChannel.Level;
			}
			catch( Exception ex )
			{
				( (IMessageLogger)Log ).Error( "Error occured while communicating: ", new object[] { ex } );
			}
		}

		/// <summary>
		/// Card types 17 and 18 have no missed-call option; every other type has it.
		/// </summary>
		private bool IsAvailabled_SroreMissedCallsEnabled()
		{
			int cardType = CommonChannel.ChannelType;
			return cardType != 17 && cardType != 18;
		}

		/// <summary>
		/// Detaches both threshold handlers and disposes the timer before base.StopNotification
		/// runs. Setting the timer to null lets a second call skip it, and a failure in the base
		/// call is logged rather than thrown.
		/// </summary>
		internal override void StopNotification()
		{
			m_myVoxThresholdStart.OnValueChanged -= _MyVoxThresholdStart_OnValueChanged;
			m_myVoxThresholdStop.OnValueChanged -= _MyVoxThresholdStop_OnValueChanged;
			if( m_thLevelWatch != null )
			{
				m_thLevelWatch.Stop();
				m_thLevelWatch.Dispose();
				m_thLevelWatch = null;
			}
			try
			{
				base.StopNotification();
			}
			catch( Exception ex )
			{
				( (IMessageLogger)Log ).Error( "Error occured while communicating: ", new object[] { ex } );
			}
		}
	}

    /// <summary>
    /// Edits a channel's mode and codec. Codec is an index into the shared codec names store,
    /// m_standardValues lists the codecs this channel offers, and GetEnabledValues limits the modes
    /// the grid allows.
    /// </summary>
    public class RecorderSettingsRO : IObjectSettings, IIndexedTextProvider, IEnumInfoProvider
	{
		/// <summary>
		/// The numbers are the grid display order passed to the DisplayName attributes of Mode and
		/// Codec.
		/// </summary>
		private enum PropertyDisplayOrder
		{
            Mode = 2, 
			Codec = 18, 
		}

		public RecorderSettingsRO( SbChannel channel )
			: base( channel )
		{
            // Both registry values read as 0 when absent. Sensors is offered when jDc is nonzero
            // on an SS7VE or SS7A46E card, or when DbgSensMode is nonzero on any card; otherwise
            // only Hook and Acoustic are offered.
            int j_dc = (int)RegistryHelper.ReadRegistryValue( "SmartLogger2\\Sources\\SbSource\\Journal", "jDc", 0 );
            int dbgensMode = (int)RegistryHelper.ReadRegistryValue( @"SmartLogger2\Sources\SbSource", "DbgSensMode", 0 );
            bool hasSertModeInRegistry = ( j_dc != 0 &&
                ( channel.CardType == CARDSID.SB_CARDSID_SS7VE || channel.CardType == CARDSID.SB_CARDSID_SS7A46E ) ) ||
                dbgensMode != 0;
            if( hasSertModeInRegistry )
                m_enabledModes = new TypeConverter.StandardValuesCollection( new SbChannel.ChannelMode[] { SbChannel.ChannelMode.Hook, SbChannel.ChannelMode.Acoustic, SbChannel.ChannelMode.Sensors } );
            else
                m_enabledModes = new TypeConverter.StandardValuesCollection( new SbChannel.ChannelMode[] { SbChannel.ChannelMode.Hook, SbChannel.ChannelMode.Acoustic } );

			// LoadCodecs goes through the Codec setter, which sets Modified whenever the found
			// index differs from the initial 0.
			LoadCodecs();
		}

		protected override void OnCommonChanged()
		{
			// Reloads the mode and the codec list only while IsModified is false; otherwise the
			// current edits are kept.
			if( !IsModified )
			{
				Mode = (SbChannel.ChannelMode)CommonChannel.Mode;

				LoadCodecs();
			}

		}

		/// <summary>
		/// Writes the mode as its integer and the codec as the name the store holds at index Codec,
		/// then calls base.Apply.
		/// </summary>
		internal override void Apply()
		{
			CommonChannel.Mode = (int)Mode;
			CommonChannel.DataFormat = this[Codec];
			base.Apply();
		}

		/// <summary>
		/// Passes the line-enabled flag to the wrapper's read-only switch, then raises the
		/// notification.
		/// </summary>
		internal override void OnLineEnabledChanged( bool lineEnabled )
		{
			Wrapper.SetPropertyDescriptorReadOnly( lineEnabled );
			RaiseOnLineEnabledChanged();
		}

        /// <summary>
        /// Field initializers run before the base constructor, so the store is ready when the
        /// constructor calls LoadCodecs.
        /// </summary>
        private PropertyGridUtils.IndexedNamesStore m_codecNamesStore = CodecNamesStore.GetIndexedNamesStore();


		[PropertyGridUtils.DisplayNameAttribute( "RecorderSettingsCodec", (int)PropertyDisplayOrder.Codec )]
        [TypeConverter(typeof(PropertyGridUtils.IndexedTextTypeConverter))]
	    [DefaultValue( 0 )]
        [Browsable( false )]
		public int Codec
		{
			get
			{
				return m_codec;
			}
			set
			{
				if( m_codec != value )
				{
					m_codec = value;
					Modified = true;
				}
			}
		}

		[PropertyGridUtils.DisplayNameAttribute( "RecordSettingsMode", (int)PropertyDisplayOrder.Mode )]
		[DefaultValue( SbChannel.ChannelMode.Hook )]
		public SbChannel.ChannelMode Mode
		{
			get
			{
				return m_mode;
			}
			set
			{
				if( m_mode != value )
				{
					m_mode = value;
					Modified = true;
				}
			}
		}

		private void LoadCodecs()
		{
            // AvailableDataFormat holds one codec name per line. The store turns those names into
            // the grid's standard values, and the channel's current DataFormat is looked up by
            // name to set Codec.
            string[] codecs = CommonChannel.AvailableDataFormat.Split( '\n' );
            m_standardValues = m_codecNamesStore.GetValues( codecs );
			Codec = IndexOf( Channel.DataFormat );
		}

		private object[] m_standardValues;

		private int m_codec;
		private SbChannel.ChannelMode m_mode;

		/// <summary>
		/// The indexer and IndexOf both go through the whole names store, not this channel's list,
		/// so Codec is an index into the store.
		/// </summary>
		public string this[int index]
		{
            get { return m_codecNamesStore[index]; }
		}

		public int IndexOf( string text )
		{
            return m_codecNamesStore.IndexOf( text );
		}


        public object[] GetStandardValues()
        {
            return m_standardValues;
        }

        /// <summary>
        /// Only Mode has a restricted list; any other property name returns null.
        /// </summary>
        public ICollection GetEnabledValues( string propertyName )
        {
            switch( propertyName )
            {
                case "Mode":
                    return m_enabledModes;
                default:
                    return null;
            }
        }

        private ICollection m_enabledModes;
	}
}

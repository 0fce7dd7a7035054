/*
 * Holds two things: a shared IndexedNamesStore that is created on first request, and a
 * property-grid settings object for one recorder channel. RecorderSettings90 reads its starting
 * values from CommonChannel and starts a one-second WinForms timer that feeds the channel level
 * into the two vox threshold controls. OnCommonChanged copies channel timings into the grid
 * properties, dividing by 1000. Apply writes them back, multiplying by 1000, and then calls
 * base.Apply. Check rejects a name that another phone already uses. StopNotification detaches the
 * handlers and disposes the timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;

using RALMEFEN.Common.UI;
using PropertyGridUtils;
using NetUIResources;
using RemoteSbInterface;
using Dalc;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	public class ProtocolNamesStore
	{
		private static IndexedNamesStore _IndexedNamesStore;
		/// <summary>
		/// Creates the store on the first call and returns that same instance on every later call.
		/// </summary>
		internal static IndexedNamesStore GetIndexedNamesStore()
		{
			if (_IndexedNamesStore == null)
			{
				_IndexedNamesStore = new IndexedNamesStore();
			} // if
			return _IndexedNamesStore;
		} // GetIndexedNamesStore()
	} // ProtocolNamesStore

	/// <summary>
	/// Changes made through the grid properties set Modified. Apply is what pushes the values to
	/// the channel and to the phone registration.
	/// </summary>
	public class RecorderSettings90 : IObjectSettings
	{
		private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

		private string m_name = "noname";
		private int m_recordMinLenInMs;
		private int m_recordMinLenOutMs;
		private int m_recordMaxLenMs;
		private int m_recordOverlapMs;
		private int m_recordPrealarmMs;
		private MyProgressTrackValue m_myVoxThresholdStart = new MyProgressTrackValue();
		private MyProgressTrackValue m_myVoxThresholdStop = new MyProgressTrackValue();
		private int m_voxTimeout;
		private BoolValues m_fStoreMissedCalls = BoolValues.No;

		/// <summary>
		/// A WinForms timer, so Tick runs on the UI thread that owns the grid.
		/// </summary>
		internal Timer m_thLevelWatch;

		[DefaultValue("")]
		[DisplayName("RecorderSettingsLineName",1)]
        [MergableProperty(false)]
		public string Name
		{
			get { return m_name; }
			set
			{
				if (m_name != value)
				{
					m_name = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(3)]
		[DisplayName("RecorderSettingsRecordMinLenInMs",3)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[Browsable(false)]
		[DisplayTrackBarAttribute(1, 120)]
		public int RecordMinLenInMs
		{
			get { return m_recordMinLenInMs; }
			set
			{
				if (m_recordMinLenInMs != value)
				{
					m_recordMinLenInMs = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(5)]
		[DisplayName("RecorderSettingsRecordMinLenOutMs",4)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[Browsable(false)]
		[DisplayTrackBarAttribute(1, 120)]
		public int RecordMinLenOutMs
		{
			get { return m_recordMinLenOutMs; }
			set
			{
				if (m_recordMinLenOutMs != value)
				{
					m_recordMinLenOutMs = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(14400)]
		[DisplayName("RecorderSettingsRecordMaxLenMs",5)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[Browsable(false)]
		[DisplayNumericEditorAttribute(1, 14400)]
		public int RecordMaxLenMs
		{
			get { return m_recordMaxLenMs; }
			set
			{
				if (m_recordMaxLenMs != value)
				{
					m_recordMaxLenMs = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(1)]
        [DisplayName("RecorderSettingsRecordOverlapMs", 6)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[Browsable(false)]
		[DisplayTrackBarAttribute(0, 5)]
		public int RecordOverlapMs
		{
			get { return m_recordOverlapMs; }
			set
			{
				if (m_recordOverlapMs != value)
				{
					m_recordOverlapMs = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(1)]
		[DisplayName("RecorderSettingsRecordPrealarmMs",7)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[DisplayTrackBarAttribute(0, 5)]
		public int RecordPrealarmMs
		{
			get { return m_recordPrealarmMs; }
			set
			{
				if (m_recordPrealarmMs != value)
				{
					m_recordPrealarmMs = value;
					Modified = true;
				}
			}
		}

		[DisplayName("RecorderSettingsVoxThresholdStart",8)]
		[DisplayTrackBarAttribute(0, 90)]
		[MergableProperty(false)]
		public MyProgressTrackValue MyVoxThresholdStart
		{
			get { return m_myVoxThresholdStart; }
			set { if (m_myVoxThresholdStart != value) { m_myVoxThresholdStart = value;  } }
		} // MyVoxThresholdStart

		[DisplayName("RecorderSettingsVoxThresholdStop",9)]
		[DisplayTrackBarAttribute(0, 90)]		
		[MergableProperty(false)]
		public MyProgressTrackValue MyVoxThresholdStop
		{
			get { return m_myVoxThresholdStop; }
			set { if (m_myVoxThresholdStop != value) {m_myVoxThresholdStop = value; } }
		} // MyVoxThresholdStop


		[DefaultValue(5)]
		[DisplayName("RecorderSettingsVoxTimeout",10)]
		[TypeConverter(typeof(MyInt32TypeConverter))]
		[DisplayTrackBarAttribute(1, 10)]		
		public int VoxTimeout
		{
			get { return m_voxTimeout; }
			set
			{
				if (m_voxTimeout != value)
				{
					m_voxTimeout = value;
					Modified = true;
				}
			}
		}

		[DefaultValue(BoolValues.No)]		
		[DisplayName("SroreMissedCallsEnabled",1)]
		public BoolValues fSroreMissedCallsEnabled
		{
			get
			{
				// On an unsupported card, the getter also marks the grid descriptor read-only, so
				// the user cannot edit a value that would be coerced anyway.
				if (!IsAvailabled_SroreMissedCallsEnabled())
				{
					Wrapper.SetPropertyDescriptorReadOnly("fSroreMissedCallsEnabled", true);
				}
				return IsAvailabled_SroreMissedCallsEnabled() ? m_fStoreMissedCalls : BoolValues.No;
			}
			set
			{
				// On an unsupported card, every assigned value becomes No. Modified is then set
				// only if the stored value was not already No.
				BoolValues fStoreMissedCalls = IsAvailabled_SroreMissedCallsEnabled() ? value : BoolValues.No;
				if (m_fStoreMissedCalls != fStoreMissedCalls)
				{
					m_fStoreMissedCalls = fStoreMissedCalls;
					Modified = true;
				}
			}
		}

		public RecorderSettings90(SbChannel channel):base(channel)
		{			
			// initialize member variables
			m_myVoxThresholdStart.ValueWithoutEvent = CommonChannel.VoxThresholdStart;
			m_myVoxThresholdStart.OnValueChanged += _MyVoxThresholdStart_OnValueChanged;
			m_myVoxThresholdStop.ValueWithoutEvent = CommonChannel.VoxThresholdStop;
			m_myVoxThresholdStop.OnValueChanged += _MyVoxThresholdStop_OnValueChanged;

			// Values above 90 fall outside the 0–90 track bar and are converted with 20·log10. For
			// example, 1000 gives 20·3 = 60. This assignment goes through Value rather than
			// ValueWithoutEvent, after the handlers are attached.
			if (m_myVoxThresholdStart.Value > 90)
			{
				m_myVoxThresholdStart.Value = (int)Math.Round(20.0*Math.Log10(CommonChannel.VoxThresholdStart));
			}
			if (m_myVoxThresholdStop.Value > 90)
			{
				m_myVoxThresholdStop.Value = (int)Math.Round(20.0 * Math.Log10(CommonChannel.VoxThresholdStop));
			}
			// The stored flag is cleared on unsupported cards before it is read, so
			// m_fStoreMissedCalls starts as No for them.
			if (!IsAvailabled_SroreMissedCallsEnabled())
			{
				CommonChannel.StoreMissedCalls = 0;
			}
			m_fStoreMissedCalls = (CommonChannel.StoreMissedCalls != 0) ?
				BoolValues.Yes : BoolValues.No;

			// 1 секунда 
			m_thLevelWatch = new System.Windows.Forms.Timer();
			m_thLevelWatch.Tick += new EventHandler(m_thLevelWatch_Tick);
			m_thLevelWatch.Interval = 1000;
			m_thLevelWatch.Enabled = true;
			m_thLevelWatch.Start();


			// Fills the level indicators once at once instead of waiting for the first tick.
			OnStateChanged();
		} // RecorderSettings90

		private void m_thLevelWatch_Tick(Object sender, EventArgs e)
		{
			OnStateChanged();
		}

		/// <summary>
		/// Grid values are the channel values divided by 1000 using integer division. For example,
		/// 14400000 becomes 14400, and 1500 becomes 1.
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

			Trace.WriteLine(string.Format("OnCommonChanged in Channel#{0} the Name<='{1}'", ChannelID, Name));
		}

		/// <summary>
		/// Registers the phone name first, then copies the name and the timings (multiplied by
		/// 1000) into the channel. Only after that does base.Apply run. The stored flag becomes 1
		/// for Yes and 0 otherwise.
		/// </summary>
		internal override void Apply()
		{
            Dalc.SourceDALC.Instance.RegisterChannelPhone(ChannelID, Name);
			Channel.Number2=Name;
			CommonChannel.LineName=Name;
			CommonChannel.RecordMinLenInMs=RecordMinLenInMs*1000;
			CommonChannel.RecordMinLenOutMs=RecordMinLenOutMs*1000;
			CommonChannel.RecordMaxLenMs=RecordMaxLenMs*1000;
			CommonChannel.RecordOverlapMs=RecordOverlapMs*1000;
			CommonChannel.RecordPrealarmMs=RecordPrealarmMs*1000;
			CommonChannel.VoxTimeoutMs=VoxTimeout*1000;
			CommonChannel.StoreMissedCalls
				= m_fStoreMissedCalls == BoolValues.Yes ? 1 : 0;

			// Применение значений
			base.Apply();
			Trace.WriteLine(string.Format("Apply in Channel#{0} SET Name<='{1}'", ChannelID, Name));
			Trace.WriteLine(string.Format("Apply in Channel#{0} GET Channel.Number2 = '{1}'; CommonChannel.LineName = '{2}'",
											ChannelID, Channel.Number2, CommonChannel.LineName));
		}// Apply

		/// <summary>
		/// Looks for any phone whose number equals Name but whose address is not this channel's ID
		/// in text form. The phone on this channel can therefore keep its own number. If the phone
		/// list is empty, the check passes.
		/// </summary>
		internal override bool Check()
		{
			CTIPhone[] phones = Dalc.CTIDALC.Instance.GetPhones();
			string phoneAddress = ChannelID.ToString();
			CTIPhone samePhone = phones.FirstOrDefault(p => phoneAddress != p.PhoneAddress && p.PhoneNumber == this.Name);

			if (samePhone != null)
			{
				MessageBox.Show(ResStringLoader.LoadString("FormPhones_ErrPhoneNumberIsUsed"),
					ResStringLoader.LoadString("ERROR"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets the track bar position to 40 and then copies that position into Value.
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
		/// Writes the new start threshold straight to the channel as soon as the control changes,
		/// without waiting for Apply.
		/// </summary>
		private void _MyVoxThresholdStart_OnValueChanged(int value)
		{			
			CommonChannel.VoxThresholdStart = m_myVoxThresholdStart.Value;
		}

		/// <summary>
		/// Runs from the constructor and on every timer tick. Both controls show the same current
		/// channel level. A communication failure is logged and swallowed, so a tick never throws.
		/// </summary>
		protected override void OnStateChanged()
		{
			try
			{
				m_myVoxThresholdStart.Progress = CommonChannel.Level;
				m_myVoxThresholdStop.Progress = CommonChannel.Level;
			}
			catch (System.Exception ex)
			{
				Log.Error("Error occured while communicating: ", ex);
			}

		} // OnStateChanged


		/// <summary>
		/// Writes the new stop threshold straight to the channel as soon as the control changes,
		/// without waiting for Apply.
		/// </summary>
		private void _MyVoxThresholdStop_OnValueChanged(int value)
		{
			CommonChannel.VoxThresholdStop = m_myVoxThresholdStop.Value;
		}

		private bool IsAvailabled_SroreMissedCallsEnabled()
		{
			// The channel type is read as a CARDSID card identifier.
			CARDSID cscard = (CARDSID)CommonChannel.ChannelType;
			// С = 17, SW2 = 18 - не поддерживают
			return !(cscard == CARDSID.csetC || cscard == CARDSID.csetSW2);
		}
		/// <summary>
		/// Detaches the threshold handlers so later control changes no longer reach the channel.
		/// The timer is disposed and set to null, so a repeated call skips it. Failures from
		/// base.StopNotification are logged rather than rethrown.
		/// </summary>
		internal override void StopNotification()
		{
			m_myVoxThresholdStart.OnValueChanged -= _MyVoxThresholdStart_OnValueChanged;
			m_myVoxThresholdStop.OnValueChanged -= _MyVoxThresholdStop_OnValueChanged;

			if (m_thLevelWatch != null)
			{
				m_thLevelWatch.Stop();
				m_thLevelWatch.Dispose();
				m_thLevelWatch = null;
			}
			try
			{
				base.StopNotification();
			}
			catch (System.Exception ex)
			{
				Log.Error("Error occured while communicating: ", ex);
			}
		}
	} // RecorderSettings90

} // namespace SoundBlock

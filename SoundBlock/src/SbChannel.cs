using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using RemoteSbInterface;
using NetUIResources;
using PropertyGridUtils;
using System.Collections.Generic;

namespace SoundBlock
{
	/// <summary>
	/// Summary description for SbChannel.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity()]
	public class SbChannel
	{
		#region NestedTypes
		
		public enum ObjectName
		{
			RecorderSettings
		};

		/// <summary>
		/// Режим работы канала
		/// </summary>
		public enum ChannelMode
		{
			Hook = 0,
			Acoustic = 1,
			Sensors = 2,
			RemoteControl = 3
		}

		/// <summary>
		/// Состояние канала: прослушивание, пауза
		/// </summary>
		public enum ChannelState
		{
			Normal = 0,
			Monitoring = 1,
			Pause = 2,
			// The names the console (OperatorUI) gives the states: none, or both.
			Empty = Normal, MonitoringPause = Monitoring | Pause
		}

		/// <summary>
		/// Возможные события, инициирующие действия пользователя или ремонтника
		/// над ВА
		/// </summary>
		[Flags()]
		public enum SoundEvents
		{
			Calling = 1,	// Начало вызова
			HookOff = 2,	// Снятие трубки
			HookOn = 4,		// Положение трубки
			LineBreak = 8,	// Разрыв связи
			ServiceDown = 16
		};

		/// <summary>
		/// типы каналов, например глобальный/приватный или совмещенный
		/// </summary>
		[Flags()]
		public enum GroupedChannelState
		{
			Undefined	= 0,
			Single		= 1, // Основной приватный канал или темный
			Master		= 2,	// Налитый розовым
			Slave		= 4,   // Голубые
			BrokenLine	= 8,    // Залит красным 
			Recording	= 16,   // Окрашен в желтый цвет, если идет запись
			RecordEnabled = 32,  // Неактивные 
			// The names the console (OperatorUI) gives the flags: the position in a group, and the
			// pause and monitoring flags it keeps in the same set (as DomainModel's grouped state).
			None = Single, Top = Master, Bottom = Slave, Pause = 64, Monitoring = 128
		}
		#endregion
		#region Fields

		protected int _ChannelID = -1;
		
		// идентификатор источника
		private Guid sourceId_ = Guid.Empty;

		private bool _IsDigitalChannel;
		
		// if true, а card is dedicated card
		private bool _IsDedicatedChannel;
		
		// if true, card has analog phone interface
		private bool _IsAnalogPhoneInterfacePresented;

		// if true, card has new functionality 
		private bool _IsNewCard;

		// if true card can make dump to file. for card 27, 
		// which support RawDump, RawFilter etc.
		private bool _IsRawDumpable;

		// if true analog phone auto answer "ON"
		private bool _IsAnalogPhoneAutoAnswer;
		
		// span of the current call in seconds
		private int _DurationS = -1;
		
		// the same, but view formatted as string
		private string _Duration = "00:00:00";
		
		// test level in %
		private int _Level;
		private int _Direction;

		private SbStation _Station;
		protected RemoteSbInterface.ICommonChannel _CommonChannel;
		protected RemoteSbInterface.ISbConfigurator _Configurator;
		private CARDSID m_cardType;
		
        private Color _Color;
		
		// если true, то этот канал сейчас записывает
		private bool _IsRecordingNow;
		
		// если true, то ведется запись на этом канале
		private bool _RecordingEnabled;

		// если true, то идет прослушивание на этом канале
		private bool _MonitoringEnabled;

		// если true, то идет пауза на этом канале
		private bool _PauseEnabled;

		// если true, то канал может быть сгруппирован с другими каналами
		private bool _CanBeGrouped;
		
		// if true, means card has aon recognize agent
		private bool m_isAonRecognizerPresent;
		
		protected string _StationName = "";

		private string _DataFormat = "" ;

		private int _SampleRate;
		private ChannelMode _ChannelMode;

		private string _Number1 = "";
		private string _Number2 = "";
		
		/// <summary>
		/// General
		/// </summary>
		private PropDispNameWrapper _ObjectSetting;
		
		/// <summary>
		/// State Properties
		/// </summary>
		private ChannelState _State;

		/// <summary>
		/// время последнего изменения состояния ВА
		/// </summary>
		private DateTime change_time = DateTime.MinValue;

		protected GroupedChannelState _MainChannelState = GroupedChannelState.Single;

		//Определяет рельсуема каков был последний статус канала
        protected string oldChannelState = String.Empty;
		/// <summary>
		/// UsersLPT интерфейсы для параметров Оператор, Группа
		/// </summary>
		private string m_OperatorName; // Имя
		private string m_OperatorCTIId; // Номер USERS
		private Guid m_OperatorId;
	
		private string m_GroupName; // Имя
		private string m_GroupCTIId; // Номер USERS
		private Guid m_GroupId;
		#endregion // Fields 

		#region Constructor

		// constructor for regular SbChannel
		public SbChannel(int _channelID, SbStation station,
			ICommonChannel commonChannel,
			CARDSID cardType, Guid sourceId,
			RemoteSbInterface.ISbConfigurator configurator)
		{
			m_cardType = cardType;
			_IsNewCard = false;
			sourceId_ = sourceId;
			_ChannelID = _channelID;
			_Station = station;
			_CommonChannel = commonChannel;
			
			DurationS = 0;
			
			_Color = System.Drawing.Color.White;
			
			_Configurator = configurator;
			
			if (_Station != null)
				_StationName = _Station.Name;
			else if (_Configurator != null)
				_StationName = _Configurator.StationName;
			
			// Defaults to true and is cleared only for VEGA2 cards.
			m_isAonRecognizerPresent = true;
			
			_IsAnalogPhoneAutoAnswer = false;

			switch (cardType)
			{
				case CARDSID.SA4D30:

					_IsDedicatedChannel = true;
                    _IsAnalogPhoneInterfacePresented = false;
					break;
				case CARDSID.AVSM_ANALOG:

					_IsDedicatedChannel = true;
					_IsAnalogPhoneInterfacePresented = true;
					break;
				case CARDSID.S_ANALOG:
				case CARDSID.EM_ANALOG:
				case CARDSID.I61PRO_ANALOG:
				case CARDSID.PLAT61_ANALOG:
				case CARDSID.SAAPM30:
				case CARDSID.SA5_PDH:
				case CARDSID.I61PRO_TDM_SIG_ANALOG:
					
					_IsDedicatedChannel = false;
					_IsAnalogPhoneInterfacePresented = true;
					if(cardType == CARDSID.SA5_PDH)
						_IsAnalogPhoneAutoAnswer = true;

					break;

				case CARDSID.PLAT61A4D:
				case CARDSID.PLAT61E30:
				case CARDSID.PLAT61PN:
				case CARDSID.PLAT61S7:
				case CARDSID.PLAT61S1:
				case CARDSID.PLAT61A4D_BETA:
				case CARDSID.PLAT61V35_BETA:
				case CARDSID.PLAT61E30_BETA:
				case CARDSID.ANANAS:
				case CARDSID.ANANAS_30:
				case CARDSID.ANANAS_35:
				case CARDSID.I61PRO_TDM_SIG:
				case CARDSID.I61PRO_TDM_SIG_E1:

					_IsDigitalChannel = true;
					_IsAnalogPhoneInterfacePresented = false;
					_IsDedicatedChannel = false;
					_IsRawDumpable = false;
					break;
				case CARDSID.SAAPM30_DA:
				case CARDSID.OBJECT_ANANAS:
					_IsDigitalChannel = true;
					_IsAnalogPhoneInterfacePresented = false;
					_IsDedicatedChannel = false;
					_IsNewCard = true;
					_IsRawDumpable = false;
					break;
				case CARDSID.OBJECT_ANANAS_RAWIP:
				case CARDSID.SAAPM30_DA_RAWIP:
					_IsDigitalChannel = true;
					_IsAnalogPhoneInterfacePresented = false;
					_IsDedicatedChannel = false;
					_IsNewCard = true;
					_IsRawDumpable = true;
					break;
				case CARDSID.VEGA2:
				case CARDSID.VEGA2_E1:

					_IsDigitalChannel = true;
					_IsAnalogPhoneInterfacePresented = false;
					_IsDedicatedChannel = false;
					_IsNewCard = false;
					_IsRawDumpable = false;
					// На Venus2 нет распознавателя не аудио
					m_isAonRecognizerPresent = false;
					break;
				default:
					break;
			}

			// Only these analog card types can join multi-channel groups, and
			// ProcessGroupedChannelChanged relies on them being IAnalogChannel.
			if (cardType == CARDSID.S_ANALOG 
				|| cardType == CARDSID.EM_ANALOG
				|| cardType == CARDSID.SA5_PDH
				|| cardType == CARDSID.SAAPM30
				|| cardType == CARDSID.I61PRO_ANALOG
				|| cardType == CARDSID.I61PRO_TDM_SIG_ANALOG)
				_CanBeGrouped = true;

			// Starts out as Single without RecordEnabled, so the initial colour is grey.
			SetColor();
		}

		#endregion // Constructor

		#region Attributes

		/// <summary>
		/// CTI ID Operator (LPT)
		/// </summary>
		public string OperatorName
		{
			get { return m_OperatorName; }
			set { m_OperatorName = value; }
		}

		[Browsable(false)]
		public string OperatorCTIId
		{
			get { return m_OperatorCTIId; }
			set { m_OperatorCTIId = value;  }
		}

		[Browsable(false)]
		public Guid OperatorId
		{
			get { return m_OperatorId; }
			set { m_OperatorId = value; }
		}
		
		public string GroupName
		{
			get { return m_GroupName; }
			set { m_GroupName = value; }
		}

		[Browsable(false)]
		public string GroupCTIId
		{
			get { return m_GroupCTIId; }
			set { m_GroupCTIId = value; }
		}

		[Browsable(false)]
		public Guid GroupId
		{
			get { return m_GroupId; }
			set { m_GroupId = value; }
		}

		    /// <summary>
		    /// для обрыва линии
		    /// </summary>
		    public static List<int> ListSmapleRateChanged = new List<int>();
		
            //для включения всех треков по SAWarning
            public static volatile bool SAWarningRecord_PresenceSignalWillBeTrunOffWarnig = false;
            //для отключения по SAWarning
            public static volatile bool SAWarningGenerator_TrunOffPresenceRecordWarnig = false;
	
		#endregion // Attributes

		#region Methods
		
		[Browsable(false)]
		public bool CanBeGrouped
		{
			get { return _CanBeGrouped; }
		}

		[Browsable(false)]
		public CARDSID CardType
		{
			get { return m_cardType; }	
		}
		
		[Browsable(false)]
		public PropDispNameWrapper ObjectSetting
		{
			get { return _ObjectSetting; }
		}
		
		// helper methods
		[Browsable(false)]
		public int CardID
		{
			// Throws if the stub constructor left the common channel null.
			get { return this.CommonChannel().SerialNumberOfCard; }
		}

		/// <summary>
		/// Конструктор заглушка
		/// </summary>
		public SbChannel()
		{
		}

		/// <summary>
		/// Позволяет получить ID канала
		/// </summary>
		public int ChannelID
		{
			get{ return _ChannelID; }
		}

		/// <summary>
		/// Идентификатор источника
		/// </summary>
		[Browsable(true)]
		public Guid SourceId
		{
			get { return sourceId_; }
		}

        // уровень голоса звонящего, в %
		public int Level
		{
			get{ return _Level; }
			set
			{
				// Out-of-range values pop a message box and leave the old level unchanged.
				if(value < 0 || value > 96)
				{
					MessageBox.Show("Wrong Level: " + value.ToString());
					return;
				}
				_Level = value;
			}
		}
		
		public string Duration
		{
			get{ return _Duration; }
		}

		public ChannelState State
		{
			get { return _State; }
			set {_State = value;}
		}

		public DateTime ChangeTime
		{
			get{ return change_time; }
			set { change_time = value; }
		}

		public string Number1
		{
			get { return _Number1; }
			set { _Number1 = value; }
		}

		public string Number2
		{
			get { return _Number2; }
			set { _Number2 = value; }
		}

		public int Direction
		{
			get { return _Direction; }
			set { _Direction = value; }
		}

		public string StationName
		{
			get { return _StationName; }
		}

		/// <summary>
		/// Тип канала (простой приватный или основной глобальный)
		/// </summary>
		public virtual GroupedChannelState MainChannelState
		{
			get { return _MainChannelState; }
			set 
			{
				// The colour is recomputed only when the flag set really changes.
				if (_MainChannelState != value)
				{
					_MainChannelState = value;
					SetColor();
				}
			}
		}

		public SbStation Station()
		{
			return _Station;
		}

		public RemoteSbInterface.ISbConfigurator Configurator()
		{
			return _Configurator;
		}
		
		public int DurationS
		{
			set 
			{
				// Writing the same value again does nothing, so the formatted string is rebuilt
				// only on a change.
				if (_DurationS != value)
				{
					_DurationS  = value;		
					// TimeSpan.Hours wraps at 24, so a span of a day or more loses its day part in
					// the display.
					TimeSpan t = new TimeSpan(0, 0, _DurationS);
					_Duration =  t.Hours.ToString("00") + ":" + t.Minutes.ToString("00") + 
						":" + t.Seconds.ToString("00");
				}
			}
		}

		public ICommonChannel CommonChannel()
		{
			return _CommonChannel;
		}

		public Color Color()
		{
			return _Color;
		}

		public bool IsRecordingNow()
		{
			return _IsRecordingNow;
		}

		public void SetRecordingNow(bool value)
		{
			_IsRecordingNow = value;

			// Recording is toggled as a single flag, so the other flags are left as they were.
			if(_IsRecordingNow)
				MainChannelState |= GroupedChannelState.Recording;
			else
				MainChannelState &= ~GroupedChannelState.Recording;
		}

		/// <summary>
		/// Позволяет узнать включена ли запись по данному каналу
		/// </summary>
		public bool IsRecordingEnabled()
		{
			return _RecordingEnabled;
		}

		/// <summary>
		/// Позволяет включить/выключить запись по данному каналу
		/// </summary>
		public void SetRecordingEnabled(bool value)
		{
			if(_RecordingEnabled != value)
			{
				_RecordingEnabled = value;
				
				if(_RecordingEnabled)
					MainChannelState |= GroupedChannelState.RecordEnabled;
				else
					MainChannelState &= ~GroupedChannelState.RecordEnabled;
                    // This block runs whether the flag was set or cleared, but only when the value
                    // actually changed.
                    if (_ObjectSetting != null)
                    {
                        IObjectSettings objectsetting = (IObjectSettings)_ObjectSetting.Unwrap;
                        objectsetting.OnLineEnabledChanged(this._RecordingEnabled);
                    }
			}

		}

		private void RefreshRecordingEnabled()
		{
            if (_ObjectSetting != null)
            {
                IObjectSettings objectsetting = (IObjectSettings)_ObjectSetting.Unwrap;

                // This reads the flag rather than _RecordingEnabled, so a newly created settings
                // object is told the current state.
                bool recordingEnabled = MainChannelState.HasFlag(GroupedChannelState.RecordEnabled);
                objectsetting.OnLineEnabledChanged(recordingEnabled);
            }
        }

		// would be used by all descendants
		public bool IsDigitalChannel()
		{
			return _IsDigitalChannel;
		}

		public bool IsNewCard()
		{
			return _IsNewCard;
		}

		public bool IsRawDumpable()
		{
			return _IsRawDumpable;
		}

		[Browsable(false)]
		public bool IsAonRecognizerPresent
		{
			get { return this.m_isAonRecognizerPresent; }
		}

		[Browsable(false)]
		public bool IsDedicatedChannel
		{
			get { return _IsDedicatedChannel; }
		}

		[Browsable(false)]
		public bool IsAnalogPhoneAutoAnswer
		{
			get { return _IsAnalogPhoneAutoAnswer; }
		}

		[Browsable(false)]
		public bool IsAnalogPhoneInterfacePresented
		{
			get { return _IsAnalogPhoneInterfacePresented; }
		}

		public bool IsMonitoringEnabled()
		{
			return _MonitoringEnabled;
		}
		
		public void SetMonitoringEnabled(bool value)
		{
			_MonitoringEnabled = value;
			// State is a plain enum that is combined here as bit flags. Monitoring = 1 and Pause =
			// 2 can both be set.
			if(value)
				State |= ChannelState.Monitoring;
			else
				State &= ~ChannelState.Monitoring;
		}

		public bool IsPauseEnabled()
		{
			return _PauseEnabled;
		}
		
		public void SetPauseEnabled(bool value)
		{
			_PauseEnabled = value;
			int recordPause = 0;
			if(value)
				recordPause = 1;
			// The hardware takes 0 or 1 rather than a bool.
			_CommonChannel.RecordPause = recordPause;
			
			if(value)
				State |= ChannelState.Pause;
			else
				State &= ~ChannelState.Pause;
		}

		public int GetSampleRate()
		{
			return _SampleRate;
		}

		public void SetSampleRate(int value)
		{
			_SampleRate = value;
		}

		public ChannelMode GetMode()
		{
			return _ChannelMode;
		}

		public void SetMode(ChannelMode value)
		{
			_ChannelMode = value;
		}

		#endregion
		#region UpdateMethods

		//  A few useful methods
		[Browsable(false)]
		public string DataFormat
		{
			get {return _DataFormat;}
		}

		/// <summary>
		/// Выставить цвет
		/// </summary>
		protected void SetColor()
		{
			// Precedence is record-disabled grey, then broken-line red, then recording yellow,
			// then master pink, then slave turquoise, otherwise white. A disabled channel stays
			// grey whatever other flags are set.
			if ((MainChannelState & GroupedChannelState.RecordEnabled) == 0)
				_Color = System.Drawing.Color.FromArgb(162, 162, 162);
			else if ((MainChannelState & GroupedChannelState.BrokenLine) != 0)
				_Color = System.Drawing.Color.FromArgb(187, 1, 25);
			else if ((MainChannelState & GroupedChannelState.Recording) != 0)
				_Color = System.Drawing.Color.FromArgb(254, 250, 205);
			else if ((MainChannelState & GroupedChannelState.Master) != 0)
				_Color = System.Drawing.Color.Pink;
            else if ((MainChannelState & GroupedChannelState.Slave) != 0)
                _Color = System.Drawing.Color.PaleTurquoise;
            else
                _Color = System.Drawing.Color.White;
		}

		protected System.Collections.ArrayList ParseChannelState(string state)
		{
			// "Статус;Уровень;Направление;Длительность;Номер_с_АОН;Имя"

			// format of state string:
			// %08x;%s;
			// 8 hex chars, ';', in next field are effective chars ... ';'
			System.Collections.ArrayList fields = new System.Collections.ArrayList();
			int pos = 0;
			// Each of the six fields is an 8-hex-digit length, a ';', the value and a closing ';'.
			// For example "00000003;1F4;" yields 0x1F4 = 500 and moves pos forward by 9 + 3 + 1 =
			// 13.
			for(int i = 0; i < 6;i++)
			{
				// Throws ArgumentOutOfRangeException if the string is shorter than the declared
				// lengths, and a FormatException if the length digits are not hex.
				String lengthText = state.Substring(pos, 8);
				int len = int.Parse(lengthText, System.Globalization.NumberStyles.HexNumber);
				String field = "";
				if(len > 0)
				{
					field = state.Substring(pos + 9, len);
					pos = pos + 9 + len + 1;
				}
				else
					pos = pos + 10;

				// The first four fields (state, level, direction, duration) are hex integers. An
				// empty value reaches int.Parse and throws. Fields 4 and 5 are kept as strings.
				if(i < 4)
					fields.Add(int.Parse(field, System.Globalization.NumberStyles.HexNumber));
				else
					fields.Add(field);
			}
			return fields;
		}

		public bool OnUpdateChannelState()
		{
			string state = _CommonChannel.ChannelState;
			return OnUpdateChannelState(state);
		}

		public virtual bool OnUpdateChannelState(string state)
		{
			// The new string is stored before the comparison, so an unchanged string returns false
			// and a parse failure below still counts as seen.
			string oldState = oldChannelState;
			oldChannelState = state;

			if (state == oldState)
				return false;

			System.Collections.ArrayList stateCollection = ParseChannelState(state);
			if ((int)stateCollection[0] == 1)
				SetRecordingNow(true);
			else
				SetRecordingNow(false);
			
			// A value outside 0..96 is rejected by the Level setter with a message box, and the
			// previous level is kept.
			Level = (int)stateCollection[1];
			Direction = (int)stateCollection[2];
			
			// Duration arrives in milliseconds. For example 3723500 / 1000 gives 3723 s, which
			// displays as "01:02:03".
			DurationS = (int)stateCollection[3] / 1000;
			
			Number1 = (string)stateCollection[4];

			if (this._ObjectSetting != null)
			{
				IObjectSettings objectsetting = (IObjectSettings)
					_ObjectSetting.Unwrap;
				objectsetting.ProcessStateChanged();
			}
			
			return true;
		}

		public void OnUpdateChannelControls()
		{
			bool newValue = (_CommonChannel.RecordingEnabled == 1) ? true : 
				false;
			
			if(this.IsRecordingEnabled() != newValue)
				this.SetRecordingEnabled(newValue);

			this._DataFormat = CommonChannel().DataFormat;
			this.SetSampleRate(_CommonChannel.SampleRate);
			this.SetMode((ChannelMode)_CommonChannel.Mode);
			
			this.Number2 = _CommonChannel.LineName;

			// Going through the MainChannelState setter lets SbChannelEx raise a line-break event
			// on the 0 to 1 transition.
			if (_CommonChannel.BrokenLine != 0)
				MainChannelState |= GroupedChannelState.BrokenLine;
			else
				MainChannelState &= ~GroupedChannelState.BrokenLine;

			this.SetPauseEnabled((_CommonChannel.RecordPause == 0) ? false : true);
			
			if (this._ObjectSetting != null)
			{
				IObjectSettings objectsetting = (IObjectSettings)
					_ObjectSetting.Unwrap;
				objectsetting.ProcessCommonChanged();
			}

			// This runs last, after the broken-line and pause flags have been applied.
			ProcessGroupedChannelChanged();
		}

		/// <summary>
		/// Обработать канал в группе
		/// </summary>
		private void ProcessGroupedChannelChanged()
		{
			if (CanBeGrouped)
			{
				// The cast throws if a groupable card type has a common channel that is not an
				// IAnalogChannel.
				IAnalogChannel analogHead = (IAnalogChannel)CommonChannel();
				String rule = analogHead.MultiChannelRule;
				
				if(rule == string.Empty)
				{
					// An empty rule means no group. Only one of Single, Master and Slave is ever
					// left set.
					MainChannelState &= ~(GroupedChannelState.Single
						| GroupedChannelState.Master
						| GroupedChannelState.Slave);
					MainChannelState |= GroupedChannelState.Single;

					return;
				}

				// The first entry is the master, so "2,3,4,7" makes channel 2 Master and the rest
				// Slave. A non-numeric first entry makes int.Parse throw.
				string[] list = rule.Split(new Char[] {','}, 16);   
				int groupMasterID = int.Parse(list[0]);

				// например 2,3,4,7 - первый мастер

				MainChannelState &= ~(GroupedChannelState.Single
					| GroupedChannelState.Master
					| GroupedChannelState.Slave); 

				if (groupMasterID == this.ChannelID)
				{
					MainChannelState |= GroupedChannelState.Master;
				}
				else
				{
					MainChannelState |= GroupedChannelState.Slave;
				}
			}
		}

		public void OnUpdateOtherControls()
		{
			if (this._ObjectSetting != null)
			{
				IObjectSettings objectsetting = (IObjectSettings)
					_ObjectSetting.Unwrap;
				objectsetting.ProcessAnalogDigitalChanged();
			}
		}

		public void OnVoltageChanged(int voltage)
		{
			if (this._ObjectSetting != null)
			{
				IObjectSettings objectsetting = (IObjectSettings)
					_ObjectSetting.Unwrap;
				objectsetting.OnVoltageChanged(voltage);
			}
		}
		#endregion // TreeMethods


		/// <summary>
		/// Create infragistics related settings
		/// </summary>
		/// throws System.Exception on failure
		public PropDispNameWrapper CreateObjectSettings(String key)
		{
			object []  args = new object[] {this};

			// Reflection instantiates "SoundBlock." + key, passing this channel as the only
			// constructor argument. Null means no such type exists.
			object settings = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance("SoundBlock." 
				+ key, false, System.Reflection.BindingFlags.CreateInstance, null, args, null,null);
			
			if(settings == null) 
			{
				throw (new System.Exception("SbChannel:: CreateObjectSettings:Wrong tree key"));
			}

			_ObjectSetting = new PropDispNameWrapper(settings);
			((IObjectSettings)settings).Wrapper = _ObjectSetting;

			// The recording-enabled state is pushed to the new settings object at once so it
			// starts in sync.
			this.RefreshRecordingEnabled();
			
			return _ObjectSetting;
		}

		/// <summary>
		/// Удаление окна свойств
		/// Должно быть закрыто
		/// </summary>
		public void DeleteObjectSettings()
		{
			// After Dispose the wrapper is dropped, so a second call does nothing.
			if (_ObjectSetting != null && _ObjectSetting.Unwrap != null)
			{
				((IObjectSettings)_ObjectSetting.Unwrap).Dispose();
                _ObjectSetting = null;
			}
		}

		[Browsable(false)]
		public String JointChannelsIDs
		{
			get
			{
				// The rule is returned only for grouped (Master or Slave) channels. Single
				// channels and any failure give an empty string.
				if ((MainChannelState & GroupedChannelState.Single) == 0)
				{
					try
					{
						if (this.CommonChannel() is IAnalogChannel)
						{
							IAnalogChannel analogHead = (IAnalogChannel)this.CommonChannel();
							return analogHead.MultiChannelRule;
						}
					}
					catch (Exception ex)
					{
						// there is no handler. at least log it. its fatal error
						ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.SoundBlock, ex);
					}					
				}		
				return String.Empty;
			}
		}
	}

	public class SbChannelEx : SbChannel
	{
		#region Fields

		protected string _HeadName;

		#endregion // Fields

		#region Delegates & Events
		/// <summary>
		/// ''' Delegate on UpdateChannel
		/// </summary>
		public delegate void delegateOnUpdateChannel(UInt32 type, bool hotCall);

		/// <summary>
		/// Possible sound events: mask of agent sound events
		/// </summary>
		[Flags()]
		public enum EventMask
		{
			Undefined = 0,
			Talking = 1,
			Hook = 2,
			Calling = 3
		}
		#endregion // Delegates & Events

		#region Methods
		//=========================================
		/// <summary>
		/// ''' on any event in agent produce UpdateChannel 
		/// </summary>
		public event delegateOnUpdateChannel OnUpdateChannel;
		#endregion // Methods

		private void Subcriber()
		{
			// Every instance, including the stub one, attaches to the SoundManager singleton, and
			// nothing shown ever detaches it.
			OnUpdateChannel += new SoundBlock.SbChannelEx.delegateOnUpdateChannel(SoundManager.Instance.OnUpdateChannel);
		}
		/// <summary>
		/// Headname of the channel
		/// </summary>
		public String HeadName
		{
			get { return _HeadName; }
		}

		/// <summary>
		/// Конструктор заглушка
		/// </summary>
		public SbChannelEx()
		{
			Subcriber();
		}

		public SbChannelEx(int _channelID, SbStation station, ICommonChannel commonChannel, CARDSID cardType, Guid sourceId)
			:base(_channelID, station, commonChannel, cardType, sourceId, (station != null ? station.SbConfigurator().Configurator : null))
		{
			Subcriber();
			_HeadName = String.Format("{0} ", _channelID);
		}

		/// <summary>
		/// Тип канала (простой приватный или основной глобальный)
		/// </summary>
		public override SbChannel.GroupedChannelState MainChannelState
		{
			set 
			{
				if (_MainChannelState != value)
				{
					// Only the 0 to 1 transition of BrokenLine is reported, as a hot call.
					// Recovery is traced but raises no event.
					if((_MainChannelState & GroupedChannelState.BrokenLine) == 0 && (value & GroupedChannelState.BrokenLine) == GroupedChannelState.BrokenLine)
					{  
                        Trace.WriteLine("Обрыв линии");
                        if (OnUpdateChannel != null)
                        {
                            OnUpdateChannel((UInt32)SoundEvents.LineBreak, true); //Обрыв канала
                        }
                    }
					if((_MainChannelState & GroupedChannelState.BrokenLine) == GroupedChannelState.BrokenLine && (value & GroupedChannelState.BrokenLine) == 0 )
					{  
						Trace.WriteLine("Восстановление линии");
					}
					_MainChannelState = value;

					SetColor();
				}
			}
		}

		public override bool OnUpdateChannelState(string state)
		{
			// Read before the base call, because the base overwrites oldChannelState.
			String oldState = this.oldChannelState;
			bool ret = base.OnUpdateChannelState(state);
			
			if ((ret) && (state != oldState))
			{
				System.Collections.ArrayList stateCollection = ParseChannelState(state);

				// The first state only sets the head name from field 5 and raises no event,
				// because there is no earlier direction to compare with.
				if (oldState == "")
				{
					_HeadName = String.Format("{0}  {1}", ChannelID, stateCollection[5]);
					return ret;
				}

				System.Collections.ArrayList old = ParseChannelState(oldState);
				uint eventType = 0;
				// Field 2, the direction, is read as a call phase. Calling = 3 is a value, not a
				// combination of flags, so these are equality tests.
				EventMask evtOld = (EventMask)old[2];
				EventMask evtNew = (EventMask)stateCollection[2];

				if (evtOld == EventMask.Undefined && evtNew == EventMask.Calling)
				{  
					Trace.WriteLine("вызов");
					eventType = (uint)SoundEvents.Calling; 
				}
				else if (evtOld == EventMask.Calling && evtNew == EventMask.Talking)
				{  
					Trace.WriteLine("разговор");
				}
				else if (evtOld == EventMask.Undefined && evtNew == EventMask.Hook)
				{  
					Trace.WriteLine("трубка снята"); 
					// The HookOff constant is used when the handset is lifted, and HookOn below
					// when it is put down.
					eventType = (uint)SoundEvents.HookOff; 
				}
				else if (evtOld == EventMask.Hook || evtOld == EventMask.Talking)
				{
					if (evtNew == EventMask.Undefined)
					{  
						Trace.WriteLine("трубка положена"); 
						eventType = (uint)SoundEvents.HookOn; 
					}
				}

				// eventType stays 0 when no transition matched, and nothing is raised in that
				// case.
				if (OnUpdateChannel != null)
					if (eventType > 0) 
					{
						OnUpdateChannel(eventType, false); // Ошибок не будет решаем на субскриберее
					}
				}
			return ret;
		}
	}
}

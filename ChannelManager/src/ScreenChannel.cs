/*
 * Holds a displayable snapshot of one channel: the source identity, line and call state, audio and
 * video modes, recording, card data, and the operator and station serving it.
 * Initialize(IActiveChannel, ScreenStation) fills it from an active channel's source, and the
 * ChannelState and SbChannelState overloads fill it from hardware states; the Set methods change
 * single values. Each Set method, and each Initialize call given a non-null argument, resets the
 * cached hash to 0. Changing Operator or Station also drops the display strings derived from them,
 * so both are recomputed on the next read. SetEmptyState builds an idle snapshot from an active
 * channel and hands it back through SetState.
 */
using System;
using System.Linq;
using DomainModel;
using RemoteGatewayInterface;
using RemoteSbInterface;
using Common.Data;
using NetUIResources;

namespace ChannelManager
{
	#region class ScreenChannel

	/// <summary>
	/// Моделирует состояние канала.
	/// </summary>
	public class ScreenChannel : ICloneable
	{
		/// <summary>
		/// Информация о trunk.
		/// </summary>
		public SourceType Type
		{
			get; private set;
		}

		/// <summary>
		/// Идентификатор источника, соответвующего каналу.
		/// </summary>
		public Guid SourceId
		{
			get; private set;
		}

		/// <summary>
		/// Имя источника, соответвующего каналу.
		/// </summary>
		public string SourceName
		{
			get; private set;
		}

		/// <summary>
		/// Номер источника, соответвующего каналу.
		/// </summary>
		public string ChannelNumber
		{
			get { return m_channelNumber; }
		}

		/// <summary>
		/// Идентификатор источника, соответвующего каналу.
		/// </summary>
		private string m_sourceIdentifier = string.Empty;
		/// <summary>
		/// Setting the identifier also sets ChannelNumber to the same value, so the two never
		/// differ, and clears the cached hash.
		/// </summary>
		public string SourceIdentifier { get { return m_sourceIdentifier; } internal set { m_sourceIdentifier = value; m_channelNumber = value; m_hash = 0; } }
		string m_channelNumber = string.Empty;

		/// <summary>
		/// Номер в оборудовании.
		/// </summary>
		public string NearName
		{ get; private set; }

		/// <summary>
		/// Уровень в децибеллах.
		/// </summary>
		public int Level
		{ get; private set; }

		/// <summary>
		/// Имя или номер удаленной станции.
		/// </summary>
		public string FarName
		{ get; private set; }

		/// <summary>
		/// Состояние линии.
		/// </summary>
		public LineState LineState
		{ get; private set; }

		/// <summary>
		/// Направление вызова.
		/// </summary>
		public CallDirection Direction
		{ get; private set; }

		/// <summary>
		/// Длительность соединения.
		/// </summary>
		public int Duration
		{ get; private set; }

		/// <summary>
		/// Режим работы (RxTx или только Rx)
		/// </summary>
		public SourceMode AudioMode
		{ get; private set; }

		/// <summary>
		/// Режим работы (RxTx или только Rx)
		/// </summary>
		public SourceMode VideoMode
		{ get; private set; }

		/// <summary>
		/// Состояние записи.
		/// </summary>
		public ChannelState.RecordMode RecordMode
		{ get; private set; }

		/// <summary>
		///  Проигрывание моникинг сообщения
		/// </summary>
		public bool IsCalling
		{ get; private set; }

		public string Unc { get; private set; }
		public string LocalAddress { get; private set; }

		/// <summary>
		/// Станция, соответвующая каналу.
		/// </summary>
		public ScreenStation Station
		{
			get { return m_station; }
			// Clears the cached StationName so that it is read again from the new station.
			set { m_station = value; m_stationName = null; m_hash = 0; }
		}
		private ScreenStation m_station;
		private int m_hash;
		private string m_operatorName;
		private string m_stationName;
		private string m_groupsList;

		/// <summary>
		/// Информация о группе и об операторе обслуживающем канал.
		/// </summary>
		public ScreenOperator Operator
		{
			get { return m_operator; }
			set
			{
				// The caches are dropped only when the new operator differs by object.Equals.
				// Assigning an equal operator keeps a group name set earlier by Initialize.
				if (false == object.Equals(m_operator, value))
				{
					m_operator = value;
					m_operatorName = null;
					m_groupsList = null;
					m_hash = 0;
				}
			}
		}
		/// <summary>
		/// Starts as ScreenOperator.Void rather than null. SetEmptyState can still set null;
		/// OperatorName and GroupsList then return null and OperatorId returns Guid.Empty.
		/// </summary>
		private ScreenOperator m_operator = ScreenOperator.Void;

		//****************************************** business logic related fields ******
		public string OperatorName
		{
			get
			{
				if (m_operatorName == null && m_operator!=null)
				{
					m_operatorName = m_operator.Name;
				}
				return m_operatorName;
			}
		}
		public Guid OperatorId
		{
			get
			{
				if (m_operator == null)
				{
					return Guid.Empty;
				}
				return m_operator.Id;
			}
		}
		public string GroupsList
		{
			get
			{
				if (m_groupsList == null && m_operator!=null)
				{
					// Joins the operator's group names: groups A and B give "A, B". The result is
					// kept until Operator changes.
					m_groupsList = string.Join(", ", from x in m_operator.Groups select x.Name);
				}
				return m_groupsList;
			}
		}
		public string StationName
		{
			get
			{
				if (m_stationName==null && m_station != null)
				{
					m_stationName = m_station.Name;
				}
				return m_stationName;
			}
		}
		public GroupedChannelState GroupedState
		{
			get;private set;
		}
		public ChannelMode Mode
		{
			get; private set;
		}
		public Boolean Joinable { get; private set; }
		public Int32 CardID { get; private set; }
		public Int32 SampleRate { get; private set; }
		public CARDSID CardType { get; private set; }

		/// <summary>
		/// Отдельный объект в котором храняться все известные данные о состоянии канала с оборудования.
		/// </summary>
		public ChannelState State { get; private set; }
		/// <summary>
		/// Each instance owns its own lock object, and Clone creates a new one rather than sharing
		/// it.
		/// </summary>
		public object MonitoringLock { get { return m_monitoringLock; } }

		object m_monitoringLock = new object();

		/// <summary>
		/// Стандартный конструктор класса.
		/// </summary>
		internal ScreenChannel()
		{
			// CardID stays -1 until SetCardID is called.
			CardID = -1;
		}
		/// <summary>
		/// Each Set method resets m_hash to 0 so that GetHashCode recomputes from the new value.
		/// </summary>
		public void SetType(SourceType _type)
		{
			this.Type = _type;
			m_hash = 0;
		}
		public void SetGroupedState(GroupedChannelState _groupedState)
		{
			this.GroupedState = _groupedState;
			m_hash = 0;
		}
		public void SetJoinable(bool _joinable)
		{
			this.Joinable = _joinable;
			m_hash = 0;
		}
		public void SetChannelMode(ChannelMode _mode)
		{
			this.Mode = _mode;
			m_hash = 0;
		}
		public void SetAudioMode(SourceMode _mode)
		{
			this.AudioMode = _mode;
			m_hash = 0;
		}
		public void SetDuration(int _duration)
		{
			this.Duration = _duration;
			m_hash = 0;
		}
		public void SetLineState(LineState _linesatte)
		{
			this.LineState = _linesatte;
			m_hash = 0;
		}

		public void SetCardID(int id)
		{
			CardID = id;
			m_hash = 0;
		}
		public void SetSampleRate(Int32 _samplerate)
		{
			SampleRate = _samplerate;
			m_hash = 0;
		}
		public void SetCardType(CARDSID _cardtype)
		{
			CardType = _cardtype;
			m_hash = 0;
		}
		/// <summary>
		/// Инициализировать информацию о состоянии канала путем копирования данных из внешнего объекта.
		/// </summary>
		/// <param name="state"></param>
		internal void Initialize(ChannelState _state)
		{
			if (null != _state)
			{
				Level = _state.Level;
				NearName = _state.Name1;
				FarName = _state.Name2;
				LineState = (LineState)_state.LineState;
				Direction = (CallDirection)_state.Direction;
				Duration = _state.Duration;
				AudioMode = (SourceMode)_state.ChannelMode;
				VideoMode = (SourceMode)_state.ChannelVideoMode;
				RecordMode = _state.record_mode_;
				Unc = _state.Unc;
				LocalAddress = _state.LocalAddress;
				// Every call sets the sample rate to 8000, replacing any value given through
				// SetSampleRate.
				SampleRate = 8000;

				// An empty or null hardware name falls back to the source name.
				if (string.IsNullOrEmpty(NearName))
				{
					NearName = SourceName;
				}

				// Only wsOffline is mapped by name, to LineState.Offline. Every other value is
				// cast as it stands, repeating the cast made above.
				switch (_state.LineState)
				{
					case GatewayDataSource.CallState.LineState.wsOffline:
						LineState = LineState.Offline; break;
					default:
						LineState = (LineState)_state.LineState;
						break;
				}

				// The operator is looked up by the state's operator ID first. When that gives
				// null, it is looked up by the near-end name as a phone address. If both give
				// null, Operator keeps its previous value.
				var oper = CTIManager.Instance.Operators[_state.OperatorID];
				DomainModel.Group groupModel = null;
				if (null == oper)
				{
					oper = CTIManager.Instance.Operators.FindByPhoneAddress(_state.Name1);
				}

				if (null != oper)
				{
					Operator = DomainModelTools.GetScreen(oper);
					// Picks the group whose GroupId equals the state's GroupID. This must follow
					// the Operator assignment, because that setter clears m_groupsList when the
					// operator changes. If no group matches, m_groupsList keeps whatever the
					// setter left.
					groupModel = oper.Groups.Where(x => x.GroupId == _state.GroupID).Select(x=>x.Group).FirstOrDefault();
					if (null != groupModel)
					{
						m_groupsList = groupModel.Name;
					}
				}

				// Keeps a reference to the incoming state object; Equals and GetHashCode do not
				// look at it.
				State = _state;
				m_hash = 0;
			}
		}

		/// <summary>
		/// Инициализировать информацию о состоянии канала путем копирования данных из внешнего объекта.
		/// </summary>
		/// <param name="state"></param>
		internal void Initialize(SbChannelState _state)
		{
			if (null != _state)
			{
				// Only the level, names, sample rate and IsCalling come from this state; line
				// state, modes and operator stay as they were.
				Level = _state.Level;
				NearName = _state.StationName;
				FarName = _state.RemoteNumber;
				SampleRate = 8000;

				// IsCalling is true only for CallEvent.Monitoring; every other event clears it.
				switch (_state.CallEvent)
				{
					case CallEvent.Monitoring:
						IsCalling = true;
						break;

					default:
						IsCalling = false;
						break;
				}
				m_hash = 0;
			}
		}

		/// <summary>
		/// Проверка идентичности текущего объекта другому.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			var other = obj as ScreenChannel;
			var result = null != other;

			if (result)
			{
				// Compares every displayed field plus the card data. Operator and Station go
				// through object.Equals, so two nulls count as equal. State and the cached strings
				// are ignored.
				result = Type == other.Type
					&& SourceId == other.SourceId
					&& SourceName == other.SourceName
					&& Level == other.Level
					&& LineState == other.LineState
					&& Direction == other.Direction
					&& Duration == other.Duration
					&& AudioMode == other.AudioMode
					&& VideoMode == other.VideoMode
					&& RecordMode == other.RecordMode
					&& IsCalling == other.IsCalling
					&& m_channelNumber == other.m_channelNumber
					&& m_sourceIdentifier == other.m_sourceIdentifier
					&& NearName == other.NearName
					&& FarName == other.FarName
					&& Unc == other.Unc
					&& LocalAddress == other.LocalAddress
					&& GroupedState == other.GroupedState
					&& Mode == other.Mode
					&& Joinable == other.Joinable
					&& CardID == other.CardID
					&& SampleRate == other.SampleRate
					&& CardType == other.CardType
					&& Object.Equals(Operator, other.Operator)
					&& Object.Equals(Station, other.Station);
			}
			return result;
		}

		/// <summary>
		/// Формирует хэш-код для объекта ScreenChannel
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Zero marks the hash as not yet computed, so a combination that happens to be zero is
			// simply recomputed on each call. Shift binds tighter than XOR, so only VideoMode's
			// hash is shifted left by 12. CardID and CardType are left out, which still gives
			// equal objects equal hashes because Equals also compares them.
			if (m_hash == 0)
			{
				m_hash =
					Type.GetHashCode()
					^ SourceId.GetHashCode()
					^ ((SourceName == null) ? 0 : SourceName.GetHashCode())
					^ Level.GetHashCode()
					^ LineState.GetHashCode()
					^ Direction.GetHashCode()
					^ Duration.GetHashCode()
					^ AudioMode.GetHashCode()
					^ VideoMode.GetHashCode() << 12
					^ RecordMode.GetHashCode()
					^ IsCalling.GetHashCode()
					^ ((m_channelNumber == null) ? 0 : m_channelNumber.GetHashCode())
					^ GroupedState.GetHashCode()
					^ Mode.GetHashCode()
					^ Joinable.GetHashCode()
					^ SampleRate.GetHashCode()
					^ ((m_sourceIdentifier == null) ? 0 : m_sourceIdentifier.GetHashCode())
					^ ((NearName == null) ? 0 : NearName.GetHashCode())
					^ ((FarName == null) ? 0 : FarName.GetHashCode())
					^ ((Unc == null) ? 0 : Unc.GetHashCode())
					^ ((LocalAddress == null) ? 0 : LocalAddress.GetHashCode())
					^ ((Operator == null) ? 0 : Operator.GetHashCode())
					^ ((Station == null) ? 0 : Station.GetHashCode());
			}
			return m_hash;

		}

		public override string ToString()
		{
			return ToStringer.ExtractString(this);
		}

		/// <summary>
		/// Выполняет создание (в памяти) копии текущего объекта ScreenChannel
		/// </summary>
		/// <returns></returns>
		public Object Clone()
		{
			// The private setters are reachable here because the initializer runs inside the
			// class, and setting SourceIdentifier also copies ChannelNumber. The cached display
			// strings are not copied, so the copy recomputes them from the shared operator and
			// station on first read.
			return new ScreenChannel
			{
				SourceId = this.SourceId,
				SourceName = this.SourceName,
				SourceIdentifier = this.SourceIdentifier,
				NearName = this.NearName,
				Level = this.Level,
				FarName = this.FarName,
				LineState = this.LineState,
				Direction = this.Direction,
				Duration = this.Duration,
				AudioMode = this.AudioMode,
				VideoMode = this.VideoMode,
				RecordMode = this.RecordMode,
				Unc = this.Unc,
				LocalAddress = this.LocalAddress,
				GroupedState = this.GroupedState,
				Mode = this.Mode,
				Joinable = this.Joinable,
				CardID = this.CardID,
				SampleRate = this.SampleRate,
				CardType = this.CardType,
				m_station = this.m_station,
				m_operator = this.m_operator,

				m_hash = 0,
			};
		}
		/// <summary>
		/// _channel.Source is dereferenced and must be set. Resets line state, direction, duration,
		/// modes and recording to idle defaults and attaches the station; the operator is left
		/// untouched.
		/// </summary>
		public void Initialize(IActiveChannel _channel, ScreenStation _station)
		{
			if (null != _channel)
			{
				SourceId = _channel.Source.Id;
				SourceName = _channel.Source.Name;
				SourceIdentifier = _channel.Source.Identifier;
				NearName = String.Empty;
				LineState = (LineState)GatewayDataSource.CallState.LineState.wsIdle;
				Direction = (CallDirection)GatewayDataSource.CallState.CallDirection.cdUndefined;
				Duration = 0;
				AudioMode = SourceMode.Input;
				VideoMode = SourceMode.Input;
				RecordMode = ChannelState.RecordMode.rsNotRecord;
				Station = _station;
				m_hash = 0;
			}
		}
	}
	#endregion

	#region class ScreenChannelsTools
	public static class ScreenChannelsTools
	{
		/// <summary>
		/// Устанавливает состояние канала "source" в "empty"
		/// </summary>
		/// <param name="_channel">канал источника</param>
		/// <param name="_station">станция, на котроой расположен канал источника</param>
		public static void SetEmptyState(this IActiveChannel _channel, ScreenStation _station)
		{
			if (null != _channel)
			{
				var channelState = new ScreenChannel();
				channelState.Initialize(_channel, _station);
				// группа и оператор, которые обслуживают канал.
				if (null != _channel.Operator)
				{
					// Copies the operator into a new ScreenOperator carrying only Id and Name. Its
					// Groups are assigned afterwards, and GroupsList still picks them up because
					// it is computed lazily on first read.
					channelState.Operator = new ScreenOperator
					{
						Id = _channel.Operator.Id,
						Name = _channel.Operator.Name,
					};
					if (null != _channel.Operator.Groups)
					{
						// Each group entry must have its Group set, because its Id and Name are
						// read.
						channelState.Operator.Groups = _channel.Operator.Groups.Select(x => new ScreenGroup { Id = x.Group.Id, Name = x.Group.Name }).ToArray();
					}
				}
				else
				{
					// Without an operator the snapshot holds null rather than ScreenOperator.Void.
					channelState.Operator = null;
				}
				_channel.SetState(channelState);
			}
		}
	}
	#endregion
}

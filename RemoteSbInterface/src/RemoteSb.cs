/*
 * Defines the shared contract for a remote sound-block station, which a host and its clients both
 * reference. ISbConfigurator is the entry point: it hands out ICommonChannel objects for each
 * channel, value snapshots as SimpleChannel, and an ISbState for status, sound data and pending
 * EventInfo records. The CARDSID values and Helper.GetCardName turn card numbers into short
 * display names. The event records and event-argument classes are marked Serializable so the
 * binary formatter or remoting can copy them by value. RemoteSbConnection holds one process-wide
 * URI and configurator reference that callers set and read.
 */
namespace RemoteSbInterface {
using System;
using System.Runtime;
using System.Runtime.Remoting;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;

	using System.Security.Permissions;

	/// <summary>
	/// One notification about one channel of one station. Which fields matter depends on
	/// eventType_: voltage_ is set only by the voltage constructor. dateTime_ is set to local time
	/// by its initializer before any constructor body runs, so it records when the object was
	/// created, not when it is read.
	/// </summary>
	[System.Serializable]
	public class EventInfo 
	{
		public int channelId_;
		public System.Guid stationId_=System.Guid.Empty;
		public int voltage_;
		public System.DateTime dateTime_=DateTime.Now;
        public EventType eventType_;
		/// <summary>
		/// The aliases below share numeric values with the first five members. A switch cannot use
		/// an alias and its original as two case labels, and ToString or Enum.GetName on such a
		/// value yields only one of its names. For example, EOVERLOAD and FaxIndication are both 0.
		/// </summary>
		public enum EventType
		{
			OnUpdateDigitalChannel=0,
			OnUpdateGr3=1,
			OnUpdateVoltage=2,
			OnNewSoundData=3,
			OnUpdateChannelControls=4,
			// The names other parts use for the same events: the sound-block console (SoundBlock),
			// the channel manager (ChannelManager) and the station adapter (SbCPWrapperCore).
			DigitalSignal=OnUpdateChannelControls,
			FaxIndication=OnUpdateDigitalChannel,
			FaxStatus=OnUpdateGr3,
			Voltage=OnUpdateVoltage,
			SoundData=OnNewSoundData,
			VOLTAGE_CHANGE=OnUpdateVoltage,
			EOVERLOAD=OnUpdateDigitalChannel,
			EMETER_CANCEL=OnUpdateChannelControls,
			ELOW_VOLTAGE=OnUpdateVoltage,
		}
		public EventInfo(int channelId, System.Guid stationId, EventType eventType)
		{
			channelId_=channelId;
			stationId_=stationId;
            eventType_ =eventType ;
		}
		/// <summary>
		/// Always marks the record as OnUpdateVoltage, whatever the caller wants, so a voltage
		/// record cannot carry another type.
		/// </summary>
		public EventInfo(int channelId, System.Guid stationId, int voltage)
		{
			channelId_=channelId;
			stationId_=stationId;
			eventType_=EventType.OnUpdateVoltage;
			voltage_=voltage;
		}
		/// <summary>
		/// Leaves channelId_ at 0, stationId_ at Guid.Empty and eventType_ at 0, which is
		/// OnUpdateDigitalChannel, so an empty record reads as a digital-channel event.
		/// </summary>
		public EventInfo()
		{
		}
	}


	/// <summary>
	/// Per-station status access. The monitoring flag is passed as an int through a method pair
	/// taking the channel id rather than as a property.
	/// </summary>
	public interface ISbState
	{
		string StatusText{get;}
		System.Array GetSoundData(int size, int channelID);
		void Activate();
		void IsStillAlive();
		int get_MonitoringEnabled(int channelID);
        void set_MonitoringEnabled(int channelID, int pVal);
		EventInfo[] EventsInfo {get;}
	}

	public enum CARDSID
	{
	CARDID_EMULATOR   = 1,
	CARDID_H197      = 2,
	CARDID_H197D      = 3,
	CARDID_H205 = 4,
	CARDID_H2052         = 5,
	CARDID_H253      = 6,
	CARDID_H207      = 7,
	CARDID_H204      = 8,
	CARDID_H324      = 9,      
	CARDID_H324_BRI_2 = 10,      
	CARDID_H199 = 11,
	CARDID_H199_12 = 12,
	/// <summary>
	/// Members without an initializer count up from the one before: this one is 13, and
	/// CARDID_H597_2 ends the run at 32.
	/// </summary>
	CARDID_H199_E1,
	CARDID_H199_SS7,
	CARDID_H199_BRI_6,
	CARDID_H199_BRI_12,
	CARDID_PV240,
	CARDID_SB,
	CARDID_H219D,             
	CARDID_H199_T1,          
	CARDID_H199_DECT,        
	CARDID_H199_DECT_2, 
	CARDID_H199_E1_R2,       
	CARDID_H219,             
	CARDID_H529,             
	CARDID_H433,             
	CARDID_H537,             
	CARDID_H529_BRI,        
	CARDID_H537_BRI,        
	CARDID_H465,            
	CARDID_H597,            
	CARDID_H597_2,          
	// The cards of the other family the channel manager (ChannelManager) knows: values of their own
	// after the cards above (each value keeps one name, as GetCardName needs), and 0 for no known card.
	CARDSID_4004 = 33,
	/// <summary>
	/// Counting from 33, this is 34 and CARDSID_VOIP is 53, so S_ANALOG = 54 continues without a
	/// gap.
	/// </summary>
	CARDSID_4006,
	CARDSID_20001,
	CARDSID_2056,
	CARDSID_2055,
	CARDSID_4030,
	CARDSID_4026,
	CARDSID_4027,
	CARDSID_E1,
	CARDSID_E1_R2,
	CARDSID_E1_Ext,
	CARDSID_E1_R2_Ext,
	CARDSID_E1_DirectMemory,
	CARDSID_E1_R2_Optimized_0032,
	CARDSID_E1_MFC_C4,
	CARDSID_E1_MFC_C5,
	CARDSID_E1_KZ,
	CARDSID_E1_ISDN,
	CARDSID_E1_ISDN_Ext,
	CARDSID_E1_D_KANAL_Optimized,
	CARDSID_VOIP,
	// The cards the sound-block console (SoundBlock) knows by name: C and SW2 are cards 17 and 18
	// (its comment says so), the others values of their own after the cards above.
	csetC = CARDID_PV240, csetSW2 = CARDID_SB,
	S_ANALOG = 54, EM_ANALOG, I61PRO_ANALOG, I61PRO_TDM_SIG_ANALOG, PLAT61_ANALOG, AVSM_ANALOG, SA4D30, SA5_PDH,
	SAAPM30, SAAPM30_DA, SAAPM30_DA_RAWIP, OBJECT_ANANAS, OBJECT_ANANAS_RAWIP, ANANAS, ANANAS_30, ANANAS_35,
	PLAT61A4D, PLAT61E30, PLAT61PN, PLAT61S7, PLAT61S1, PLAT61A4D_BETA, PLAT61V35_BETA, PLAT61E30_BETA,
	I61PRO_TDM_SIG, I61PRO_TDM_SIG_E1, VEGA2, VEGA2_E1, SIDS4, SIDS5, SIDSC, SIDSCI, SIDSE, SIDSEX,
	SB_CARDSID_SS7VE, SB_CARDSID_SS7A46E, CARDSID_SA, CARDSID_SA1, CARDSID_SA2, CARDSID_SA3, CARDSID_BRI, CARD_4BRI, CARD_16BRI,
	/// <summary>
	/// The only member with value 0, so default(CARDSID) and an uninitialized field read as
	/// CARDSID_UNKNOWN.
	/// </summary>
	CARDSID_UNKNOWN = 0,
	}

	public static class Helper
	{
		public static readonly string CARDSID_PREFIX="CARDID_";	
		/// <summary>
		/// Builds a short label by removing "CARDID_" and cutting the name after its first
		/// underscore. Traces: CARDID_H205 gives "H205", CARDID_H199_E1 gives "H199_E1" and then
		/// "H199_" (the underscore is kept), CARDSID_E1_R2 has no "CARDID_" and gives "CARDSID_",
		/// and S_ANALOG gives "S_".
		/// </summary>
		public static string GetCardName(CARDSID _cardId)
		{
			// Enum.GetName returns null for a number with no member, and the Replace below then
			// throws NullReferenceException. For 17 and 18, which have two names, the library does
			// not specify which name comes back.
			string name=Enum.GetName(typeof(CARDSID),(int)_cardId);
			name=name.Replace(Helper.CARDSID_PREFIX,"");
			// The test is > 0, so a name starting with an underscore is returned whole.
			if(name.IndexOf('_')>0)
			return name.Substring(0,name.IndexOf('_')+1);
			return name;
		}
	}

/// <summary>
/// Values are 0, 1 and 2 in declaration order.
/// </summary>
public	enum CommonChannelErrorType
	{
		NO_ERROR,
		ERROR_STATUS_UNKNOWN,
		CONFIGURATION_ERROR
	}
	// The same values under the names the sound-block console (SoundBlock) compares ErrorDetectedType with.
	public static class CHANDETECTEDERRORS
	{
		/// <summary>
		/// Gives VALID = 0 and CONFIGURATIONERROR = 2. ERROR_STATUS_UNKNOWN (1) has no constant
		/// here.
		/// </summary>
		public const int VALID = (int)CommonChannelErrorType.NO_ERROR, CONFIGURATIONERROR = (int)CommonChannelErrorType.CONFIGURATION_ERROR;
	}
	/// <summary>
	/// Settings and readings are all int or string, including the four that SimpleChannel carries
	/// as bool (RecordPause, BrokenLine, IsRecordingNow, RecordingEnabled).
	/// </summary>
	public interface ICommonChannel
	{
		int AonDetectorMode{get; set;}
		int AonReqDetectorFreq{get;set;}
		int AonReqDetectorSignalNoise{get;set;}
		int AonReqDetectorThreshold{get;set;}
		int AonReqDetectorGive{get;set;}
		int AonDetectorTimeout{get;set;}
		int AonDetectorThreshold{get;set;}
		int AonDetectorSignalNoise1{get;set;}
		int AonDetectorSignalNoise2{get;set;}
		int BeepDetectorFreq{get;set;}
		int BeepDetectorSignalNoise{get;set;}
		int BeepDetectorThreshold{get;set;}
		int BrokenLine{get;}
		int CallDirection{get;}
		int CallDuration{get;}
		string ChannelState{get;}
		int ChannelType{get;}
		string DataFormat{get;set;}
		string AvailableDataFormat{get;}
		int ErrorDetectedType{get;set;}
		int FaxDetectorFreq{get;set;}
		int FaxDetectorSignalNoice{get;set;}
		int FaxDetectorMinTime{get;set;}
		int FaxDetectorThreshold{get;set;}
		int FskEnable{get;set;}
		int FskFreq{get;set;}
		int IsRecordingNow{get;}
		int LineActive{get;set;}
		string LineName{get;set;}
		int Mode{get;set;}
		
		int RecordMaxLenMs{get;set;}
		int RecordMinLenInMs{get;set;}
		int RecordMinLenOutMs{get;set;}
		int RecordOverlapMs{get;set;}
		int RecordPause{get;set;}
		int RecordingEnabled{get;set;}
		int RecordPrealarmMs{get;set;}
		int SampleRate{get;set;}
		int SerialNumberOfCard{get;}
		int ToneDetectorMinLength{get;set;}
		int ToneDetectorMinPause{get;set;}
		int ToneDetectorPause{get;set;}
		int ToneDetectorSignalNoice{get;set;}
		int ToneDetectorThreshold{get;set;}
		int ToneDetectorWait{get;set;}
		int VoxThresholdStart{get;set;}
		int VoxThresholdStop{get;set;}
		int VoxTimeoutMs{get;set;}
		int FskStartMode{get;set;}
		string PhoneNumber{get;}
		int Level{get;}
		void CtiBeginRecording(int _cti_call_id, DateTime _start_time, int _call_direction, string _object_name, string _remote_phone_number, string _operator_id, string _operator_name, string _service_id, string _service_name);
		void CtiEndRecording(int _cti_call_id, int _is_processed, int _is_important, string _service_id, string _service_name,string comments);
		/// <summary>
		/// SimpleChannel is a struct, so the caller gets a copy, and changing it does not change
		/// the channel.
		/// </summary>
		SimpleChannel GetInfo();
		int StoreMissedCalls{get;set;}
	}

	/// <summary>
	/// IDigitalChannel2 and IDumpableChannel both extend this interface separately, and
	/// IDumpableChannel2 extends IDumpableChannel. A caller holding an ICommonChannel must cast to
	/// reach any of these members.
	/// </summary>
	public interface IDigitalChannel:ICommonChannel
	{
		int PhoneCmd{get;set;}
		int CharEncoding{get;set;}
		int LawSound{get;set;}
		int LineInversion{get;set;}
		int LineMode{get;set;}
		string Protocol{get;set;}
		string ProtocolAvailable{get;}
		int NumberSolverDtmfAnalysis{get;set;}
		int CardVersion{get;}
	}

	public interface IDigitalChannel2 : IDigitalChannel
	{
		int R0{get;set;}
		int R1{get;set;}
		int R2{get;set;}
		int R3{get;set;}
		int R4{get;set;}
		int PV{get;set;}
		int SV{get;set;}
	}

	public interface IDumpableChannel : IDigitalChannel
	{
		int IsDumping{get;set;}
	}

	public interface IDumpableChannel2 : IDumpableChannel
	{
		int IsRawDumping{get;set;}
	}

	public interface IAnalogChannel : ICommonChannel
	{
		int LineVoltagemV{get;}
		int HangDelay{get;set;}
		int PulseEnable{get;set;}
		int RingForgetTimeOut{get;set;}
		int PulseDetectorDurationMin{get;set;}
		int LiftDelay{get;set;}
		int StartRing{get;set;}
		int RingDetectorDelay{get;set;}
		int VoltageNotificationEnable{get;set;}
		int F1Freq{get;set;}
		int AonGeneratorFirstPause{get;set;}
		int PulseFirstNumberWait{get;set;}
		int HardwareCompensation{get;set;}
		int PresenceSignalDuration{get;set;}
		int PresenceSignalAmplitude{get;set;}
		int PresenceRecordInputEnable{get;set;}
		int PresenceRecordOutputEnable{get;set;}
		string PresenceRecordFilename{get;set;}
		int PresenceRecordInputPause{get;set;}
		int PresenceRecordOutputPause{get;set;}
		int PresenceRecordAmplitude{get;set;}
		int PresenceRecordMode{get;set;}
		int PulseLenghtMax{get;set;}
		int PresenceSignalVisible{get;set;}
		int F1Threshold{get;set;}
		int AutoAnswerEnable{get;set;}
		int RingDetectorVoltage{get;}
		int ShortBeepDetectorBeepMax{get;set;}
		int PulseNextWaitMin{get;set;}
		int F1SignalNoise{get;set;}
		int PresenceSignalPeriod{get;set;}
		int ShortBeepDetectorBeepPauseMin{get;set;}
		int LongBeepDetectorBeepMax{get;set;}
		int LongBeepDetectorBeepPauseMin{get;set;}
		int AonGeneratorQueryNumber{get;set;}
		int LongBeepDetectorBeepMin{get;set;}
		int PowerSupply{get;set;}
		int HardwareLineOnDelay{get;set;}
		int RingDurationMin{get;set;}
		int ShortBeepDetectorBeepMin{get;set;}
		int BrokenLineThresholdmV{get;set;}
		string MultiChannelRule{get;set;}
		int RingDetectorCounter{get;}
		int AonGeneratorAmpl{get;set;}
		int HardwareLineOffDelay{get;set;}
		int AutoAnswerBusy{get;set;}
		int AutoAnswerStopTimeout{get;set;}
		int PulseNextWaitMax{get;set;}
		int F2Threshold{get;set;}
		int F2SignalNoise{get;set;}
		int PulseNumberPauseMax{get;set;}
		int AonGeneratorPause{get;set;}
		int PulseDetectorDigitPause{get;set;}
		int WatchDog{get;set;}
		int HardwareLineThreshold{get;set;}
		int AonGeneratorDuration{get;set;}
		int RingDetectorThreshold{get;set;}
		int StopBusy{get;set;}
		int RingDetectorPause{get;set;}
		int F2Freq{get;set;}
		int PulseLenghtMin{get;set;}
		int PulseDetectorDurationMax{get;set;}
		int LongBeepDetectorBeepPauseMax{get;set;}
		int HardwareLinePolarity{get;set;}
		int HardwareLineState{get;}
		int AutoAnswerRing{get;set;}
		int Gain{get;set;}
		int ShortBeepDetectorBeepPauseMax{get;set;}
		int PulseNumberPauseMin{get;set;}

	}

	/// <summary>
	/// A value type, so each element of the array from GetChannelsInfo is an independent copy, and
	/// assigning one copies every field.
	/// </summary>
	[System.Serializable]
	public struct SimpleChannel
	{
		public int ChannelId;
		public int ChannelMode;
		public string DateFormat;
		public int SampleRate;
		public string LineName;
		public bool RecordPause;
		public bool BrokenLine;
		public bool IsRecordingNow;
		public bool RecordingEnabled;
	}
	/// <summary>
	/// Station entry point. Channel-specific interfaces are reached by casting the ICommonChannel
	/// that GetChannel returns.
	/// </summary>
	public interface ISbConfigurator
	{
		ISbState GetChannelStateInterface();
		SimpleChannel[] GetChannelsInfo();
		ICommonChannel GetChannel(int channelID);
		int SbStarted{get;set;}
		/// <summary>
		/// The list is returned as object, so the caller must cast it to the type it expects.
		/// </summary>
		void GetChannelIDList(out object lst);
		Guid StationID{get;}
		string BasePath{get;set;}
		/// <summary>
		/// Both figures come back through out parameters in one call, so they are read together.
		/// </summary>
		void GetStorageInfo(out int _total, out int _free);
		string AllChannelsState{get;}
		string StationName{get;}

	}


	/// <summary>
	/// Always typed OnNewSoundData by the base call, and the inherited voltage_ stays 0. Its
	/// constructor takes channelId first, while SoundDataEventArgs takes size first.
	/// </summary>
	[System.Serializable]
	public class SoundEventInfo :EventInfo
	{
		public int size_;
		public int sampleRate_;
		public int channelsCount_;
		public SoundEventInfo(int channelId, System.Guid stationId,int size, int SampleRate, int channelsCount):
			base(channelId, stationId, EventType.OnNewSoundData)
		{
			this.size_=size;
			this.sampleRate_ = SampleRate;
			this.channelsCount_ = channelsCount;
		}		
	}

    /// <summary>
    /// Both fields are static and writable, so there is one copy per AppDomain shared by all users.
    /// sb stays null until some code assigns it.
    /// </summary>
    public class RemoteSbConnection
    {
        public static string Uri = @"RemoteSb.rem";
        public static ISbConfigurator sb;
    }
	public class Utils
	{
				/// <summary>
				/// Prefixes each message with the id of the current thread so interleaved output
				/// from several threads can be told apart. Trace.WriteLine is conditional on TRACE,
				/// so the call is kept only when this assembly is compiled with TRACE defined.
				/// </summary>
				public static void MyTrace(string message)
		{	
			Trace.WriteLine(AppDomain.GetCurrentThreadId()+" "+message);
		}
	}
	/// <summary>
	/// This and the following argument classes are Serializable so they can be copied to another
	/// process or AppDomain. Each is read-only after construction except
	/// ChannelStateEventArgs.Counter.
	/// </summary>
	[System.Serializable]
	public class SbMessageEventArgs : System.EventArgs
	{
		string message_;
		public SbMessageEventArgs(string message)
		{
			message_=message;
		}
		public string Message
		{
			get
			{return message_;}
		}
	}
	
	[System.Serializable]
	public class StartEventArgs : System.EventArgs
	{
		System.Guid stationID_;
		int started_;
		string stationName_;
		public StartEventArgs(Guid stationID, int started, string stationName)
		{
			stationName_=stationName;
			started_=started;
			stationID_=stationID;
		}
		public string StationName
		{
			get
			{return stationName_;}
		}
		public Guid StationID
		{
			get
			{return stationID_;}
		}
		public int Started
		{
			get
			{return started_;}
		}
	}
	
	[System.Serializable]
	public class CommonEventArgs : System.EventArgs
	{
		System.Guid stationID_;
		int channelID_;
		public CommonEventArgs(int channelID, Guid stationID)
		{
			this.stationID_=stationID;
			this.channelID_=channelID;
		}
		public Guid StationID
		{
			get
			{return stationID_;}
		}
		public int ChannelID
		{
			get
			{return channelID_;}
		}
	}
	
	/// <summary>
	/// Counter is the one settable value among these argument classes and is 0 until a handler or
	/// sender sets it. SoundDataEventArgs inherits it.
	/// </summary>
	[System.Serializable]
	public class ChannelStateEventArgs : CommonEventArgs
	{
		int counter_;
		public ChannelStateEventArgs(int channelID, Guid stationID)
			:base(channelID,stationID)
		{
		}
		public int Counter
		{
			set
			{counter_=value;}
			get
			{return counter_;}
		}
	}
	
	[System.Serializable]
	public class VoltageEventArgs : CommonEventArgs
	{
		int voltage_;
		public VoltageEventArgs(int channelID,Guid stationID, int voltage):
				base(channelID,stationID)
		{
			voltage_=voltage;
		}
		public int Voltage
		{
			get
			{return voltage_;}
		}
	}
	
	[System.Serializable]
	public class SoundDataEventArgs : ChannelStateEventArgs
	{
		int size_;
		int sampleRate_;
		int channelsCount_;
		/// <summary>
		/// Takes size before channelID, unlike the other constructors here, so positional calls
		/// must follow this order.
		/// </summary>
		public SoundDataEventArgs(int size, int channelID,Guid stationID,int sampleRate,int channelsCount):
			base(channelID,stationID)
		{
			size_=size;
			sampleRate_=sampleRate;
			channelsCount_=channelsCount;
		}
		public int Size
		{
			get{return size_;}
		}
		public int SampleRate
		{
			get{return sampleRate_;}
		}
		public int ChannelsCount
		{
			get{return channelsCount_;}
		}
	}

	/// <summary>
	/// Each handler uses the (sender, args) pattern. SoundDataEventArgs derives from
	/// ChannelStateEventArgs, so it can also be passed to an UpdateChannelStateEventHandler.
	/// </summary>
	public delegate void SbMessageEventHandler(object sender, SbMessageEventArgs e);
	public delegate void StartEventHandler(object sender, StartEventArgs e);
	public delegate void UpdateCommonEventHandler(object sender, CommonEventArgs e);
	public delegate void UpdateChannelStateEventHandler(object sender, ChannelStateEventArgs e);
	public delegate void NewSoundDataEventHandler(object sender, SoundDataEventArgs e);
	public delegate void UpdateVoltageEventArgsEventHandler(object sender, VoltageEventArgs e);


}

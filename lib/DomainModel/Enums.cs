using System;

namespace DomainModel
{
    /// <summary>
    /// Модули, установленные на станции (биты [dbo].[Station].[InstalledModules])
    /// </summary>
    [Flags]
    public enum StationModules : uint
    {
        None = 0,
        SoundBlock = 1,
        Archiver = 2,
        Fax = 4,
        Gateway = 16,
        VideoRecorder = 32,
    }

    /// <summary>
    /// Вид источника. Части называют один и тот же вид по-разному: канал звукового блока (SB) и IP-канал шлюза (IP)
    /// </summary>
    public enum SourceType
    {
        Undefined = 0,
        SB = 1,
        Sb = SB,
        SbSource = SB,
        SoundBlock = SB,
        Channel = SB,
        ST_2W_TRUNK = SB,
        IP = 2,
        IpSource = IP,
        Gateway = IP,
        Gw = IP,
        VoIP = IP,
        OKI = IP,
        ST_2W_VOIP = IP,
    }

    /// <summary>
    /// Состояние линии канала (битовые флаги; значения те же, что у состояния линии шлюза). 4 - идет запись разговора
    /// </summary>
    [Flags]
    public enum LineState
    {
        Idle = 0,
        wsIdle = Idle,
        Undefined = 1,
        LS_DEFAULT = Undefined,
        Hold = 2,
        Tapping = 4,
        Call = Tapping,
        LS_BUSY = Tapping,
        NoConnection = 8,
        LS_DISC = NoConnection,
        Break = 16,
        LS_BREAK = Break,
        Offline = 32,
        wsOffline = Offline,
        Fail = 64,
    }

    /// <summary>
    /// Направление вызова
    /// </summary>
    public enum CallDirection
    {
        Undefined = 0,
        Unknown = Undefined,
        cdUndefined = Undefined,
        In = 1,
        Incoming = In,
        DF_INCOMING = In,
        Out = 2,
        Outgoing = Out,
        DF_OUTGOING = Out,
    }

    /// <summary>
    /// Событие вызова на канале звукового блока
    /// </summary>
    public enum CallEvent
    {
        NoInfo = 0,
        IncomingCall = 1,
        OutgoingCall = 2,
        CallAccepted = 3,
        Monitoring = 4,
    }

    /// <summary>
    /// Режим работы канала звукового блока (чем запускается запись)
    /// </summary>
    public enum ChannelMode
    {
        Hook = 0,
        RealTime = Hook,
        Acoustic = 1,
        Sensors = 2,
        RemoteControl = 3,
    }

    /// <summary>
    /// Режим передачи и записи канала (битовые флаги)
    /// </summary>
    [Flags]
    public enum SourceMode
    {
        NoTransmission = 0,
        DF_NONE = NoTransmission,
        Input = 1,
        Real = 2,
        On = 4,
        DF_RECORDING_ENABLED = On,
        Recorder = 8,
        DF_RECORDING_STARTED = Recorder,
        DF_RECORDING_PAUSED = 16,
        ConnectionReady = 32,
        RecordingConnectionReady = ConnectionReady | On,
        ConnectionOnRecordingOff = ConnectionReady | DF_RECORDING_PAUSED,
    }

    /// <summary>
    /// Состояние канала в группе каналов и его записи (битовые флаги)
    /// </summary>
    [Flags]
    public enum GroupedChannelState
    {
        None = 0,
        NotGrouped = 1,
        Main = 2,
        DF_MASTER_CHANNEL = Main,
        Top = Main,
        Joint = 4,
        DF_SLAVE_CHANNEL = Joint,
        Bottom = Joint,
        BrokenLine = 8,
        IsRecording = 16,
        Recording = IsRecording,
        IsRecordEnabled = 32,
        IsPaused = 64,
        Pause = IsPaused,
        Stopped = IsPaused,
        DF_MONITORING_PAUSED = IsPaused,
        Monitoring = 128,
        OutOfAccess = 256,
        AOnLine = 512,
        PartnerB = 1024,
        NetBufferFilled = 2048,
        LineOccupied = 4096,
    }
}

namespace ManagedRdata
{
    /// <summary>
    /// Explicit values are card identifiers and must not be renumbered. Add new models with their
    /// own explicit value.
    /// </summary>
    enum CardId : uint
    {
        ID_CARD_EMULATOR = 0x01, // ECARD Emulator
        ID_CARD_H197 = 0x02, // H197-4
        ID_CARD_H197D = 0x03, // H197-4D
        ID_CARD_H205 = 0x04, // AnchorView101G-08
        ID_CARD_H2052 = 0x05, // AnchorView101G-16
        ID_CARD_H253 = 0x06, // H253 плата телефонного коммутатора
        ID_CARD_H207 = 0x07, // H207 плата телефонного коммутатора
        ID_CARD_H204 = 0x08, // H204 FXO-4
        ID_CARD_H324 = 0x09, // H324-2 (PRI/BRI)
        ID_CARD_H324_BRI_2 = 0x0A, // H324-2 (BRI)
        ID_CARD_H199 = 0x0B, // H199-8АС-LP
        ID_CARD_H199_12 = 0x0C, // H199-12AC, H199-12AL
        ID_CARD_H199_E1 = 0x0D, // H199-30PRI
        ID_CARD_H199_SS7 = 0x0E, // H199-30SS7
        ID_CARD_H199_BRI_6 = 0x0F, // H199-6BRI
        ID_CARD_H199_BRI_12 = 0x10, // H199-12BRI
        ID_CARD_PV240 = 0x11, // PV240 (PCI 32 каналов)
        ID_CARD_SB = 0x12, // (PCI 2 канала драйверы к материнской плате)
        ID_CARD_H219D = 0x13, // H219D-4
        ID_CARD_H199_T1 = 0x14,  //H199
        ID_CARD_H199_DECT = 0x15, //H199-12DECT
        ID_CARD_H199_DECT_2 = 0x16, //H199-16DECT
        ID_CARD_H199_E1_R2 = 0x17,       // H199-30PRI, CAS R2
        ID_CARD_H219 = 0x18, // H219D-4
        ID_CARD_H529 = 0x19,  // H529, H529R-ML
        ID_CARD_H433 = 0x1A,  // H433-8FXS-PCIE
        ID_CARD_H537 = 0x1B,  // H537-6T1, H537-6E1
        ID_CARD_H529_BRI = 0x1C,   // H529, H529R-ML
        ID_CARD_H537_BRI = 0x1D,   // H537-6T1, H537-6E1
        ID_CARD_H465 = 0x1E, // H465-4FXS-PCI
        ID_CARD_H597 = 0x1F,  // H597 (v2.2.0)
        ID_CARD_H597_2 = 0x20,  // H597+ (v2.2.0)

        /// <summary>
        /// Takes the next implicit value, one past the last model (0x21). New models go above it so
        /// it stays the upper bound.
        /// </summary>
        ID_CARD_LAST // terminater
    }

    /// <summary>
    /// Enumeration of Event Groups known by the client and sent by the Rdata server
    /// </summary>
    /// <remarks>
    /// Both server and client use 4 independent channels to tranfer information and commands.
    /// Could be used wherever groups of three figures G1-G4 are mentioned in the Rdata-API manual.
    /// </remarks>
    public enum FuncGroups
    {
        /// <summary>
        /// Values are implicit, 0 through 4. Inserting a member shifts every member after it.
        /// </summary>
        G1,
        G2,
        G3,
        /// <summary>
        /// This group is the one whose messages carry a voltage reading in
        /// RdataMessageEventArgs.m_Voltage.
        /// </summary>
        G4_VOLTAGE,
        // The groups under the names the station adapter (SbCPWrapperCore) turns into events: G1
        // (call state, level), G2 (channel controls), G4 (voltage). The last names G4_VOLTAGE, so
        // UNDEFINED below keeps its value.
        EOverloadChannel = G1,
        EOverloadCancel = G2,
        ELowVoltage = G4_VOLTAGE,
        /// <summary>
        /// Default group for messages that are not group messages. It is not one of the four server
        /// groups.
        /// </summary>
        UNDEFINED
    }

    /// <summary>
    /// This enum contains identifiers for each known value that could be transferred via Rdata channel.
    /// Its elements are referred as REG_FUNC... codes in Rdata-API manual.
    /// </summary>
    public enum RegFunc : uint // Перечень кодов команд, а также объяснения кодов указаны в Телефонные платы _Коды команд Rdata v2.
    {
        /// <summary>
        /// REG_FUNC_UNDEFINED
        /// </summary>
        REG_FUNC_UNDEFINED = 0,
        /// <summary>
        /// REG_FUNC_MONITORING
        /// </summary>
        REG_FUNC_MONITORING,
        /// <summary>
        /// REG_FUNC_PAUSE
        /// </summary>
        REG_FUNC_PAUSE,
        /// <summary>
        /// REG_FUNC_DIRECTION
        /// </summary>
        REG_FUNC_DIRECTION,
        /// <summary>
        /// REG_FUNC_PHONENUM
        /// </summary>
        REG_FUNC_PHONENUM,
        /// <summary>
        /// REG_FUNC_DURATION
        /// </summary>
        REG_FUNC_DURATION,
        /// <summary>
        /// REG_FUNC_LEVEL
        /// </summary>
        REG_FUNC_LEVEL,
        /// <summary>
        /// REG_FUNC_CHAN_ON
        /// </summary>
        REG_FUNC_CHAN_ON,
        /// <summary>
        /// REG_FUNC_RECORD_ON
        /// </summary>
        REG_FUNC_RECORD_ON,
        /// <summary>
        /// REG_FUNC_GAIN
        /// </summary>
        REG_FUNC_GAIN,
        /// <summary>
        /// REG_FUNC_CHAN_NAME
        /// </summary>
        REG_FUNC_CHAN_NAME,
        /// <summary>
        /// REG_FUNC_RECORD_FORMAT
        /// </summary>
        REG_FUNC_RECORD_FORMAT,
        /// <summary>
        /// REG_FUNC_RECORD_AVAILABLE_DATAFORMAT
        /// </summary>
        REG_FUNC_RECORD_AVAILABLE_DATAFORMAT,
        /// <summary>
        /// REG_FUNC_CALL_DIRECTION_3POS
        /// </summary>
        REG_FUNC_CALL_DIRECTION_3POS,
        /// <summary>
        /// REG_FUNC_MINLEN_IN
        /// </summary>
        REG_FUNC_MINLEN_IN,
        /// <summary>
        /// REG_FUNC_MINLEN_OUT
        /// </summary>
        REG_FUNC_MINLEN_OUT,
        /// <summary>
        /// REG_FUNC_PREALARM
        /// </summary>
        REG_FUNC_PREALARM,
        /// <summary>
        /// REG_FUNC_SIZE_OVERLAP
        /// </summary>
        REG_FUNC_SIZE_OVERLAP,
        /// <summary>
        /// REG_FUNC_STORE_MISSED_CALL
        /// </summary>
        REG_FUNC_STORE_MISSED_CALL,
        /// <summary>
        /// REG_FUNC_RECORD_MAXLEN
        /// </summary>
        REG_FUNC_RECORD_MAXLEN,
        /// <summary>
        /// REG_FUNC_START_STOP_CONDITION
        /// </summary>
        REG_FUNC_START_STOP_CONDITION,
        /// <summary>
        /// REG_FUNC_PLAYER_PLAY_BUTTON
        /// </summary>
        REG_FUNC_PLAYER_PLAY_BUTTON,
        /// <summary>
        /// REG_FUNC_PLAYER_TEMPOCORR_ENABLE
        /// </summary>
        REG_FUNC_PLAYER_TEMPOCORR_ENABLE,
        /// <summary>
        /// REG_FUNC_PLAYER_TEMPOCORR_SPIN
        /// </summary>
        REG_FUNC_PLAYER_TEMPOCORR_SPIN,
        /// <summary>
        /// REG_FUNC_PLAYER_AGC_SLIDER
        /// </summary>
        REG_FUNC_PLAYER_AGC_SLIDER,
        /// <summary>
        /// REG_FUNC_PLAYER_AGC_ONOFF
        /// </summary>
        REG_FUNC_PLAYER_AGC_ONOFF,
        /// <summary>
        /// REG_FUNC_PLAYER_PLAY_POSITION
        /// </summary>
        REG_FUNC_PLAYER_PLAY_POSITION,
        /// <summary>
        /// REG_FUNC_PLAYER_FILE_LEN
        /// </summary>
        REG_FUNC_PLAYER_FILE_LEN,
        /// <summary>
        /// REG_FUNC_PLAYER_FILE_NAME
        /// </summary>
        REG_FUNC_PLAYER_FILE_NAME,
        /// <summary>
        /// REG_FUNC_PLAYER_THROUGH_CHAN_BUTTON
        /// </summary>
        REG_FUNC_PLAYER_THROUGH_CHAN_BUTTON,
        /// <summary>
        /// REG_FUNC_PLAYER_SPEECH_SEARCH_ENAB_BUTTON
        /// </summary>
        REG_FUNC_PLAYER_SPEECH_SEARCH_ENAB_BUTTON,
        /// <summary>
        /// REG_FUNC_PLAYER_SPEECH_SEARCH_BACKOFF_TIME
        /// </summary>
        REG_FUNC_PLAYER_SPEECH_SEARCH_BACKOFF_TIME,
        /// <summary>
        /// REG_FUNC_PLAYER_SPEECH_SEARCH_THRESHOLD
        /// </summary>
        REG_FUNC_PLAYER_SPEECH_SEARCH_THRESHOLD,
        /// <summary>
        /// REG_FUNC_PLAYER_RING_ENAB_BUTTON
        /// </summary>
        REG_FUNC_PLAYER_RING_ENAB_BUTTON,
        /// <summary>
        /// REG_FUNC_PLAYER_RING_SIZE_SPIN
        /// </summary>
        REG_FUNC_PLAYER_RING_SIZE_SPIN,
        /// <summary>
        /// REG_FUNC_PLAYER_FILE_DATETIME
        /// </summary>
        REG_FUNC_PLAYER_FILE_DATETIME,
        /// <summary>
        /// REG_FUNC_PLAYER_RING_BEGIN
        /// </summary>
        REG_FUNC_PLAYER_RING_BEGIN,
        /// <summary>
        /// REG_FUNC_PLAYER_RING_END
        /// </summary>
        REG_FUNC_PLAYER_RING_END,
        /// <summary>
        /// REG_FUNC_MONITORING_CHAN_LOCAL_NUMBER
        /// </summary>
        REG_FUNC_MONITORING_CHAN_LOCAL_NUMBER,
        /// <summary>
        /// REG_FUNC_MONITORING_CHAN_STATE
        /// </summary>
        REG_FUNC_MONITORING_CHAN_STATE,
        /// <summary>
        /// REG_FUNC_PLAY_BACKOFF_TIME
        /// </summary>
        REG_FUNC_PLAY_BACKOFF_TIME,
        /// <summary>
        /// REG_FUNC_PLAYER_LVOLUME_INDICATOR
        /// </summary>
        REG_FUNC_PLAYER_LVOLUME_INDICATOR,
        /// <summary>
        /// REG_FUNC_PLAYER_RVOLUME_INDICATOR
        /// </summary>
        REG_FUNC_PLAYER_RVOLUME_INDICATOR,
        /// <summary>
        /// REG_FUNC_PLAYER_VOLUME_LEVEL
        /// </summary>
        REG_FUNC_PLAYER_VOLUME_LEVEL,
        /// <summary>
        /// REG_FUNC_PLAYER_BALANCE
        /// </summary>
        REG_FUNC_PLAYER_BALANCE,
        /// <summary>
        /// REG_FUNC_SAMPLE_RATE_INDICATOR
        /// </summary>
        REG_FUNC_SAMPLE_RATE_INDICATOR,
        /// <summary>
        /// REG_FUNC_SAMPLE_RATE_REGULATOR
        /// </summary>
        REG_FUNC_SAMPLE_RATE_REGULATOR,
        /// <summary>
        /// REG_FUNC_SAMPLE_RATE_CONTROLLER
        /// </summary>
        REG_FUNC_SAMPLE_RATE_CONTROLLER,
        /// <summary>
        /// REG_FUNC_ACS_THRESHOLD_START
        /// </summary>
        REG_FUNC_ACS_THRESHOLD_START,
        /// <summary>
        /// REG_FUNC_ACS_THRESHOLD_STOP
        /// </summary>
        REG_FUNC_ACS_THRESHOLD_STOP,
        /// <summary>
        /// REG_FUNC_ACS_TIMEOUT
        /// </summary>
        REG_FUNC_ACS_TIMEOUT,
        /// <summary>
        /// REG_FUNC_TEMPOCORR_R2_SPEED
        /// </summary>
        REG_FUNC_TEMPOCORR_R2_SPEED,
        /// <summary>
        /// REG_FUNC_SAMPLE_RATE_INFO
        /// </summary>
        REG_FUNC_SAMPLE_RATE_INFO,
        /// <summary>
        /// REG_FUNC_BROKEN_LINE_INDICATOR
        /// </summary>
        REG_FUNC_BROKEN_LINE_INDICATOR,
        /// <summary>
        /// REG_FUNC_BROKEN_LINE_THRESHOLD
        /// </summary>
        REG_FUNC_BROKEN_LINE_THRESHOLD,
        /// <summary>
        /// REG_FUNC_PLAYER_NOISE_CANCELATION_ENABLE
        /// </summary>
        REG_FUNC_PLAYER_NOISE_CANCELATION_ENABLE,
        /// <summary>
        /// REG_FUNC_PLAYER_NOISE_CANCELATION_MODE
        /// </summary>
        REG_FUNC_PLAYER_NOISE_CANCELATION_MODE,
        /// <summary>
        /// REG_FUNC_PLAYER_NOISE_CANCELATION_DEPTH
        /// </summary>
        REG_FUNC_PLAYER_NOISE_CANCELATION_DEPTH,
        /// <summary>
        /// REG_FUNC_FAX_FREQ
        /// </summary>
        REG_FUNC_FAX_FREQ,
        /// <summary>
        /// REG_FUNC_FAX_MINWIDTH
        /// </summary>
        REG_FUNC_FAX_MINWIDTH,
        /// <summary>
        /// REG_FUNC_FAX_SIGNAL_NOICE
        /// </summary>
        REG_FUNC_FAX_SIGNAL_NOICE,
        /// <summary>
        /// REG_FUNC_FAX_THRESHOLD
        /// </summary>
        REG_FUNC_FAX_THRESHOLD,
        /// <summary>
        /// REG_FSK_ENABLE
        /// </summary>
        REG_FSK_ENABLE,
        /// <summary>
        /// REG_FSK_FREQ
        /// </summary>
        REG_FSK_FREQ,
        /// <summary>
        /// REG_FSK_STARTMODE
        /// </summary>
        REG_FSK_STARTMODE,
        /// <summary>
        /// REG_AUTO_PN_MODE
        /// </summary>
        REG_AUTO_PN_MODE,
        /// <summary>
        /// REG_AUTO_PN_SIGNOISE1
        /// </summary>
        REG_AUTO_PN_SIGNOISE1,
        /// <summary>
        /// REG_AUTO_PN_SIGNOISE2
        /// </summary>
        REG_AUTO_PN_SIGNOISE2,
        /// <summary>
        /// REG_AUTO_PN_THR
        /// </summary>
        REG_AUTO_PN_THR,
        /// <summary>
        /// REG_AUTO_PN_TIMEOUT
        /// </summary>
        REG_AUTO_PN_TIMEOUT,
        /// <summary>
        /// REG_BEEP_FREQ
        /// </summary>
        REG_BEEP_FREQ,
        /// <summary>
        /// REG_BEEP_SGN_NOISE
        /// </summary>
        REG_BEEP_SGN_NOISE,
        /// <summary>
        /// REG_BEEP_THR
        /// </summary>
        REG_BEEP_THR,
        /// <summary>
        /// REG_AON_FREQ
        /// </summary>
        REG_AON_FREQ,
        /// <summary>
        /// REG_AON_SGN_NOISE
        /// </summary>
        REG_AON_SGN_NOISE,
        /// <summary>
        /// REG_AON_THR
        /// </summary>
        REG_AON_THR,
        /// <summary>
        /// REG_AON_GIVE
        /// </summary>
        REG_AON_GIVE,
        /// <summary>
        /// REG_START_STOP_MODE
        /// </summary>
        REG_START_STOP_MODE,
        /// <summary>
        /// REG_START_STOP_BUSY_TONE
        /// </summary>
        REG_START_STOP_BUSY_TONE,
        /// <summary>
        /// REG_START_STOP_RING
        /// </summary>
        REG_START_STOP_RING,
        /// <summary>
        /// REG_FUNC_PROTOCOL_CONTROLLER
        /// </summary>
        REG_FUNC_PROTOCOL_CONTROLLER,
        /// <summary>
        /// REG_FUNC_PROTOCOL
        /// </summary>
        REG_FUNC_PROTOCOL,
        /// <summary>
        /// REG_FUNC_PROTOCOL_AVAILABLE
        /// </summary>
        REG_FUNC_PROTOCOL_AVAILABLE,
        /// <summary>
        /// REG_LINE_CONNECT_TYPE
        /// </summary>
        REG_LINE_CONNECT_TYPE,
        /// <summary>
        /// REG_LINE_CONNECT_PHONE
        /// </summary>
        REG_LINE_CONNECT_PHONE,
        /// <summary>
        /// REG_LINE_CONNECT_SELECTOR
        /// </summary>
        REG_LINE_CONNECT_SELECTOR,
        /// <summary>
        /// REG_ATS_CODING_LAW
        /// </summary>
        REG_ATS_CODING_LAW,
        /// <summary>
        /// REG_ASII_CODER
        /// </summary>
        REG_ASII_CODER,
        /// <summary>
        /// REG_HWL_VOLTAGE
        /// </summary>
        REG_HWL_VOLTAGE,
        /// <summary>
        /// REG_HWL_VOLTAGE_USE
        /// </summary>
        REG_HWL_VOLTAGE_USE,
        /// <summary>
        /// REG_HWL_POLARITY
        /// </summary>
        REG_HWL_POLARITY,
        /// <summary>
        /// REG_HWL_STATE
        /// </summary>
        REG_HWL_STATE,
        /// <summary>
        /// REG_HWL_HOOK_THRESHOLD
        /// </summary>
        REG_HWL_HOOK_THRESHOLD,
        /// <summary>
        /// REG_HWL_HOOK_ONDELAY
        /// </summary>
        REG_HWL_HOOK_ONDELAY,
        /// <summary>
        /// REG_HWL_HOOK_OFFDELAY
        /// </summary>
        REG_HWL_HOOK_OFFDELAY,
        /// <summary>
        /// REG_PULSE_MIN_DUR
        /// </summary>
        REG_PULSE_MIN_DUR,
        /// <summary>
        /// REG_PULSE_MAX_DUR
        /// </summary>
        REG_PULSE_MAX_DUR,
        /// <summary>
        /// REG_PULSE_DIG_PAUSE
        /// </summary>
        REG_PULSE_DIG_PAUSE,
        /// <summary>
        /// REG_RING_THRESHOLD
        /// </summary>
        REG_RING_THRESHOLD,
        /// <summary>
        /// REG_RING_DELAY
        /// </summary>
        REG_RING_DELAY,
        /// <summary>
        /// REG_RING_PAUSE
        /// </summary>
        REG_RING_PAUSE,
        /// <summary>
        /// REG_RING_NUMBER
        /// </summary>
        REG_RING_NUMBER,
        /// <summary>
        /// REG_RING_VOLTAGE
        /// </summary>
        REG_RING_VOLTAGE,
        /// <summary>
        /// REG_NUMBER_VISIBLE
        /// </summary>
        REG_NUMBER_VISIBLE,
        /// <summary>
        /// REG_NUMBER_PAUSE
        /// </summary>
        REG_NUMBER_PAUSE,
        /// <summary>
        /// REG_NUMBER_DURATION
        /// </summary>
        REG_NUMBER_DURATION,
        /// <summary>
        /// REG_NUMBER_AMPL
        /// </summary>
        REG_NUMBER_AMPL,
        /// <summary>
        /// REG_NUMBER_FIRST_PAUSE
        /// </summary>
        REG_NUMBER_FIRST_PAUSE,
        /// <summary>
        /// REG_PLSPAUSEMAX
        /// </summary>
        REG_PLSPAUSEMAX,
        /// <summary>
        /// REG_PLSPWAIT
        /// </summary>
        REG_PLSPWAIT,
        /// <summary>
        /// REG_PLSONMIN
        /// </summary>
        REG_PLSONMIN,
        /// <summary>
        /// REG_PLSONMAX
        /// </summary>
        REG_PLSONMAX,
        /// <summary>
        /// REG_PLSOFFMIN
        /// </summary>
        REG_PLSOFFMIN,
        /// <summary>
        /// REG_PLSOFFMAX
        /// </summary>
        REG_PLSOFFMAX,
        /// <summary>
        /// REG_PLSPAUSEMIN
        /// </summary>
        REG_PLSPAUSEMIN,
        /// <summary>
        /// REG_PLSENABLED
        /// </summary>
        REG_PLSENABLED,
        /// <summary>
        /// REG_TONWAIT
        /// </summary>
        REG_TONWAIT,
        /// <summary>
        /// REG_TONPAUSE
        /// </summary>
        REG_TONPAUSE,
        /// <summary>
        /// REG_TONMIN
        /// </summary>
        REG_TONMIN,
        /// <summary>
        /// REG_TONSNR
        /// </summary>
        REG_TONSNR,
        /// <summary>
        /// REG_TONMINPAUSE
        /// </summary>
        REG_TONMINPAUSE,
        /// <summary>
        /// REG_TONTHR
        /// </summary>
        REG_TONTHR,
        /// <summary>
        /// REG_BIPMIN
        /// </summary>
        REG_BIPMIN,
        /// <summary>
        /// REG_BIPMAX
        /// </summary>
        REG_BIPMAX,
        /// <summary>
        /// REG_BIPPAUSEMIN
        /// </summary>
        REG_BIPPAUSEMIN,
        /// <summary>
        /// REG_BIPPAUSEMAX
        /// </summary>
        REG_BIPPAUSEMAX,
        /// <summary>
        /// REG_BEEPMIN
        /// </summary>
        REG_BEEPMIN,
        /// <summary>
        /// REG_BEEPMAX
        /// </summary>
        REG_BEEPMAX,
        /// <summary>
        /// REG_BEEPPAUSEMIN
        /// </summary>
        REG_BEEPPAUSEMIN,
        /// <summary>
        /// REG_BEEPPAUSEMAX
        /// </summary>
        REG_BEEPPAUSEMAX,
        /// <summary>
        /// REG_HWDOG_ENABLE
        /// </summary>
        REG_HWDOG_ENABLE,
        /// <summary>
        /// REG_HWR_ONOFF_VIS
        /// </summary>
        REG_HWR_ONOFF_VIS,
        /// <summary>
        /// REG_HWR_DURATION
        /// </summary>
        REG_HWR_DURATION,
        /// <summary>
        /// REG_HWR_PERIOD
        /// </summary>
        REG_HWR_PERIOD,
        /// <summary>
        /// REG_HWR_AMPLITUDE
        /// </summary>
        REG_HWR_AMPLITUDE,
        /// <summary>
        /// REG_PILOT_FREQ1
        /// </summary>
        REG_PILOT_FREQ1,
        /// <summary>
        /// REG_PILOT_SNR1
        /// </summary>
        REG_PILOT_SNR1,
        /// <summary>
        /// REG_PILOT_THR1
        /// </summary>
        REG_PILOT_THR1,
        /// <summary>
        /// REG_PILOT_FREQ2
        /// </summary>
        REG_PILOT_FREQ2,
        /// <summary>
        /// REG_PILOT_SNR2
        /// </summary>
        REG_PILOT_SNR2,
        /// <summary>
        /// REG_PILOT_THR2
        /// </summary>
        REG_PILOT_THR2,
        /// <summary>
        /// REG_PILOT_RNGON
        /// </summary>
        REG_PILOT_RNGON,
        /// <summary>
        /// REG_PILOT_RNGTOUT
        /// </summary>
        REG_PILOT_RNGTOUT,
        /// <summary>
        /// REG_PILOT_LIFTDELAY
        /// </summary>
        REG_PILOT_LIFTDELAY,
        /// <summary>
        /// REG_PILOT_HANGDELAY
        /// </summary>
        REG_PILOT_HANGDELAY,
        /// <summary>
        /// REG_HAA_ENAB_VISIBLE
        /// </summary>
        REG_HAA_ENAB_VISIBLE,
        /// <summary>
        /// REG_HAA_RING_VISIBLE
        /// </summary>
        REG_HAA_RING_VISIBLE,
        /// <summary>
        /// REG_HAA_BUSY_OFF
        /// </summary>
        REG_HAA_BUSY_OFF,
        /// <summary>
        /// REG_HAA_STOP_TIMEOUT
        /// </summary>
        REG_HAA_STOP_TIMEOUT,
        /// <summary>
        /// REG_FUNC_HARDWARE_COMPENSATION
        /// </summary>
        REG_FUNC_HARDWARE_COMPENSATION,
        /// <summary>
        /// REG_FUNC_POWER_SUPPLY
        /// </summary>
        REG_FUNC_POWER_SUPPLY,
        /// <summary>
        /// REG_MULTICHANNEL_RULE
        /// </summary>
        REG_MULTICHANNEL_RULE,
        /// <summary>
        /// REG_FUNC_EXTERN_SIGNAL_SET
        /// </summary>
        REG_FUNC_EXTERN_SIGNAL_SET,
        /// <summary>
        /// REG_FUNC_EXTERN_SIGNAL_GET
        /// </summary>
        REG_FUNC_EXTERN_SIGNAL_GET,
        /// <summary>
        /// REG_FUNC_NUMBER_SOLVER_DTMF_ANALYSIS
        /// </summary>
        REG_FUNC_NUMBER_SOLVER_DTMF_ANALYSIS,

        /// <summary>
        /// REG_HR_INPUT_ENABLE
        /// </summary>
        REG_HR_INPUT_ENABLE,
        /// <summary>
        /// REG_HR_OUTPUT_ENABLE
        /// </summary>
        REG_HR_OUTPUT_ENABLE,
        /// <summary>
        /// REG_HR_FILENAME
        /// </summary>
        REG_HR_FILENAME,
        /// <summary>
        /// REG_HR_INPUT_PAUSE
        /// </summary>
        REG_HR_INPUT_PAUSE,
        /// <summary>
        /// REG_HR_OUTPUT_PAUSE
        /// </summary>
        REG_HR_OUTPUT_PAUSE,
        /// <summary>
        /// REG_HR_AMPLITUDE
        /// </summary>
        REG_HR_AMPLITUDE,
        /// <summary>
        /// REG_HR_MODE
        /// </summary>
        REG_HR_MODE,

        /// <summary>
        /// REG_R0
        /// </summary>
        REG_R0,
        /// <summary>
        /// REG_R1
        /// </summary>
        REG_R1,
        /// <summary>
        /// REG_R2
        /// </summary>
        REG_R2,
        /// <summary>
        /// REG_R3
        /// </summary>
        REG_R3,
        /// <summary>
        /// REG_R4
        /// </summary>
        REG_R4,
        /// <summary>
        /// REG_PV
        /// </summary>
        REG_PV,
        /// <summary>
        /// REG_SV
        /// </summary>
        REG_SV,

        /// <summary>
        /// REG_CARD_DUMP
        /// </summary>
        REG_CARD_DUMP,
        /// <summary>
        /// REG_CARD_RAW_DUMP
        /// </summary>
        REG_CARD_RAW_DUMP,
        /// <summary>
        /// REG_GET_CARD_VERSION
        /// </summary>
        REG_GET_CARD_VERSION,
        /// <summary>
        /// REG_ERROR_DETECTED_TYPE
        /// </summary>
        REG_ERROR_DETECTED_TYPE,

        // The same codes under the names the station adapter (SbCPWrapperCore) uses: rs* for the
        // registers every channel has, reg* for the analog and digital line registers. The last one
        // names REG_ERROR_DETECTED_TYPE, so REG_FUNC_LAST below still follows it.
        regVoltage = REG_HWL_VOLTAGE,
        regVoltageNotificationEnable = REG_HWL_VOLTAGE_USE,
        regHardwareLinePolarity = REG_HWL_POLARITY,
        regHardwareLineState = REG_HWL_STATE,
        regHardwareLineThreshold = REG_HWL_HOOK_THRESHOLD,
        regHardwareLineOnDelay = REG_HWL_HOOK_ONDELAY,
        regHardwareLineOffDelay = REG_HWL_HOOK_OFFDELAY,
        regPulse_Detector_Duration_Min = REG_PULSE_MIN_DUR,
        regPulse_Detector_Duration_Max = REG_PULSE_MAX_DUR,
        regPulse_Detector_Digit_Pause = REG_PULSE_DIG_PAUSE,
        regRing_Detector_Threshold = REG_RING_THRESHOLD,
        regRing_Detector_Delay = REG_RING_DELAY,
        regRing_Detector_Pause = REG_RING_PAUSE,
        regRing_Detector_Counter = REG_RING_NUMBER,
        regRing_Detector_Voltage = REG_RING_VOLTAGE,
        regTone_Generator_QueryNumber = REG_NUMBER_VISIBLE,
        regTone_Generator_Pause = REG_NUMBER_PAUSE,
        regTone_Generator_Duration = REG_NUMBER_DURATION,
        regTone_Generator_Ampl = REG_NUMBER_AMPL,
        regTone_Generator_FirstPause = REG_NUMBER_FIRST_PAUSE,
        regPulseNumberPauseMax = REG_PLSPAUSEMAX,
        regPulse_FirstNumberWait = REG_PLSPWAIT,
        regPulseLenghtMin = REG_PLSONMIN,
        regPulseLenghtMax = REG_PLSONMAX,
        regPulseNextWaitMin = REG_PLSOFFMIN,
        regPulseNextWaitMax = REG_PLSOFFMAX,
        regPulseNumberPauseMin = REG_PLSPAUSEMIN,
        regPulseEnable = REG_PLSENABLED,
        regShortBeepDetector_BeepMin = REG_BIPMIN,
        regShortBeepDetector_BeepMax = REG_BIPMAX,
        regShortBeepDetector_BeepPauseMin = REG_BIPPAUSEMIN,
        regShortBeepDetector_BeepPauseMax = REG_BIPPAUSEMAX,
        regLongBeepDetector_BeepMin = REG_BEEPMIN,
        regLongBeepDetector_BeepMax = REG_BEEPMAX,
        regLongBeepDetector_BeepPauseMin = REG_BEEPPAUSEMIN,
        regLongBeepDetector_BeepPauseMax = REG_BEEPPAUSEMAX,
        regWatchDog = REG_HWDOG_ENABLE,
        regPresenceSignalVisible = REG_HWR_ONOFF_VIS,
        regPresenceSignalDuration = REG_HWR_DURATION,
        regPresenceSignalPeriod = REG_HWR_PERIOD,
        regPresenceSignalAmplitude = REG_HWR_AMPLITUDE,
        regF1_Freq = REG_PILOT_FREQ1,
        regF1_SignalNoise = REG_PILOT_SNR1,
        regF1_Threshold = REG_PILOT_THR1,
        regF2_Freq = REG_PILOT_FREQ2,
        regF2_SignalNoise = REG_PILOT_SNR2,
        regF2_Threshold = REG_PILOT_THR2,
        regRing_Duration_Min = REG_PILOT_RNGON,
        regRing_Forget_Timeout = REG_PILOT_RNGTOUT,
        regLift_Delay = REG_PILOT_LIFTDELAY,
        regHang_Delay = REG_PILOT_HANGDELAY,
        regAutoAnswerEnable = REG_HAA_ENAB_VISIBLE,
        regAutoAnswerRing = REG_HAA_RING_VISIBLE,
        regAutoAnswerBusy = REG_HAA_BUSY_OFF,
        regAutoAnswerStopTimeout = REG_HAA_STOP_TIMEOUT,
        regHardwareCompensation = REG_FUNC_HARDWARE_COMPENSATION,
        regPowerSupply = REG_FUNC_POWER_SUPPLY,
        regMultiChannelRule = REG_MULTICHANNEL_RULE,
        regBrokenLineThresholdmV = REG_FUNC_BROKEN_LINE_THRESHOLD,
        regGain = REG_FUNC_GAIN,
        regStartRing = REG_START_STOP_RING,
        regStopBusy = REG_START_STOP_BUSY_TONE,
        regPresenceRecordInputEnable = REG_HR_INPUT_ENABLE,
        regPresenceRecordOutputEnable = REG_HR_OUTPUT_ENABLE,
        regPresenceRecordFileName = REG_HR_FILENAME,
        regPresenceRecordInputPause = REG_HR_INPUT_PAUSE,
        regPresenceRecordOutputPause = REG_HR_OUTPUT_PAUSE,
        regPresenceRecordAmplitude = REG_HR_AMPLITUDE,
        regPresenceRecordMode = REG_HR_MODE,
        regPhoneCmd = REG_LINE_CONNECT_PHONE,
        regLine_mode = REG_LINE_CONNECT_TYPE,
        regLineInversion = REG_LINE_CONNECT_SELECTOR,
        regCharEncoding = REG_ASII_CODER,
        regLawSound = REG_ATS_CODING_LAW,
        regProtocol = REG_FUNC_PROTOCOL,
        regProtocol_Allow = REG_FUNC_PROTOCOL_AVAILABLE,
        regNumberSolverDtmfAnalysis = REG_FUNC_NUMBER_SOLVER_DTMF_ANALYSIS,
        regCardID = REG_GET_CARD_VERSION,
        regDump_Enable = REG_CARD_DUMP,
        regDump_RawEnable = REG_CARD_RAW_DUMP,
        regDump_Rate0 = REG_R0,
        regDump_Rate1 = REG_R1,
        regDump_Rate2 = REG_R2,
        regDump_Rate3 = REG_R3,
        regDump_Rate4 = REG_R4,
        regDump_Pvs = REG_PV,
        regDump_Svs = REG_SV,

        rsChanLevel = REG_FUNC_LEVEL,
        rsChanMode = REG_FUNC_START_STOP_CONDITION,
        rsDataRateFormat = REG_FUNC_RECORD_FORMAT,
        rsDataRateFormatsAvailable = REG_FUNC_RECORD_AVAILABLE_DATAFORMAT,
        rsIncomingStore = REG_FUNC_STORE_MISSED_CALL,
        rsIsRecordNow = REG_FUNC_RECORD_ON,
        rsLineActive = REG_FUNC_EXTERN_SIGNAL_GET,
        rsLineDirection = REG_FUNC_DIRECTION,
        rsLineIsBroken = REG_FUNC_BROKEN_LINE_INDICATOR,
        rsLineNumber = REG_FUNC_PHONENUM,
        rsLineState = REG_FUNC_CALL_DIRECTION_3POS,
        rsRecordFileMask = REG_FUNC_CHAN_NAME,
        rsRecordMaxLen = REG_FUNC_RECORD_MAXLEN,
        rsRecordMinLenIn = REG_FUNC_MINLEN_IN,
        rsRecordMinLenOut = REG_FUNC_MINLEN_OUT,
        rsRecordOverlap = REG_FUNC_SIZE_OVERLAP,
        rsRecordPause = REG_FUNC_PAUSE,
        rsRecordPrealarm = REG_FUNC_PREALARM,
        rsRecordSampleRate = REG_FUNC_SAMPLE_RATE_INDICATOR,
        rsRecordSampleRateSet = REG_FUNC_SAMPLE_RATE_REGULATOR,
        rsRecordingRegime = REG_FUNC_CHAN_ON,
        rsTimeCounter = REG_FUNC_DURATION,
        rsToneAonMode = REG_AUTO_PN_MODE,
        rsToneAonReqFreq = REG_AON_FREQ,
        rsToneAonReqGive = REG_AON_GIVE,
        rsToneAonReqSignalNoise = REG_AON_SGN_NOISE,
        rsToneAonReqThreshold = REG_AON_THR,
        rsToneAonSn1 = REG_AUTO_PN_SIGNOISE1,
        rsToneAonSn2 = REG_AUTO_PN_SIGNOISE2,
        rsToneAonThreshold = REG_AUTO_PN_THR,
        rsToneAonTimeout = REG_AUTO_PN_TIMEOUT,
        rsToneBeepFreq = REG_BEEP_FREQ,
        rsToneBeepSignalNoise = REG_BEEP_SGN_NOISE,
        rsToneBeepThreshold = REG_BEEP_THR,
        rsToneDetMinLen = REG_TONMIN,
        rsToneDetMinPause = REG_TONMINPAUSE,
        rsToneDetPause = REG_TONPAUSE,
        rsToneDetSignalNoice = REG_TONSNR,
        rsToneDetThreshold = REG_TONTHR,
        rsToneDetWait = REG_TONWAIT,
        rsToneFaxFreq = REG_FUNC_FAX_FREQ,
        rsToneFaxMinTime = REG_FUNC_FAX_MINWIDTH,
        rsToneFaxSignalNoice = REG_FUNC_FAX_SIGNAL_NOICE,
        rsToneFaxThreshold = REG_FUNC_FAX_THRESHOLD,
        rsToneFskEnable = REG_FSK_ENABLE,
        rsToneFskFreq = REG_FSK_FREQ,
        rsToneFskMode = REG_FSK_STARTMODE,
        rsVoxThresholdStart = REG_FUNC_ACS_THRESHOLD_START,
        rsVoxThresholdStop = REG_FUNC_ACS_THRESHOLD_STOP,
        rsVoxTimeout = REG_FUNC_ACS_TIMEOUT,
        rsErrorDetectedType = REG_ERROR_DETECTED_TYPE,

        // Terminator
        REG_FUNC_LAST
    };
}

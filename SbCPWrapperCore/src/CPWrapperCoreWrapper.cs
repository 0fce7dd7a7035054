/*
 * Exposes the registers of one channel of an Sb device as typed C# properties. Each property is
 * bound to one ManagedRdata.RegFunc value, and the channel's m_Id selects which channel's copy of
 * that register is used. Getters call GetRegStateInt or GetRegStateString on the m_Rdata object
 * inherited from CommonChannel, and setters call SetRegState, so these classes keep no cached
 * state of their own. DigitalChannel2 adds dump-rate registers on top of DigitalChannel, and
 * DigitalChannel2Raw adds one more enable register, so each subclass keeps every property of its
 * parents. Two members do more than a single register access: MultiChannelRule, which
 * post-processes its reads and logs a read-back after every write, and CardVersion, which writes a
 * sentinel and then polls for an answer.
 */
using System;
using System.Collections.Generic;
using RemoteSbInterface;

namespace SbCPWrapperCore
{
    /// <summary>
    /// Analog line channel: almost every member is a one-line pass-through to a register, so
    /// changing a property means changing the RegFunc it names in both its getter and its setter.
    /// </summary>
    [Serializable]
    public class AnalogChannel : CommonChannel, IAnalogChannel
    {
        /// <summary>
        /// The base constructor runs first with the same sb and id, so the log line appears only
        /// after CommonChannel construction has returned without throwing.
        /// </summary>
        public AnalogChannel(Sb sb, uint id) : base(sb, id) { Log.Information(String.Format("AnalogChannel ctor done for ID = {0}", id)); }
        /// <summary>
        /// Read-only, so the register is only ever read through this class; each get issues a fresh
        /// GetRegStateInt call and nothing is cached, so two reads in a row can return different
        /// values if the register changes between them.
        /// </summary>
        public int LineVoltagemV { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regVoltage, m_Id); } }
        /// <summary>
        /// Read/write pattern used by most properties below: the setter passes the int through
        /// unchanged and does no range check here, so any validation must happen behind
        /// SetRegState.
        /// </summary>
        public int HangDelay { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHang_Delay, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regHang_Delay, m_Id); } }
        public int PulseEnable { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseEnable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseEnable, m_Id); } }
        public int RingForgetTimeOut { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Forget_Timeout, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regRing_Forget_Timeout, m_Id); } }
        public int PulseDetectorDurationMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulse_Detector_Duration_Min, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulse_Detector_Duration_Min, m_Id); } }
        public int LiftDelay { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLift_Delay, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLift_Delay, m_Id); } }
        public int StartRing { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regStartRing, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regStartRing, m_Id); } }
        public int RingDetectorDelay { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Detector_Delay, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regRing_Detector_Delay, m_Id); } }
        public int VoltageNotificationEnable { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regVoltageNotificationEnable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regVoltageNotificationEnable, m_Id); } }
        public int F1Freq { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regF1_Freq, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regF1_Freq, m_Id); } }
        /// <summary>
        /// The AonGenerator* properties map to regTone_Generator_* register functions, not to
        /// register names containing Aon, so a search by register name has to use the
        /// Tone_Generator spelling.
        /// </summary>
        public int AonGeneratorFirstPause { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regTone_Generator_FirstPause, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regTone_Generator_FirstPause, m_Id); } }
        public int PulseFirstNumberWait { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulse_FirstNumberWait, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulse_FirstNumberWait, m_Id); } }
        public int HardwareCompensation { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHardwareCompensation, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regHardwareCompensation, m_Id); } }
        public int PresenceSignalDuration { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceSignalDuration, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceSignalDuration, m_Id); } }
        public int PresenceSignalAmplitude { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceSignalAmplitude, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceSignalAmplitude, m_Id); } }
        public int PresenceRecordInputEnable { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceRecordInputEnable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordInputEnable, m_Id); } }
        public int PresenceRecordOutputEnable { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceRecordOutputEnable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordOutputEnable, m_Id); } }
        /// <summary>
        /// The getter passes the raw string through TrimZeros, but the setter writes value
        /// unmodified, so a value written and read back is compared only after that trimming.
        /// </summary>
        public string PresenceRecordFilename { get { string val = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.regPresenceRecordFileName, m_Id); val = TrimZeros(val); return val; } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordFileName, m_Id); } }
        public int PresenceRecordInputPause { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceRecordInputPause, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordInputPause, m_Id); } }
        public int PresenceRecordOutputPause { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceRecordOutputPause, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordOutputPause, m_Id); } }
        public int PresenceRecordAmplitude { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceRecordAmplitude, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordAmplitude, m_Id); } }
        public int PresenceRecordMode { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceRecordMode, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceRecordMode, m_Id); } }
        public int PulseLenghtMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseLenghtMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseLenghtMax, m_Id); } }
        public int PresenceSignalVisible { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceSignalVisible, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceSignalVisible, m_Id); } }
        public int F1Threshold { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regF1_Threshold, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regF1_Threshold, m_Id); } }
        public int AutoAnswerEnable { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regAutoAnswerEnable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regAutoAnswerEnable, m_Id); } }
        /// <summary>
        /// No setter: this register can be read here but not written through this class.
        /// </summary>
        public int RingDetectorVoltage { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Detector_Voltage, m_Id); } }
        public int ShortBeepDetectorBeepMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regShortBeepDetector_BeepMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regShortBeepDetector_BeepMax, m_Id); } }
        public int PulseNextWaitMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseNextWaitMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseNextWaitMin, m_Id); } }
        public int F1SignalNoise { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regF1_SignalNoise, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regF1_SignalNoise, m_Id); } }
        public int PresenceSignalPeriod { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPresenceSignalPeriod, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPresenceSignalPeriod, m_Id); } }
        public int ShortBeepDetectorBeepPauseMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regShortBeepDetector_BeepPauseMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regShortBeepDetector_BeepPauseMin, m_Id); } }
        public int LongBeepDetectorBeepMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLongBeepDetector_BeepMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLongBeepDetector_BeepMax, m_Id); } }
        public int LongBeepDetectorBeepPauseMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLongBeepDetector_BeepPauseMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLongBeepDetector_BeepPauseMin, m_Id); } }
        public int AonGeneratorQueryNumber { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regTone_Generator_QueryNumber, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regTone_Generator_QueryNumber, m_Id); } }
        public int LongBeepDetectorBeepMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLongBeepDetector_BeepMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLongBeepDetector_BeepMin, m_Id); } }
        public int PowerSupply { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPowerSupply, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPowerSupply, m_Id); } }
        public int HardwareLineOnDelay { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHardwareLineOnDelay, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regHardwareLineOnDelay, m_Id); } }
        public int RingDurationMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Duration_Min, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regRing_Duration_Min, m_Id); } }
        public int ShortBeepDetectorBeepMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regShortBeepDetector_BeepMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regShortBeepDetector_BeepMin, m_Id); } }
        public int BrokenLineThresholdmV { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regBrokenLineThresholdmV, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regBrokenLineThresholdmV, m_Id); } }
        /// <summary>
        /// String register whose getter filters the read value and whose setter logs both the
        /// requested value and what the register holds afterwards.
        /// </summary>
        public string MultiChannelRule
        {
            get
            {
                // Logging below uses the value after TrimZeros, so the log shows what the caller
                // receives apart from the leading-character check that follows.
                string val = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.regMultiChannelRule, m_Id);
                val = TrimZeros(val);
                Log.Information(string.Format("AnalogChannel.MultiChannelRule Get for ID = {0}, Value = {1}", m_Id, val));
                // The length test must stay before the CopyTo call, because copying one character
                // from an empty string would throw ArgumentOutOfRangeException instead of
                // returning it.
                if (val.Length > 0)
                {
                    // Only the first character is inspected; if it is the NUL character the whole
                    // value is treated as empty. For example, a value that still begins with '\0'
                    // after TrimZeros yields string.Empty even if later characters are non-NUL.
                    char[] charbuf = new char[1];
                    val.CopyTo(0, charbuf, 0, 1);
                    if (charbuf[0] == 0) return string.Empty;
                }
                return val;
            }
            set
            {
                // The write goes out before the log call, so the first log line records the value
                // requested, not a confirmed one.
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regMultiChannelRule, m_Id);
                Log.Information(string.Format("AnalogChannel.MultiChannelRule Set for ID = {0}, Value = {1}", m_Id, value));
            // The value is read back from the same register after the write and only logged; a
            // mismatch between written and read-back values raises nothing and is visible only in
            // the log.
            string val = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.regMultiChannelRule, m_Id);
                val = TrimZeros(val);
                Log.Information(string.Format("AnalogChannel.MultiChannelRule CheckResult Set for ID = {0}, Value = {1}", m_Id, val));
            }
        }
        /// <summary>
        /// Read-only counter register; it has no setter here, so this class cannot reset it.
        /// </summary>
        public int RingDetectorCounter { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Detector_Counter, m_Id); } }
        public int AonGeneratorAmpl { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regTone_Generator_Ampl, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regTone_Generator_Ampl, m_Id); } }
        public int HardwareLineOffDelay { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHardwareLineOffDelay, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regHardwareLineOffDelay, m_Id); } }
        public int AutoAnswerBusy { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regAutoAnswerBusy, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regAutoAnswerBusy, m_Id); } }
        public int PulseNextWaitMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseNextWaitMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseNextWaitMax, m_Id); } }
        public int F2Threshold { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regF2_Threshold, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regF2_Threshold, m_Id); } }
        public int F2SignalNoise { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regF2_SignalNoise, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regF2_SignalNoise, m_Id); } }
        public int PulseNumberPauseMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseNumberPauseMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseNumberPauseMax, m_Id); } }
        public int AonGeneratorPause { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regTone_Generator_Pause, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regTone_Generator_Pause, m_Id); } }
        public int PulseDetectorDigitPause { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulse_Detector_Digit_Pause, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulse_Detector_Digit_Pause, m_Id); } }
        /// <summary>
        /// Plain read/write register like the others; reading or writing it here performs only the
        /// single register access shown.
        /// </summary>
        public int WatchDog { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regWatchDog, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regWatchDog, m_Id); } }
        public int HardwareLineThreshold { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHardwareLineThreshold, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regHardwareLineThreshold, m_Id); } }
        public int AonGeneratorDuration { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regTone_Generator_Duration, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regTone_Generator_Duration, m_Id); } }
        public int RingDetectorThreshold { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Detector_Threshold, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regRing_Detector_Threshold, m_Id); } }
        public int StopBusy { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regStopBusy, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regStopBusy, m_Id); } }
        public int RingDetectorPause { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regRing_Detector_Pause, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regRing_Detector_Pause, m_Id); } }
        public int F2Freq { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regF2_Freq, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regF2_Freq, m_Id); } }
        public int PulseLenghtMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseLenghtMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseLenghtMin, m_Id); } }
        public int PulseDetectorDurationMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulse_Detector_Duration_Max, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulse_Detector_Duration_Max, m_Id); } }
        public int LongBeepDetectorBeepPauseMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLongBeepDetector_BeepPauseMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLongBeepDetector_BeepPauseMax, m_Id); } }
        public int HardwareLinePolarity { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHardwareLinePolarity, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regHardwareLinePolarity, m_Id); } }
        /// <summary>
        /// Read-only, unlike HardwareLinePolarity and the other HardwareLine* properties, which can
        /// also be written.
        /// </summary>
        public int HardwareLineState { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regHardwareLineState, m_Id); } }
        public int AutoAnswerRing { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regAutoAnswerRing, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regAutoAnswerRing, m_Id); } }
        public int AutoAnswerStopTimeout { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regAutoAnswerStopTimeout, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regAutoAnswerStopTimeout, m_Id); } }
        public int Gain { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regGain, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regGain, m_Id); } }
        public int ShortBeepDetectorBeepPauseMax { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regShortBeepDetector_BeepPauseMax, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regShortBeepDetector_BeepPauseMax, m_Id); } }
        public int PulseNumberPauseMin { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPulseNumberPauseMin, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPulseNumberPauseMin, m_Id); } }
    }

    /// <summary>
    /// Digital channel: besides plain register properties it has CardVersion, whose getter writes
    /// before it reads, and IsDumping, which implements IDumpableChannel through the regDump_Enable
    /// register.
    /// </summary>
    [Serializable]
    public class DigitalChannel : CommonChannel, IDumpableChannel, IDigitalChannel
    {
        /// <summary>
        /// As with the analog channel, the base constructor completes before this log line is
        /// written.
        /// </summary>
        public DigitalChannel(Sb sb, uint id) : base(sb, id) { Log.Information(String.Format("DigitalChannel ctor done for ID = {0}", id)); }
        public int PhoneCmd { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regPhoneCmd, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regPhoneCmd, m_Id); } }
        public int CharEncoding { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regCharEncoding, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regCharEncoding, m_Id); } }
        public int NumberSolverDtmfAnalysis { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regNumberSolverDtmfAnalysis, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regNumberSolverDtmfAnalysis, m_Id); } }
        /// <summary>
        /// Read-only string from regProtocol_Allow, a different register from the one Protocol
        /// reads and writes.
        /// </summary>
        public string ProtocolAvailable { get { string val = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.regProtocol_Allow, m_Id); val = TrimZeros(val); return val; } }
        public int LineInversion { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLineInversion, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLineInversion, m_Id); } }
        /// <summary>
        /// Getter trims with TrimZeros while the setter writes the string as given, the same
        /// asymmetry as PresenceRecordFilename.
        /// </summary>
        public string Protocol { get { string val = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.regProtocol, m_Id); val = TrimZeros(val); return val; } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regProtocol, m_Id); } }
        public int LawSound { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLawSound, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLawSound, m_Id); } }
        public int LineMode { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regLine_mode, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regLine_mode, m_Id); } }
        /// <summary>
        /// Every get has a side effect: it overwrites the card ID register before reading, so
        /// reading CardVersion is never a pure query and two concurrent readers could disturb each
        /// other's poll.
        /// </summary>
        public int CardVersion { 
            get {
                int val = 0;
                // Writing -1 to the card ID register starts a fresh read. The loop below treats -1
                // as "no answer yet", so the sentinel must stay the same on both lines. A board that
                // gives no answer within 500 polls (about 5 s) leaves -1, and -1 is returned.
                m_Rdata.SetRegState(-1, ManagedRdata.RegFunc.regCardID, m_Id);
                // The assignment inside the loop condition makes val always hold the most recent
                // read. If the first read already differs from -1, the loop exits with no sleep;
                // otherwise it sleeps 10 ms between reads, at most 500 times, giving the 500 × 10
                // ms = 5000 ms ceiling.
                for (int tick = 0; tick < 500 && -1 == (val = m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regCardID, m_Id)); tick++) System.Threading.Thread.Sleep(10);
                return val;  
            } 
        }
        /// <summary>
        /// Dump enable flag for IDumpableChannel; the int is passed straight to regDump_Enable with
        /// no conversion to bool.
        /// </summary>
        public int IsDumping { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Enable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Enable, m_Id); } }
    }

    /// <summary>
    /// Extends DigitalChannel with seven more read/write registers, all in the regDump_* group, and
    /// keeps every DigitalChannel member.
    /// </summary>
    [Serializable]
    public class DigitalChannel2 : DigitalChannel, IDigitalChannel2
    {
        public DigitalChannel2(Sb sb, uint id) : base(sb, id) { Log.Information(String.Format("DigitalChannel2 ctor done for ID = {0}", id)); }
        /// <summary>
        /// R0 through R4 map in order to regDump_Rate0 through regDump_Rate4; changing one
        /// numbering without the other would bind a property to the wrong register.
        /// </summary>
        public int R0 { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Rate0, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Rate0, m_Id); } }
        public int R1 { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Rate1, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Rate1, m_Id); } }
        public int R2 { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Rate2, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Rate2, m_Id); } }
        public int R3 { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Rate3, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Rate3, m_Id); } }
        public int R4 { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Rate4, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Rate4, m_Id); } }
        /// <summary>
        /// PV maps to regDump_Pvs and SV to regDump_Svs.
        /// </summary>
        public int PV { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Pvs, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Pvs, m_Id); } }
        public int SV { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_Svs, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_Svs, m_Id); } }
    }
    /// <summary>
    /// Adds only IsRawDumping on top of DigitalChannel2, so an instance also has every
    /// DigitalChannel and DigitalChannel2 register property.
    /// </summary>
    [Serializable]
    public class DigitalChannel2Raw : DigitalChannel2, IDumpableChannel2
    {
        public DigitalChannel2Raw(Sb sb, uint id) : base(sb, id) { Log.Information(String.Format("DigitalChannel2Raw ctor done for ID = {0}", id)); }
        /// <summary>
        /// Uses regDump_RawEnable, a separate register from the regDump_Enable behind the inherited
        /// IsDumping, so the two flags are read and written independently.
        /// </summary>
        public int IsRawDumping { get { return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.regDump_RawEnable, m_Id); } set { m_Rdata.SetRegState(value, ManagedRdata.RegFunc.regDump_RawEnable, m_Id); } }
    }
}

/*
 * Exposes one card channel to remote clients as a marshal-by-reference object. Almost every
 * property forwards to Rdata with a register code plus the channel index m_Id, and a setter passes
 * its value unchanged with no range check here. GetChannelState combines six such reads, including
 * a raw line-state bit set that it collapses to one code, into a length-prefixed hex text record
 * that ChannelState returns. GetInfo packs a different set of reads into a SimpleChannel. Every
 * string getter runs its register text through TrimZeros first, so callers see only the text
 * before the first NUL.
 */
using System;

namespace SbCPWrapperCore
{
    /// <summary>
    /// Wraps one channel of the card, addressed by m_Id; every property reads or writes one
    /// per-channel register through Rdata, with no caching, so each access goes to the card.
    /// </summary>
    [Serializable]
    public class CommonChannel : MarshalByRefObject, RemoteSbInterface.ICommonChannel
    {
        /// <summary>
        /// Bit flags of the rsLineState register value; several can be set at once, and
        /// CHANNEL_STATE and RECORD_STATE are not used when building the call state.
        /// </summary>
        enum LINE_STATE_MASK
        {
            /// <summary>
            /// Each flag is a distinct power of two, so it can be tested with a bitwise AND against
            /// the raw register value without disturbing the others.
            /// </summary>
            CHANNEL_STATE = 1,
            RECORD_STATE = 2,
            DIRECT_DEFINED = 4,
            DIRECT_OUTGOING = 8,
            RING_DETECTED = 16, /* входящий звонок */
        };

        /// <summary>
        /// Static and shared by all channels; in this class it is used only by the constructor to
        /// log each channel created.
        /// </summary>
        protected static readonly RALMEFEN.Utils.ILogTool Log = RALMEFEN.Utils.Log.Instance;
        /// <summary>
        /// Passed as the last argument of nearly every Rdata call, and as the only argument to
        /// GetChanType. GetInfo casts it to int, so an index above Int32.MaxValue would appear
        /// negative there.
        /// </summary>
        protected readonly uint m_Id;
        /// <summary>
        /// Read once in the constructor to reach Rdata; no other member here uses it afterwards.
        /// </summary>
        private readonly Sb m_Sb;
        /// <summary>
        /// Being protected, it lets derived classes issue their own register calls for the same
        /// channel through the same object.
        /// </summary>
        protected readonly ManagedRdata.Rdata m_Rdata;

        /// <summary>
        /// The Rdata instance is taken from sb once here, so the channel keeps using it even if sb
        /// later exposes a different one.
        /// </summary>
        public CommonChannel(Sb sb, uint id)
        {
            m_Id = id;
            m_Sb = sb;
            // This assignment must follow the one to m_Sb, since Rdata is read through that field.
            m_Rdata = m_Sb.Rdata;
            // The message text is built by String.Format before the call, whether or not the
            // logger records Information entries.
            Log.Information(String.Format("CommonChannel ctor done for ID = {0}", m_Id));
        }

        /// <summary>
        /// Returning null gives the remoting object an infinite lease, so the remote proxy stays
        /// valid for as long as the server process runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// Channel index on the card, fixed at construction and passed with every register call.
        /// </summary>
        public uint Id { get { return m_Id; } }

        #region ICommonChannel Members

        /// <summary>
        /// The field order of the returned text is fixed: recording flag, level, call state code,
        /// time counter, phone number, line name. Any code that parses the record depends on this
        /// sequence and on the single spaces between fields.
        /// </summary>
        internal string GetChannelState()
        {
            // All values are read in separate calls, so the summary is not an atomic snapshot;
            // state may change between reads.
            int rState = IsRecordingNow;
            int lLevel = Level;
            int lTimeCounter = CallDuration;

            // An empty phone number still yields a field: length "00000000" then nothing. The
            // record therefore keeps its separators and shows two adjacent spaces where the number
            // would be.
            string phoneNumber = this.PhoneNumber;
            string lLine = this.LineName;

            // Raw line state is a bit set built from LINE_STATE_MASK; it is collapsed below to one
            // small code.
            int lCallState = m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsLineState, m_Id);
            // Priority order matters: a ring overrides any direction bits, so an incoming ring
            // reports 3 even if DIRECT_DEFINED is also set. Result codes: 3 ring, 2 defined
            // outgoing, 1 defined incoming, 0 direction not defined.
            if ((lCallState & (int)LINE_STATE_MASK.RING_DETECTED) != 0)
                lCallState = 3;
            else if ((lCallState & (int)LINE_STATE_MASK.DIRECT_DEFINED) != 0)
            {
                // DIRECT_OUTGOING is only consulted when DIRECT_DEFINED is set; with bit 4 clear,
                // bit 8 alone yields 0.
                if ((lCallState & (int)LINE_STATE_MASK.DIRECT_OUTGOING) != 0)
                    lCallState = 2;
                else
                    lCallState = 1;
            }
            else
                lCallState = 0;
            // Each numeric field is 8 lowercase hex digits preceded by its length "00000008";
            // strings are preceded by their length in the same hex form. For example, level 255
            // gives "00000008 000000ff", and number "123" gives "00000003 123". Negative ints
            // format as their two's complement bits, such as -1 as "ffffffff".
            return String.Format("00000008 {0} 00000008 {1} 00000008 {2} 00000008 {3} {4} {5} {6} {7}", rState.ToString("x8"), lLevel.ToString("x8"),
                lCallState.ToString("x8"), lTimeCounter.ToString("x8"), phoneNumber.Length.ToString("x8"),
                phoneNumber, lLine.Length.ToString("x8"), lLine);
        }

        /// <summary>
        /// Reads and writes the same register, rsIncomingStore. Any validation of the written int
        /// is left to Rdata or the card.
        /// </summary>
        public int StoreMissedCalls
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsIncomingStore, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsIncomingStore, m_Id);
            }
        }

        /// <summary>
        /// The tone detector settings below each use one register for both get and set. The next
        /// read therefore asks the card for the register that was just written.
        /// </summary>
        public int FaxDetectorThreshold
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFaxThreshold, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFaxThreshold, m_Id);
            }
        }

        public int AonReqDetectorThreshold
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonReqThreshold, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonReqThreshold, m_Id);
            }
        }

        public int FaxDetectorMinTime
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFaxMinTime, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFaxMinTime, m_Id);
            }
        }

        /// <summary>
        /// Exposed as an int rather than a bool. Whatever integer is written is stored as given, so
        /// callers choose the encoding.
        /// </summary>
        public int FskEnable
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFskEnable, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFskEnable, m_Id);
            }
        }

        /// <summary>
        /// Uses rsRecordMinLenIn. RecordMinLenOutMs uses the separate rsRecordMinLenOut register,
        /// so the two limits are set independently for each channel.
        /// </summary>
        public int RecordMinLenInMs
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordMinLenIn, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordMinLenIn, m_Id);
            }
        }

        public int AonDetectorTimeout
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonTimeout, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonTimeout, m_Id);
            }
        }

        /// <summary>
        /// The Ms suffix exists only in the property name. The value reaches rsVoxTimeout with no
        /// unit conversion here.
        /// </summary>
        public int VoxTimeoutMs
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsVoxTimeout, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsVoxTimeout, m_Id);
            }
        }

        /// <summary>
        /// GetInfo turns this register into a bool by testing for nonzero. A value of 2, for
        /// example, is reported there simply as enabled.
        /// </summary>
        public int RecordingEnabled
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordingRegime, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordingRegime, m_Id);
            }
        }

        public int BeepDetectorThreshold
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneBeepThreshold, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneBeepThreshold, m_Id);
            }
        }

        /// <summary>
        /// AonDetectorSignalNoise1 uses rsToneAonSn1 and this property uses rsToneAonSn2, so each
        /// must be written on its own.
        /// </summary>
        public int AonDetectorSignalNoise2
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonSn2, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonSn2, m_Id);
            }
        }

        public int AonDetectorThreshold
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonThreshold, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonThreshold, m_Id);
            }
        }

        public int AonDetectorMode
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonMode, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonMode, m_Id);
            }
        }

        public int ToneDetectorSignalNoice
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneDetSignalNoice, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneDetSignalNoice, m_Id);
            }
        }

        public int AonReqDetectorSignalNoise
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonReqSignalNoise, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonReqSignalNoise, m_Id);
            }
        }

        /// <summary>
        /// Read-only, and separate from rsLineState, whose direction bits GetChannelState decodes.
        /// The two values come from different calls and so are taken at different moments.
        /// </summary>
        public int CallDirection
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsLineDirection, m_Id);
            }
        }

        public int ToneDetectorMinPause
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneDetMinPause, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneDetMinPause, m_Id);
            }
        }

        public int AonDetectorSignalNoise1
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonSn1, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonSn1, m_Id);
            }
        }

        public int SerialNumberOfCard
        {
            get
            {
                // The serial number is cast to Int32; values above Int32.MaxValue appear as
                // negative numbers.
                return (Int32)m_Rdata.GetCardSerialNumber(m_Id);
            }
        }

        public int ToneDetectorMinLength
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneDetMinLen, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneDetMinLen, m_Id);
            }
        }

        /// <summary>
        /// Cuts the string at the first NUL, since register strings come back in fixed-size
        /// buffers. "ab\0\0" becomes "ab"; a string with no NUL is returned unchanged, and a
        /// leading NUL gives an empty string. A null argument throws.
        /// </summary>
        static public string TrimZeros(string str)
        {
            int pos = str.IndexOf('\0');
            if (pos >= 0)
            {
                // Everything after the first NUL is dropped, including any later non-NUL text, so
                // "ab\0cd" becomes "ab".
                str = str.Substring(0, pos);
            }
            return str;
        }


        /// <summary>
        /// Read-only. It returns the text before the first NUL in rsDataRateFormatsAvailable and
        /// does no further parsing, so splitting the list is left to the caller.
        /// </summary>
        public string AvailableDataFormat
        {
            get
            {
                string fmtName = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.rsDataRateFormatsAvailable, m_Id);
                fmtName = TrimZeros(fmtName);
                return fmtName;
            }
        }

        /// <summary>
        /// The line name is stored in the record file mask register; setting it writes the string
        /// as given, while reading trims at the first NUL.
        /// </summary>
        public string LineName
        {
            get
            {
                string lineName = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.rsRecordFileMask, m_Id);
                lineName = TrimZeros(lineName);
                return lineName;
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordFileMask, m_Id);
            }
        }

        /// <summary>
        /// Recomputed on every access, which issues six register calls. Two reads in a row can
        /// therefore differ, and each one costs a round of card access.
        /// </summary>
        public string ChannelState
        {
            get
            {
                return GetChannelState();
            }
        }

        public int SampleRate
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordSampleRate, m_Id);
            }
            // The setter writes rsRecordSampleRateSet while the getter reads rsRecordSampleRate,
            // so a value just set may not be read back at once.
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordSampleRateSet, m_Id);
            }
        }

        /// <summary>
        /// GetInfo reports this register as paused for any nonzero value.
        /// </summary>
        public int RecordPause
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordPause, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordPause, m_Id);
            }
        }

        /// <summary>
        /// Read-only. GetInfo maps any nonzero value to true for its BrokenLine flag.
        /// </summary>
        public int BrokenLine
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsLineIsBroken, m_Id);
            }
        }

        public int FaxDetectorFreq
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFaxFreq, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFaxFreq, m_Id);
            }
        }

        public int BeepDetectorSignalNoise
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneBeepSignalNoise, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneBeepSignalNoise, m_Id);
            }
        }

        public int FaxDetectorSignalNoice
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFaxSignalNoice, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFaxSignalNoice, m_Id);
            }
        }

        public int BeepDetectorFreq
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneBeepFreq, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneBeepFreq, m_Id);
            }
        }


        /// <summary>
        /// Read-only. The number comes from rsLineNumber cut at the first NUL, and that trimmed
        /// length is the prefix GetChannelState writes before it; "123" followed by padding NULs
        /// gives "00000003 123".
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                string lPhoneNumber = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.rsLineNumber, m_Id);
                lPhoneNumber = TrimZeros(lPhoneNumber);
                return lPhoneNumber;
            }
        }

        /// <summary>
        /// Read-only. GetChannelState uses the raw value as its first numeric field, and GetInfo
        /// compares it with zero to get its recording flag.
        /// </summary>
        public int IsRecordingNow
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsIsRecordNow, m_Id);
            }
        }

        public void CtiBeginRecording(int _cti_call_id, DateTime _start_time, int _call_direction, string _object_name, string _remote_phone_number, string _operator_id, string _operator_name, string _service_id, string _service_name)
        {
        }
        /// <summary>
        /// GetInfo copies this value into its DateFormat field. The getter trims at the first NUL
        /// but the setter sends the string unchanged. A written "ab\0cd" therefore reads back as
        /// "ab".
        /// </summary>
        public string DataFormat
        {
            get
            {
                string fmtName = m_Rdata.GetRegStateString(ManagedRdata.RegFunc.rsDataRateFormat, m_Id);
                fmtName = TrimZeros(fmtName);
                return fmtName;
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsDataRateFormat, m_Id);
            }
        }

        public int RecordMinLenOutMs
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordMinLenOut, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordMinLenOut, m_Id);
            }
        }

        public int FskFreq
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFskFreq, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFskFreq, m_Id);
            }
        }

        public int FskStartMode
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneFskMode, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneFskMode, m_Id);
            }
        }

        //ToneDetWait

        public int ToneDetectorWait
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneDetWait, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneDetWait, m_Id);
            }
        }

        /// <summary>
        /// Read-only rsTimeCounter value, which GetChannelState places in the fourth numeric field
        /// as eight hex digits; 90 becomes "0000005a".
        /// </summary>
        public int CallDuration
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsTimeCounter, m_Id);
            }
        }

        /// <summary>
        /// Unlike BrokenLine, this state is writable, through the same rsLineActive code it is read
        /// from.
        /// </summary>
        public int LineActive
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsLineActive, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsLineActive, m_Id);
            }
        }

        /// <summary>
        /// As with the other Ms properties, the value goes to rsRecordMaxLen unconverted.
        /// </summary>
        public int RecordMaxLenMs
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordMaxLen, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordMaxLen, m_Id);
            }
        }

        public int AonReqDetectorFreq
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonReqFreq, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonReqFreq, m_Id);
            }
        }

        public int ToneDetectorThreshold
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneDetThreshold, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneDetThreshold, m_Id);
            }
        }

        public void CtiEndRecording(int _cti_call_id, int _is_processed, int _is_important, string _service_id, string _service_name, string comments)
        {
        }

        public int RecordPrealarmMs
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordPrealarm, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordPrealarm, m_Id);
            }
        }

        public int ToneDetectorPause
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneDetPause, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneDetPause, m_Id);
            }
        }

        /// <summary>
        /// Read-only rsChanLevel value, reported as the second numeric field of the channel state
        /// record; 255 becomes "000000ff".
        /// </summary>
        public int Level
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsChanLevel, m_Id);
            }
        }

        /// <summary>
        /// Uses a dedicated Rdata call instead of a register code, with the channel index as its
        /// only argument.
        /// </summary>
        public int ChannelType
        {
            get
            {
                return m_Rdata.GetChanType(m_Id);
            }
        }

        /// <summary>
        /// Reads and writes rsChanMode. GetInfo reports the raw value unchanged as ChannelMode.
        /// </summary>
        public int Mode
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsChanMode, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsChanMode, m_Id);
            }
        }

        public int RecordOverlapMs
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsRecordOverlap, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsRecordOverlap, m_Id);
            }
        }

        public int AonReqDetectorGive
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsToneAonReqGive, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsToneAonReqGive, m_Id);
            }
        }

        /// <summary>
        /// The start and stop thresholds sit in separate registers and are written by separate
        /// calls. Nothing in this class keeps them in any order relative to each other.
        /// </summary>
        public int VoxThresholdStop
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsVoxThresholdStop, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsVoxThresholdStop, m_Id);
            }
        }

        public int VoxThresholdStart
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsVoxThresholdStart, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsVoxThresholdStart, m_Id);
            }
        }

        /// <summary>
        /// Writable as well as readable, with the value going to rsErrorDetectedType unchanged.
        /// </summary>
        public int ErrorDetectedType
        {
            get
            {
                return m_Rdata.GetRegStateInt(ManagedRdata.RegFunc.rsErrorDetectedType, m_Id);
            }
            set
            {
                m_Rdata.SetRegState(value, ManagedRdata.RegFunc.rsErrorDetectedType, m_Id);
            }
        }

        #endregion

        /// <summary>
        /// Builds a serializable summary for remote clients; integer registers for flags map to
        /// true when nonzero. Like the channel summary, the fields are read one by one, not as a
        /// single snapshot.
        /// </summary>
        public RemoteSbInterface.SimpleChannel GetInfo()
        {
            // The initializer reads the properties in the listed order, making eight register
            // calls; Id needs none. SampleRate here is the rsRecordSampleRate reading, not
            // necessarily the last value written through the setter.
            return new RemoteSbInterface.SimpleChannel
            {
                BrokenLine = BrokenLine != 0,
                ChannelId = (int)Id,
                ChannelMode = Mode,
                DateFormat = DataFormat,
                IsRecordingNow = IsRecordingNow != 0,
                LineName = LineName,
                RecordingEnabled = RecordingEnabled != 0,
                RecordPause = RecordPause != 0,
                SampleRate = SampleRate,
            };
        }
    }
}

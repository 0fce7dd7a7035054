/*
 * Lets a property grid edit a channel's presence-record settings: input and output enable, a WAV
 * file, two pauses, an amplitude and a mode. WarnRecAmplitude is the amplitude shown to the user.
 * WarningRecordAmplitudeProvider translates between it and the integer code the channel stores,
 * with one table for E1 and BRI cards and another for all other card types. SAWarningRecord reads
 * the channel in OnAnalogDigitalChanged and writes it in Apply, passing the amplitude through the
 * provider both ways, with per-card defaults for anything outside the table. A new file name is
 * taken only after checkWarningFile confirms the channel's sample rate and a single channel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PropertyGridUtils;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Drawing.Design;
using RemoteSbInterface;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    /// <summary>
    /// Amplitude value compared by number, so separate instances holding the same amplitude are
    /// equal and hash alike, which lets them serve as dictionary keys in the provider; Amplitude
    /// must not change while an instance is used as a key.
    /// </summary>
    public class WarnRecAmplitude
    {
        public static readonly WarnRecAmplitude DefaultAmplitude = new WarnRecAmplitude(6);

        public int Amplitude;

        public WarnRecAmplitude(int ampl)
        {
            Amplitude = ampl;
        }

        public override bool Equals(object obj)
        {
            // A null argument fails the is test, so Equals(null) returns false.
            if (!(obj is WarnRecAmplitude))
                return false;
            WarnRecAmplitude other = (WarnRecAmplitude)obj;
            return (other.Amplitude == Amplitude);
        }

        public override int GetHashCode()
        {
            return Amplitude.GetHashCode();
        }

        public override string ToString()
        {
            // Shows the bare number, e.g. -9.
            return string.Format("{0}", Amplitude);
        }
    }

    //--------------------------------------------------
    // WarningRecordAmplitudeProvider
    public class WarningRecordAmplitudeProvider
    {
        protected CARDSID mCardType;

        /// <summary>
        /// Built from the amplitude keys, so it offers exactly the amplitudes in the current card's
        /// table.
        /// </summary>
        protected TypeConverter.StandardValuesCollection mValues;

        protected WarnRecAmplitude mDefaultAmplitude;

        protected int mDefaultValue;

        /// <summary>
        /// The two dictionaries hold the same pairs in opposite directions, and every entry is
        /// added to both; Dictionary.Add throws on a duplicate key, so each code and each amplitude
        /// may appear only once.
        /// </summary>
        protected Dictionary<int, WarnRecAmplitude> mValue2Amplitude = new Dictionary<int, WarnRecAmplitude>();
        protected Dictionary<WarnRecAmplitude, int> mAmplitude2Value = new Dictionary<WarnRecAmplitude, int>();

        public WarningRecordAmplitudeProvider(CARDSID card_type)
        {
            mCardType = card_type;
            if (mCardType == CARDSID.CARDSID_E1 || mCardType == CARDSID.CARDSID_BRI)
            {
                // For E1 and BRI an unknown code reads as amplitude 0, and an unknown amplitude is
                // written as the fixed code below, which lies outside the table's range of 96 to
                // 254.
                mDefaultAmplitude = new WarnRecAmplitude(0);
                mDefaultValue = 0x1111010B;

                // Builds 80 entries for amplitudes 6 down to -73, with code (127 - (6 - index)) *
                // 2: index 6 gives 254, index 0 gives 242 and index -73 gives 96, so the codes are
                // the even numbers from 96 to 254.
                for (int index = 6; index >= -73; --index)
                {
                    int src = (((byte)127 - (byte)(6 - index)) << 1) & 0xff;

                    WarnRecAmplitude ampl = new WarnRecAmplitude(index);

                    mValue2Amplitude.Add(src, ampl);
                    mAmplitude2Value.Add(ampl, src);
                }
            }
            else
            {
                // Other cards use codes 1 to 15 for amplitudes -36 to 24, spaced 6 apart up to
                // -12, 3 apart from -12 to 12 and 6 apart above; the defaults pair amplitude 12
                // with code 13, as the table does.
                mDefaultAmplitude = new WarnRecAmplitude(12);
                mDefaultValue = 13;

                WarnRecAmplitude ampl;
                ampl = new WarnRecAmplitude(-36);
                mValue2Amplitude.Add(1, ampl);
                mAmplitude2Value.Add(ampl, 1);
                ampl = new WarnRecAmplitude(-30);
                mValue2Amplitude.Add(2, ampl);
                mAmplitude2Value.Add(ampl, 2);
                ampl = new WarnRecAmplitude(-24);
                mValue2Amplitude.Add(3, ampl);
                mAmplitude2Value.Add(ampl, 3);
                ampl = new WarnRecAmplitude(-18);
                mValue2Amplitude.Add(4, ampl);
                mAmplitude2Value.Add(ampl, 4);
                ampl = new WarnRecAmplitude(-12);
                mValue2Amplitude.Add(5, ampl);
                mAmplitude2Value.Add(ampl, 5);
                ampl = new WarnRecAmplitude(-9);
                mValue2Amplitude.Add(6, ampl);
                mAmplitude2Value.Add(ampl, 6);
                ampl = new WarnRecAmplitude(-6);
                mValue2Amplitude.Add(7, ampl);
                mAmplitude2Value.Add(ampl, 7);
                ampl = new WarnRecAmplitude(-3);
                mValue2Amplitude.Add(8, ampl);
                mAmplitude2Value.Add(ampl, 8);
                ampl = new WarnRecAmplitude(0);
                mValue2Amplitude.Add(9, ampl);
                mAmplitude2Value.Add(ampl, 9);
                ampl = new WarnRecAmplitude(3);
                mValue2Amplitude.Add(10, ampl);
                mAmplitude2Value.Add(ampl, 10);
                ampl = new WarnRecAmplitude(6);
                mValue2Amplitude.Add(11, ampl);
                mAmplitude2Value.Add(ampl, 11);
                ampl = new WarnRecAmplitude(9);
                mValue2Amplitude.Add(12, ampl);
                mAmplitude2Value.Add(ampl, 12);
                ampl = new WarnRecAmplitude(12);
                mValue2Amplitude.Add(13, ampl);
                mAmplitude2Value.Add(ampl, 13);
                ampl = new WarnRecAmplitude(18);
                mValue2Amplitude.Add(14, ampl);
                mAmplitude2Value.Add(ampl, 14);
                ampl = new WarnRecAmplitude(24);
                mValue2Amplitude.Add(15, ampl);
                mAmplitude2Value.Add(ampl, 15);
            }

            mValues = new TypeConverter.StandardValuesCollection(mAmplitude2Value.Keys);
        }


        public TypeConverter.StandardValuesCollection EvailabledValues
        {
            get
            {
                return mValues;
            }
        }

        /// <summary>
        /// Unknown codes yield the card's default amplitude, e.g. odd code 243 on an E1 card reads
        /// as 0, and code 0 on other cards reads as 12.
        /// </summary>
        public WarnRecAmplitude Value2Amplitude(int value)
        {
            if (!mValue2Amplitude.ContainsKey(value))
            {
                return mDefaultAmplitude;
            }
            else
            {
                return mValue2Amplitude[value];
            }
        }

        /// <summary>
        /// The lookup uses value equality, so any instance holding a listed amplitude finds its
        /// code, while an unlisted one gets mDefaultValue; a null amplitude makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public int Amplitude2Value(WarnRecAmplitude ampl)
        {
            if (!mAmplitude2Value.ContainsKey(ampl))
            {
                return mDefaultValue;
            }
            else
            {
                return mAmplitude2Value[ampl];
            }
        }
    }

    public class SAWarningRecord : IObjectSettings, IEnumInfoProvider
    {
        private PropertyGridUtils.BoolValues _OutputEnabled= 0;
        private PropertyGridUtils.BoolValues _InputEnabled = 0;
        private string _Filename = "";
        private int _PauseInput = 0;
        private int _PauseOutput = 0;

        private WarnRecAmplitude _Amplitude;

        public enum WarningRecordMode { WarningRecordMode_WarningOfRecord =0, WarningRecordMode_AutoAnswerSalutation = 1 };
        private WarningRecordMode _Mode = WarningRecordMode.WarningRecordMode_WarningOfRecord;

        internal bool AccessWarningGenerator = false;
        internal bool CanAcceptWarningRecord = false;
        internal bool CanAutoAnswerMode = false;

        /// <summary>
        /// Created on first use of AmlitudesProvider from the channel's card type and then kept, so
        /// its table follows the card type seen at that moment.
        /// </summary>
        internal WarningRecordAmplitudeProvider m_AmlitudesProvider = null;
        protected WarningRecordAmplitudeProvider AmlitudesProvider
        {
            get
            {
                if (m_AmlitudesProvider == null)
                {
                    m_AmlitudesProvider = new WarningRecordAmplitudeProvider(Channel.CardType);
                }
                return m_AmlitudesProvider;
            }
        }

        public SAWarningRecord(SbChannel channel) : base(channel)
        {
            AccessWarningGenerator = (int)RALMEFEN.Utils.RegistryHelper.ReadRegistryValue("SmartLogger2\\Sources\\SbSource", "AccessRecordBeep", 0) == 1;
            CARDSID card_type = channel.CardType;
            // Only these six card types make the settings editable and read the auto-answer
            // setting; any other card leaves both flags false.
            switch (card_type)
            {
                case CARDSID.CARDSID_SA:
                case CARDSID.CARDSID_SA1:
                case CARDSID.CARDSID_SA2:
                case CARDSID.CARDSID_SA3:
                case CARDSID.CARDSID_BRI:
                case CARDSID.CARDSID_E1:
                    CanAcceptWarningRecord = true;
                    CanAutoAnswerMode = AnalogChannel.AutoAnswerEnable != 0;
                    break;
                default:
                    System.Diagnostics.Trace.WriteLine("SAWarningRecord.SAWarningRecord ReadOnly becose this card id does not support play file");
                    break;
            }
            System.Diagnostics.Trace.WriteLine("SAWarningRecord.SAWarningRecord auto answe mode is = " + (CanAutoAnswerMode ? "Enable" : "Disable"));
        }

        internal override void OnLineEnabledChanged(bool lineEnabled)
        {
            // The argument is used as a read-only state: supported cards get false and stay
            // editable, while any other card gets true.
            EnableProperies(!CanAcceptWarningRecord);
        }

        internal void EnableProperies(bool enable)
        {
            try
            {
                Wrapper.SetPropertyDescriptorReadOnly(enable);
                // Mode gets its own read-only state only when the rest stayed editable, so on an
                // unsupported card it stays read-only with everything else.
                if (!enable)
                {
                    Wrapper.SetPropertyDescriptorReadOnly("Mode", !CanAutoAnswerMode);//Если auto_answer_mode установлен в докнфиге в disable то нельзя устанавливать Mode в enable
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SAWarningRecord.EnableProperies throw exception: " + e.Message);
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
            }
        }

        
        internal override void Apply()
        {
            // All writes share one try block: an exception skips the remaining writes and is
            // logged and shown, and base.Apply still runs afterwards.
            try
            {
                AnalogChannel.PresenceRecordInputEnable = (int)InputEnabled;
                AnalogChannel.PresenceRecordOutputEnable = (int)OutputEnabled;
                // The Filename getter turns null or whitespace into an empty string before it is
                // written.
                AnalogChannel.PresenceRecordFilename = Filename;
                AnalogChannel.PresenceRecordInputPause = PauseInput;
                AnalogChannel.PresenceRecordOutputPause = PauseOutput;
                // Maps the amplitude back to a code, e.g. -3 on an E1 card gives (127 - 9) * 2 =
                // 236 and -9 on other cards gives 6; a still-null Amplitude makes the lookup throw
                // into the catch.
                int value = AmlitudesProvider.Amplitude2Value(Amplitude);
                AnalogChannel.PresenceRecordAmplitude = value;
                AnalogChannel.PresenceRecordMode = (int)Mode;
            }
            catch (Exception ee)
            {
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.Config, ee);
            }
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            try
            {
                InputEnabled = (BoolValues)AnalogChannel.PresenceRecordInputEnable;
                OutputEnabled = (BoolValues)AnalogChannel.PresenceRecordOutputEnable;
                // The file name goes straight to the field, skipping the setter, so a stored name
                // is not rechecked against the WAV rules and does not set Modified; the other
                // values go through setters and set Modified when they differ.
                _Filename = AnalogChannel.PresenceRecordFilename;
                PauseInput = AnalogChannel.PresenceRecordInputPause;
                PauseOutput = AnalogChannel.PresenceRecordOutputPause;
                int value = AnalogChannel.PresenceRecordAmplitude;
                // Instances come from the provider's table, so reading the same code again returns
                // the same instance and the Amplitude setter sees no change.
                WarnRecAmplitude ampl = AmlitudesProvider.Value2Amplitude(value);
                Amplitude = ampl;
                // Mode is cast without a range check, so a code other than 0 or 1 is kept as an
                // unnamed enum value.
                Mode = (WarningRecordMode)AnalogChannel.PresenceRecordMode;
            }
            catch (Exception ee)
            {
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.Config, ee);
            }
        }

        [DisplayName("SAWarningRecordInputEnabled", 1)]
        [DefaultValue(BoolValues.False)]
        public BoolValues InputEnabled
        {
            get { return _InputEnabled; }
            set
            {
                if (_InputEnabled != value)
                {
                    _InputEnabled = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SAWarningRecordOutputEnabled", 2)]
        [DefaultValue(BoolValues.False)]
        public BoolValues OutputEnabled
        {
            get { return _OutputEnabled; }
            set
            {
                if (_OutputEnabled != value)
                {
                    _OutputEnabled = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Accepts a null or empty name at once, which clears the file. Any other name must open as
        /// a WAV file with the channel's sample rate and one channel. Any failure, including a file
        /// that cannot be opened, shows its message in an error box and returns false, and the
        /// reader is closed in every case.
        /// </summary>
        internal bool checkWarningFile(string value)
        {
            bool add = string.IsNullOrEmpty(value);

            if (!add)
            {
                RALMEFEN.Utils.WavFileReader sr = null;
                try
                {
                    int rec_fs = AnalogChannel.SampleRate;
                    sr = new RALMEFEN.Utils.WavFileReader();
                    sr.Open(value);

                    if (sr.SampleRate != rec_fs)
                    {
                        throw new ApplicationException(NetUIResources.ResStringLoader.LoadString("SAWarningRecord_SampleRateWrong"));
                    }
                    if (sr.ChannelsCount != 1)
                    {
                        throw new ApplicationException(NetUIResources.ResStringLoader.LoadString("SAWarningRecord_ChannelCountWrong"));
                    }

                    add = true;
                }
                catch (Exception ex)
                {
                    add = false;
                    MessageBox.Show(
                        ex.Message,
                        NetUIResources.ResStringLoader.LoadString("ERROR"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr = null;
                    }
                }
            }
            return add;
        }

        [DisplayName("SAWarningRecordFileName", 3)]
        [Editor(typeof(FileNameEditorWAV), typeof(UITypeEditor))]
        [DefaultValue("")]
        public string Filename
        {
            // A whitespace-only name reads back as an empty string.
            get
            {
                if (!string.IsNullOrWhiteSpace(_Filename))
                {
                    return _Filename;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // The new value is compared with the raw field, and a rejected file leaves the
                // previous name in place; a whitespace-only name is not empty, so checkWarningFile
                // tries to open it.
                if (_Filename != value)
                {
                    if (checkWarningFile(value))
                    {
                        _Filename = value;
                        Modified = true;
                    }
                }
            }
        }
        

        /// <summary>
        /// The track bar limits both pauses to 1 to 5, but Apply writes them as they are.
        /// </summary>
        [DisplayName("SAWarningRecordInputPause", 4)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DefaultValue(2)]
        [DisplayTrackBar(1, 5)]
        public int PauseInput
        {
            get { return _PauseInput; }
            set
            {
                if (_PauseInput != value)
                {
                    _PauseInput = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SAWarningRecordOutputPause", 5)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DefaultValue(2)]
        [DisplayTrackBar(1, 5)]
        public int PauseOutput
        {
            get { return _PauseOutput; }
            set
            {
                if (_PauseOutput != value)
                {
                    _PauseOutput = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SAWarningRecordAmplitude", 6)]
        [TypeConverter(typeof(WarnRecAmplitudeConverter))]
        public WarnRecAmplitude Amplitude
        {
            get { return _Amplitude; }
            set
            {
                // != compares references here, since WarnRecAmplitude overrides Equals but not the
                // operators, so an equal amplitude in a new instance still sets Modified.
                if (_Amplitude != value)
                {
                    _Amplitude = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SAWarningRecordMode", 7)]
        [DefaultValue(WarningRecordMode.WarningRecordMode_WarningOfRecord)]
        public WarningRecordMode Mode
        {
            get { return _Mode; }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Only Amplitude gets a value list, taken from the provider, which this call creates if
        /// needed; any other property name returns null.
        /// </summary>
        public System.Collections.ICollection GetEnabledValues(string propertyName)
        {
            if (propertyName == "Amplitude")
            {
                return AmlitudesProvider.EvailabledValues;
            }
            return null;
        }
    }
}

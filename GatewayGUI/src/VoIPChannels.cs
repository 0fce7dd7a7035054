/*
 * Models a gateway channel and the property-grid settings objects built for it. VoIPChannel holds
 * the channel state, the gateway and optional sample rate and module info, and builds a settings
 * object plus its display wrapper for a key. VoIPChannelSettings is the shared base: it loads
 * values from the channel through the virtual OnSettingsChanged, keeps an edit flag that raises
 * OnModified, and on each Wrapper assignment marks properties read-only unless the channel mode
 * has the Control flag. VoIPChannelSettingsObject edits the audio output format, codec, container
 * and watermark, offers only codecs that fit the channel's sample rate and module, and writes them
 * to the channel state on Apply.
 */
using System.Collections.Generic;
using System.ComponentModel;
using RemoteGatewayInterface;
using PropertyGridUtils;
using System.Drawing.Design;
using GatewayDataSource;
using ConfigLib;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace GatewayGUI
{   
    public class VoIPChannel
    {
        /// <summary>
        /// This and the next constructor leave Info null; only the three-argument constructor sets
        /// it.
        /// </summary>
        public VoIPChannel(ChannelState _channelState, GatewayStation _gw)
        {
            m_gateway = _gw.Gateway;
            m_channelState = _channelState;
        }
        public VoIPChannel(ChannelState _channelState, IRemoteGatewayBase _gw)
        {
            m_gateway = _gw;
            m_channelState = _channelState;
        }
        
        public VoIPChannel(ChannelState _channelState, IRemoteGatewayBase _gw, ChannelInfo _info)
        {
            m_gateway = _gw;
            m_channelState = _channelState;
            m_info = _info;
        }

        public ChannelInfo Info { get { return m_info; } }

        public ChannelState ChanState
        {
            get
            {
                return m_channelState;
            }
            set
            {
                m_channelState = value;
            }
        }

        public IRemoteGatewayBase Gateway
        {
            get
            {
                return m_gateway;
            }
        }       

        private ChannelInfo m_info;
        private ChannelState m_channelState;        
        private IRemoteGatewayBase m_gateway;

        /// <summary>
        /// Assigning Wrapper applies the read-only rules before the wrapper is returned; the caller
        /// receives the wrapper rather than the settings object.
        /// </summary>
        public PropertyGridUtils.PropDispNameWrapper CreateVoIPChannelSettings()
        {
            var settings = new VoIPChannelSettingsObject(this);
            settings.Wrapper = new PropDispNameWrapper(settings);
            return settings.Wrapper;
        }


        /// <summary>
        /// Keys are matched exactly and case-sensitively: Audio, Video and StreamVideo each build
        /// their own settings type, and any other key returns null.
        /// </summary>
        public PropertyGridUtils.PropDispNameWrapper CreateObjectSettings(string key)
        {
            if (key == "Audio")
            {
                var settings = new VoIPChannelSettingsObject(this);
                settings.Wrapper = new PropDispNameWrapper(settings);
                return settings.Wrapper;
            }
            else if (key == "Video")
            {
                var settings = new VoIPChVideoSettingsObject(this);
                settings.Wrapper = new PropDispNameWrapper(settings);
                return settings.Wrapper;
            }
            else if (key == "StreamVideo")
            {
                var settings = new VideoStreamSettingsObject(this);
                settings.Wrapper = new PropDispNameWrapper(settings);
                return settings.Wrapper;
            }
            else
            {
                return null;                
            }
        }
    }

    public class ChannelInfo
    {
        public ChannelInfo(int _samplerate, string _modulename)
        {
            SampleRate = _samplerate;
            ModuleName = _modulename;
        }

        public int SampleRate { get; private set; }
        public string ModuleName { get; private set; }
    }

    public abstract class VoIPChannelSettings
    {
        /// <summary>
        /// OnModified fires on every assignment to Modified, including repeated ones with the same
        /// value.
        /// </summary>
        public delegate void delegateOnModified(bool modified);
        public event delegateOnModified OnModified;

        public delegate void delegateOnReadOnlyChanged();
        public event delegateOnReadOnlyChanged OnReadOnlyChanged;

        bool m_Modified = false;
        /// <summary>
        /// Derived setters set this to true when a value changes; Apply and the refresh methods
        /// clear it.
        /// </summary>
        [Browsable(false)]
        internal bool Modified
        {
            get
            {
                return m_Modified;
            }
            set
            {
                m_Modified = value;
                if (OnModified != null)
                {
                    OnModified(m_Modified);
                }
            }
        }

        [Browsable(false)]
        public bool IsModified
        {
            get
            {
                return m_Modified;
            }
        }

        PropDispNameWrapper m_Wrapper;

        [Browsable(false)]
        public PropDispNameWrapper Wrapper
        {
            get
            {
                return m_Wrapper;
            }
            // Runs the read-only filters right away, and overrides such as
            // VoIPChannelSettingsObject.ReadOnlyFilter use Wrapper, so this is where the grid's
            // editable state is first set.
            set
            {
                m_Wrapper = value;
                SetReadOnly();
            }
        }

        VoIPChannel m_channel;

        [Browsable(false)]
        public VoIPChannel Channel
        {
            get
            {
                return m_channel;
            }
        }

        /// <summary>
        /// Calls the virtual OnSettingsChanged before the derived constructor body runs, so
        /// overrides see derived field initializers but nothing set in derived constructors, and
        /// Wrapper is still null.
        /// </summary>
        protected VoIPChannelSettings(VoIPChannel channel)
        {
            m_channel = channel;
            OnSettingsChanged();
        }

        internal virtual void Apply()
        {
            Modified = false;
        }

        internal virtual void ReadOnlyFilter(bool _readonly)
        {

        }

        internal virtual void ReadOnlyVideoFilter(bool _readonly)
        {

        }

        protected virtual void OnSettingsChanged()
        {
        }

        /// <summary>
        /// Reloads from the channel while keeping reload changes apart from pending user edits.
        /// Example: if the flag was true and the reload changes nothing, the flag is restored to
        /// true without raising OnModified; if the reload changes a value, the grid is refreshed
        /// and the flag cleared with OnModified(false).
        /// </summary>
        internal void ProcessOnSettingsChanged()
        {
            bool backmodified = Modified;
            // Writing the field skips OnModified, so the check below sees only changes made by the
            // reload.
            m_Modified = false;
            OnSettingsChanged();
            if (Modified == true)
            {
                TypeDescriptor.Refresh(Wrapper);
                Modified = false;
            }
            else
            {
                m_Modified = backmodified;
            }
        }

        /// <summary>
        /// This method  is needed to alert the property grid to
        /// the change in the value controlled by the DynamicTypeDescripter.
        /// </summary>
        public void Refresh()
        {
            // Unlike ProcessOnSettingsChanged, this always refreshes and clears the flag, dropping
            // pending edits.
            OnSettingsChanged();
            TypeDescriptor.Refresh(Wrapper);
            Modified = false;
        }
        
        public void RefreshEnable()
        {
            SetReadOnly();          
        }       

        /// <summary>
        /// Mode values are cast to the flag enum; audio and video properties become read-only when
        /// their own mode lacks Control, e.g. a mode with Control set gives ReadOnlyFilter(false).
        /// </summary>
        private void SetReadOnly()
        {
            ReadOnlyFilter(!((RemoteGatewayInterface.ChannelState.Mode)Channel.ChanState.ChannelMode).HasFlag(RemoteGatewayInterface.ChannelState.Mode.Control));
            ReadOnlyVideoFilter(!((RemoteGatewayInterface.ChannelState.Mode)Channel.ChanState.ChannelVideoMode).HasFlag(RemoteGatewayInterface.ChannelState.Mode.Control));
        }

        protected void RaiseOnReadOnlyChanged()
        {
            if (OnReadOnlyChanged != null)
            {
                OnReadOnlyChanged();
            }
        }
    }


    /// <summary>
    /// Implements IIndexedTextProvider so the IndexedTextTypeConverter on UserDefinedCodec can turn
    /// the stored index into codec text and back; the indexer, IndexOf and GetStandardValues all
    /// read m_codecValuesStore.
    /// </summary>
    public class VoIPChannelSettingsObject : VoIPChannelSettings, IIndexedTextProvider
    {
        private DefinedCodecIndexedList m_codecValuesStore = new DefinedCodecIndexedList();

        /// <summary>
        /// Codec choices for the grid; null until LoadCodecs runs with Formats set.
        /// </summary>
        private object[] m_standardValues;

        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        public VoIPChannelSettingsObject(VoIPChannel channel)
            :base(channel)
        {
            // Subscribed after the base constructor, so the initial load made from the base
            // constructor runs without this handler.
            OnModified += new VoIPChannelSettings.delegateOnModified(OnModifiedSettings);
        }

        private ChannelState.AudioContainer m_AudioContainer = ChannelState.AudioContainer.AudioContainer_WAV;

        [DefaultValue(ChannelState.AudioContainer.AudioContainer_WAV)]
        [DisplayNameAttribute("VoIPChannelSettingsAudioContainer", 1)]
        public ChannelState.AudioContainer AudioContainer
        {
            get
            {
                return m_AudioContainer;
            }
            set
            {
                if (m_AudioContainer != value)
                {
                    m_AudioContainer = value;
                    Modified = true;
                }
            }
        }

        private ChannelState.OutputFormat m_OutFormat = ChannelState.OutputFormat.OutputFormat_0;
        [DisplayNameAttribute("VoIPChannelSettingsOutFormat", 2)]
        [DefaultValue(ChannelState.OutputFormat.OutputFormat_0)]
        public ChannelState.OutputFormat OutFormat
        {
            get
            {
                return m_OutFormat;
            }
            set
            {
                if (m_OutFormat != value)
                {
                    m_OutFormat = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// An index into m_codecValuesStore, not a codec value; Apply converts it back.
        /// </summary>
        private int m_UserDefinedCodec = default(int);

        [DisplayNameAttribute("VoIPChannelSettingsUserDefinedCodec", 3)]
        [TypeConverter(typeof(IndexedTextTypeConverter))]
        [DefaultValue((int)0)]
        public int UserDefinedCodec
        {
            get
            {
                return m_UserDefinedCodec;
            }
            set
            {
                if (m_UserDefinedCodec != value)
                {
                    m_UserDefinedCodec = value;                    
                    Modified = true;                    
                }
            }
        }

        private bool m_WatermarkEnabled = false;

        [DisplayNameAttribute("VoIPChannelSettingsWatermarkEnabled", 4)]
        [DefaultValue(false)]
        [DisplayBoolValuesAttribute("BoolEnable", "BoolDisable")]
        public bool WatermarkEnabled
        {
            get
            {
                return m_WatermarkEnabled;
            }
            set
            {
                if (m_WatermarkEnabled != value)
                {
                    m_WatermarkEnabled = value;
                    Modified = true;
                }
            }
        }

        List<DefinedCodec> m_Formats;

        [Browsable(false)]
        public List<DefinedCodec> Formats
        {
            get
            {
                return m_Formats;
            }
            set
            {
                m_Formats = value;
                // Setting the list reloads the channel values and rebuilds the codec choices.
                OnSettingsChanged();
            }
        }

        /// <summary>
        /// Writes the format field directly rather than through its setter, so loading it does not
        /// set Modified.
        /// </summary>
        protected override void OnSettingsChanged()
        {
            m_OutFormat = Channel.ChanState.ChannelOutputFormat;                      
            LoadCodecs();
        }

       
        internal override void Apply()
        {
            Channel.ChanState.ChannelOutputFormat = OutFormat;
            // Maps the selected index back to the codec value stored in the channel state.
            Channel.ChanState.ChannelUserDefinedCodec = m_codecValuesStore[UserDefinedCodec].Value;
            Channel.ChanState.ChannelAudioContainer = AudioContainer;
            Channel.ChanState.ChannelWatermarkEnabled = WatermarkEnabled;
            base.Apply();
        }

        /// <summary>
        /// Sets every property's read-only state first, then forces codec and watermark read-only
        /// whenever the channel's current output format is OutputFormat_0, regardless of the
        /// Control flag.
        /// </summary>
        internal override void ReadOnlyFilter(bool _readonly)
        {
            Wrapper.SetPropertyDescriptorReadOnly(_readonly);
            if (Channel.ChanState.ChannelOutputFormat == ChannelState.OutputFormat.OutputFormat_0)
            {
                Wrapper.SetPropertyDescriptorReadOnly("UserDefinedCodec", true);
                Wrapper.SetPropertyDescriptorReadOnly("WatermarkEnabled", true);
            }
            RaiseOnReadOnlyChanged();
        }

        /// <summary>
        /// Does nothing until Formats is set. Otherwise it keeps codecs whose Freq equals the
        /// channel sample rate and whose module supports that frequency and channel count; with a
        /// rate of 8000, a 16000 codec is dropped. It then reselects the channel's current codec
        /// and container, and takes the channel's watermark setting only if that codec supports
        /// watermarks.
        /// </summary>
        private void LoadCodecs()
        {
            ChannelInfo info = Channel.Info;

            if (m_Formats != null)
            {
                var matchingFormats = new List<DefinedCodec>();

                foreach (DefinedCodec codec in m_Formats)
                {
                    if (codec.Freq == info.SampleRate)
                    {
                        Module module = ConfigModules.Instance.Get(info.ModuleName);
                        if (module.FreqExists(codec.Freq) == true && module.CanModeExists(codec.ChanCount) == true)
                        {
                            matchingFormats.Add(codec);
                        }
                    }
                }

                m_standardValues = m_codecValuesStore.GetValues(matchingFormats.ToArray());

                m_UserDefinedCodec = m_codecValuesStore.IndexOfValue(Channel.ChanState.ChannelUserDefinedCodec);

                m_AudioContainer = Channel.ChanState.ChannelAudioContainer;

                if (m_codecValuesStore[m_codecValuesStore.IndexOfValue(Channel.ChanState.ChannelUserDefinedCodec)].SupportWatermark == false)
                {
                    Wrapper.SetPropertyDescriptorReadOnly("WatermarkEnabled", true);
                    m_WatermarkEnabled = false;
                }
                else
                {
                    m_WatermarkEnabled = Channel.ChanState.ChannelWatermarkEnabled;
                }

                // Applies the read-only rules for the loaded values without going through
                // Modified.
                OnModifiedSettings(true);
            }
        }

        /// <summary>
        /// Handles OnModified and acts only on true. The codec is editable unless the output format
        /// is OutputFormat_0; the watermark is editable only when the format is not OutputFormat_0
        /// and the selected codec supports it.
        /// </summary>
        private void OnModifiedSettings(bool _enable)
        {
            if (_enable != true)
            {
                return;
            }

            if (OutFormat == ChannelState.OutputFormat.OutputFormat_0)
            {
                Wrapper.SetPropertyDescriptorReadOnly("UserDefinedCodec", true);
            }
            else
            {
                Wrapper.SetPropertyDescriptorReadOnly("UserDefinedCodec", false);                
            }

            if (OutFormat != ChannelState.OutputFormat.OutputFormat_0 && m_codecValuesStore[UserDefinedCodec].SupportWatermark == true)
            {
                Wrapper.SetPropertyDescriptorReadOnly("WatermarkEnabled", false);
            }
            else
            {
                // Going through the setter raises OnModified and re-enters this method once; the
                // second pass finds the watermark already false, so the setter changes nothing and
                // the recursion stops.
                WatermarkEnabled = false;
                Wrapper.SetPropertyDescriptorReadOnly("WatermarkEnabled", true);
            }
        }

        public bool SupportWaterMark(int index)
		{
			return this.m_codecValuesStore[index].SupportWatermark;
		}

		public string this[int index]
		{
			get
			{
				return this.m_codecValuesStore[index].DisplayValue;
			}
		}

		public int IndexOf(string text)
		{
			return this.m_codecValuesStore.IndexOfDisplayValue(text);
		}

		/// <summary>
		/// Returns the choices built by the last LoadCodecs, or null before Formats is set.
		/// </summary>
		public object[] GetStandardValues()
		{
			return this.m_standardValues;
		}
	}


    
}

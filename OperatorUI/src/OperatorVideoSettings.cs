/*
 * Holds one operator's video recording settings for editing in a property grid, with a base class
 * that tracks a modified flag and raises modified and read-only events. Settings arrive as a
 * RecordingProfileEx through RecordingProfile or the VideoRecordingProfiles list, and
 * OnSettingsChanged copies them into the properties while m_DisableModify keeps that load from
 * marking changes. Each setter that changes a value while not suppressed sets Modified, whose
 * OnModified event runs OnModifiedSettings to load a chosen listed profile and lock or unlock grid
 * properties through Wrapper. Apply packs the current properties into a new RecordingProfileEx and
 * clears the flag. Profile names sit in a static IndexedNamesStore shared by all instances, and
 * Profiles holds an index into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace OperatorUI
{
    /// <summary>
    /// Base for operator settings shown in a property grid: it owns the modified flag, the operator
    /// id and the grid wrapper, and gives subclasses hooks for reloading, applying and read-only
    /// filtering.
    /// </summary>
    public class OperatorVideoSettings
    {
        private bool m_Modified = false;
        public event delegateOnModified OnModified;
        public event delegateOnReadOnlyChanged OnReadOnlyChanged;
        private PropertyGridUtils.PropDispNameWrapper m_Wrapper = null;
        private Guid m_OperatorId = new Guid();

        /// <summary>
        /// Calls the virtual OnSettingsChanged, so an override runs before the subclass constructor
        /// body; subclass field initializers have already run, but handlers the subclass
        /// constructor subscribes are not attached yet.
        /// </summary>
        protected
        OperatorVideoSettings(Guid opId)
        {
            this.m_OperatorId = opId;
            OnSettingsChanged();
        }

        [Browsable(false)]
        internal
        bool Modified
        {
            get { return this.m_Modified; }

            // Raises OnModified on every assignment, including false and a value equal to the
            // current one, so handlers must check the argument themselves.
            set
            {
                this.m_Modified = value;
                if (OnModified != null)
                    OnModified(m_Modified);
            }
        }

        [Browsable(false)]
        public
        bool IsModified
        {
            get { return this.m_Modified; }
        }

        [Browsable(false)]
        public PropertyGridUtils.PropDispNameWrapper Wrapper
        {
            get { return m_Wrapper; }

            // Replacing the wrapper goes through SetReadOnly so read-only state can be reapplied
            // to the new descriptors.
            set {
                m_Wrapper = value;
                SetReadOnly();
            }
        }

        [Browsable(false)]
        public
        Guid OperatorId
        {
            get { return m_OperatorId; }
        }

        /// <summary>
        /// Subclasses build their output first and then call this; clearing through the property
        /// raises OnModified(false).
        /// </summary>
        internal
        virtual void Apply()
        {
            Modified = false;
        }

        internal
        virtual void ReadOnlyFilter(bool _readonly)
        {
        }

        internal
        virtual
        void ReadOnlyVideoFilter(bool _readonly)
        { 
        }

        public
        delegate
        void delegateOnModified(bool modified);

        public
        delegate
        void delegateOnReadOnlyChanged();

        protected
        virtual
        void OnSettingsChanged()
        {
        }

        /// <summary>
        /// Reloads settings without letting the reload's own assignments disturb the caller's
        /// pending modified state.
        /// </summary>
        internal
        void ProcessOnSettingsChanged()
        {
            bool b_Modified = Modified;
            // Writing the field directly skips the OnModified event, so the reload starts from a
            // clean flag without notifying anyone.
            m_Modified = false;
            OnSettingsChanged();
            // If the reload set Modified, the grid descriptors are refreshed and the flag cleared
            // through the property, raising OnModified(false); otherwise the saved flag is put
            // back silently.
            if (Modified)
            {
                TypeDescriptor.Refresh(Wrapper);
                Modified = false;
            }
            else
                m_Modified= b_Modified;
        }

        /// <summary>
        /// Unlike ProcessOnSettingsChanged, this always refreshes the descriptors and always ends
        /// unmodified, discarding any pending change flag.
        /// </summary>
        public void Refresh()
        {
            OnSettingsChanged();
            TypeDescriptor.Refresh(Wrapper);
            Modified = false;
        }

        public void RefreshEnable()
        {
            SetReadOnly();
        }
        
        void SetReadOnly()
        { 
 
        }

        /// <summary>
        /// Subclasses call this after changing read-only state so listeners can redraw.
        /// </summary>
        protected
        void RaiseOnReadOnlyChanged()
        { 
            if(OnReadOnlyChanged != null)
                OnReadOnlyChanged();
        }
    }

    /// <summary>
    /// Video recording settings for one operator; lets the user pick a listed recording profile or
    /// enter values by hand in the user-settings entry at index 0.
    /// </summary>
    public class OperatorVideoRecordSettingsObject : OperatorVideoSettings, IIndexedTextProvider
    {
        /// <summary>
        /// Static, so every instance reads and writes the same name list; the last
        /// VideoRecordingProfiles assignment on any instance sets what Profiles indexes mean for
        /// all of them.
        /// </summary>
        private static IndexedNamesStore m_ProfileNamesStore = new IndexedNamesStore();
        private static readonly RALMEFEN.Utils.ILogTool Log = RALMEFEN.Utils.Log.Instance;

        public enum BitRateEnum : int
        { 
            BitRateEnum_8kb         = 8000,
            BitRateEnum_16kb        = 16000,
            BitRateEnum_32kb        = 32000,
            BitRateEnum_64kb        = 64000,
            BitRateEnum_96kb        = 96000,
            BitRateEnum_128kb       = 128000,
            BitRateEnum_160kb       = 160000,
            BitRateEnum_192kb       = 192000,
            BitRateEnum_224kb       = 224000,
            BitRateEnum_256kb       = 256000,
            BitRateEnum_320kb       = 320000,
            BitRateEnum_384kb       = 384000,
            BitRateEnum_448kb       = 448000,
            BitRateEnum_512kb       = 512000,
            BitRateEnum_576kb       = 576000,
            BitRateEnum_640kb       = 640000,
            BitRateEnum_704kb       = 704000,
            BitRateEnum_768kb       = 768000
        }

        public enum BufferTimeEnum : int
        {
            BufferTimeEnum_1 = 1,
            BufferTimeEnum_2 = 2,
            BufferTimeEnum_5 = 5,
            BufferTimeEnum_10= 10,
            BufferTimeEnum_15 = 15,
            BufferTimeEnum_20 = 20,
            BufferTimeEnum_30 = 30,
        }

        /// <summary>
        /// Default values used by the DefaultValue attributes and by OnSettingsChanged for a record
        /// type of 0.
        /// </summary>
        private enum DefaultValuesEnum : int
        {
            _StopInterval = 5,
            _FrameRate = (int)FrameRateEnum.FrameRateEnum_2fps,
            _BitRate = (int)BitRateEnum.BitRateEnum_64kb,
            _SecondsPerKeyframe = 30,
            /// <summary>
            /// Expressed in milliseconds (10 * 1000 = 10000), the unit RecordingProfileEx uses,
            /// while the BufferWindow property holds seconds.
            /// </summary>
            _BufferWindow = (int)BufferTimeEnum.BufferTimeEnum_10 * 1000,
            _VideoQuality = 95,
            _IsVbr = (int)PropertyGridUtils.BoolValues.True,
            _MaxBitRate = (int)BitRateEnum.BitRateEnum_512kb,
            _VbrQuality = 75,
            _RecordType = (int)RecordTypeEnum.RecordTypeEnum_RawVideo
        }
        public enum FrameRateEnum : int
        {
            FrameRateEnum_2fps = 2,
            FrameRateEnum_5fps = 5,
            FrameRateEnum_10fps = 10,
        }

        /// <summary>
        /// Each value is passed as the second DisplayName argument of the matching property.
        /// </summary>
        private enum PropertiesOrderEnum : int
        { 
            _Profiles,
            _StopInterval,
            _RecordType,
            _FrameRate,
            _VSOptimization,
            _SecondsPerKeyframe,
            _IsVbr,
            _BitRate,
            _MaxBitRate,
            _VideoQuality,
            _VbrQuality,
            _BufferWindow
        }
        public enum RecordTypeEnum : uint
        {
            RecordTypeEnum_RawVideo = 2,
            RecordTypeEnum_RawClientEncoding = 514,
            RecordTypeEnum_RawServerEncoding = 258
        }

        public enum VideoSettingsEnum : int
        { 
            _UserSettings
        }

        public enum VideoStreamOptimizationEnum : int
        {
            VideoStreamOptimizationEnum_No = 0,
            VideoStreamOptimizationEnum_UseCPU = 2,
            VideoStreamOptimizationEnum_UseGreyScale = 256,
            /// <summary>
            /// Equals UseGreyScale | UseCPU (256 | 2 = 258).
            /// </summary>
            VideoStreamOptimizationEnum_UseGreyScaleCPU = 258
        }

        /// <summary>
        /// These initial values are replaced during construction, because the base constructor runs
        /// OnSettingsChanged, which copies a profile into the properties.
        /// </summary>
        private int m_Profiles = 0;
        private int m_StopInterval = 0;
        private FrameRateEnum m_FrameRate = FrameRateEnum.FrameRateEnum_2fps;                          // must be taken from a combobox
        private VideoStreamOptimizationEnum m_VideoStreamOptimization = 0;
        private BitRateEnum m_Bitrate = 0;             // must be taken from a combobox
        private RecordTypeEnum m_RecordType = RecordTypeEnum.RecordTypeEnum_RawVideo;             // must be taken from a combobox
        private BitRateEnum m_MaxBitrate = 0;     // must be taken from a combobox
        private int m_VideoQuality = 0;     // currently taken from 1-100 range
        private int m_VbrQuality = 0;
        private int m_SecondsPerKeyframe = 0;
        private BufferTimeEnum m_BufferWindow = 0;
        private BoolValues m_IsVbr = BoolValues.True;
        /// <summary>
        /// Filled by the VideoRecordingProfiles setter and returned by GetStandardValues; null
        /// until that setter first runs.
        /// </summary>
        private object[] m_standardValues = null;
        /// <summary>
        /// While true, property setters store the new value without setting Modified, so loading a
        /// profile does not raise OnModified and re-enter OnModifiedSettings.
        /// </summary>
        private bool m_DisableModify = false;
        private List<CommonModules.RecordingProfileEx> m_VideoRecordingProfiles = new List<CommonModules.RecordingProfileEx>();

        /// <summary>
        /// The profile currently loaded or last applied; OnSettingsChanged replaces null with the
        /// first IsDefault profile or DefaultProfile().
        /// </summary>
        private CommonModules.RecordingProfileEx m_RecordingProfile;

        public OperatorVideoRecordSettingsObject(Guid opId):base(opId)
        {
            this.m_DisableModify = false;
            // Attached only after the base constructor's OnSettingsChanged has run, so that first
            // load never reaches OnModifiedSettings.
            this.OnModified += OnModifiedSettings;
        }

        /// <summary>
        /// Index into the shared names store: 0 is the user-settings entry and i + 1 is listed
        /// profile i.
        /// </summary>
        [DisplayName("VoIPChVideoSettingsProfiles", (int)PropertiesOrderEnum._Profiles)]
        [TypeConverter(typeof(IndexedTextTypeConverter))]
        public int Profiles
        {
            get { return m_Profiles; }
            set
            {
                if (m_Profiles != value)
                {
                    m_Profiles = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        /// <summary>
        /// Not part of EqualsProfiles and not written by SetSettings, so it keeps its own value and
        /// stays editable when a listed profile is selected.
        /// </summary>
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DisplayTrackBar(0, 60)]
        [DisplayName("VoIPChVideoSettingsStopInterval", (int)PropertiesOrderEnum._StopInterval)]
        [System.ComponentModel.DefaultValue((int)DefaultValuesEnum._StopInterval)]
        public int StopInterval
        {
            get { return m_StopInterval; }
            set
            {
                if (m_StopInterval != value)
                {
                    m_StopInterval = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [System.ComponentModel.DefaultValue(FrameRateEnum.FrameRateEnum_2fps)]
        [DisplayName("VoIPChVideoSettingsFrameRate", (int)PropertiesOrderEnum._FrameRate)]
        public FrameRateEnum FrameRate
        {
            get { return m_FrameRate; }
            set
            {
                if (m_FrameRate != value)
                {
                    m_FrameRate = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }
        [System.ComponentModel.DefaultValue(VideoStreamOptimizationEnum.VideoStreamOptimizationEnum_UseCPU)]
        [DisplayName("VoIPChVideoSettingsVideoStreamOptimization", (int)PropertiesOrderEnum._VSOptimization)]
        public VideoStreamOptimizationEnum VideoStreamEncoding
        {
            get { return m_VideoStreamOptimization; }
            set
            {
                if (m_VideoStreamOptimization != value)
                {
                    m_VideoStreamOptimization = value;
                    if (!m_DisableModify) this.Modified = true;
                }
            }
        }

        [DisplayName("VoIPChVideoSettingsRecordType", (int)PropertiesOrderEnum._RecordType)]
        [System.ComponentModel.DefaultValue(RecordTypeEnum.RecordTypeEnum_RawVideo)]
        public RecordTypeEnum RecordType
        {
            get { return m_RecordType; }
            set 
            {
                if(m_RecordType != value)
                {
                    m_RecordType = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [System.ComponentModel.DefaultValue(BitRateEnum.BitRateEnum_64kb)]
        [DisplayName("VoIPChVideoSettingsBitrate", (int)PropertiesOrderEnum._BitRate)]
        public BitRateEnum Bitrate
        {
            get { return m_Bitrate; }
            set
            {
                if (m_Bitrate != value)
                {
                    m_Bitrate = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [System.ComponentModel.DefaultValue(BitRateEnum.BitRateEnum_512kb)]
        [DisplayName("VoIPChVideoSettingsMaxBitrate", (int)PropertiesOrderEnum._MaxBitRate)]
        public BitRateEnum MaxBitrate
        {
            get { return m_MaxBitrate; }
            set
            {
                if (m_MaxBitrate != value)
                {
                    m_MaxBitrate = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [DisplayTrackBar(1, 100)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DisplayName("VoIPChVideoSettingsVideoQuality", (int)PropertiesOrderEnum._VideoQuality)]
        [System.ComponentModel.DefaultValue((int)DefaultValuesEnum._VideoQuality)]
        public int VideoQuality
        {
            get { return m_VideoQuality; }
            set
            {
                if (m_VideoQuality != value)
                {
                    m_VideoQuality = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [DisplayTrackBar(1, 100)]
        [DisplayName("VoIPChVideoSettingsVbrQuality", (int)PropertiesOrderEnum._VbrQuality)]
        [System.ComponentModel.DefaultValue((int)DefaultValuesEnum._VbrQuality)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        public int VbrQuality
        {
            get { return m_VbrQuality; }
            set
            {
                if (m_VbrQuality != value)
                {
                    m_VbrQuality = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }
        [DisplayName("VoIPChVideoSettingsSecondsPerKeyframe", (int)PropertiesOrderEnum._SecondsPerKeyframe)]
        [DisplayTrackBar(2, 30)]                                    
        [System.ComponentModel.DefaultValue((int)DefaultValuesEnum._SecondsPerKeyframe)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        public int SecondsPerKeyframe
        {
            get { return m_SecondsPerKeyframe; }
            set
            {
                if (m_SecondsPerKeyframe != value)
                {
                    m_SecondsPerKeyframe = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }
        /// <summary>
        /// Holds seconds; SetSettings divides the profile's milliseconds by 1000 and Apply
        /// multiplies back, for example 10000 to 10 to 10000.
        /// </summary>
        [DisplayName("VoIPChVideoSettingsBufferWindow", (int)PropertiesOrderEnum._BufferWindow)]
        [System.ComponentModel.DefaultValue(BufferTimeEnum.BufferTimeEnum_10)]
        public BufferTimeEnum BufferWindow
        {
            get { return m_BufferWindow; }
            set
            {
                if (m_BufferWindow != value)
                {
                    m_BufferWindow = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [System.ComponentModel.DefaultValue(BoolValues.True)]
        [DisplayName("VoIPChVideoSettingsIsVbr", (int)PropertiesOrderEnum._IsVbr)]
        public BoolValues IsVbr
        {
            get { return m_IsVbr; }
            set
            {
                if (m_IsVbr != value)
                {
                    m_IsVbr = value;
                    if (!m_DisableModify) Modified = true;
                }
            }
        }

        [Browsable(false)]
        public List<CommonModules.RecordingProfileEx> VideoRecordingProfiles
        {
            get { return m_VideoRecordingProfiles; }
            // Rebuilds the names store from the new list and reselects the matching profile.
            set
            {
                m_VideoRecordingProfiles = value;

                // One slot more than the list because index 0 holds the user-settings caption; for
                // profiles A and B the array is caption, A, B.
                string[] _list = new string[this.m_VideoRecordingProfiles.Count + 1];
                _list[0] = NetUIResources.ResStringLoader.LoadString("VoIPChVideoSettingsUserProfiles");
                for (int i = 0; i < this.m_VideoRecordingProfiles.Count; i++)
                {
                    // A profile with an empty name leaves its slot null, but later slots keep
                    // their positions so index i + 1 still maps to profile i.
                    if (this.m_VideoRecordingProfiles[i].Name == "")
                        continue;

                    _list[i + 1] = NetUIResources.ResStringLoader.LoadString(this.m_VideoRecordingProfiles[i].Name);
                }

                this.m_standardValues = OperatorVideoRecordSettingsObject.m_ProfileNamesStore.GetValues(_list);

                // Called directly, not through ProcessOnSettingsChanged, so any pending Modified
                // state is left as it is.
                this.OnSettingsChanged();
            }
        }

        [Browsable(false)]
        public CommonModules.RecordingProfileEx RecordingProfile
        {
            get { return this.m_RecordingProfile; }
            // Setting a profile immediately copies it into the properties and reselects the
            // matching list entry.
            set
            {
                this.m_RecordingProfile = value;
                OnSettingsChanged();
            }
        }

        /// <summary>
        /// Compares the localized name at the current Profiles index with each profile's localized
        /// name and returns the first matching list index, or -1.
        /// </summary>
        int FindProfileByName(String _name)
        {
            for (int i = 0; i < m_VideoRecordingProfiles.Count; i++)
                if (this[Profiles] == NetUIResources.ResStringLoader.LoadString(m_VideoRecordingProfiles[i].Name))
                    return i;

            return -1;
        }

        /// <summary>
        /// Compares the ten encoding fields only; Name, StopInterval and IsDefault are ignored, so
        /// two differently named profiles with the same values compare equal.
        /// </summary>
        bool EqualsProfiles(CommonModules.RecordingProfileEx _vrp1, CommonModules.RecordingProfileEx _vrp2)
        {
            if (_vrp1.VSEncoding == _vrp2.VSEncoding &&
                _vrp1.RecordType == _vrp2.RecordType &&
                _vrp1.FrameRate == _vrp2.FrameRate &&
                _vrp1.IsVbr == _vrp2.IsVbr &&
                _vrp1.MaxBitrate == _vrp2.MaxBitrate &&
                _vrp1.SecondsPerKeyframe == _vrp2.SecondsPerKeyframe &&
                _vrp1.VbrQuality == _vrp2.VbrQuality &&
                _vrp1.VideoQuality == _vrp2.VideoQuality &&
                _vrp1.Bitrate == _vrp2.Bitrate &&
                _vrp1.BufferWindow == _vrp2.BufferWindow)
                return true;
            return false;
        }

        /// <summary>
        /// Copies a profile's encoding values into the properties with change tracking suppressed;
        /// StopInterval, Profiles and the name are not touched.
        /// </summary>
        void SetSettings(CommonModules.RecordingProfileEx _vrp)
        {
            m_DisableModify = true;
            Bitrate = (BitRateEnum)_vrp.Bitrate;
            try
            {
                // Converts the profile's milliseconds to seconds; if the conversion throws, 10
                // seconds is used.
                BufferWindow = (BufferTimeEnum)(_vrp.BufferWindow / 1000);
            }
            catch (Exception)
            {
                BufferWindow = BufferTimeEnum.BufferTimeEnum_10;
            }
            
            VideoStreamEncoding = (VideoStreamOptimizationEnum)_vrp.VSEncoding;
            RecordType = (RecordTypeEnum)_vrp.RecordType;
            FrameRate = (FrameRateEnum)_vrp.FrameRate;
            IsVbr = ConvertBool.ToBoolValues(_vrp.IsVbr);
            MaxBitrate = (BitRateEnum)_vrp.MaxBitrate;
            SecondsPerKeyframe = (int)_vrp.SecondsPerKeyframe;
            VbrQuality = (int)_vrp.VbrQuality;
            VideoQuality = (int)_vrp.VideoQuality;
            // Always ends unsuppressed rather than restoring the earlier state, so callers that
            // suppress around this call must set the flag again afterwards.
            m_DisableModify = false;
        }

        /// <summary>
        /// Runs from OnModified; Modified = false notifications are ignored, and only a real change
        /// updates the grid.
        /// </summary>
        void OnModifiedSettings(bool _enable)
        {
            if (!_enable) return;

            // With the user-settings entry selected, every property is unlocked and then the
            // fields that do not apply are locked again.
            if (Profiles == 0)
            {
                this.Wrapper.SetPropertyDescriptorReadOnly(false);

                // Raw video locks all bitrate and quality fields, including IsVbr.
                if (RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo)
                { 
                    Wrapper.SetPropertyDescriptorReadOnly("Bitrate", true);
                    Wrapper.SetPropertyDescriptorReadOnly("MaxBitrate", true);
                    Wrapper.SetPropertyDescriptorReadOnly("VbrQuality", true);
                    Wrapper.SetPropertyDescriptorReadOnly("IsVbr", true);
                    Wrapper.SetPropertyDescriptorReadOnly("VideoQuality", true);
                }

                // Without VBR the maximum bitrate and VBR quality are locked; after raw video has
                // locked them too, this is a no-op.
                if (!ConvertBool.ToBool(IsVbr))
                {
                    Wrapper.SetPropertyDescriptorReadOnly("MaxBitrate", true);
                    Wrapper.SetPropertyDescriptorReadOnly("VbrQuality", true);
                }
            }
            else
            {
                // A listed profile's values replace the current ones; SetSettings suppresses
                // Modified, so this does not raise OnModified again.
                int _selectedIndex = FindProfileByName(this[Profiles]);
                if(_selectedIndex != -1)
                {
                    CommonModules.RecordingProfileEx _vrp = m_VideoRecordingProfiles[_selectedIndex];

                    SetSettings(_vrp);
                }
                else
                    SetSettings(CommonModules.RecordingProfileEx.DefaultProfile());

                // A listed profile can only be switched or given a different stop interval; every
                // other property is locked.
                this.Wrapper.SetPropertyDescriptorReadOnly(true);

                this.Wrapper.SetPropertyDescriptorReadOnly("Profiles", false);
                this.Wrapper.SetPropertyDescriptorReadOnly("StopInterval", false);
            }
        }
        /// <summary>
        /// Picks the Profiles entry that matches m_RecordingProfile and loads that profile into the
        /// properties.
        /// </summary>
        protected override
        void OnSettingsChanged()
        {

            int selectedProfile = 0;

            // A listed profile is selected only when both the name and all ten compared values
            // match; an edited copy of a named profile stays on index 0.
            if (this.m_RecordingProfile != null)
            {
                for (int i = 0; i < this.m_VideoRecordingProfiles.Count; i++)
                {
                    if (this.m_RecordingProfile.Name == this.m_VideoRecordingProfiles[i].Name &&
                        this.EqualsProfiles(this.m_VideoRecordingProfiles[i],this.m_RecordingProfile))
                    {
                        // IndexOf returns 0 for a name not in the store, so a failed lookup falls
                        // back to the user-settings entry.
                        selectedProfile = this.IndexOf(NetUIResources.ResStringLoader.LoadString(this.m_RecordingProfile.Name));
                        break;
                    }
                }
            }
            else
            {
                // Without a profile, the first list entry marked IsDefault becomes the current
                // profile.
                for (int i = 0; i < this.m_VideoRecordingProfiles.Count; i++)
                {
                    if (this.m_VideoRecordingProfiles[i].IsDefault == true)
                    {
                        this.m_RecordingProfile = this.m_VideoRecordingProfiles[i];
                        selectedProfile = this.IndexOf(NetUIResources.ResStringLoader.LoadString(this.m_RecordingProfile.Name));
                        break;
                    }
                }
            }

            // Suppressed so that selecting the entry does not set Modified.
            m_DisableModify = true;
            Profiles = selectedProfile;
            m_DisableModify = false;
            // Covers an empty list or one with no IsDefault entry.
            if (m_RecordingProfile == null)
                m_RecordingProfile = CommonModules.RecordingProfileEx.DefaultProfile();

            m_DisableModify = true;
            // A stored record type of 0 becomes raw video (2); this writes into the profile object
            // itself.
            if (m_RecordingProfile.RecordType == 0)
                m_RecordingProfile.RecordType = (uint)DefaultValuesEnum._RecordType;
            StopInterval = m_RecordingProfile.StopInterval;
            m_DisableModify =false;
            // SetSettings suppresses tracking on its own, so the flag cleared above does not need
            // to stay set.
            SetSettings(m_RecordingProfile);
        }

        /// <summary>
        /// Replaces m_RecordingProfile with a new profile built from the properties, then clears
        /// Modified.
        /// </summary>
        internal
        override void Apply()
        {
            CommonModules.RecordingProfileEx _vrp = new CommonModules.RecordingProfileEx();
            _vrp.VSEncoding = (uint)VideoStreamEncoding;
            _vrp.RecordType = (uint)RecordType;
            _vrp.StopInterval = StopInterval;
            _vrp.Bitrate = (int)Bitrate;
            // Seconds back to milliseconds, for example 10 to 10000.
            _vrp.BufferWindow = (int)BufferWindow * 1000;
            _vrp.FrameRate = (int)FrameRate;
            _vrp.IsVbr = ConvertBool.ToBool(IsVbr);
            _vrp.MaxBitrate = (int)MaxBitrate;
            string pr_name = "";

            // The name is kept only when a listed profile is selected and found; otherwise it
            // stays empty, marking user settings.
            if (Profiles != 0)
            {
                int selected_index = FindProfileByName(this[Profiles]);
                if (selected_index != -1)
                    pr_name = m_VideoRecordingProfiles[selected_index].Name;
            }

            _vrp.Name = pr_name;
            _vrp.SecondsPerKeyframe = SecondsPerKeyframe;
            _vrp.VbrQuality = VbrQuality;
            _vrp.VideoQuality = VideoQuality;
             
            // IsDefault is not copied, so the new profile keeps RecordingProfileEx's default for
            // that field.
            m_RecordingProfile = _vrp;

            base.Apply();
        }
        /// <summary>
        /// Sets all properties read-only or editable and, when editable, reapplies the per-field
        /// locks.
        /// </summary>
        internal override void ReadOnlyVideoFilter(bool _readonly)
        {
            this.Wrapper.SetPropertyDescriptorReadOnly(_readonly);

            if (!_readonly)
            {
                if (Profiles == 0)
                {
                    this.Wrapper.SetPropertyDescriptorReadOnly(false);

                    if (RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo)
                    {
                        Wrapper.SetPropertyDescriptorReadOnly("Bitrate", true);
                        Wrapper.SetPropertyDescriptorReadOnly("MaxBitrate", true);
                        Wrapper.SetPropertyDescriptorReadOnly("VbrQuality", true);
                        Wrapper.SetPropertyDescriptorReadOnly("IsVbr", true);
                        Wrapper.SetPropertyDescriptorReadOnly("VideoQuality", true);
                    }

                    if (!ConvertBool.ToBool(IsVbr))
                    {
                        Wrapper.SetPropertyDescriptorReadOnly("MaxBitrate", true);
                        Wrapper.SetPropertyDescriptorReadOnly("VbrQuality", true);
                    }

                }
                else
                {
                    // Unlike OnModifiedSettings, a listed profile here also leaves
                    // VideoStreamEncoding editable, and FrameRate and SecondsPerKeyframe too for
                    // raw video.
                    this.Wrapper.SetPropertyDescriptorReadOnly(true);

                    this.Wrapper.SetPropertyDescriptorReadOnly("Profiles", false);
                    this.Wrapper.SetPropertyDescriptorReadOnly("StopInterval", false);
                    this.Wrapper.SetPropertyDescriptorReadOnly("VideoStreamEncoding", false);

                    if (RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo)
                    {
                        Wrapper.SetPropertyDescriptorReadOnly("FrameRate", false);
                        Wrapper.SetPropertyDescriptorReadOnly("SecondsPerKeyframe", false);
                    }

                }
            }

            // Raised in both branches so listeners can redraw after either change.
            RaiseOnReadOnlyChanged();

        }
        /// <summary>
        /// Returns the profile caption stored at a Profiles index; 0 gives the user-settings
        /// caption.
        /// </summary>
        public string this[int index]
        {
            get
            {
                return m_ProfileNamesStore[index];
            }
        }
        public int IndexOf(string text)
        {
            int cbi = m_ProfileNamesStore.IndexOf(text);
            // A missing name maps to 0, the user-settings entry, instead of -1.
            return cbi == -1 ? 0 : cbi;
        }

        /// <summary>
        /// Returns the array built by the VideoRecordingProfiles setter, or null if that setter has
        /// not run.
        /// </summary>
        public object[] GetStandardValues()
        {
            return m_standardValues;
        }

    }

}

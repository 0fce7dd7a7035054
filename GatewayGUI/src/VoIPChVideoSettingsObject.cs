/*
 * Shows a VoIP channel's video recording settings in a property grid and converts between those
 * settings and VideoRecordingProfile objects. Setting VideoRecordingProfiles fills a static list
 * of names whose index 0 is the hand-set entry. Both that setter and the RecordingProfile setter
 * call OnSettingsChanged, which picks a grid index and loads profile values through SetSettings.
 * Each property setter raises Modified unless m_DisableModify is set, and the Modified handler
 * locks or unlocks grid fields and, for a named profile, reloads its values. Apply turns the grid
 * values into a new RecordingProfile before the base class runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PropertyGridUtils;
using RemoteGatewayInterface;
using NetUIResources;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace GatewayGUI
{
    #region VoIPChVideoSettingsObject

    public class VoIPChVideoSettingsObject : VoIPChannelSettings, IIndexedTextProvider
    {
        #region enums

        /// <summary>
        /// Values are frames per second and are cast directly to and from the profile's FrameRate.
        /// </summary>
        public enum FrameRateEnum
        {
              FrameRateEnum_2fps  =  2
            , FrameRateEnum_5fps  =  5
            , FrameRateEnum_10fps = 10
        }

        /// <summary>
        /// Values are cast directly to and from the profile's VSOptimization, so each member must
        /// equal the number the profile stores.
        /// </summary>
        public enum VideoStreamOptimizationEnum
        {
              VideoStreamOptimizationEnum_No           =   0
            , VideoStreamOptimizationEnum_UseCPU       =   2       //CODEC_OPTIMISATION_USE_CPU
            , VideoStreamOptimizationEnum_UseGreyScale = 256       //CODEC_OPTIMISATION_USE_GRAYSCALE
            , VideoStreamOptimizationEnum_UseGreyScaleCPU = 258    //CODEC_OPTIMISATION_USE_GRAYSCALE + CODEC_OPTIMISATION_USE_CPU
        }

        /// <summary>
        /// Values are bits per second, cast directly to and from the profile's Bitrate and
        /// MaxBitrate.
        /// </summary>
        public enum BitRateEnum
        {
              BitRateEnum_8kb   =   8000
            , BitRateEnum_16kb  =  16000
            , BitRateEnum_32kb  =  32000
            , BitRateEnum_64kb  =  64000
            , BitRateEnum_96kb  =  96000
            , BitRateEnum_128kb =  128000
            , BitRateEnum_160kb =  160000
            , BitRateEnum_192kb =  192000
            , BitRateEnum_224kb =  224000
            , BitRateEnum_256kb =  256000
            , BitRateEnum_320kb =  320000
            , BitRateEnum_384kb =  384000
            , BitRateEnum_448kb =  448000
            , BitRateEnum_512kb =  512000
            , BitRateEnum_576kb =  576000
            , BitRateEnum_640kb =  640000
            , BitRateEnum_704kb =  704000
            , BitRateEnum_768kb =  768000
        }

        /// <summary>
        /// Values are passed as they stand into VideoRecordingProfile.RecordType by Apply.
        /// </summary>
        public enum RecordTypeEnum : uint
        {
              RecordTypeEnum_RawVideo          = 2
            , RecordTypeEnum_RawClientEncoding = 514
            , RecordTypeEnum_RawServerEncoding = 258
        }

        /// <summary>
        /// Values are seconds. SetSettings divides the profile's milliseconds by 1000 and Apply
        /// multiplies back, so 5 is stored as 5000.
        /// </summary>
        public enum BufferTimeEnum
        {
              BufferTimeEnum_1  = 1
            , BufferTimeEnum_2  = 2
            , BufferTimeEnum_5  = 5
            , BufferTimeEnum_10 = 10
            , BufferTimeEnum_15 = 15
            , BufferTimeEnum_20 = 20
            , BufferTimeEnum_30 = 30
        }

        /// <summary>
        /// The int value of each member is passed to a DisplayName attribute below, so reordering
        /// the members changes the numbers each property gets.
        /// </summary>
        private enum PropertiesOrderEnum
        {
              _Profiles
            , _StopInterval
            , _RecordType
            , _FrameRate
            , _VSOptimization
            , _SecondsPerKeyframe
            , _IsVbr
            , _BitRate
            , _MaxBitRate
            , _VideoQuality
            , _VbrQuality
            , _BufferWindow
        }

        public enum VideoSettingsEnum
        {
            _UserSettings   //use profile.
        }

        /// <summary>
        /// Provides int defaults for the DefaultValue attributes of the plain int properties.
        /// </summary>
        private enum DefaultValuesEnum
        {
              _StopInterval = 5
            , _FrameRate = 5
            , _BitRate = 128000
            , _SecondsPerKeyframe = 10
            , _BufferWindow = 10000
            , _VideoQuality = 95
            , _IsVbr = (int)BoolValues.No
            , _MaxBitRate = 128000
            , _VbrQuality = 75
            , _RecordType = 2
        }

        #endregion
   
        /// <summary>
        /// Starts with modification tracking on; OnModifiedSettings keeps the field locks in line
        /// with each change.
        /// </summary>
        public VoIPChVideoSettingsObject( VoIPChannel channel ) : base( channel )
        {
            m_DisableModify = false;
            OnModified += new delegateOnModified( OnModifiedSettings );
        }

        #region Getters and Setters

        /// <summary>
        /// An index into the static names list rather than a profile: 0 is the hand-set entry, and
        /// i + 1 is listed profile i.
        /// </summary>
        [TypeConverter( typeof( IndexedTextTypeConverter ) )]
        [DisplayName( "VoIPChVideoSettingsProfiles", ( int )PropertiesOrderEnum._Profiles )]
        public int Profiles
        {
            get
            {
                return ( m_Profiles );
            }
            set
            {
                // An equal value is ignored, so setting the same index again raises no Modified;
                // every setter below follows the same pattern.
                if ( m_Profiles != value )
                {
                    m_Profiles = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        /// <summary>
        /// Edited with a track bar from 0 to 60; the setter itself does not enforce that range.
        /// </summary>
        [DisplayName( "VoIPChVideoSettingsStopInterval", ( int )PropertiesOrderEnum._StopInterval )]
        [DefaultValue( ( int )DefaultValuesEnum._StopInterval )]
        [TypeConverter( typeof( MyInt32TypeConverter ) )]
        [DisplayTrackBar(0, 60)]
        public int StopInterval
        {
            get
            {
                return ( m_StopInterval );
            }
            set
            {
                if ( m_StopInterval != value )
                {
                    m_StopInterval = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        [DisplayName( "VoIPChVideoSettingsFrameRate", ( int )PropertiesOrderEnum._FrameRate )]
        [DefaultValue( FrameRateEnum.FrameRateEnum_5fps )]
        public FrameRateEnum FrameRate
        {
            get
            {
                return ( m_FrameRate );
            }
            set
            {
                if ( m_FrameRate != value )
                {
                    m_FrameRate = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        [DefaultValue( VideoStreamOptimizationEnum.VideoStreamOptimizationEnum_UseCPU )]
        [DisplayName( "VoIPChVideoSettingsVideoStreamOptimization", ( int )PropertiesOrderEnum._VSOptimization )]
        public VideoStreamOptimizationEnum VideoStreamOptimization
        {
            get
            {
                return ( m_VideoStreamOptimization );
            }
            set
            {
                if ( m_VideoStreamOptimization != value )
                {
                    m_VideoStreamOptimization = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        /// <summary>
        /// The record type decides which fields OnModifiedSettings and ReadOnlyVideoFilter lock.
        /// </summary>
        [DisplayName( "VoIPChVideoSettingsRecordType", ( int )PropertiesOrderEnum._RecordType )]
        [DefaultValue( RecordTypeEnum.RecordTypeEnum_RawVideo )]
        public RecordTypeEnum RecordType
        {
            get
            {
                return ( m_RecordType );
            }
            set
            {                
                if ( m_RecordType != value )
                {
                    m_RecordType = value;
                    if ( !m_DisableModify )
                        Modified = true;                   
                }
            }
        }

        [DisplayName( "VoIPChVideoSettingsBitrate", ( int )PropertiesOrderEnum._BitRate )]
        [DefaultValue( BitRateEnum.BitRateEnum_128kb )]
        public BitRateEnum Bitrate
        {
            get
            {
                return ( m_Bitrate );
            }
            set
            {
                if ( m_Bitrate != value )
                {
                    m_Bitrate = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        [DisplayName( "VoIPChVideoSettingsMaxBitrate", ( int )PropertiesOrderEnum._MaxBitRate )]
        [DefaultValue( BitRateEnum.BitRateEnum_128kb )]
        public BitRateEnum MaxBitrate
        {
            get
            {
                return ( m_MaxBitrate );
            }
            set
            {
                if ( m_MaxBitrate != value )
                {
                    m_MaxBitrate = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        /// <summary>
        /// Edited with a track bar from 1 to 100; a loaded profile can still set any int, because
        /// SetSettings copies the value unchecked.
        /// </summary>
        [DisplayTrackBar( 1, 100 )]
        [DefaultValue( ( int )DefaultValuesEnum._VideoQuality )]
        [DisplayName( "VoIPChVideoSettingsVideoQuality", ( int )PropertiesOrderEnum._VideoQuality )]
        [TypeConverter( typeof( MyInt32TypeConverter ) )]
        public int VideoQuality
        {
            get
            {
                return ( m_VideoQuality );
            }

            set
            {
                if ( m_VideoQuality != value )
                {
                    m_VideoQuality = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        [DisplayName( "VoIPChVideoSettingsVbrQuality", ( int )PropertiesOrderEnum._VbrQuality )]
        [DefaultValue( ( int )DefaultValuesEnum._VbrQuality )]
        [DisplayTrackBar( 1, 100 )]
        [TypeConverter( typeof( MyInt32TypeConverter ) )]                       
        public int VbrQuality
        {
            get
            {
                return ( m_VbrQuality );
            }
            set
            {
                if ( m_VbrQuality != value )
                {
                    m_VbrQuality = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        /// <summary>
        /// Edited with a track bar from 2 to 30; values loaded from a profile are not checked
        /// against this range.
        /// </summary>
        [DisplayName( "VoIPChVideoSettingsSecondsPerKeyframe", ( int )PropertiesOrderEnum._SecondsPerKeyframe )]
        [DisplayTrackBar( 2, 30 )]
        [TypeConverter( typeof( MyInt32TypeConverter ) )]
        [DefaultValue( ( int )DefaultValuesEnum._SecondsPerKeyframe )]
        public int SecondsPerKeyframe
        {
            get
            {
                return ( m_SecondsPerKeyframe );
            }
            set
            { 
                if ( m_SecondsPerKeyframe != value )
                {
                    m_SecondsPerKeyframe = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }
        
        /// <summary>
        /// Held in seconds, while the profile holds milliseconds.
        /// </summary>
        [DisplayName( "VoIPChVideoSettingsBufferWindow", ( int )PropertiesOrderEnum._BufferWindow )]
        [DefaultValue( BufferTimeEnum.BufferTimeEnum_10 )]
        public BufferTimeEnum BufferWindow
        {
            get
            {
                return ( m_BufferWindow );
            }
            set
            {
                if ( m_BufferWindow != value )
                {
                    m_BufferWindow = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }    

        /// <summary>
        /// When No, MaxBitrate and VbrQuality are locked for hand-set values.
        /// </summary>
        [DefaultValue( BoolValues.No )]
        [DisplayName( "VoIPChVideoSettingsIsVbr", ( int )PropertiesOrderEnum._IsVbr )]
        public BoolValues IsVbr
        {
            get
            {
                return ( m_IsVbr );
            }
            set
            {
                if ( m_IsVbr != value )
                {
                    m_IsVbr = value;
                    if ( !m_DisableModify )
                        Modified = true;
                }
            }
        }

        [Browsable( false )]
        public List<VideoRecordingProfile> VideoRecordingProfiles
        {
            get
            {
                return ( m_VideoRecordingProfiles );
            }
            // Slot 0 of the name list is the hand-set entry, so listed profile i appears at index
            // i + 1.
            set
            {
                // Keeps the caller's list itself, not a copy, so later changes to that list show
                // up here.
                m_VideoRecordingProfiles = value;
                // The array is one longer than the list: three profiles give four names, and an
                // empty list gives only the hand-set name.
                string[] profileNames = new string[ m_VideoRecordingProfiles.Count + 1 ];
                //user profiles name
                profileNames[ 0 ] = ResStringLoader.LoadString( "VoIPChVideoSettingsUserProfiles" );

                for( int i = 0; i < m_VideoRecordingProfiles.Count; i++ )
                {
                    // A profile with an empty name leaves its slot null.
                    if( m_VideoRecordingProfiles[ i ].Name == "" )
                        continue;

                    // Names go through ResStringLoader, and FindProfileByName and
                    // OnSettingsChanged compare against the same loaded text.
                    profileNames[ i + 1 ] = ResStringLoader.LoadString( m_VideoRecordingProfiles[ i ].Name );
                }
                
                // The names store is static, so the list built here is shared by every instance.
                m_standardValues = m_ProfileNamesStore.GetValues( profileNames );

                // Picks the index again and reloads the values for the new list.
                OnSettingsChanged();
            }
        }

        [Browsable(false)]
        public VideoRecordingProfile RecordingProfile
        {
            get
            {
                return (m_RecordingProfile);
            }
            set
            {
                // There is no equality check, so assigning the same profile again still reruns
                // OnSettingsChanged and reloads every field.
                m_RecordingProfile = value;

                OnSettingsChanged();
            }
        }        

        #endregion

        #region methodds

        /// <summary>
        /// Returns the index into m_VideoRecordingProfiles, which is one less than the grid index
        /// because of the leading hand-set entry.
        /// </summary>
        int FindProfileByName( String _name )
        {
            // Compares the text shown for the current Profiles index with each profile's loaded
            // name and returns the first match, or -1 when none matches.
            for( int i = 0; i < m_VideoRecordingProfiles.Count; i++ )
            {
                if( this[ this.Profiles ] == ResStringLoader.LoadString( m_VideoRecordingProfiles[ i ].Name ) )
                    return ( i );
            }

            return ( -1 );
        }

        /// <summary>
        /// Name and StopInterval are not compared; only the encoding values count.
        /// </summary>
        bool EqualsProfiles( VideoRecordingProfile _vrp1, VideoRecordingProfile _vrp2 )
        {
            // Both arguments are dereferenced, so neither may be null. Two profiles that differ
            // only in Name or StopInterval compare equal.
            if( _vrp1.VSOptimization == _vrp2.VSOptimization &&
                _vrp1.RecordType == _vrp2.RecordType &&
                _vrp1.FrameRate == _vrp2.FrameRate &&
                _vrp1.IsVbr == _vrp2.IsVbr &&
                _vrp1.MaxBitrate == _vrp2.MaxBitrate &&
                _vrp1.SecondsPerKeyframe == _vrp2.SecondsPerKeyframe &&
                _vrp1.VbrQuality == _vrp2.VbrQuality &&
                _vrp1.VideoQuality == _vrp2.VideoQuality &&
                _vrp1.Bitrate == _vrp2.Bitrate &&
                _vrp1.BufferWindow == _vrp2.BufferWindow )
                return ( true );

            return ( false );
        }

        void SetSettings( VideoRecordingProfile _vrp )
        {            
            m_DisableModify = true;

            // Every assignment below runs with m_DisableModify set, so loading a profile never
            // marks the object as modified.
            this.Bitrate = ( BitRateEnum )_vrp.Bitrate;
            try
            {
                // The profile stores the buffer window in milliseconds and the grid shows seconds,
                // so 10000 becomes 10; a value with no matching member still casts without
                // throwing, so the catch only covers a failing read of the profile.
                this.BufferWindow = ( BufferTimeEnum )( _vrp.BufferWindow / ( 1000 ) );
            }
            catch( System.Exception )
            {
                this.BufferWindow = BufferTimeEnum.BufferTimeEnum_10;
            }
            // Casts do not check membership, so a stored number outside the enum reaches the
            // property unchanged.
            this.VideoStreamOptimization = ( VideoStreamOptimizationEnum )_vrp.VSOptimization;
            this.RecordType = ( RecordTypeEnum )_vrp.RecordType;
            this.FrameRate = ( FrameRateEnum )_vrp.FrameRate;
            this.IsVbr = ConvertBool.ToBoolValues( _vrp.IsVbr );
            this.MaxBitrate = ( BitRateEnum )_vrp.MaxBitrate;
            // The int fields are copied without range checks, so values outside the track bar
            // ranges pass through.
            this.SecondsPerKeyframe = _vrp.SecondsPerKeyframe;
            this.VbrQuality = _vrp.VbrQuality;
            this.VideoQuality = _vrp.VideoQuality;
        
            // Must be reset here, or later edits made by the operator would no longer raise
            // Modified.
            m_DisableModify = false;
        }
        
        /// <summary>
        /// Runs on each change of Modified; when it becomes false nothing is relocked or reloaded.
        /// </summary>
        void OnModifiedSettings( bool _enable )
        {
            if( _enable == false )
                return;      

            #region enable|disable settings on modification

            // Index 0 is the hand-set entry placed first in the name list, so every field starts
            // editable and is then locked by record type and VBR.
            if( Profiles == 0 )
            {
                //enable all
                //Recording tab(prefixed settings section)
                Wrapper.SetPropertyDescriptorReadOnly( false );

                // With raw video the bitrate and quality fields are locked as well as the VBR
                // fields.
                if( RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo )
                {
                    // These locks must come after the blanket unlock before them; in the other
                    // order the unlock would clear them.
                    Wrapper.SetPropertyDescriptorReadOnly( "Bitrate", true );
                    Wrapper.SetPropertyDescriptorReadOnly( "MaxBitrate", true );
                    Wrapper.SetPropertyDescriptorReadOnly( "VbrQuality", true );
                    Wrapper.SetPropertyDescriptorReadOnly( "IsVbr", true );
                    Wrapper.SetPropertyDescriptorReadOnly( "VideoQuality", true );                                        
                }

                //if not VBR
                if( !ConvertBool.ToBool( IsVbr ) )
                {
                    // For a non-raw record type with IsVbr No, only these two are locked; with
                    // client encoding, for example, Bitrate and VideoQuality stay editable.
                    Wrapper.SetPropertyDescriptorReadOnly( "MaxBitrate", true );
                    Wrapper.SetPropertyDescriptorReadOnly( "VbrQuality", true );
                }
            }
            else
            {
                //if user profile is set, then read-only all except profiles name                
                Wrapper.SetPropertyDescriptorReadOnly( true );

                // These three are unlocked again after the blanket lock, so with a named profile
                // the operator can still change them.
                Wrapper.SetPropertyDescriptorReadOnly( "Profiles", false );
                Wrapper.SetPropertyDescriptorReadOnly( "StopInterval", false );
                Wrapper.SetPropertyDescriptorReadOnly( "VideoStreamOptimization", false );

                if( RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo )
                {
                    // With raw video, FrameRate and SecondsPerKeyframe also stay editable.
                    Wrapper.SetPropertyDescriptorReadOnly( "FrameRate", false );
                    Wrapper.SetPropertyDescriptorReadOnly( "SecondsPerKeyframe", false );
                }

                //Profiles - index for value in m_VideoRecordingProfiles
                //set default settings
                int i = FindProfileByName( this[ this.Profiles ] );
                // A found profile's values overwrite the grid, so picking a named entry replaces
                // hand-set values. A name with no match loads DefaultProfile instead.
                if( i != -1 ) //if user defined, not default
                {
                    VideoRecordingProfile vrp = m_VideoRecordingProfiles[ i ];
                    // SetSettings sets m_DisableModify while it loads, so its assignments do not
                    // set Modified and call this handler again.
                    SetSettings( vrp );
                }
                else //if default
                {
                    VideoRecordingProfile vrp = VideoRecordingProfile.DefaultProfile();
                    SetSettings( vrp );
                }
            }
            #endregion
        }
        
        /// <summary>
        /// Picks the grid index for the channel's profile: a named profile counts only if both its
        /// name and all values equal a listed one, otherwise the index stays 0, the hand-set entry.
        /// </summary>
        protected override void OnSettingsChanged()
        {
            //channel want this profile
            int indProfile = 0;

            // A stored profile counts only when a listed profile has the same name and equal
            // encoding values; a renamed or edited profile keeps index 0.
            if( m_RecordingProfile != null )
            {
                for( int i = 0; i < m_VideoRecordingProfiles.Count; i++ )
                {
                    if( ( m_RecordingProfile.Name == m_VideoRecordingProfiles[ i ].Name ) &&
                        ( EqualsProfiles( m_VideoRecordingProfiles[ i ], m_RecordingProfile ) ) )
                    {
                        // IndexOf maps a name not in the names store to 0, so a match whose loaded
                        // text is missing still ends up at the hand-set entry.
                        indProfile = this.IndexOf( ResStringLoader.LoadString( m_RecordingProfile.Name ) );
                        break;
                    }
                }
            }
            else
            {
                //set default video settings profile
                for( int i = 0; i < m_VideoRecordingProfiles.Count; i++ )
                {
                    // With no stored profile, the first listed profile flagged IsDefault becomes
                    // the channel's profile. If none is flagged, m_RecordingProfile stays null
                    // until DefaultProfile is assigned below.
                    if( m_VideoRecordingProfiles[ i ].IsDefault )
                    {
                        m_RecordingProfile = m_VideoRecordingProfiles[ i ];
                        indProfile = this.IndexOf( ResStringLoader.LoadString( m_RecordingProfile.Name ) );
                        break;
                    }
                }
            }

            // The flag is set around the index change so choosing the index here does not count as
            // an operator edit.
            this.m_DisableModify = true;
            this.Profiles = indProfile;
            this.m_DisableModify = false;

            // Covers both no stored profile and no IsDefault entry; the index is already 0 in that
            // case.
            if( m_RecordingProfile == null )
                m_RecordingProfile = VideoRecordingProfile.DefaultProfile();

            this.m_DisableModify = true;
            // A stored record type of 0 is replaced by 2, the raw video value, so the cast in
            // SetSettings gets a listed member.
            if( m_RecordingProfile.RecordType == 0 )
                m_RecordingProfile.RecordType = ( uint )RecordTypeEnum.RecordTypeEnum_RawVideo;

            // StopInterval is not part of SetSettings, so it is copied here with the flag set as
            // well.
            this.StopInterval = m_RecordingProfile.StopInterval;
            this.m_DisableModify = false;

            // Loads values from the stored profile even when the index stayed 0, so a hand-set
            // profile comes back with its own values.
            SetSettings( m_RecordingProfile );
        }

        /// <summary>
        /// Builds a new profile from the grid values; buffer window goes back to milliseconds, e.g.
        /// 10 becomes 10000.
        /// </summary>
        override internal void Apply()
        {
            // A new object replaces m_RecordingProfile, so the previous profile object is left
            // unchanged.
            VideoRecordingProfile vr = new VideoRecordingProfile();

            vr.VSOptimization = ( uint )VideoStreamOptimization;
            vr.RecordType     = ( uint )RecordType;
            vr.StopInterval       = StopInterval;
            vr.Bitrate        = ( int )Bitrate;
            vr.BufferWindow   = ( int )BufferWindow * 1000;
            vr.FrameRate      = ( int )FrameRate;
            vr.IsVbr          = ConvertBool.ToBool( IsVbr );
            vr.MaxBitrate     = ( int )MaxBitrate;

            // The name stays empty for hand-set values or when the selected name matches no listed
            // profile.
            String strName = "";
            if( Profiles != 0 )
            {
                int indProfile = FindProfileByName( this[ Profiles ] );
                if( indProfile != -1 )
                    strName = m_VideoRecordingProfiles[ indProfile ].Name;
            }
            vr.Name = strName;
           
            vr.SecondsPerKeyframe = SecondsPerKeyframe;
            vr.VbrQuality         = VbrQuality;
            vr.VideoQuality       = VideoQuality;
            // The channel ID comes from the channel's current state, which ties the profile to
            // this channel.
            vr.ChannelID          = this.Channel.ChanState.ChannelId;
         
            // Assigned to the field directly, bypassing the RecordingProfile setter, so
            // OnSettingsChanged does not run before base.Apply.
            m_RecordingProfile = vr;

            base.Apply();
        }

        /// <summary>
        /// Locks everything for true; for false it repeats the unlock rules of OnModifiedSettings
        /// without reloading profile values.
        /// </summary>
        override internal void ReadOnlyVideoFilter( bool _readonly )
        {
            // For true nothing is unlocked again, so every field, Profiles included, stays locked.
            this.Wrapper.SetPropertyDescriptorReadOnly( _readonly );

            if( _readonly == false )
            {
                if( Profiles == 0 )
                {
                    //enable all
                    //Recording tab(prefixed settings section)
                    Wrapper.SetPropertyDescriptorReadOnly( false );

                    if( RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo )
                    {
                        Wrapper.SetPropertyDescriptorReadOnly( "Bitrate", true );
                        Wrapper.SetPropertyDescriptorReadOnly( "MaxBitrate", true );
                        Wrapper.SetPropertyDescriptorReadOnly( "VbrQuality", true );
                        Wrapper.SetPropertyDescriptorReadOnly( "IsVbr", true );
                        Wrapper.SetPropertyDescriptorReadOnly( "VideoQuality", true );                      
                    }

                    //if not VBR
                    if( !ConvertBool.ToBool( IsVbr ) )
                    {
                        Wrapper.SetPropertyDescriptorReadOnly( "MaxBitrate", true );
                        Wrapper.SetPropertyDescriptorReadOnly( "VbrQuality", true );
                    }
                }
                else
                {
                    //if user profile is set, then read-only all except profiles name                
                    Wrapper.SetPropertyDescriptorReadOnly( true );

                    Wrapper.SetPropertyDescriptorReadOnly( "Profiles", false );
                    Wrapper.SetPropertyDescriptorReadOnly( "StopInterval", false );
                    Wrapper.SetPropertyDescriptorReadOnly( "VideoStreamOptimization", false );

                    if( RecordType == RecordTypeEnum.RecordTypeEnum_RawVideo )
                    {
                        Wrapper.SetPropertyDescriptorReadOnly( "FrameRate", false );
                        Wrapper.SetPropertyDescriptorReadOnly( "SecondsPerKeyframe", false );
                    }
                }
            }

            // Raised for both true and false, after all locks are set.
            RaiseOnReadOnlyChanged();
        }

        #region Implementations of IIndexedTextProvider

        /// <summary>
        /// The indexer and IndexOf read this shared store, so every object shows the names from
        /// whichever object set VideoRecordingProfiles last, while m_standardValues belongs to each
        /// object.
        /// </summary>
        static IndexedNamesStore m_ProfileNamesStore = new IndexedNamesStore();

        public string this[int index]
        {
            get { return m_ProfileNamesStore[index]; }
        }

        /// <summary>
        /// An unknown name maps to 0, the hand-set entry, instead of -1.
        /// </summary>
        public int IndexOf(string text)
        {
            int index = m_ProfileNamesStore.IndexOf(text);
            if (index == -1)
                index = 0;
            return index;
        }

        public object[] GetStandardValues()
        {
            // Holds the values built by the last VideoRecordingProfiles assignment on this object;
            // null before the first one.
            return (m_standardValues);
        }

        #endregion
        #endregion 

        #region fields

        #region private fields

        int m_Profiles;
        int m_StopInterval;
        FrameRateEnum m_FrameRate;
        VideoStreamOptimizationEnum m_VideoStreamOptimization;
        BitRateEnum m_Bitrate;
        BitRateEnum m_MaxBitrate;
        int m_VideoQuality;
        int m_VbrQuality;
        int m_SecondsPerKeyframe;
        BufferTimeEnum m_BufferWindow;
        BoolValues m_IsVbr;
        /// <summary>
        /// Starts as raw video, so the raw video locks apply before any profile is loaded.
        /// </summary>
        RecordTypeEnum m_RecordType = RecordTypeEnum.RecordTypeEnum_RawVideo;
        object[] m_standardValues;
        /// <summary>
        /// While true, property setters change values without setting Modified; SetSettings and
        /// OnSettingsChanged set it around their loads.
        /// </summary>
        bool m_DisableModify;
        /// <summary>
        /// Starts empty, so the loops in FindProfileByName and OnSettingsChanged run zero times
        /// until a list is assigned.
        /// </summary>
        List<VideoRecordingProfile> m_VideoRecordingProfiles = new List<VideoRecordingProfile>();
        /// <summary>
        /// Null until OnSettingsChanged picks a default or RecordingProfile is set; Apply replaces
        /// it with a new object.
        /// </summary>
        VideoRecordingProfile m_RecordingProfile;
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
        #endregion
        #endregion
    }

    #endregion VoipChVideoSettings
}

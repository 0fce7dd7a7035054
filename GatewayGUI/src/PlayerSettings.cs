/*
 * Stores per-source video stream options in an XML file and shows them as editable property-grid
 * settings for a channel. VideoStreamSettings is the serialized record, one per source id, and
 * Save and Load convert a whole array of them to and from XML. VideoStreamSettingsObject fetches
 * its record through VideoStreamSettingsWr whenever the base class asks it to reload. It then
 * edits the optimization, frame rate and enable state, and on Apply hands them back to
 * VideoStreamSettingsWr, which saves the file.
 */
using System;
using PropertyGridUtils;
using RemoteGatewayInterface;
using ConfigLib;
using GatewayDataSource;
using RALMEFEN.Utils;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace GatewayGUI
{
    /// <summary>
    /// Each instance is one record keyed by ip; the XmlAttribute markings make every field an
    /// attribute of its array element rather than a child element.
    /// </summary>
    [Serializable]
    public class VideoStreamSettings
    {
        [XmlAttribute]
        public string ip;

        [XmlAttribute]
        public uint vsoptimization;

        [XmlAttribute]
        public int fps;

        [XmlAttribute]
        public bool enabled;

        /// <summary>
        /// Overwrites filename with the whole array. A null array returns without touching the
        /// file, and any exception from opening or serializing is swallowed, so the caller gets no
        /// sign of a failed write.
        /// </summary>
        public static void Save(string filename, VideoStreamSettings[] modes)
        {
            if (modes == null)
            {
                return;
            }
            try
            {   
                using (TextWriter configStream = new StreamWriter(filename))
                {
                    XmlSerializer configSerializer = new XmlSerializer(typeof(VideoStreamSettings[]));
                    configSerializer.Serialize(configStream, modes);
                }
            }
            catch (Exception)
            {
            }
        }   

        /// <summary>
        /// Returns null when the file does not exist, when reading or parsing throws, or when the
        /// root does not deserialize to a VideoStreamSettings array.
        /// </summary>
        public static VideoStreamSettings[] Load(string filename)
        {
            VideoStreamSettings[] modeArray = null;
            try
            {
                if (File.Exists(filename))
                {   
                    using (FileStream fileStream = new FileStream(filename, FileMode.Open))
                    {
                        XmlTextReader configReader = new XmlTextReader(fileStream);
                        // Prohibiting DTDs and clearing the resolver stops the reader from
                        // processing document type definitions or fetching external resources
                        // named in the file.
                        configReader.DtdProcessing = DtdProcessing.Prohibit;
                        configReader.XmlResolver = null;
                        XmlSerializer configSerializer = new XmlSerializer(typeof(VideoStreamSettings[]));
                        modeArray = configSerializer.Deserialize(configReader) as VideoStreamSettings[];
                    }
                }
            }
            catch (Exception)
            {
            }            
            return modeArray;
        }
    }  
	
    public class VideoStreamSettingsObject : VoIPChannelSettings
    {
        /// <summary>
        /// UseGreyScaleCPU is the sum of the two single options, 256 + 2 = 258, in the same
        /// numbering stored in vsoptimization.
        /// </summary>
        public enum VideoStreamOptimizationEnum
        {
            VideoStreamOptimizationEnum_No = 0,
            VideoStreamOptimizationEnum_UseCPU = 2,
            VideoStreamOptimizationEnum_UseGreyScale = 256,
            VideoStreamOptimizationEnum_UseGreyScaleCPU = 258,
        }

        public enum FrameRateEnum
        {
            FrameRateEnum_2fps = 2,
            FrameRateEnum_5fps = 5,
            FrameRateEnum_10fps = 10,
        }

        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        public VideoStreamSettingsObject(VoIPChannel channel)
            : base(channel)
        {
        }        
        
        /// <summary>
        /// Field initializers run before the base constructor calls OnSettingsChanged, so this
        /// default is set first and then replaced by the loaded value; assigning it in the
        /// constructor body would overwrite what was loaded.
        /// </summary>
        private BoolValues m_Enabled = BoolValues.Default;

        [DefaultValue(BoolValues.Default)]
        [DisplayNameAttribute("PlayerSettingsObjectVideoEnable", 0)]
        public BoolValues Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    Modified = true;
                }
            }            
        }

        private VideoStreamOptimizationEnum m_VideoStreamOptimization;        
        
        [DefaultValue(VideoStreamOptimizationEnum.VideoStreamOptimizationEnum_UseCPU)]
        [DisplayNameAttribute("VoIPChVideoSettingsVideoStreamOptimization", 2)]
        public VideoStreamOptimizationEnum VideoStreamOptimization
        {
            get
            {
                return m_VideoStreamOptimization;
            }
            set
            {                
                if (m_VideoStreamOptimization != value)
                {
                    m_VideoStreamOptimization = value;
                    Modified = true;
                }
            }            
        }

        private FrameRateEnum m_FrameRate;       

        [DisplayNameAttribute("VoIPChVideoSettingsFrameRate", 1)]        
        [DefaultValue(FrameRateEnum.FrameRateEnum_5fps)]     
        public FrameRateEnum FrameRate
        {
            get
            {
                return m_FrameRate;
            }
            set
            {
                if (m_FrameRate != value)
                {
                    m_FrameRate = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Runs from the base constructor and from the refresh methods, and goes through the
        /// setters, so any loaded value that differs sets Modified. The casts are unchecked: a
        /// stored fps of 7 becomes an enum value with no named member.
        /// </summary>
        protected override void OnSettingsChanged()
        {
            string ip = Channel.ChanState.ChannelSourceId;
            VideoStreamSettings settings = VideoStreamSettingsWr.GetSetting(ip);
            VideoStreamOptimization = (VideoStreamOptimizationEnum)settings.vsoptimization;
            FrameRate = (FrameRateEnum)settings.fps;
            Enabled = ConvertBool.ToBoolValues(settings.enabled);
        }
               
        /// <summary>
        /// Casts the enums back to their stored numbers, e.g. FrameRateEnum_10fps to 10, and saves
        /// them under the channel's source id before base.Apply clears Modified.
        /// </summary>
        internal override void Apply()
        {
            VideoStreamSettingsWr.SetSetting(Channel.ChanState.ChannelSourceId, (uint)VideoStreamOptimization, (int)FrameRate, ConvertBool.ToBool(Enabled));

            base.Apply();
        }
    }
}

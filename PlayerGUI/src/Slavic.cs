/*
 * Holds the metadata of one recorded call as an XML-serializable object: sound and video file
 * names, their start times, call and channel identifiers, agent name and start offset. Instances
 * are built from a Dalc.Call or from explicit values. They are written with SaveToFile or
 * SaveToFolder and read back with LoadFromFile, which parses with DTDs prohibited and no XML
 * resolver. SaveToFolder derives the file name from the sound file, so SoundFileName must be
 * non-empty before it is called.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PlayerGUI
{
	[Serializable]
    [XmlRoot]
	public class Slavic
	{
        static public string FileExtension
        {
            get
            {
                return ".slavic";
            }
        }

        string m_soundFile = null;
        [XmlElement]
        public string SoundFileName
        {
            get
            {
                return m_soundFile;
            }
            set
            {
                m_soundFile = value;
            }
        }

        [XmlElement]
        public Guid CallID { get; set; }

        [XmlElement]
        public long CallLID { get; set; }

        [XmlElement]
        public int ChannelID { get; set; }

        [XmlElement]
        public DateTime SoundStartTime { get; set; }



        string m_videoFile = null;
        [XmlElement]
        public string VideoFileName
        {
            get
            {
                return m_videoFile;
            }
            set
            {
                m_videoFile = value;
            }
        }

        [XmlElement]
        public DateTime VideoStartTime { get; set; }

        [XmlElement]
        public string AgentName { get; set; }

        [XmlElement]
        public int StartOffset { get; set; }

        /// <summary>
        /// Not serialized. Derived from the sound file's base name, e.g. "C:\rec\call42.wav" gives
        /// "call42.slavic"; null when no sound file is set.
        /// </summary>
        [XmlIgnore]
        public string AssociatedFileName
        {
            get
            {
                if (!string.IsNullOrEmpty(m_soundFile))
                {
                    return string.Format("{0}{1}", Path.GetFileNameWithoutExtension(m_soundFile), FileExtension);
                }
                return null;
            }
        }

        public static Slavic LoadFromFile(string _fileName)
        {
            // A null or empty name throws NullReferenceException, and a missing file throws
            // FileNotFoundException, both before any reading starts.
            if (String.IsNullOrEmpty(_fileName))
            {
                throw new NullReferenceException("_fileName");
            }

            if (!File.Exists(_fileName))
            {
                throw new FileNotFoundException(_fileName);
            }

            Slavic _slavic = null;

            {
                XmlSerializer xs = new XmlSerializer(typeof(Slavic)); ;

                using (FileStream fs = File.OpenRead(_fileName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // These reader settings reject DTDs and disable external resolution, so the
                    // XML is parsed without fetching any referenced resources.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        _slavic = xs.Deserialize(reader) as Slavic;
                    }
                }
            }

            // Catches a deserialized root that is not a Slavic; such a result is reported as
            // InvalidCastException naming the file.
            if (_slavic == null)
            {
                throw new InvalidCastException(string.Format("{0} as Slavic", _fileName));
            }

            return _slavic;
        }

        

        public Slavic()
		{
		}

        public Slavic(Dalc.Call _call)
            : this(_call, 0)
        { }

        /// <summary>
        /// Passes empty file names, so AssociatedFileName is null for such an instance and
        /// SaveToFolder throws until SoundFileName is set.
        /// </summary>
        public Slavic(Dalc.Call _call, int _offset)
            : this(_call, "", "", _offset)
        { }
        
        public Slavic(Dalc.Call _call, string _soundFile, string _videoFile, int _offset)
        {
            CallID = _call.CallID;
            CallLID = _call.m_CallLID;
            ChannelID = _call.ChannelID;
            SoundStartTime = _call.m_StartTime;
            VideoStartTime = _call.m_VideoStartTime;
            // Falls back to the call's CallLID when OperatorName is null or empty.
            AgentName = String.IsNullOrEmpty(_call.OperatorName) ? _call.CallLID : _call.OperatorName;
            SoundFileName = _soundFile;
            VideoFileName = _videoFile;
            StartOffset = _offset;
        }

        public Slavic(Guid _callID, long _callLID, int _channelID,
                      string _soundFile, DateTime _soundStart,
                      string _videoFile, DateTime _videoStart,
                      string _agentName, int _offset)
        {
            CallID = _callID;
            CallLID = _callLID;
            ChannelID = _channelID;
            SoundFileName = _soundFile;
            SoundStartTime = _soundStart;
            VideoFileName = _videoFile;
            VideoStartTime = _videoStart;
            AgentName = _agentName;
            StartOffset = _offset;
        }

        /// <summary>
        /// Writes every XmlElement property; AssociatedFileName is marked XmlIgnore and is
        /// recomputed after loading instead.
        /// </summary>
        public void SaveToFile(string _fileName)
        {
            if (string.IsNullOrEmpty(_fileName))
            {
                throw new NullReferenceException("_fileName");
            }

            try
            {
                XmlSerializer xs = new XmlSerializer(this.GetType());

                // File.Create overwrites any existing file of the same name.
                using (FileStream fs = File.Create(_fileName))
                {
                    xs.Serialize(fs, this);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveToFolder(string _directoryName)
        {
            string _associatedFileName = AssociatedFileName;
            if (_associatedFileName == null)
            {
                throw new Exception("AssociatedFileName is null");
            }
            // Joins folder and name with a literal backslash, e.g. folder "D:\out" and sound file
            // "call42.wav" give "D:\out\call42.slavic".
            string _saveFileName = string.Format("{0}\\{1}", _directoryName, _associatedFileName);
            this.SaveToFile(_saveFileName);
        }

        public FileData ExtractPlayerFileData(string _directory)
        {
            // Path.Combine resolves the stored sound file name against the given directory; the
            // label list passed along starts empty.
            return new FileData(CallID, SoundStartTime, Path.Combine(_directory, SoundFileName),
                        AgentName, StartOffset, new System.Collections.Generic.List<LabelData>(), null, null);
        }
    }
}

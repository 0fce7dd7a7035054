/*
 * Holds one recognition result: a text fragment with its confidence, begin and end positions and
 * channel. It also stores whole arrays of these results as XML files. Save and Load go through an
 * XmlSerializer built for AsrResult[], so only public read/write properties reach the file. Both
 * methods log any failure at debug level through the shared static Log and then rethrow it, so
 * callers still see the exception.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using RALMEFEN.Utils;

namespace PlayerGUI
{
    #region AsrResult class
    [Serializable]
    public struct AsrResult
    {
        /// <summary>
        /// Static, so every AsrResult value shares one logger and copying the struct never copies
        /// it.
        /// </summary>
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private float confidence_level;
        public float Confidence_level
        {
            get { return confidence_level; }
            set { confidence_level = value; }
        }

        private Int32 positionBegin;
        public Int32 PositionBegin
        {
            get { return positionBegin; }
            set { positionBegin = value; }
        }

        private Int32 positionEnd;
        public Int32 PositionEnd
        {
            get { return positionEnd; }
            set { positionEnd = value; }
        }

        private Int32 channel;
        public Int32 Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Fills every backing field directly, which a struct constructor must do before it
        /// returns.
        /// </summary>
        public AsrResult(string text, float confidence_level, Int32 positionBegin, Int32 positionEnd, Int32 channel)
        {
            this.text = text;
            this.confidence_level = confidence_level;
            this.positionBegin = positionBegin;
            this.positionEnd = positionEnd;
            this.channel = channel;
        }

        public override string ToString()
        {
            // Fields appear in the order text, confidence, begin, end, channel, and the float is
            // formatted with the current culture.
            return string.Format("{0} {1} ({2}{3})  [{4}]", text, confidence_level, positionBegin, positionEnd, channel);
        }

        #region Static function
        /// <summary>
        /// A null array returns at once without creating or touching the file, while an empty array
        /// still writes an XML document.
        /// </summary>
        public static void Save(string filename, AsrResult[] modes)
        {
            if (modes == null)
            {
                return;
            }

            try
            {
                // StreamWriter creates the file or overwrites an existing one, and the using block
                // closes it even when serialization throws.
                using (TextWriter tw = new StreamWriter(filename))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(AsrResult[]));
                    ser.Serialize(tw, modes);
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Can't save AsrResult file: {0}", ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns null when the file does not exist, so callers must handle null as well as an
        /// empty array.
        /// </summary>
        public static AsrResult[] Load(string filename)
        {
            AsrResult[] res = null;
            try
            {
                if (File.Exists(filename))
                {
                    // FileShare.ReadWrite lets this read proceed while another handle still has
                    // the file open for writing.
                    using (FileStream st = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        System.Xml.XmlTextReader rdr = new System.Xml.XmlTextReader(st);
                        // With no resolver, external entities or DTDs named in the document are
                        // not fetched while reading.
                        rdr.XmlResolver = null;
                        XmlSerializer deserializer = new XmlSerializer(typeof(AsrResult[]));
                        // The as cast yields null rather than throwing if the deserialized object
                        // is not an AsrResult[].
                        res = deserializer.Deserialize(rdr) as AsrResult[];
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Can't load AsrResult file: {0}", ex.Message);
                throw;
            }
            return res;
        }
        #endregion
    }
    #endregion
}

/*
 * Keeps the settings of a screen recording profile and converts them to and from XML text with
 * XmlSerializer, which reads and writes the public fields. DefaultProfile returns a new instance
 * with preset values, while ToXml and FromXml turn a profile into text and back.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace CommonModules
{
    /// <summary>
    /// Профиль записи видео (экрана оператора): тип записи, кодирование, частота кадров, битрейт
    /// </summary>
    [Serializable]
    public class RecordingProfileEx
    {
        public string Name = "";
        public bool IsDefault;
        /// <summary>
        /// Остановка записи через столько секунд после конца звонка
        /// </summary>
        public int StopInterval;
        public uint RecordType;
        public uint VSEncoding;
        public int FrameRate;
        public bool IsVbr;
        public int Bitrate;
        public int MaxBitrate;
        public int SecondsPerKeyframe;
        public int VbrQuality;
        public int VideoQuality;
        /// <summary>
        /// Окно буфера, мс
        /// </summary>
        public int BufferWindow;

        /// <summary>
        /// Профиль пользовательских настроек по умолчанию
        /// </summary>
        public static RecordingProfileEx DefaultProfile()
        {
            // Fields not set here keep their field defaults: Name is empty, IsDefault is false and
            // VSEncoding is 0.
            return new RecordingProfileEx
            {
                StopInterval = 5, RecordType = 2, FrameRate = 2, IsVbr = true, Bitrate = 64000, MaxBitrate = 512000,
                SecondsPerKeyframe = 30, VbrQuality = 75, VideoQuality = 95, BufferWindow = 10000
            };
        }

        public string ToXml()
        {
            using (var writer = new StringWriter())
            {
                // The XML element names come from the field names, so renaming a field leaves it
                // at its default when older saved text is read.
                new XmlSerializer(typeof(RecordingProfileEx)).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static RecordingProfileEx FromXml(string _xml)
        {
            // Null or empty text returns null rather than throwing, so callers must check the
            // result.
            if (string.IsNullOrEmpty(_xml))
                return null;
            using (var reader = new StringReader(_xml))
                return (RecordingProfileEx)new XmlSerializer(typeof(RecordingProfileEx)).Deserialize(reader);
        }
    }
}

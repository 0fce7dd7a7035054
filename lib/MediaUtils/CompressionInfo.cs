using System.Collections.Generic;

namespace MediaUtils
{
    /// <summary>
    /// Формат, в который перекодируются записи при экспорте: тег формата WAVE (-1 - без перекодирования),
    /// число каналов и битрейт. Доступны форматы, которые пишет сам экспорт (PCM).
    /// </summary>
    public class CompressionInfo
    {
        /// <summary>WAVE_FORMAT_PCM</summary>
        public const int WAVE_FORMAT_PCM = 1;

        public int FormatTag;
        public int ChannelsCount;
        public int Bitrate;

        public CompressionInfo() { }

        public CompressionInfo(int _formatTag, int _channelsCount, int _bitrate)
        {
            FormatTag = _formatTag;
            ChannelsCount = _channelsCount;
            Bitrate = _bitrate;
        }

        /// <summary>
        /// Форматы, в которые можно перекодировать: PCM 8 кГц 16 бит, моно и стерео
        /// </summary>
        public static List<CompressionInfo> GetAvaliable()
        {
            return new List<CompressionInfo>
                {
                    new CompressionInfo(WAVE_FORMAT_PCM, 1, 128000),
                    new CompressionInfo(WAVE_FORMAT_PCM, 2, 256000)
                };
        }

        public override string ToString()
        {
            if (FormatTag < 0)
                return "-";
            return string.Format("PCM {0} kbit/s, {1}", Bitrate / 1000, ChannelsCount == 1 ? "mono" : "stereo");
        }
    }
}

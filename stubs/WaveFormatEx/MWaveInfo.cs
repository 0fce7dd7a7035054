// Stand-in for the wave format library (WaveFormatEx): a codec's wave format read from the text a
// gateway lists its codecs by, "name|sample rate|channels-Ch" (e.g. "G723.1 6.3 kbits|8000|2-Ch"),
// optionally followed by "|format tag".
using System;
using System.Globalization;

namespace WaveFormatEx
{
    public class MWaveInfo
    {
        public string Name { get; private set; }
        public int Samplerate { get; private set; }
        public int ChannelsNumber { get; private set; }
        /// <summary>The WAVEFORMATEX format tag (1 PCM, 6 A-law, 7 mu-law, ...).</summary>
        public int FormatTag { get; private set; }

        public static bool TryParse(string _text, out MWaveInfo _info)
        {
            _info = null;
            string[] parts = (_text ?? "").Split('|');
            int rate, channels, tag = 0;
            if (parts.Length < 3 || !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out rate)
                || !int.TryParse(parts[2].Split('-')[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out channels))
                return false;
            if (parts.Length > 3 && !int.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out tag))
                return false;
            if (parts.Length == 3)
                tag = TagByName(parts[0]);
            _info = new MWaveInfo { Name = parts[0].Trim(), Samplerate = rate, ChannelsNumber = channels, FormatTag = tag };
            return true;
        }

        static int TagByName(string _name)
        {
            string name = _name.ToUpperInvariant();
            if (name.StartsWith("PCM")) return 1;
            if (name.Contains("A-LAW") || name.Contains("ALAW")) return 6;
            if (name.Contains("U-LAW") || name.Contains("MU-LAW") || name.Contains("ULAW")) return 7;
            return 0;
        }
    }
}

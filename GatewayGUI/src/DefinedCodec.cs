/*
 * Turns a codec string into a read-only audio format description. MWaveInfo.TryParse supplies the
 * name, channel count, sample rate and format tag, and a fixed tag list decides SupportWatermark.
 * A localized label is then built by channel count. Instances come only from GetCodec.
 */
using System;
using NetUIResources;
using RALMEFEN.Utils;
using System.Collections.Generic;
using WaveFormatEx;

namespace GatewayGUI
{
    public class DefinedCodec
    {
        ///will contained smth like "G723.1 6.3 kbits|8000|2-Ch"
        public string Value { get; private set; }

        ///like "Stereo G721 16kbits - 8.00 kHz"
        public string DisplayValue { get; private set;}

        public int Freq { get; private set; }

        public int ChanCount { get; private set;}

        public int FormatTag { get; private set; }

        public bool SupportWatermark { get; private set; }

        /// "G723.1 6.3 kbits"
        public string Name { get; private set; }

        private DefinedCodec()
        {
            this.Value = "";
            this.DisplayValue = "";
            this.Freq = 0;
            this.ChanCount = 0;
            this.FormatTag = 0;
            this.Name = "";
            this.SupportWatermark = false;
        }

        /// <summary>
        /// Relies on GetCodec returning early for blank input: static fields initialize in textual
        /// order, so SupportWatermarkCodec is still null at this point.
        /// </summary>
        public static readonly DefinedCodec Empty = GetCodec("");

        /// <summary>
        /// Format tags whose parsed FormatTag sets SupportWatermark to true.
        /// </summary>
        private static List<int> SupportWatermarkCodec = new List<int> { 1, 6, 7 };

        public static DefinedCodec GetCodec(string value)
        {
            DefinedCodec retCodec = new DefinedCodec();
            // Null or whitespace input yields all-default fields and skips resource loading.
            if (string.IsNullOrWhiteSpace(value)) return retCodec;

            // Any exception is swallowed, keeping fields assigned so far; a resource failure
            // leaves DisplayValue empty.
            try
            {
                retCodec.Value = value;

                WaveFormatEx.MWaveInfo waveInfo = null;

                // On a failed parse Value is kept but Name stays empty and ChanCount stays 0.
                if (WaveFormatEx.MWaveInfo.TryParse(retCodec.Value, out waveInfo))
                {
                    retCodec.Name = waveInfo.Name;
                    retCodec.ChanCount = waveInfo.ChannelsNumber;
                    retCodec.Freq = waveInfo.Samplerate;
                    retCodec.FormatTag = waveInfo.FormatTag;
                    retCodec.SupportWatermark = SupportWatermarkCodec.Contains(retCodec.FormatTag);
                }

                // Any count other than 1 or 2, including 0 after a failed parse, uses the
                // multichannel template; Name fills placeholder 0 and Freq fills placeholder 1.
                if (retCodec.ChanCount == 1)
                    retCodec.DisplayValue = string.Format(ResStringLoader.LoadString("UserDefinedCodec_Mono"), retCodec.Name, retCodec.Freq);
                else if (retCodec.ChanCount == 2)
                    retCodec.DisplayValue = string.Format(ResStringLoader.LoadString("UserDefinedCodec_Stereo"), retCodec.Name, retCodec.Freq);
                else
                    retCodec.DisplayValue = string.Format(ResStringLoader.LoadString("UserDefinedCodec_Multichannels"), retCodec.Name, retCodec.Freq);
            }
            catch
            {
            }

            return retCodec;
        }

        #region ToString override
        /// <summary>
        /// Lets list controls show the localized label.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayValue;
        }
        #endregion
    }
}

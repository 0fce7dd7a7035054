/*
 * Holds a channel's four fax-detector settings for editing in a property grid and moves them
 * between the grid and the channel. OnAnalogDigitalChanged copies the CommonChannel values into
 * the properties. Apply writes them back and then hands off to the base Apply. Each setter raises
 * Modified only when the value really changes, so loading values that differ from the current
 * fields also marks the object modified.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SCFaxDetector : IObjectSettings
    {
        private Int32 _Freq;
        private Int32 _MinTime;
        private Int32 _SignalNoice;
        private Int32 _Threshold;

        public SCFaxDetector(SbChannel channel)
            : base(channel)
        {
        }


        /// <summary>
        /// The four writes come before base.Apply(), so the channel already holds the new values
        /// when the base step runs.
        /// </summary>
        internal override void Apply()
        {
            CommonChannel.FaxDetectorFreq = Freq;
            CommonChannel.FaxDetectorMinTime = MinTime;
            CommonChannel.FaxDetectorSignalNoice = SignalNoice;
            CommonChannel.FaxDetectorThreshold = Threshold;
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            Freq = CommonChannel.FaxDetectorFreq;
            MinTime = CommonChannel.FaxDetectorMinTime;
            SignalNoice = CommonChannel.FaxDetectorSignalNoice;
            Threshold = CommonChannel.FaxDetectorThreshold;
        }

        /// <summary>
        /// The attributes only describe the grid editor: a track bar from 1500 to 1800 and a
        /// default of 1650. The setter stores any Int32 without clamping.
        /// </summary>
        [DisplayName("SCFaxDetectorFreq", 1)]
        [DisplayTrackBar(1500, 1800)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DefaultValue(1650)]
        public Int32 Freq
        {
            get
            {
                return _Freq;
            }
            set
            {
                // Comparing first keeps Modified unchanged when the same value is assigned again,
                // for example 1650 over 1650.
                if (_Freq != value)
                {
                    _Freq = value;
                    Modified = true;
                }
            }
        }

        [DisplayTrackBar(500, 3000)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DisplayName("SCFaxDetectorMinTime", 2)]
        [DefaultValue(940)]
        public Int32 MinTime
        {
            get
            {
                return _MinTime;
            }
            set
            {
                if (_MinTime != value)
                {
                    _MinTime = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SCFaxDetectorSignalNoice", 3)]
        [DefaultValue(14)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DisplayTrackBar(1, 100)]
        public Int32 SignalNoice
        {
            get
            {
                return _SignalNoice;
            }
            set
            {
                if (_SignalNoice != value)
                {
                    _SignalNoice = value;
                    Modified = true;
                }
            }
        }

        [DisplayTrackBar(1, 100)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DefaultValue(25)]
        [DisplayName("SCFaxDetectorThreshold", 4)]
        public Int32 Threshold
        {
            get
            {
                return _Threshold;
            }
            set
            {
                if (_Threshold != value)
                {
                    _Threshold = value;
                    Modified = true;
                }
            }
        }
    }
}

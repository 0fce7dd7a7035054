/*
 * Exposes a digital channel's character-encoding table and the A-law/mu-law choice as grid
 * properties. OnAnalogDigitalChanged reads both from DigitalChannel and Apply writes them back,
 * converting the Boolean through Bool2IntConverter because the channel keeps it as an integer.
 */
using System;
using System.ComponentModel;
using NetUtils;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SDDigitalInfoCoding : IObjectSettings
    {
        private Int32 _Table;
        private Boolean _ALaw;

        public SDDigitalInfoCoding(SbChannel channel)
            : base(channel)
        {
        }



        internal override void Apply()
        {
            DigitalChannel.CharEncoding = Table;
            // Reads the backing field rather than the property, which returns the same value.
            DigitalChannel.LawSound = Bool2IntConverter.ToInt(_ALaw);
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            Table = DigitalChannel.CharEncoding;
            ALaw = Bool2IntConverter.ToBool(DigitalChannel.LawSound);
        }

        /// <summary>
        /// The grid offers table indices 0 to 10, but the setter accepts any Int32 and Apply passes
        /// it to CharEncoding unchanged.
        /// </summary>
        [DisplayName("SDDigitalInfoCodingTable", 1)]
        [DisplayTrackBar(0, 10)]
        [TypeConverter(typeof (MyInt32TypeConverter))]
        [DefaultValue(0)]
        public Int32 Table
        {
            get
            {
                return _Table;
            }
            set
            {
                if (_Table != value)
                {
                    _Table = value;
                    Modified = true;
                }
            }
        }

        [DefaultValue(true)]
        [DisplayName("SDDigitalInfoCodingALawReg", 2)]
        [DisplayBoolValues("SDDigitalInfoCodingALaw", "SDDigitalInfoCodingMuLaw")]
        public Boolean ALaw
        {
            get
            {
                return _ALaw;
            }

            set
            {
                if (_ALaw != value)
                {
                    _ALaw = value;
                    Modified = true;
                }
            }
        }
    }
}

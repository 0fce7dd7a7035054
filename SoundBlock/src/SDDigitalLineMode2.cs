/*
 * Edits a second set of digital-channel settings held on DigitalChannel2: a DTMF-analysis flag,
 * five flags R0 to R4, and two integers PV and SV. OnAnalogDigitalChanged fills the properties
 * from the channel. Apply writes them back in the same grouping before calling the base Apply.
 * Flag values travel BoolValues to Boolean to integer through ConvertBool and Bool2IntConverter,
 * and back along the reverse chain on load. Grid order follows the DisplayName indices, so Dtmf is
 * listed last at 8 although it is written first.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SDDigitalLineMode2 : IObjectSettings
    {
        private BoolValues _Dtmf;
        private BoolValues _R0;
        private BoolValues _R1;
        private BoolValues _R2;
        private BoolValues _R3;
        private BoolValues _R4;
        private Int32 _PV;
        private Int32 _SV;

        public SDDigitalLineMode2(SbChannel channel)
            : base(channel)
        {
        }

        internal override void Apply()
        {
            DigitalChannel2.NumberSolverDtmfAnalysis = NetUtils.Bool2IntConverter.ToInt(ConvertBool.ToBool(Dtmf));

            DigitalChannel2.R0 = NetUtils.Bool2IntConverter.ToInt(ConvertBool.ToBool(R0));
            DigitalChannel2.R1 = NetUtils.Bool2IntConverter.ToInt(ConvertBool.ToBool(R1));
            DigitalChannel2.R2 = NetUtils.Bool2IntConverter.ToInt(ConvertBool.ToBool(R2));
            DigitalChannel2.R3 = NetUtils.Bool2IntConverter.ToInt(ConvertBool.ToBool(R3));
            DigitalChannel2.R4 = NetUtils.Bool2IntConverter.ToInt(ConvertBool.ToBool(R4));

            // PV and SV go to the channel unchanged. The 0 to 0xFF track-bar range on their
            // properties is not checked here, so a larger value set from code reaches
            // DigitalChannel2 as it is.
            DigitalChannel2.PV = PV;
            DigitalChannel2.SV = SV;

            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            // Loading goes through the property setters, so each loaded value that differs from
            // the field already held sets Modified, just as an edit in the grid would.
            Dtmf = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(DigitalChannel2.NumberSolverDtmfAnalysis));

            R0 = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(DigitalChannel2.R0));
            R1 = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(DigitalChannel2.R1));
            R2 = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(DigitalChannel2.R2));
            R3 = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(DigitalChannel2.R3));
            R4 = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(DigitalChannel2.R4));

            // Integers are copied without range checks, so a channel value outside 0 to 0xFF still
            // appears in the property.
            PV = DigitalChannel2.PV;
            SV = DigitalChannel2.SV;
        }

        /// <summary>
        /// R0 to R4 share one pattern: default No, consecutive grid positions 1 to 5, and a setter
        /// that sets Modified only when the stored value changes.
        /// </summary>
        [DisplayName("R0", 1)]
        [DefaultValue(BoolValues.No)]
        public BoolValues R0
        {
            get
            {
                return _R0;
            }
            set
            {
                if (_R0 != value)
                {
                    _R0 = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("R1", 2)]
        [DefaultValue(BoolValues.No)]
        public BoolValues R1
        {
            get
            {
                return _R1;
            }
            set
            {
                if (_R1 != value)
                {
                    _R1 = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("R2", 3)]
        [DefaultValue(BoolValues.No)]
        public BoolValues R2
        {
            get
            {
                return _R2;
            }
            set
            {
                if (_R2 != value)
                {
                    _R2 = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("R3", 4)]
        [DefaultValue(BoolValues.No)]
        public BoolValues R3
        {
            get
            {
                return _R3;
            }
            set
            {
                if (_R3 != value)
                {
                    _R3 = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("R4", 5)]
        [DefaultValue(BoolValues.No)]
        public BoolValues R4
        {
            get
            {
                return _R4;
            }
            set
            {
                if (_R4 != value)
                {
                    _R4 = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("PV", 6)]
        [DefaultValue(0xD8)]
        [DisplayTrackBar(0,0xFF)]
        public Int32 PV
        {
            get
            {
                return _PV;
            }
            set
            {
                if (_PV != value)
                {
                    _PV = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SV", 7)]
        [DefaultValue(12)]
        [DisplayTrackBar(0, 0xFF)]
        public Int32 SV
        {
            get
            {
                return _SV;
            }
            set
            {
                if (_SV != value)
                {
                    _SV = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Uses the same display-name key as the DTMF flag in SDDigitalLineMode and
        /// SDDigitalLineMode3, so all three grids share one resource key for it.
        /// </summary>
        [DisplayName("SDDigitalLineDtmf", 8)]
        [DefaultValue(BoolValues.No)]
        public BoolValues Dtmf
        {
            get
            {
                return _Dtmf;
            }
            set
            {
                if (_Dtmf != value)
                {
                    _Dtmf = value;
                    Modified = true;
                }
            }
        }
    }
}

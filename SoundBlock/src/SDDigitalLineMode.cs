/*
 * Maps a digital channel's line settings (line mode, terminal data, inversion and DTMF analysis)
 * between integer channel fields and grid properties. Flags are edited as BoolValues and converted
 * in two steps, ConvertBool to Boolean and Bool2IntConverter to integer. OnAnalogDigitalChanged
 * runs the same chain in reverse when loading from DigitalChannel. Apply writes all four fields
 * and then calls the base Apply, and each setter flags Modified only on a real change.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using NetUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SDDigitalLineMode : IObjectSettings
    {
        /// <summary>
        /// LongLineModeLong takes the next value, 1. LongLineModeUndefined, -1, is the field's
        /// starting value before anything is loaded or set.
        /// </summary>
        public enum LongLineMode
        {
            LongLineModeUndefined = -1,
            LongLineModeNormal = 0,
            LongLineModeLong
        }

        private BoolValues _TerminalData;
        private BoolValues _Inversion;
        private BoolValues _Dtmf;
        private LongLineMode _Mode = LongLineMode.LongLineModeUndefined;

        public SDDigitalLineMode(SbChannel channel)
            : base(channel)
        {
        }

        internal override void Apply()
        {
            // The enum is written as its integer, so if Mode was never loaded or set, the channel
            // receives -1.
            DigitalChannel.LineMode = (Int32)Mode;
            DigitalChannel.PhoneCmd = Bool2IntConverter.ToInt(ConvertBool.ToBool(TerminalData));
            DigitalChannel.LineInversion = Bool2IntConverter.ToInt(ConvertBool.ToBool(Inversion));
            // Uses the _Dtmf field directly; it holds the value the Dtmf property returns.
            DigitalChannel.NumberSolverDtmfAnalysis = Bool2IntConverter.ToInt(ConvertBool.ToBool(_Dtmf));
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            // The cast accepts any integer, so a channel value such as 5 becomes an enum value
            // with no named member instead of failing.
            Mode = (LongLineMode)DigitalChannel.LineMode;
            TerminalData = ConvertBool.ToBoolValues(Bool2IntConverter.ToBool(DigitalChannel.PhoneCmd));
            Inversion = ConvertBool.ToBoolValues(Bool2IntConverter.ToBool(DigitalChannel.LineInversion));
            Dtmf = ConvertBool.ToBoolValues(Bool2IntConverter.ToBool(DigitalChannel.NumberSolverDtmfAnalysis));
        }

        [DisplayName("SDDigitalLineModeMode", 1)]
        [DefaultValue(LongLineMode.LongLineModeNormal)]
        public LongLineMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SDDigitalLineTerminalData", 2)]
        [DefaultValue(BoolValues.Yes)]
        public BoolValues TerminalData
        {
            get
            {
                return _TerminalData;
            }
            set
            {
                if (_TerminalData != value)
                {
                    _TerminalData = value;
                    Modified = true;
                }
            }
        }

        [DisplayName("SDDigitalLineInversion", 3)]
        [DefaultValue(BoolValues.No)]
        public BoolValues Inversion
        {
            get
            {
                return _Inversion;
            }
            set
            {
                if (_Inversion != value)
                {
                    _Inversion = value;
                    Modified = true;
                }
            }

        }

        [DefaultValue(BoolValues.No)]
        [DisplayName("SDDigitalLineDtmf", 4)]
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

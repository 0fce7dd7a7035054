/*
 * Edits only the DTMF-analysis flag of a digital channel. It loads the flag from
 * DigitalChannel.NumberSolverDtmfAnalysis and writes it back on Apply through the ConvertBool and
 * Bool2IntConverter pair.
 */
using System.ComponentModel;
using PropertyGridUtils;
using NetUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SDDigitalLineMode3 : IObjectSettings
    {
        private BoolValues _Dtmf;

        public SDDigitalLineMode3(SbChannel channel)
            : base(channel)
        {
        }
        
        internal override void Apply()
        {
            // Writes the flag before base.Apply() and reads the field, which the Dtmf property
            // also returns.
            DigitalChannel.NumberSolverDtmfAnalysis = Bool2IntConverter.ToInt(ConvertBool.ToBool(_Dtmf));
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            Dtmf = ConvertBool.ToBoolValues(Bool2IntConverter.ToBool(DigitalChannel.NumberSolverDtmfAnalysis));
        }

        [DefaultValue(BoolValues.No)]
        [DisplayName("SDDigitalLineDtmf", 1)]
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

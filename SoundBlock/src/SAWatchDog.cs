/*
 * Mirrors one watchdog on/off setting between a property grid and the channel's integer WatchDog
 * value: Apply writes 1 for True and 0 otherwise, and OnAnalogDigitalChanged reads any nonzero
 * value as True.
 */
using System.ComponentModel;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SAWatchDog : IObjectSettings
    {
        private PropertyGridUtils.BoolValues _WDEnabled = BoolValues.False;

        public SAWatchDog(SbChannel channel) : base(channel)
        {
        }

        internal override void Apply()
        {
            int wd_enabled = 0;
            if (ConvertBool.ToBool(_WDEnabled))
            {
                wd_enabled = 1;
            }
            AnalogChannel.WatchDog = wd_enabled;
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            // Loading assigns the field directly, so it never sets Modified.
            _WDEnabled = ConvertBool.ToBoolValues(AnalogChannel.WatchDog != 0);
        }

        [DisplayName("SAWatchDogWDEnabled", 1)]
        [DefaultValue(PropertyGridUtils.BoolValues.False)]
        public PropertyGridUtils.BoolValues WDEnabled { 
            get { return _WDEnabled; } 
            set
            {
                if (_WDEnabled != value)
                {
                    _WDEnabled = value;
                    Modified = true;
                }
            }
        }
    }
}

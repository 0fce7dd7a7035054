/*
 * Holds a channel's presence-signal settings (enabled, duration, period, amplitude) for a property
 * grid and moves them between the grid and AnalogChannel. OnAnalogDigitalChanged copies channel
 * values in through the property setters, and Apply writes them back before calling the base
 * Apply. A flag read through RegistryHelper in the constructor decides which property stays
 * editable. It also decides whether Apply passes the user's values unaltered or forces visibility
 * on and pulls duration, period and amplitude into fixed limits.
 */
using System;
using PropertyGridUtils;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using RemoteSbInterface;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    //--------------------------------------------------
    // SAWarningGenerator
    public class SAWarningGeneratorBelow0 : IObjectSettings
    {
        /// <summary>
        /// The fields start at zero, not at the DefaultValue attributes below; those only tell the
        /// grid what counts as default.
        /// </summary>
        private PropertyGridUtils.BoolValues _Enabled = 0;
        private int _Duration = 0;
        private int _Period = 0;
        internal bool AccessWarningGenerator = false;

        /// <summary>
        /// Members 1 to 8 carry their own number, but WarnGeneratorAmpl9 is 0, so Apply writes 0
        /// for it and a channel amplitude of 0 reads back as WarnGeneratorAmpl9.
        /// </summary>
        public enum WarnGeneratorAmpl { WarnGeneratorAmpl1 = 1, WarnGeneratorAmpl2 = 2, WarnGeneratorAmpl3 = 3, WarnGeneratorAmpl4 = 4, 
            WarnGeneratorAmpl5 = 5, WarnGeneratorAmpl6 = 6, WarnGeneratorAmpl7 = 7, WarnGeneratorAmpl8 = 8, WarnGeneratorAmpl9 = 0 };
        private WarnGeneratorAmpl _Amplitude;

        public SAWarningGeneratorBelow0(SbChannel channel)
            : base(channel)
        {
            // The flag is true only when the stored AccessRecordBeep value is exactly 1.
            AccessWarningGenerator = (int)RALMEFEN.Utils.RegistryHelper.ReadRegistryValue("SmartLogger2\\Sources\\SbSource", "AccessRecordBeep", 0) == 1;
        }

        internal override void OnLineEnabledChanged(bool lineEnabled)
        {
            // The argument becomes the read-only state of Enabled: with the flag set Enabled stays
            // editable, otherwise it is read-only unless it currently holds False.
            if (AccessWarningGenerator)
                EnableProperies(false);
            else
                EnableProperies(!(Enabled == BoolValues.False));
        }

        internal void EnableProperies(bool enable)
        {
            try
            {
                // Only the Enabled property is touched; any exception from the wrapper is traced
                // and swallowed.
                Wrapper.SetPropertyDescriptorReadOnly("Enabled", enable);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SAWarningGenerator.EnableProperies throw exception: " + e.Message);
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
            }
        }

        internal override void Apply()
        {
            // Only with the flag set does the user's Enabled value reach the channel; otherwise
            // visibility is always written as 1.
            if (AccessWarningGenerator)
            {
                AnalogChannel.PresenceSignalVisible = (int)Enabled;
            }
            else
                AnalogChannel.PresenceSignalVisible = 1;
            // Without the flag, durations under 200 are raised to 200, e.g. 150 becomes 200 while
            // 400 passes.
            if (AccessWarningGenerator || Duration >= 200)
                AnalogChannel.PresenceSignalDuration = Duration;
            else
                AnalogChannel.PresenceSignalDuration = 200;
            // Period is held in seconds and written in milliseconds; without the flag only 1 to 30
            // is accepted, so 20 becomes 20000 while 0 or 45 falls back to 15000.
            if (AccessWarningGenerator || ( Period > 0 && Period <= 30))
                AnalogChannel.PresenceSignalPeriod = Period * 1000;
            else
                AnalogChannel.PresenceSignalPeriod = 15000;
            // Without the flag, amplitudes 1 to 3 are raised to 4; WarnGeneratorAmpl9, being 0,
            // lies outside that range and passes through as 0.
            if (!AccessWarningGenerator && ((int)Amplitude >= 1 && (int)Amplitude < 4))
                AnalogChannel.PresenceSignalAmplitude = (int)WarnGeneratorAmpl.WarnGeneratorAmpl4;
            else
                AnalogChannel.PresenceSignalAmplitude = (int)Amplitude;
            base.Apply();
        }

        protected override void OnAnalogDigitalChanged()
        {
            // Going through the setters means that loading values which differ from the fields
            // sets Modified. Period uses integer division, so 15500 ms reads back as 15.
            Enabled = (BoolValues)(AnalogChannel.PresenceSignalVisible);
            Duration = AnalogChannel.PresenceSignalDuration;
            Period = AnalogChannel.PresenceSignalPeriod / 1000;
            Amplitude = (WarnGeneratorAmpl)(AnalogChannel.PresenceSignalAmplitude);
        }

        [DisplayName("SAWarningGeneratorEnabled", 1)]
        [DefaultValue(BoolValues.True)]
        public BoolValues Enabled
        {
            get { return _Enabled; }
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    Modified = true;
                }
            }
        }

        
        /// <summary>
        /// The track bar allows 0 to 500, but Apply lifts anything below 200 to 200 unless the flag
        /// is set.
        /// </summary>
        [DisplayName("SAWarningGeneratorDuration", 2)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DefaultValue(400)]
        [DisplayTrackBar(0, 500)]
        public int Duration
        {
            get { return _Duration; }
            set
            {
                if (_Duration != value)
                {
                    _Duration = value;
                    Modified = true;
                }
            }
        }

        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DisplayName("SAWarningGeneratorPeriod", 3)]
        [DefaultValue(15)]
        [DisplayTrackBar(10, 30)]
        public int Period
        {
            get { return _Period; }
            set
            {
                if (_Period != value)
                {
                    _Period = value;
                    Modified = true;
                }
            }
        }

        [DefaultValue(WarnGeneratorAmpl.WarnGeneratorAmpl6)]
        [DisplayName("SAWarningGeneratorAmplitude", 4)]
        public WarnGeneratorAmpl Amplitude
        {
            get { return _Amplitude; }
            set
            {
                if (_Amplitude != value)
                {
                    _Amplitude = value;
                    Modified = true;
                }
            }
        }
    }
}

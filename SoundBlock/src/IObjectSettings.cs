/*
 * Keeps a channel's analog settings as property-grid objects, each subclass of IObjectSettings
 * holding plain values for one group of settings. Apply copies the properties into AnalogChannel
 * and then calls base.Apply; OnAnalogDigitalChanged reads them back through the setters. Each
 * setter sets Modified only when the new value differs from the stored one. The two gain classes
 * also run WinForms timers: one polls CommonChannel.Level into the track bar's Progress every
 * second, and a one-shot timer writes the edited gain to AnalogChannel on its next tick. Defining
 * TRACE keeps the System.Diagnostics.Trace.WriteLine calls in this file compiled in.
 */
#define  TRACE

namespace SoundBlock
{
    using System;
    using System.ComponentModel;

    #region SABusyDetector

    /// <summary>
    ///     This class represents the "Busy detector" object.
    /// </summary>
    public class SABusyDetector : IObjectSettings
    {
        /// <summary>
        /// Backing fields, internal so code in the same assembly can write them directly without
        /// setting Modified. DefaultValueAttribute does not assign a value, so they stay 0 until
        /// OnAnalogDigitalChanged loads them from the channel.
        /// </summary>
        internal int _BeepMax;
        internal int _BeepMin;
        internal int _PauseMax;
        internal int _PauseMin;

        /// <summary>
        ///     Constructor of the SABusyDetector class.
        /// </summary>
        /// <param name="channel">Is the channel which the Busy detector belongs.</param>
        public SABusyDetector(SbChannel channel)
            : base(channel)
        {
        }

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {
            // The busy detector maps onto the channel's ShortBeepDetector properties. The values
            // are pushed before base.Apply runs, so that method sees the channel already updated.
            AnalogChannel.ShortBeepDetectorBeepMax    = BeepMax;
            AnalogChannel.ShortBeepDetectorBeepMin    = BeepMin;
            AnalogChannel.ShortBeepDetectorBeepPauseMax  = PauseMax;
            AnalogChannel.ShortBeepDetectorBeepPauseMin   = PauseMin;

            base.Apply();
        }

        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
        	// Loads through the property setters rather than the fields, so any value that differs
        	// from the current one sets Modified. For example, a stored BeepMax of 450 and a
        	// channel value of 500 marks the object modified.
        	BeepMax = AnalogChannel.ShortBeepDetectorBeepMax;
			BeepMin = AnalogChannel.ShortBeepDetectorBeepMin;
			PauseMax = AnalogChannel.ShortBeepDetectorBeepPauseMax;
			PauseMin = AnalogChannel.ShortBeepDetectorBeepPauseMin;
        }

        /// <summary>
        ///     Contors the Beep maximum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SABusyDetectorBeepMax", 2), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(450), PropertyGridUtils.DisplayTrackBar(400,600)]
        public int BeepMax
        {
            get { return _BeepMax; }
            set
            {
                // The equality check keeps a repeated write of the same value from setting
                // Modified. The setter does not check against the 400..600 track-bar bounds in the
                // attribute or against BeepMin, so any int is stored.
                if (_BeepMax != value)
                {
                    _BeepMax = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Beep minimum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SABusyDetectorBeepMin", 1), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(130), PropertyGridUtils.DisplayTrackBar(100,300)]
        public int BeepMin
        {
            get { return _BeepMin; }
            set
            {
                // Same pattern as BeepMax; no check against BeepMax is made, so BeepMin may end up
                // larger than BeepMax.
                if (_BeepMin != value)
                {
                    _BeepMin = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pause maximum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SABusyDetectorPauseMax", 4), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(560), PropertyGridUtils.DisplayTrackBar(400,700)]
        public int PauseMax
        {
            get { return _PauseMax; }
            set
            {
                // No clamping to the 400..700 track-bar bounds and no comparison with PauseMin.
                if (_PauseMax != value)
                {
                    _PauseMax = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pause minimum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SABusyDetectorPauseMin", 3), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(130), PropertyGridUtils.DisplayTrackBar(100,300)]
        public int PauseMin
        {
            get { return _PauseMin; }
            set
            {
                // Same unchecked pattern; only a changed value sets Modified.
                if (_PauseMin != value)
                {
                    _PauseMin = value;
                    Modified = true;
                }
            }
        }
    }

    #endregion

    #region SACallingDetector

    /// <summary>
    ///     This class represents the "Calling tone detector" object.
    /// </summary>
    public class SACallingDetector : IObjectSettings
    {
        /// <summary>
        /// Same layout as the busy detector's fields, but these map to the channel's
        /// LongBeepDetector properties. They are 0 until loaded.
        /// </summary>
        internal int _BeepMax;
        internal int _BeepMin;
        internal int _PauseMax;
        internal int _PauseMin;

        /// <summary>
        ///     Constructor of the SACallingDetector class.
        /// </summary>
        /// <param name="channel">Is the channel which the Calling tone detector belongs.</param>
        public SACallingDetector(SbChannel channel)
            : base(channel)
        {
        }

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {
            // Written before base.Apply, as in SABusyDetector, but to the long-beep detector of
            // the same channel.
            AnalogChannel.LongBeepDetectorBeepMax    = BeepMax;
            AnalogChannel.LongBeepDetectorBeepMin    = BeepMin;
            AnalogChannel.LongBeepDetectorBeepPauseMax  = PauseMax;
            AnalogChannel.LongBeepDetectorBeepPauseMin   = PauseMin;

            base.Apply();
        }

        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
        	// Each differing value sets Modified through its setter, so reloading new channel
        	// values leaves the object marked modified.
        	BeepMax = AnalogChannel.LongBeepDetectorBeepMax;
			BeepMin = AnalogChannel.LongBeepDetectorBeepMin;
			PauseMax = AnalogChannel.LongBeepDetectorBeepPauseMax;
			PauseMin = AnalogChannel.LongBeepDetectorBeepPauseMin;
        }

        /// <summary>
        ///     Contors the Beep maximum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SACallingDetectorBeepMax", 2), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(1300), PropertyGridUtils.DisplayTrackBar(700,1300)]
        public int BeepMax
        {
            get { return _BeepMax; }
            set
            {
                // Stores any int. No comparison with BeepMin is made, so a BeepMax of 650 below a
                // BeepMin of 700 is accepted as it is.
                if (_BeepMax != value)
                {
                    _BeepMax = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Beep minimum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SACallingDetectorBeepMin", 1), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(700), PropertyGridUtils.DisplayTrackBar(600,900)]
        public int BeepMin
        {
            get { return _BeepMin; }
            set
            {
                // Only a changed value sets Modified; the 600..900 track-bar bounds are not
                // enforced here.
                if (_BeepMin != value)
                {
                    _BeepMin = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pause maximum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SACallingDetectorPauseMax", 4), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(4450), PropertyGridUtils.DisplayTrackBar(3000,5000)]
        public int PauseMax
        {
            get { return _PauseMax; }
            set
            {
                // The defaults of 4450 here and 2950 for PauseMin both sit inside their own
                // track-bar ranges. The setter keeps no ordering between the two.
                if (_PauseMax != value)
                {
                    _PauseMax = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pause minimum duration.
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SACallingDetectorPauseMin", 3), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(2950), PropertyGridUtils.DisplayTrackBar(2000,3000)]
        public int PauseMin
        {
            get { return _PauseMin; }
            set
            {
                // Same unchecked setter pattern as the other durations.
                if (_PauseMin != value)
                {
                    _PauseMin = value;
                    Modified = true;
                }
            }
        }
    }
    #endregion

    #region SADedicatedDetectors

    /// <summary>
    ///     This class represents the "Dedicated detectors" object.
    /// </summary>
    public class SADedicatedDetectors : IObjectSettings
    {
        /// <summary>
        /// Backing fields for the lift, hang, ring and pulse-dial settings. Only the pulse length
        /// pair has a cross-check, and that check lives in its setters.
        /// </summary>
        internal int            m_liftDelay;
        internal int            m_hangDelay;
        internal int            m_ringDurationMin;
        internal int            m_ringForgetTimeOut;
        internal int            m_pulseNumberPauseMin;
        internal int            m_pulseNumberPauseMax;
        internal int            m_pulseFirstNumberWait;
        internal int            m_pulseLenghtMin;
        internal int            m_pulseLenghtMax;
        internal int            m_pulseNextWaitMin;
        internal int            m_pulseNextWaitMax;
        /// <summary>
        /// Kept as the property grid's BoolValues enum and converted to and from the channel's int
        /// form in Apply and OnAnalogDigitalChanged.
        /// </summary>
        internal PropertyGridUtils.BoolValues  m_pulseEnable;

        /// <summary>
        ///     Constructor of the SADedicatedDetectors class.
        /// </summary>
        /// <param name="channel">Is the channel which the Dedicated detectors belongs.</param>
        public SADedicatedDetectors(SbChannel channel)
            : base(channel)
        {
        }

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {
            // Eleven int settings are copied straight across. PulseEnable is the only one that
            // needs a conversion, and it goes last before base.Apply.
            AnalogChannel.LiftDelay              = LiftDelay;
            AnalogChannel.HangDelay              = HangDelay;
            AnalogChannel.RingDurationMin        = RingDurationMin;
            AnalogChannel.RingForgetTimeOut      = RingForgetTimeOut;
            AnalogChannel.PulseNumberPauseMin    = PulseNumberPauseMin;
            AnalogChannel.PulseNumberPauseMax    = PulseNumberPauseMax;
            AnalogChannel.PulseFirstNumberWait   = PulseFirstNumberWait;
            AnalogChannel.PulseLenghtMin         = PulseLenghtMin;
            AnalogChannel.PulseLenghtMax         = PulseLenghtMax;
            AnalogChannel.PulseNextWaitMin       = PulseNextWaitMin;
            AnalogChannel.PulseNextWaitMax       = PulseNextWaitMax;
            // Converts BoolValues to bool, then bool to the int the channel stores.
            AnalogChannel.PulseEnable            = NetUtils.Bool2IntConverter.ToInt(PropertyGridUtils.ConvertBool.ToBool(PulseEnable));
            base.Apply();
        }

        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
        	// These go through the setters, so each differing value sets Modified; the pulse
        	// length pair below is the only exception.
        	LiftDelay = AnalogChannel.LiftDelay;
			HangDelay = AnalogChannel.HangDelay;
			RingDurationMin = AnalogChannel.RingDurationMin;
			RingForgetTimeOut = AnalogChannel.RingForgetTimeOut;
			PulseNumberPauseMin = AnalogChannel.PulseNumberPauseMin;
			PulseNumberPauseMax = AnalogChannel.PulseNumberPauseMax;
			PulseFirstNumberWait = AnalogChannel.PulseFirstNumberWait;
			// The pulse length pair is loaded into the fields together, bypassing the setters'
			// cross-checks, so neither value is compared against the other's stale value.
			int pulseLenghtMin = AnalogChannel.PulseLenghtMin;
			int pulseLenghtMax = AnalogChannel.PulseLenghtMax;
			// For example, stored values of 32/90 and channel values of 100/150 would fail if
			// loaded through the setters: setting min to 100 first would be rejected against the
			// stale max of 90 and show a warning. Here both are stored, and Modified is set once
			// if either differs.
			if (m_pulseLenghtMin != pulseLenghtMin || m_pulseLenghtMax != pulseLenghtMax)
			{
				m_pulseLenghtMin = pulseLenghtMin;
				m_pulseLenghtMax = pulseLenghtMax;
				Modified = true;
			}
			PulseNextWaitMin = AnalogChannel.PulseNextWaitMin;
			PulseNextWaitMax = AnalogChannel.PulseNextWaitMax;
			// The reverse of the conversion in Apply: the channel's int becomes bool, then
			// BoolValues.
			PulseEnable = PropertyGridUtils.ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(AnalogChannel.PulseEnable));
        }

        /// <summary>
        ///     Contors the Lift delay
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsLiftDelay", 1), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(170), PropertyGridUtils.DisplayTrackBar(50,500)]
        public int LiftDelay
        {
            get { return m_liftDelay; }
            set
            {
                // Only a changed value sets Modified; the 50..500 track-bar range is not enforced.
                if (m_liftDelay != value)
                {
                    m_liftDelay = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Hang delay
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsHangDelay", 2), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(450), PropertyGridUtils.DisplayTrackBar(300,800)]
        public int HangDelay
        {
            get { return m_hangDelay; }
            set
            {
                // Same unchecked setter pattern.
                if (m_hangDelay != value)
                {
                    m_hangDelay = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Ring duration minimum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsRingDurationMin", 3), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(700), PropertyGridUtils.DisplayTrackBar(500,1000)]
        public int RingDurationMin
        {
            get { return m_ringDurationMin; }
            set
            {
                // Same pattern; no clamping to 500..1000.
                if (m_ringDurationMin != value)
                {
                    m_ringDurationMin = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Ring forget time out
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsRingForgetTimeOut", 4), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(5500), PropertyGridUtils.DisplayTrackBar(3000,10000)]
        public int RingForgetTimeOut
        {
            get { return m_ringForgetTimeOut; }
            set
            {
                // Same pattern; no clamping to 3000..10000.
                if (m_ringForgetTimeOut != value)
                {
                    m_ringForgetTimeOut = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse number pause minimum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseNumberPauseMin", 6), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(250), PropertyGridUtils.DisplayTrackBar(200,500)]
        public int PulseNumberPauseMin
        {
            get { return m_pulseNumberPauseMin; }
            set
            {
                // Not compared with PulseNumberPauseMax, unlike the pulse length pair.
                if (m_pulseNumberPauseMin != value)
                {
                    m_pulseNumberPauseMin = value;
                    Modified              = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse number pause maximum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseNumberPauseMax", 6), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(20000), PropertyGridUtils.DisplayTrackBar(10000,30000)]
        public int PulseNumberPauseMax
        {
            get { return m_pulseNumberPauseMax; }
            set
            {
                // Not compared with PulseNumberPauseMin.
                if (m_pulseNumberPauseMax != value)
                {
                    m_pulseNumberPauseMax = value;
                    Modified              = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse first number wait
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseFirstNumberWait", 7), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(60000), PropertyGridUtils.DisplayTrackBar(10000,100000)]
        public int PulseFirstNumberWait
        {
            get { return m_pulseFirstNumberWait; }
            set
            {
                // Only a changed value sets Modified.
                if (m_pulseFirstNumberWait != value)
                {
                    m_pulseFirstNumberWait  = value;
                    Modified                = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse length minimum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseLenghtMin", 8), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(32), PropertyGridUtils.DisplayTrackBar(10,100)]
        public int PulseLenghtMin
        {
            get
            {
                return m_pulseLenghtMin;
            }
            set
            {
                // Nothing happens for an equal value: no warning and no Modified.
                if (m_pulseLenghtMin != value)
                {
                    // Enforces min <= max, with equality allowed. With max 90, setting 90 is
                    // stored and setting 95 is rejected.
                    if (value <= m_pulseLenghtMax)
                    {
                        m_pulseLenghtMin    = value;
                        Modified            = true;
                    }
                    else
                    {
                        // The rejected value is discarded and Modified is left unchanged. The
                        // warning text is formatted with the resource name of the maximum.
                        // MessageBox.Show is modal, so the setter returns only after the user
                        // closes the box.
                        System.Windows.Forms.MessageBox.Show(String.Format(NetUIResources.ResStringLoader.LoadString("AssignGreaterThenMaximumWarning"), NetUIResources.ResStringLoader.LoadString("SADedicatedDetectorsPulseLenghtMax")),
                          NetUIResources.ResStringLoader.LoadString("Warning"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse length maximum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseLenghtMax", 10), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(90), PropertyGridUtils.DisplayTrackBar(50,200)]
        public int PulseLenghtMax
        {
            get
            {
                return m_pulseLenghtMax;
            }
            set
            {
                if (m_pulseLenghtMax != value)
                {
                    // The mirror rule, max >= min. With min 32, setting 20 is rejected and 32 is
                    // accepted.
                    if (value >= m_pulseLenghtMin)
                    {
                        m_pulseLenghtMax    = value;
                        Modified            = true;
                    }
                    else
                    {
                        // The rejected maximum is not stored, and the warning names the minimum
                        // that blocked it.
                        System.Windows.Forms.MessageBox.Show(String.Format(NetUIResources.ResStringLoader.LoadString("AssignLessThenMinimumWarning"), NetUIResources.ResStringLoader.LoadString("SADedicatedDetectorsPulseLenghtMin")),
                          NetUIResources.ResStringLoader.LoadString("Warning"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse next wait minimum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseNextWaitMin", 11), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(27), PropertyGridUtils.DisplayTrackBar(10,100)]
        public int PulseNextWaitMin
        {
            get { return m_pulseNextWaitMin; }
            set
            {
                // Unlike the pulse length pair, this pair has no min/max cross-check.
                if (m_pulseNextWaitMin != value)
                {
                    m_pulseNextWaitMin    = value;
                    Modified              = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse next wait maximum
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseNextWaitMax", 13), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(112), PropertyGridUtils.DisplayTrackBar(100,300)]
        public int PulseNextWaitMax
        {
            get { return m_pulseNextWaitMax; }
            set
            {
                // Stored without comparing against PulseNextWaitMin.
                if (m_pulseNextWaitMax != value)
                {
                    m_pulseNextWaitMax    = value;
                    Modified              = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Pulse enable
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedDetectorsPulseEnable", 5), DefaultValue(PropertyGridUtils.BoolValues.True)]
        public PropertyGridUtils.BoolValues PulseEnable
        {
            get { return m_pulseEnable; }
            set
            {
                // Compared as an enum value; only a change sets Modified.
                if (m_pulseEnable != value)
                {
                    m_pulseEnable = value;
                    Modified      = true;
                }
            }
        }
    }
    #endregion

    #region SADedicatedHardware

    /// <summary>
    ///     This class represents the "Dedicated hardware" object.
    /// </summary>
    public class SADedicatedHardware : IObjectSettings
    {
        /// <summary>
        /// Both settings are kept as enums for the property grid and converted to ints only in
        /// Apply.
        /// </summary>
        internal PropertyGridUtils.BoolValues _HardwareCompensation;
        internal PowerSupplyVoltage _PowerSupply;

        /// <summary>
        /// The underlying values -1, 0 and 1 are what the channel receives, because Apply casts the
        /// enum directly to int.
        /// </summary>
        public enum PowerSupplyVoltage
        {
            PowerSupplyVoltage1 = -1,
            PowerSupplyVoltage2 = 0,
            PowerSupplyVoltage3 = 1
        }

        /// <summary>
        ///     Constructor of the SADedicatedHardware class.
        /// </summary>
        /// <param name="channel">Is the channel which the Dedicated hardware belongs.</param>
        public SADedicatedHardware(SbChannel channel)
            : base(channel)
        {
        }

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {
            // The cast passes -1, 0 or 1 unchanged; HardwareCompensation goes through the same
            // BoolValues to bool to int chain as PulseEnable.
            AnalogChannel.PowerSupply = (int)PowerSupply;
            AnalogChannel.HardwareCompensation = NetUtils.Bool2IntConverter.ToInt(PropertyGridUtils.ConvertBool.ToBool(HardwareCompensation));
            base.Apply();
        }

        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
        	// A C# enum cast does not validate, so a channel value outside -1..1 is stored as an
        	// unnamed PowerSupplyVoltage value without an error.
        	PowerSupply = (PowerSupplyVoltage)AnalogChannel.PowerSupply;
			HardwareCompensation = PropertyGridUtils.ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(AnalogChannel.HardwareCompensation));
        }

        /// <summary>
        ///     Contors the Hardware compensation
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedHardwareHardwareCompensation", 1), DefaultValue(PropertyGridUtils.BoolValues.False)]
        public PropertyGridUtils.BoolValues HardwareCompensation
        {
            get { return _HardwareCompensation; }
            set
            {
                // Only a changed value sets Modified.
                if (_HardwareCompensation != value)
                {
                    _HardwareCompensation = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the Power supply
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedHardwarePowerSupply", 2), DefaultValue(PowerSupplyVoltage.PowerSupplyVoltage2)]
        public PowerSupplyVoltage PowerSupply
        {
            get { return _PowerSupply; }
            set
            {
                // Enum comparison; only a change sets Modified.
                if (_PowerSupply != value)
                {
                    _PowerSupply = value;
                    Modified = true;
                }
            }
        }
    }
    #endregion

    #region SADedicatedParameters

    /// <summary>
    ///     This class represents the "Dedicated parameters" object.
    /// </summary>
    public class SADedicatedParameters : IObjectSettings
{
        /// <summary>
        /// Frequency, threshold and signal/noise settings for two detectors, F1 and F2. Each is a
        /// plain int mirrored one-to-one on AnalogChannel.
        /// </summary>
        internal int _F1Freq;
        internal int _F1Threshold;
        internal int _F1SignalNoise;
        internal int _F2Freq;
        internal int _F2Threshold;
        internal int _F2SignalNoise;

        /// <summary>
        ///     Constructor of the SADedicatedParameters class.
        /// </summary>
        /// <param name="channel">Is the channel which the Dedicated parameters belongs.</param>
        public SADedicatedParameters(SbChannel channel)
            : base(channel)
        {
        }

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {
            // All six are copied before base.Apply, with no checks between them.
            AnalogChannel.F1Freq          = F1Freq;
            AnalogChannel.F1Threshold     = F1Threshold;
            AnalogChannel.F1SignalNoise   = F1SignalNoise;
            AnalogChannel.F2Freq          = F2Freq;
            AnalogChannel.F2Threshold     = F2Threshold;
            AnalogChannel.F2SignalNoise   = F2SignalNoise;
            base.Apply();
        }

        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
			// Through the setters, so any differing value sets Modified.
			F1Freq = AnalogChannel.F1Freq;
			F1Threshold = AnalogChannel.F1Threshold;
			F1SignalNoise = AnalogChannel.F1SignalNoise;
			F2Freq = AnalogChannel.F2Freq;
			F2Threshold = AnalogChannel.F2Threshold;
			F2SignalNoise = AnalogChannel.F2SignalNoise;
        }

        /// <summary>
        ///     Contors the F1 frequency
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedParametersF1Freq", 1), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(4300), PropertyGridUtils.DisplayTrackBar(4000,4500)]
        public int F1Freq
        {
            get { return _F1Freq; }
            set
            {
                // No clamping to the 4000..4500 track-bar range.
                if (_F1Freq != value)
                {
                    _F1Freq = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the F1 threshold
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedParametersF1Threshold", 2), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(16), PropertyGridUtils.DisplayTrackBar(1,100)]
        public int F1Threshold
        {
            get { return _F1Threshold; }
            set
            {
                if (_F1Threshold != value)
                {
                    _F1Threshold = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the F1 signal noise
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedParametersF1SignalNoise", 3), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(16), PropertyGridUtils.DisplayTrackBar(1,100)]
        public int F1SignalNoise
        {
            get { return _F1SignalNoise; }
            set
            {
                if (_F1SignalNoise != value)
                {
                    _F1SignalNoise = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the F2 frequency
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedParametersF2Freq", 4), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(3700), PropertyGridUtils.DisplayTrackBar(3300,4000)]
        public int F2Freq
        {
            get { return _F2Freq; }
            set
            {
                // F2's range of 3300..4000 and F1's of 4000..4500 meet at 4000, but the setters do
                // not keep F2 below F1.
                if (_F2Freq != value)
                {
                    _F2Freq = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the F2 threshold
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedParametersF2Threshold", 5), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(16), PropertyGridUtils.DisplayTrackBar(1,100)]
        public int F2Threshold
        {
            get { return _F2Threshold; }
            set
            {
                if (_F2Threshold != value)
                {
                    _F2Threshold = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Contors the F2 signal noise
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SADedicatedParametersF2SignalNoise", 6), TypeConverter(typeof(PropertyGridUtils.MyInt32TypeConverter)), DefaultValue(2), PropertyGridUtils.DisplayTrackBar(1,100)]
        public int F2SignalNoise
        {
            get { return _F2SignalNoise; }
            set
            {
                // Its default of 2 differs from the other thresholds' 16; it is stored unchecked
                // like the rest.
                if (_F2SignalNoise != value)
                {
                    _F2SignalNoise = value;
                    Modified = true;
                }
            }
        }
    }
    #endregion

    #region SAGain
	
	/// <summary>
    ///     This class represents the "Gain" object.
    /// </summary>
    public class SAGain : IObjectSettings
    {
    	/// <summary>
    	/// WinForms timers raise Tick through the creating thread's message loop, so the level poll
    	/// and the gain write run on that thread. Both are created in the constructor and torn down
    	/// in StopNotification.
    	/// </summary>
    	internal System.Windows.Forms.Timer m_thLevelWatch = null;
    	internal System.Windows.Forms.Timer m_thSetGain = null;
    	        /// <summary>
        ///     The VoxThresholdStart value
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SAGainGain", 0x01), MergableProperty(false)]
        [PropertyGridUtils.DisplayTrackBar(0, 96)]
        public PropertyGridUtils.MyProgressTrackValue MyVoxThresholdStart
        {
            // Exposes the shared MyProgressTrackValue. Its Value is the edited gain and its
            // Progress is the level shown beside it.
            get
            {
                return _MyGain;
            }
            set
            {
                // Only swaps the reference when a different object is given. Modified is not set,
                // and the gain is not written to the channel here.
                if (ReferenceEquals(_MyGain, value) == false)
                {
                    _MyGain = value;
                }
            }
        }
        /// <summary>
        /// The property grid finds a Reset method named after the property by reflection and calls
        /// it for a reset. Setting Value to 40 here goes through the normal Value path, unlike the
        /// constructor's ValueWithoutEvent.
        /// </summary>
        public void ResetMyVoxThresholdStart()
        {
            _MyGain.Value = 40;
        }
        /// <summary>
        /// A field initializer runs before the constructor body, so _MyGain already exists when the
        /// constructor loads the gain into it.
        /// </summary>
        private PropertyGridUtils.MyProgressTrackValue _MyGain = new PropertyGridUtils.MyProgressTrackValue();

        
        /// <summary>
        ///     Constructor of the SAGain class.
        /// </summary>
        /// <param name="channel">Is the channel which the Gain belongs.</param>
        public SAGain(SbChannel channel)
            : base(channel)
		{
			// The gain is loaded before the change handler is attached on the next line, so this
			// initial load cannot start the set-gain timer.
			_MyGain.ValueWithoutEvent = AnalogChannel.Gain;
			_MyGain.OnValueChanged +=  new PropertyGridUtils.MyProgressTrackValue.delegateOnMyProgressTrackValueChanged(_MyGain_OnValueChanged);
			// Polls the channel level once per second for the life of the object.
			m_thLevelWatch = new System.Windows.Forms.Timer();
			m_thLevelWatch.Tick += new EventHandler(m_thLevelWatch_Tick);
			m_thLevelWatch.Interval = 1000;
			m_thLevelWatch.Enabled = true;
			m_thLevelWatch.Start();
			// This one-shot timer is also started here, so one second after construction the
			// loaded gain is written back to the channel once, and the tick then stops the timer.
			m_thSetGain = new System.Windows.Forms.Timer();
			m_thSetGain.Tick += new EventHandler(m_thSetGain_Tick);
			m_thSetGain.Interval = 1000;
			m_thSetGain.Enabled = true;
			m_thSetGain.Start();
			// Fills Progress straight away instead of waiting for the first one-second tick.
			OnStateChanged();
		}

		private void m_thLevelWatch_Tick(object sender, EventArgs e)
		{
			OnStateChanged();
		}
		
		/// <summary>
		/// The write happens first, then Stop makes the timer one-shot until the next value change
		/// starts it again.
		/// </summary>
		private void m_thSetGain_Tick(object sender, EventArgs e)
		{
			Update_OnValueChanged();
			m_thSetGain.Stop();
		}

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {			
			// Gain is not pushed here: it reaches the channel only through the timer and
			// StopNotification.
			base.Apply();
        }

        
        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
			// Only the level display is refreshed; the edited gain is not reloaded from
			// AnalogChannel.
			OnStateChanged();
        }
        
        /// <summary>
        /// Writes the current track value to the channel. Any exception is logged and traced but
        /// not rethrown, so a failed write leaves the channel unchanged with no retry until the
        /// next change or StopNotification.
        /// </summary>
        internal void Update_OnValueChanged()
        {
			try
			{
				System.Diagnostics.Trace.WriteLine("SAGain._MyGain_OnValueChanged set Gain");
				AnalogChannel.Gain = _MyGain.Value;
			}
			catch (System.Exception ex)
			{
                Log.Error("Error occured while communicating: ", ex);
				System.Diagnostics.Trace.WriteLine("Error occured while communicating: " + ex.Message);
			}
		}

		/// <summary>
		/// The value argument is ignored. The tick reads _MyGain.Value when it fires, so changes
		/// made before the tick are sent as one write of the latest value.
		/// </summary>
		private void _MyGain_OnValueChanged(int value)
		{
		    m_thSetGain.Start();
		}
        
		/// <summary>
		/// Exceptions from reading the level are logged and swallowed, so a failed poll leaves the
		/// previous Progress in place and the timer keeps ticking.
		/// </summary>
		protected override void OnStateChanged()
		{
			try
			{
				System.Diagnostics.Trace.WriteLine("SAGain.OnStateChanged get Level");
				_MyGain.Progress = CommonChannel.Level;				
			}
			catch (System.Exception ex)
			{
                Log.Error("Error occured while communicating: ", ex);
			}
		}
        
        /// <summary>
        /// The set-gain timer is stopped and disposed first so it cannot fire again. The immediate
        /// write that follows then sends any pending gain change that the timer had not yet
        /// delivered.
        /// </summary>
        internal override void StopNotification()
        {
            m_thSetGain.Stop();
            m_thSetGain.Dispose();
            m_thSetGain = null;
            Update_OnValueChanged();
           
            // Delegates compare equal by target and method, so a new delegate built from the same
            // handler removes the one added in the constructor.
            _MyGain.OnValueChanged -= new PropertyGridUtils.MyProgressTrackValue.delegateOnMyProgressTrackValueChanged(_MyGain_OnValueChanged);
            
            // The level timer is null-checked before it is stopped and disposed.
            if (m_thLevelWatch != null)
            {
                m_thLevelWatch.Stop();
                m_thLevelWatch.Dispose();
                m_thLevelWatch = null;
            }
            // Any exception from base.StopNotification is logged and swallowed, so the timers are
            // torn down even if the base teardown fails.
            try
            {
                base.StopNotification();
            }
			catch (System.Exception ex)
			{
                Log.Error("Error occured while communicating: ", ex);
			}
		}

		// Only for logging
        private static readonly RALMEFEN.Utils.ILogTool Log = RALMEFEN.Utils.Log.Instance;

    }
	#endregion
    #region SAGain59
    
    /// <summary>
    ///     This class represents the "Gain" object.
    /// </summary>
    public class SAGain59 : IObjectSettings
    {
    	/// <summary>
    	/// Same timers as SAGain. This variant shows gain on a 0..59 track bar and scales the level
    	/// into that range.
    	/// </summary>
    	internal System.Windows.Forms.Timer m_thLevelWatch = null;
    	internal System.Windows.Forms.Timer m_thSetGain = null;
    	        /// <summary>
        ///     The VoxThresholdStart value
        /// </summary>
        [PropertyGridUtils.DisplayNameAttribute("SAGainGain", 0x01), MergableProperty(false)]
        [PropertyGridUtils.DisplayTrackBar(0, 59)]
        public PropertyGridUtils.MyProgressTrackValue MyVoxThresholdStart
        {
            get
            {
                return _MyGain;
            }
            set
            {
                // Only swaps the reference; neither Modified nor the channel is touched.
                if (ReferenceEquals(_MyGain, value) == false)
                {
                    _MyGain = value;
                }
            }
        }
        /// <summary>
        /// Found by the property grid by name, as in SAGain; it resets the gain to 40 on the 0..59
        /// scale.
        /// </summary>
        public void ResetMyVoxThresholdStart()
        {
            _MyGain.Value = 40;
        }
        private PropertyGridUtils.MyProgressTrackValue _MyGain = new PropertyGridUtils.MyProgressTrackValue();

        
        /// <summary>
        ///     Constructor of the SAGain59 class.
        /// </summary>
        /// <param name="channel">Is the channel which the Gain belongs.</param>
        public SAGain59(SbChannel channel)
            : base(channel)
		{
			// The channel gain is loaded unscaled. Only the level is converted to the 59-step
			// range, not the gain.
			_MyGain.ValueWithoutEvent = AnalogChannel.Gain;
			_MyGain.OnValueChanged +=  new PropertyGridUtils.MyProgressTrackValue.delegateOnMyProgressTrackValueChanged(_MyGain_OnValueChanged);
			m_thLevelWatch = new System.Windows.Forms.Timer();
			m_thLevelWatch.Tick += new EventHandler(m_thLevelWatch_Tick);
			m_thLevelWatch.Interval = 1000;
			m_thLevelWatch.Enabled = true;
			m_thLevelWatch.Start();
			// Started at construction, as in SAGain, so the loaded gain is written back once after
			// one second.
			m_thSetGain = new System.Windows.Forms.Timer();
			m_thSetGain.Tick += new EventHandler(m_thSetGain_Tick);
			m_thSetGain.Interval = 1000;
			m_thSetGain.Enabled = true;
			m_thSetGain.Start();
			OnStateChanged();
		}

		private void m_thLevelWatch_Tick(object sender, EventArgs e)
		{
			OnStateChanged();
		}
		
		/// <summary>
		/// Writes the gain, then stops, making the timer one-shot until the next change.
		/// </summary>
		private void m_thSetGain_Tick(object sender, EventArgs e)
		{
			Update_OnValueChanged();
			m_thSetGain.Stop();
		}

        /// <summary>
        ///     another object sets cahnaging.
        /// </summary>
        internal override void Apply()
        {			
			base.Apply();
        }

        
        /// <summary>
        /// This method will be called whenever according to new digital/analog settings new values should be loaded into the object.
        /// </summary>
        protected override void OnAnalogDigitalChanged()
        {
			// Refreshes only the scaled level; the gain itself is not reloaded.
			OnStateChanged();
        }
        
        internal void Update_OnValueChanged()
        {
			try
			{
				System.Diagnostics.Trace.WriteLine("SAGain._MyGain_OnValueChanged set Gain");
				// The track value goes to the channel as it is, with no 59-to-96 conversion in
				// this direction.
				AnalogChannel.Gain = _MyGain.Value;
			}
			catch (System.Exception ex)
			{
                Log.Error("Error occured while communicating: ", ex);
				System.Diagnostics.Trace.WriteLine("Error occured while communicating: " + ex.Message);
			}
		}

		private void _MyGain_OnValueChanged(int value)
		{
		    // Changes made before the tick result in one write of the value current at that time.
		    m_thSetGain.Start();
		}
        
		protected override void OnStateChanged()
		{
			try
			{
				System.Diagnostics.Trace.WriteLine("SAGain.OnStateChanged get Level");
				// Multiplication happens before the integer division. Level 96 gives 5664/96 = 59,
				// level 48 gives 2832/96 = 29, and level 40 gives 2360/96 = 24, with the fraction
				// truncated.
				_MyGain.Progress = CommonChannel.Level * 59/96;				
			}
			catch (System.Exception ex)
			{
                Log.Error("Error occured while communicating: ", ex);
			}
		}
        
        /// <summary>
        /// Same teardown order as SAGain: stop and drop the set-gain timer, flush the gain,
        /// unsubscribe, stop the level timer, then call the base.
        /// </summary>
        internal override void StopNotification()
        {
            m_thSetGain.Stop();
            m_thSetGain.Dispose();
            m_thSetGain = null;
            // This final write sends a gain change still waiting for the disposed timer's tick.
            Update_OnValueChanged();
           
            _MyGain.OnValueChanged -= new PropertyGridUtils.MyProgressTrackValue.delegateOnMyProgressTrackValueChanged(_MyGain_OnValueChanged);
            
            // The level timer is null-checked before it is stopped and disposed.
            if (m_thLevelWatch != null)
            {
                m_thLevelWatch.Stop();
                m_thLevelWatch.Dispose();
                m_thLevelWatch = null;
            }
            try
            {
                // Errors from the base teardown are logged and not rethrown.
                base.StopNotification();
            }
			catch (System.Exception ex)
			{
                Log.Error("Error occured while communicating: ", ex);
			}
		}

		// Only for logging
        private static readonly RALMEFEN.Utils.ILogTool Log = RALMEFEN.Utils.Log.Instance;

    }
	#endregion
}

/*
 * Settings object for a channel's caller-ID (AON) detector, edited in a property grid. Each
 * property holds an edited value and sets Modified only when the value actually changes. Apply
 * writes the values to the channel's CommonChannel and adjusts the analog channel's AON generator
 * query number. OnAnalogDigitalChanged reads the values back from CommonChannel. Timeout is kept
 * here in seconds and in the channel in milliseconds, and is converted in both directions. The
 * constructor fixes which Mode values the grid offers through GetEnabledValues.
 */
using System.ComponentModel;
using PropertyGridUtils;
using NetUtils;
using RemoteSbInterface;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
	/// <summary>
	/// Summary description for SCAonRecognizer.
	/// </summary>
	public class SCAonRecognizer : IObjectSettings
	{
		/// ----------------------------------------------------------------------------------
		/// <summary>Аон детектор.
		/// Режим работы(включен, выключен, ...), уровень сигнала, уровень шума, 2 порога для порогового
		/// компаратора, пауза между проверками входного сигнала...</summary>
		/// ----------------------------------------------------------------------------------
		public enum AonDetectorMode			// Тип декодера CID
		{
			AonDetectorModeDisabled = 0,
            AonDetectorModeGeneralAon = 1,
			AonDetectorModeDtmfAon = 2,
			AonDetectorModeDisabledDtmfOff = 3,
			AonDetectorModeGeneralAonDtmfOff =4,
			AonDetectorModeDtmfAonDtmfOff = 5
        }

		public enum FSKSTARTMODE
		{
			FskStartModeHook = 0,  // recuires signal on the line (different cid in case of trunk group tsk inbound calls)
			FskStartModeAcoustic = 1 // frequecy appers before ringing (if phone is out of hook)
		}


		private AonDetectorMode m_mode;
		private int m_signalNoise1;
		private int m_signalNoise2;
		private int m_threshold;
		private int m_timeout;
		private BoolValues m_fskEnabled;
		private int m_fskFreq;
		private FSKSTARTMODE m_fskStartMode;

		/// <summary>
		/// Set once in the constructor; GetEnabledValues returns it for the "Mode" property.
		/// </summary>
		private System.ComponentModel.TypeConverter.StandardValuesCollection m_enabledModes;
		/// ----------------------------------------------------------------------------------
		/// <summary>Режим</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerMode", 1), DefaultValue(AonDetectorMode.AonDetectorModeGeneralAon)]
		public AonDetectorMode Mode
		{
			get { return this.m_mode; }
			// Modified is set only when the value differs, so assigning the same value again does
			// not mark the object changed. This holds for every setter below.
			set	{ if (this.m_mode != value) { this.m_mode = value; Modified = true; } }
		}

		/// ----------------------------------------------------------------------------------
		/// <summary>Сигнал/шум 1 (аноним ав)</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerSignalNoise1", 2), DisplayTrackBar(1, 100)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(10)]
		public int SignalNoise1
		{
			get { return this.m_signalNoise1; }
			set { if (this.m_signalNoise1 != value) { this.m_signalNoise1 = value; Modified = true; } }
		}

		/// ----------------------------------------------------------------------------------
		/// <summary>Сигнал/шум 2 (аноним внутренний)</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerSignalNoise2", 3), DisplayTrackBar(1, 100)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(19)]
		public int SignalNoise2
		{
			get { return this.m_signalNoise2; }
			set	{ if (this.m_signalNoise2 != value) { this.m_signalNoise2 = value; Modified = true; } }
		}

		/// ----------------------------------------------------------------------------------
		/// <summary>Порог</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerThreshold", 4), DisplayTrackBar(1, 100)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(1)]
		public int Threshold
		{
			get { return this.m_threshold; }
			set	{ if (this.m_threshold != value) { this.m_threshold = value; Modified = true; } }
		}

		/// ----------------------------------------------------------------------------------
		/// <summary>Таймаут (секункд)</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerTimeout", 5), DisplayTrackBar(1, 10)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(5)]
		public int Timeout
		{
			get { return this.m_timeout; }
			set { if (this.m_timeout != value) { this.m_timeout = value; Modified = true; } }
		}

		/// ----------------------------------------------------------------------------------
		/// <summary>Определение CID по уровню FSK</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerFskEnabled", 6), DefaultValue(BoolValues.No)]
		public BoolValues FskEnabled
		{
			get { return this.m_fskEnabled; }
			set	{ if (this.m_fskEnabled != value) { this.m_fskEnabled = value; Modified = true; } }
		}

		/// ----------------------------------------------------------------------------------
		/// <summary>Частота FSK (Гц)</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerFskFreq", 7), DisplayTrackBar(1000, 2000)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(1800)]
		public int FskFreq
		{
			get { return this.m_fskFreq; }
			set { if (this.m_fskFreq != value) { this.m_fskFreq = value; Modified = true; } }
		}



		/// ----------------------------------------------------------------------------------
		/// <summary>FSK Start mode (hook starter or acoustic FSK)</summary>
		/// ----------------------------------------------------------------------------------
		[DisplayName("SCAonRecognizerFskStartMode", 8)]
		[TypeConverter(typeof(MyInt32TypeConverter)), System.ComponentModel.DefaultValue(FSKSTARTMODE.FskStartModeHook)]
		public FSKSTARTMODE FskStartMode
		{
			get { return this.m_fskStartMode; }
			set { if (this.m_fskStartMode != value) { this.m_fskStartMode = value; Modified = true; } }
		}

		public SCAonRecognizer(SbChannel channel) : base(channel)
		{
			// Digital channels are offered only the disabled and DTMF modes. Other channels also
			// get both GeneralAon modes, six modes in all.
			if (channel.IsDigitalChannel())
				m_enabledModes = new System.ComponentModel.TypeConverter.StandardValuesCollection(
					new AonDetectorMode[]{AonDetectorMode.AonDetectorModeDisabled, AonDetectorMode.AonDetectorModeDisabledDtmfOff,
					 AonDetectorMode.AonDetectorModeDtmfAon, AonDetectorMode.AonDetectorModeDtmfAonDtmfOff});
			else 
				m_enabledModes = new System.ComponentModel.TypeConverter.StandardValuesCollection(
					new AonDetectorMode[]{AonDetectorMode.AonDetectorModeDisabled, AonDetectorMode.AonDetectorModeDisabledDtmfOff,
					AonDetectorMode.AonDetectorModeDtmfAon, AonDetectorMode.AonDetectorModeDtmfAonDtmfOff,
					AonDetectorMode.AonDetectorModeGeneralAon, AonDetectorMode.AonDetectorModeGeneralAonDtmfOff});
		}

		internal override void Apply()
		{
			// General AON counts as selected for both GeneralAon and GeneralAonDtmfOff.
			bool gaon = Mode == AonDetectorMode.AonDetectorModeGeneralAon || Mode == AonDetectorMode.AonDetectorModeGeneralAonDtmfOff;

			if (this.AnalogChannel != null) 
			{
				// Убираем AON, если не выбран общий АОН
				int aonGeneratorQueryNumber = this.AnalogChannel.AonGeneratorQueryNumber;
				// With general AON on, a query number of 0 is raised to 1 and any non-zero value
				// is kept. With general AON off, the number is forced to 0.
				if (gaon)
				{
					if (aonGeneratorQueryNumber == 0)
						this.AnalogChannel.AonGeneratorQueryNumber = 1;
				}
				else
				{
					if (aonGeneratorQueryNumber != 0)
						this.AnalogChannel.AonGeneratorQueryNumber = 0;
				}
			}
			this.CommonChannel.AonDetectorMode = (int)this.Mode;
			this.CommonChannel.AonDetectorSignalNoise1 = this.SignalNoise1;
			this.CommonChannel.AonDetectorSignalNoise2 = this.SignalNoise2;
			this.CommonChannel.AonDetectorThreshold = this.Threshold;
			// Seconds become milliseconds: a Timeout of 5 is stored as 5000.
			this.CommonChannel.AonDetectorTimeout = this.Timeout * 1000;
			
			// Включение FSK
			this.CommonChannel.FskEnable = NetUtils.Bool2IntConverter.ToInt(PropertyGridUtils.ConvertBool.ToBool(this.FskEnabled));
			this.CommonChannel.FskFreq = this.FskFreq;
			this.CommonChannel.FskStartMode = (int)this.FskStartMode;
			// The base Apply runs only after all detector fields are written to the channel.
			base.Apply();
		}
		
		protected override void OnAnalogDigitalChanged()
		{
            // The cast does not validate the value, so a number outside AonDetectorMode is kept as
            // it is. Because every property is assigned through its setter, reloading values that
            // differ sets Modified.
            this.Mode = (AonDetectorMode)this.CommonChannel.AonDetectorMode;
			this.SignalNoise1 = this.CommonChannel.AonDetectorSignalNoise1;
			this.SignalNoise2 = this.CommonChannel.AonDetectorSignalNoise2;
			this.Threshold = this.CommonChannel.AonDetectorThreshold;
			// Integer division drops sub-second parts: 5500 ms reads as 5, and a later Apply
			// writes 5000.
			this.Timeout = this.CommonChannel.AonDetectorTimeout / 1000;

			// Включение FSK
			this.FskEnabled = ConvertBool.ToBoolValues(NetUtils.Bool2IntConverter.ToBool(this.CommonChannel.FskEnable));

			// Значение FSK
			this.FskFreq = this.CommonChannel.FskFreq;
			// Cast without validation, as with Mode above.
			this.FskStartMode = (FSKSTARTMODE)this.CommonChannel.FskStartMode;
		}

		/// <summary>
		/// Only "Mode" has a restricted value list; any other property name returns null.
		/// </summary>
		public System.Collections.ICollection GetEnabledValues(string propertyName)
		{
			switch(propertyName)
			{
				case "Mode":
					return this.m_enabledModes;
				default:
					return null;
			}
		}

	}
}

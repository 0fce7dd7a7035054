/*
 * Exposes player audio, oscillogram and video settings as PropertyGrid properties, and moves them
 * between three places: the grid-bound fields, the live player reached through the base class's
 * _PlayerWrapper, and a UserProfile.PlayerSettingsImage. OnSettingsChanged and the two
 * Video*SettingsUpdate methods pull values from the player into the properties. Apply pushes the
 * properties back to the player and then calls base.Apply. Save and Load copy to and from the
 * image without touching the player. Each setter raises Modified only on a real change, and the
 * handler hooked in the constructor reacts to that by locking or unlocking the size fields.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Mixer;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace PlayerGUI {
	/// <summary>
	/// Класс определяет объект PlayerSettingsObject.
	/// Объект PlayerSettingsObject отображается на PropertyGrid компонента PlayerSettings
	/// </summary>
	public class PlayerSettingsObject : PlayerSettings {

		/// <summary>
		/// Balance as shown in the grid; the player stores it with the opposite sign, as Apply and
		/// OnSettingsChanged show.
		/// </summary>
		private int _Balance;
		private int _Aru = 30; // [30dB] - уровень срабатывания/отпускания автомата регулировки уровня
		private int _Ring = 3; // [3sec]
		private int _SpeechSearchThreshold = 800;
		/// <summary>
		/// Grid value in whole units; the player's denoiser depth is this value times 1000.
		/// </summary>
		private int _DenoiserThreshold = 20;
		/// <summary>
		/// Cast to and from int when passed to and from the player, so the cast relies on the
		/// enum's numeric values lining up with the player's mode numbers.
		/// </summary>
		private UserProfile.PlayerSettingsImage.DenoiserMode _DenMode;
		private PropertyGridUtils.BoolValues _OscillogramShowTextLabels = PropertyGridUtils.BoolValues.True;
		private PropertyGridUtils.BoolValues _OscillogramShowAbsoluteTime = PropertyGridUtils.BoolValues.True;
		private PropertyGridUtils.BoolValues _VideoEnable = PropertyGridUtils.BoolValues.True;
		private PropertyGridUtils.BoolValues _VideoAutoScaling = PropertyGridUtils.BoolValues.True;             
		private int _VideoSize = 100;
		private PropertyGridUtils.BoolValues _VideoStreamEnable = PropertyGridUtils.BoolValues.True;
		private PropertyGridUtils.BoolValues _VideoStreamAutoScaling = PropertyGridUtils.BoolValues.True;
		private int _VideoStreamSize = 100;

		private int _StartTimeShift;
		/// <summary>
		/// Holds StartTimeShift as it was before its latest change or at the last Apply;
		/// OnSettingsChanged restores StartTimeShift from it.
		/// </summary>
		private int m_previousStartTimeShift;

		private PropertyGridUtils.BoolValues _OscillogramShowIntervals = PropertyGridUtils.BoolValues.True;

		/// <summary>
		/// Created with this object and reachable only through the get-only Mixer property.
		/// </summary>
		private MyMixer m_mixer = new MyMixer();

        /// <summary>
        /// Subscribes OnModifiedSettings so that Modified notifications re-evaluate which size
        /// fields are read-only.
        /// </summary>
        public PlayerSettingsObject(PlayerWrapper playerWrapper)
            : base(playerWrapper) {
			OnModified += OnModifiedSettings;
		}

		/// <summary>
		/// The grid range is -10..10, but the setter does not clamp; assigning the current value
		/// leaves Modified untouched.
		/// </summary>
		[DisplayNameAttribute("PlayerSettingsObjectBalance", 1)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(0)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(-10, 10)]
		[DisplayValueBounds(-10, 10)]
		public int Balance {
			get {
				return _Balance;
			}
			set {
				if(_Balance != value) {
					_Balance = value;
					Modified = true;
				}
			}
		}
		/// <summary>
		/// Whole seconds; Apply multiplies by 1000 for the player's RingSize, so 3 becomes 3000.
		/// </summary>
		[DisplayNameAttribute("PlayerSettingsObjectRing", 2)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(3)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(2, 60)]
		[DisplayValueBounds(2, 60)]
		public int Ring {
			get {
				return _Ring;
			}
			set {
				if(_Ring != value) {
					_Ring = value;
					Modified = true;
				}
			}
		}
		/// <summary>
		/// Passed unchanged to SetAgc and read back with GetAgc.
		/// </summary>
		[DisplayNameAttribute("PlayerSettingsObjectAru", 4)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(30)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(1, 96)]
		[DisplayValueBounds(1, 96)]
		public int Aru {
			get {
				return _Aru;
			}
			set {
				if(_Aru != value) {
					_Aru = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectSpeechSearchThreshold", 5)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(800)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(300, 2000)]
		[DisplayValueBounds(300,2000)]
		public int SpeechSearchThreshold {
			get {
				return _SpeechSearchThreshold;
			}
			set {
				if(_SpeechSearchThreshold != value) {
					_SpeechSearchThreshold = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectDenoiserThreshold", 6)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(20)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(6, 36)]
		[DisplayValueBounds(6, 36)]
		public int DenoiserThreshold {
			get {
				return _DenoiserThreshold;
			}
			set {
				if(_DenoiserThreshold != value) {
					_DenoiserThreshold = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectDenMode", 7)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(UserProfile.PlayerSettingsImage.DenoiserMode.No)]
		public UserProfile.PlayerSettingsImage.DenoiserMode DenMode {
			get {
				return _DenMode;
			}
			set {
				if(_DenMode != value) {
					_DenMode = value;
					Modified = true;
				}
			}
		}
		/// <summary>
		/// Before storing the new value, the setter saves the old one in m_previousStartTimeShift,
		/// which OnSettingsChanged uses to drop an unapplied edit. Only whether the value is above
		/// zero reaches the player, through SetUseStartTimeShift in Apply; the number itself is
		/// kept only here and in the saved image.
		/// </summary>
		[DisplayNameAttribute("PlayerSettingsObjectStartTimeShift", 8)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(0)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(0, 300)]
		[DisplayValueBounds(0, 300)]
		public int StartTimeShift {
			get {
				return _StartTimeShift;
			}
			set {
				if(_StartTimeShift != value) {
					m_previousStartTimeShift = _StartTimeShift;
					_StartTimeShift = value;
					Modified = true;
				}
			}
		}

        /// <summary>
        /// MergableProperty(false) keeps this property off the grid when several objects are
        /// selected together.
        /// </summary>
        [Editor(typeof(MixerEditor), typeof(UITypeEditor))]
        [DisplayNameAttribute("PlayerSettingsObjectMixState", 9)]
        [DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[MergableProperty(false)]
        public MyMixer Mixer {
            get { return m_mixer; }
        }

		[DisplayNameAttribute("PlayerSettingsObjectOscillogramShowTextLabels", 11)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(PropertyGridUtils.BoolValues.True)]
		public PropertyGridUtils.BoolValues OscillogramShowTextLabels {
			get {
				return _OscillogramShowTextLabels;
			}
			set {
				if(_OscillogramShowTextLabels != value) {
					_OscillogramShowTextLabels = value;
					Modified = true;
				}
			}
		}

		/// <summary>
		/// Read from and written to the wrapper rather than the player object.
		/// </summary>
		[DisplayNameAttribute("PlayerSettingsObjectOscillogramShowAbsoluteTime", 12)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryAudio")]
		[DefaultValue(PropertyGridUtils.BoolValues.False)]
		public PropertyGridUtils.BoolValues OscillogramShowAbsoluteTime {
			get {
				return _OscillogramShowAbsoluteTime;
			}
			set {
				if(_OscillogramShowAbsoluteTime != value) {
					_OscillogramShowAbsoluteTime = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectVideoEnable", 10)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryVideo")]
		[VideoSettings(true)]
		[DefaultValue(PropertyGridUtils.BoolValues.True)]
		public PropertyGridUtils.BoolValues VideoEnable {
			get {
				return _VideoEnable;
			}
			set {
				if(_VideoEnable != value) {
					_VideoEnable = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectVideoAutoScaling", 11)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryVideo")]
		[VideoSettings(true)]
		[DefaultValue(PropertyGridUtils.BoolValues.True)]
		public PropertyGridUtils.BoolValues VideoAutoScaling {
			get {
				return _VideoAutoScaling;
			}
			set {
				if(_VideoAutoScaling != value) {
					_VideoAutoScaling = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectVideoSize", 12)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryVideo")]
		[VideoSettings(true)]
		[DefaultValue(100)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(25, 100)]
		[DisplayValueBounds(25, 100)]
		public int VideoSize {
			get {
				return _VideoSize;
			}
			set {
				if(_VideoSize != value) {
					_VideoSize = value;
					Modified = true;
				}
			}
		}
		/// <summary>
		/// The stream video properties reuse the display names of the ordinary video properties;
		/// only their category tells them apart in the grid.
		/// </summary>
		[DisplayNameAttribute("PlayerSettingsObjectVideoEnable", 13)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryStreamVideo")]
		[VideoSettings(true)]
		[DefaultValue(PropertyGridUtils.BoolValues.True)]
		public PropertyGridUtils.BoolValues VideoStreamEnable {
			get {
				return _VideoStreamEnable;
			}
			set {
				if(_VideoStreamEnable != value) {
					_VideoStreamEnable = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectVideoAutoScaling", 14)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryStreamVideo")]
		[VideoSettings(true)]
		[DefaultValue(PropertyGridUtils.BoolValues.True)]
		public PropertyGridUtils.BoolValues VideoStreamAutoScaling {
			get {
				return _VideoStreamAutoScaling;
			}
			set {
				if(_VideoStreamAutoScaling != value) {
					_VideoStreamAutoScaling = value;
					Modified = true;
				}
			}
		}
		[DisplayNameAttribute("PlayerSettingsObjectVideoSize", 15)]
		[DisplayCategoryAttribute("PlayerSettingsObjectCategoryStreamVideo")]
		[VideoSettings(true)]
		[DefaultValue(100)]
		[TypeConverterAttribute(typeof(SmartInt32TypeConverter))]
		[DisplayTrackBarAttribute(25, 100)]
		[DisplayValueBounds(25, 100)]
		public int VideoStreamSize {
			get {
				return _VideoStreamSize;
			}
			set {
				if(_VideoStreamSize != value) {
					_VideoStreamSize = value;
					Modified = true;
				}
			}
		}

        /// <summary>
        /// Reloads the audio and oscillogram properties from the live player. It goes through the
        /// setters, so Modified becomes true wherever the player differs from the grid. The
        /// conversions undo those in Apply using integer division: RingSize 3500 gives Ring 3,
        /// denoiser depth 20000 gives 20, and the balance sign is flipped back. A null wrapper or
        /// player leaves every value as it is.
        /// </summary>
        protected override void OnSettingsChanged() {
			try {
				if(_PlayerWrapper == null) {
					return;
				}
				if(_PlayerWrapper.Player == null) {
					return;
				}
				Balance = -1 * _PlayerWrapper.Player.Balance;
				Ring = _PlayerWrapper.Player.RingSize / 1000;
				// Writes the field directly without touching Modified, which discards an unapplied
				// StartTimeShift edit: after Apply at 0 and an edit to 10, a refresh restores 0.
				_StartTimeShift = m_previousStartTimeShift;
				SpeechSearchThreshold = _PlayerWrapper.Player.GetSpeechSearch();
				OscillogramShowTextLabels =
					PropertyGridUtils.ConvertBool.ToBoolValues(_PlayerWrapper.GetOscillogramShowTextLabels());
				Aru = _PlayerWrapper.Player.GetAgc();
				DenMode = (UserProfile.PlayerSettingsImage.DenoiserMode)_PlayerWrapper.Player.GetDenoiserMode();
				DenoiserThreshold = _PlayerWrapper.Player.GetDenoiserDepth() / 1000;
				OscillogramShowAbsoluteTime =
					PropertyGridUtils.ConvertBool.ToBoolValues(_PlayerWrapper.GetAbsoluteTimeEnabled());
			} catch(Exception) {
				// Допущение:
				// если произошла ошибка - значит не был регистрирован драйвер стного устройства вывода.
				PlayerError.ShowDefaultWavOutDeviceError();
			}
		}
		/// <summary>
		/// Refreshes the three video properties from the wrapper; unlike OnSettingsChanged, it
		/// needs no live Player object and has no exception handler.
		/// </summary>
		public void VideoSettingsUpdate() {
			if(_PlayerWrapper == null) {
				return;
			}
			VideoEnable = PropertyGridUtils.ConvertBool.ToBoolValues(_PlayerWrapper.GetVideoEnabled());
			VideoSize = _PlayerWrapper.GetVideoSize();
			VideoAutoScaling = PropertyGridUtils.ConvertBool.ToBoolValues(_PlayerWrapper.GetVideoAutoScaling());
		}
		/// <summary>
		/// Does the same as VideoSettingsUpdate for the stream video properties.
		/// </summary>
		public void VideoStreamSettingsUpdate() {
			if(_PlayerWrapper == null) {
				return;
			}
			VideoStreamEnable = PropertyGridUtils.ConvertBool.ToBoolValues(_PlayerWrapper.GetVideoStreamEnabled());
			VideoStreamAutoScaling =
				PropertyGridUtils.ConvertBool.ToBoolValues(_PlayerWrapper.GetVideoStreamAutoScaling());
			VideoStreamSize = _PlayerWrapper.GetVideoStreamSize();
		}

		/// <summary>
		/// Pushes every property to the player and the wrapper, reversing the conversions in
		/// OnSettingsChanged: grid balance 4 becomes player balance -4, Ring 3 becomes RingSize
		/// 3000, and DenoiserThreshold 20 becomes depth 20000. A failure in any call skips the
		/// remaining calls and shows the output device error.
		/// </summary>
		internal override void Apply() {
			try {
				// Recorded first so that a later OnSettingsChanged keeps the applied start shift
				// instead of an older one.
				m_previousStartTimeShift = _StartTimeShift;
				_PlayerWrapper.Player.Balance = -1 * Balance;
				_PlayerWrapper.Player.RingSize = Ring * 1000;
				_PlayerWrapper.Player.SetAgc(Aru);
				_PlayerWrapper.Player.SetSpeechSearch(SpeechSearchThreshold);
				// Mode and depth are sent together in one call, with the enum cast to int.
				_PlayerWrapper.Player.SetDenoiser((int)DenMode, DenoiserThreshold * 1000);
				_PlayerWrapper.SetAbsoluteTimeEnabled(
					PropertyGridUtils.ConvertBool.ToBool(OscillogramShowAbsoluteTime));
				_PlayerWrapper.SetVideoEnabled(PropertyGridUtils.ConvertBool.ToBool(VideoEnable));
				_PlayerWrapper.SetVideoAutoScaling(PropertyGridUtils.ConvertBool.ToBool(VideoAutoScaling));
				_PlayerWrapper.SetVideoSize(VideoSize);
				_PlayerWrapper.SetVideoStreamEnabled(PropertyGridUtils.ConvertBool.ToBool(VideoStreamEnable));
				_PlayerWrapper.SetVideoStreamSize(VideoStreamSize);
				_PlayerWrapper.SetVideoStreamAutoScaling(PropertyGridUtils.ConvertBool.ToBool(VideoStreamAutoScaling));
				_PlayerWrapper.SetUseStartTimeShift(StartTimeShift > 0);
				_PlayerWrapper.SetOscillogramShowTextLabels(
					PropertyGridUtils.ConvertBool.ToBool(OscillogramShowTextLabels));
			} catch(Exception) {
				// Допущение:
				// если произошла ошибка - значит не был регистрирован драйвер стного устройства вывода.
				PlayerError.ShowDefaultWavOutDeviceError();
			}
			// Sits outside the try block, so it runs whether or not the player calls succeeded.
			base.Apply();
		}
		/// <summary>
		/// Copies the properties into the image in grid units; the image holds plain booleans where
		/// the grid uses BoolValues.
		/// </summary>
		public void Save(UserProfile.PlayerSettingsImage image) {
			image.Balance = Balance;
			image.Ring = Ring;
			image.Aru = Aru;
			image.SpeechSearchThreshold = SpeechSearchThreshold;
			image.Denoiser = DenMode;
			image.DenoiserThreshold = DenoiserThreshold;
			image.StartTimeShift = StartTimeShift;

			image.OscillogramShowAbsoluteTime =
				PropertyGridUtils.ConvertBool.ToBool(OscillogramShowAbsoluteTime);
			// Overwrites the video and stream video properties with the wrapper's current values
			// before copying, so the image receives what the player uses rather than unapplied
			// grid edits to those fields.
			VideoSettingsUpdate();
			VideoStreamSettingsUpdate();
			image.VideoEnable = PropertyGridUtils.ConvertBool.ToBool(VideoEnable);
			image.VideoAutoScaling = PropertyGridUtils.ConvertBool.ToBool(VideoAutoScaling);
			image.VideoSize = VideoSize;
			image.VideoStreamEnable = PropertyGridUtils.ConvertBool.ToBool(VideoStreamEnable); ;
			image.VideoStreamAutoScaling = PropertyGridUtils.ConvertBool.ToBool(VideoStreamAutoScaling);
			image.VideoStreamSize = VideoStreamSize;
			image.OscillogramShowTextLabels = PropertyGridUtils.ConvertBool.ToBool(OscillogramShowTextLabels);
		}

		/// <summary>
		/// Fills the properties from the image without touching the player; Apply must follow for
		/// the values to take effect.
		/// </summary>
		public void Load(UserProfile.PlayerSettingsImage image) {
			// Balance and Ring are written straight to their fields, so they never set Modified.
			// The remaining values go through setters that set Modified on any difference.
			_Balance = image.Balance;
			_Ring = image.Ring;
			Aru = image.Aru;
			SpeechSearchThreshold = image.SpeechSearchThreshold;
			DenMode = image.Denoiser;
			DenoiserThreshold = image.DenoiserThreshold;
			// Goes through the setter, so m_previousStartTimeShift becomes the value held before
			// loading.
			StartTimeShift = image.StartTimeShift;

			VideoEnable = PropertyGridUtils.ConvertBool.ToBoolValues(image.VideoEnable);
			VideoAutoScaling = PropertyGridUtils.ConvertBool.ToBoolValues(image.VideoAutoScaling);
			VideoSize = image.VideoSize;
			VideoStreamEnable = PropertyGridUtils.ConvertBool.ToBoolValues(image.VideoStreamEnable);
			VideoStreamAutoScaling = PropertyGridUtils.ConvertBool.ToBoolValues(image.VideoStreamAutoScaling);
			VideoStreamSize = image.VideoStreamSize;
			OscillogramShowTextLabels = PropertyGridUtils.ConvertBool.ToBoolValues(image.OscillogramShowTextLabels);
			OscillogramShowAbsoluteTime =
				PropertyGridUtils.ConvertBool.ToBoolValues(image.OscillogramShowAbsoluteTime);
		}

		/// <summary>
		/// Acts only when the flag turns true and a Wrapper exists. Each size field is made
		/// read-only while its auto scaling is on, and editable otherwise.
		/// </summary>
		private void OnModifiedSettings(bool _modified) {
			if(!_modified) {
				return;
			}
			if(Wrapper == null) {
				return;
			}
			if(PropertyGridUtils.ConvertBool.ToBool(VideoAutoScaling)) {
				Wrapper.SetPropertyDescriptorReadOnly("VideoSize", true);
			}
			else {
				Wrapper.SetPropertyDescriptorReadOnly("VideoSize", false);
			}
			if(PropertyGridUtils.ConvertBool.ToBool(VideoStreamAutoScaling)) {
				Wrapper.SetPropertyDescriptorReadOnly("VideoStreamSize", true);
			}
			else {
				Wrapper.SetPropertyDescriptorReadOnly("VideoStreamSize", false);
			}
		}

    } //PlayerSettingsObject
} // namespace PlayerGUI

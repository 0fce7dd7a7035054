/*
 * A call-duration filter control: a checkbox switches on two time-span editors that hold the lower
 * and upper bounds in whole seconds. The bounds are saved as text, either "Duration = N" or
 * "Duration >= A AND Duration <= B", and EditedText parses that text back by splitting on spaces.
 * GetState and SetState exchange this text, together with the checkbox state, through FilterText.
 * OnControlStateChanged is raised after edits, checkbox toggles, Reset, Clear and SetState, so a
 * listener can rebuild TextDescription from the localizable TextFrom, TextTo and TextExact
 * phrases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using CallsFilterLib;
using Infragistics.Win.Misc;

namespace OperatorUI
{
    /// Represents a user control with a checkbox, labels and two duration editors for filtering by call duration.
    public class UCFilterDuration : System.Windows.Forms.UserControl, IReadableProperty
	{

		private UltraCheckEditor clab_check;
		private Infragistics.Win.Misc.UltraButton ultraButtonClear;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private NetUtils.UCTimeSpanEditor tse_max_duration;
		private NetUtils.UCTimeSpanEditor tse_min_duration;
		/// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Edits in the max editor raise the state-changed event directly. Both editors run
		/// Focus_Leave on losing focus, which clamps the bounds and then raises the event.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterDuration));
            this.clab_check = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tse_max_duration = new NetUtils.UCTimeSpanEditor();
            this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
            this.tse_min_duration = new NetUtils.UCTimeSpanEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // clab_check
            // 
            this.clab_check.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.clab_check, "clab_check");
            this.clab_check.Name = "clab_check";
            this.clab_check.CheckedChanged += new System.EventHandler(this.clab_check_CheckedChanged);
            // 
            // tse_max_duration
            // 
            resources.ApplyResources(this.tse_max_duration, "tse_max_duration");
            this.tse_max_duration.Name = "tse_max_duration";
            this.tse_max_duration.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.tse_max_duration.TotalSeconds = 0;
            this.tse_max_duration.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(this.FireStateChanged);
            this.tse_max_duration.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // ultraButtonClear
            // 
            resources.ApplyResources(this.ultraButtonClear, "ultraButtonClear");
            this.ultraButtonClear.Name = "ultraButtonClear";
            this.ultraButtonClear.Click += new System.EventHandler(this.ultraButtonClear_Click);
            // 
            // tse_min_duration
            // 
            resources.ApplyResources(this.tse_min_duration, "tse_min_duration");
            this.tse_min_duration.Name = "tse_min_duration";
            this.tse_min_duration.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.tse_min_duration.TotalSeconds = 0;
            this.tse_min_duration.Load += new System.EventHandler(this.ucTimeSpanEditor1_Load);
            this.tse_min_duration.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            this.ultraLabel1.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Click += new System.EventHandler(this.ultraLabel1_Click);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            this.ultraLabel2.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // UCFilterDuration
            // 
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.tse_min_duration);
            this.Controls.Add(this.ultraButtonClear);
            this.Controls.Add(this.tse_max_duration);
            this.Controls.Add(this.clab_check);
            this.Name = "UCFilterDuration";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCFilterDuration_Load);
            this.ResumeLayout(false);

		}

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Реализация формирования текста описания фильтра

        /// Текст, описывающий, от какого интервала начинается фильтрация
        private string textFrom;

        [Category("Cases")]
        [DefaultValue("")]
        [Description("Установить/получить текст, описывающий от какого интервала начинается фильтрация")]
        [SettingsBindable(true)]
        [Localizable(true)]
        public string TextFrom
        {
            get { return textFrom; }
            set { textFrom = value; }
        }

        /// Текст, описывающий, до какого интервала идет фильтрация
        private string textTo;

        [Category("Cases")]
        [DefaultValue("")]
        [Description("Установить/получить текст, описывающий до какого интервала идет фильтрация")]
        [SettingsBindable(true)]
        [Localizable(true)]
        public string TextTo
        {
            get { return textTo; }
            set { textTo = value; }
        }

        /// Текст, описывающий ситуацию, когда границы интервала совпадают
        private string textExact;

        [Category("Cases")]
        [DefaultValue("")]
        [Description("Установить/получить текст для случая, когда границы интервала совпадают")]
        [SettingsBindable(true)]
        [Localizable(true)]
        public string TextExact
        {
            get { return textExact; }
            set { textExact = value; }
        }

        #endregion //Реализация формирования текста описания фильтра

        #region Объявление и реализация события изменения состояния контрола

        public delegate void UpdateInfoString();

        public event UpdateInfoString OnControlStateChanged;

        /// <summary>
        /// Raised only when at least one handler is subscribed; otherwise the call does nothing.
        /// </summary>
        private void FireStateChanged()
        {
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        } 
        #endregion Объявление и реализация события изменения состояния контрола


        #region Реализация IReadableProperty

        #region Конструктор и разбор и объединение EditedText

        public UCFilterDuration()
		{
			InitializeComponent();
		}

        /// Объединенный текст для сохранения 
        public String EditedText
        {
            get
            {
                // Equal bounds give the short form, e.g. 30 and 30 give "Duration = 30". Otherwise
                // 10 and 60 give "Duration >= 10 AND Duration <= 60".
                int iMin = tse_min_duration.TotalSeconds;
                int iMax = tse_max_duration.TotalSeconds;
                if (iMin == iMax)
                {
                    return string.Format("Duration = {0}", iMin);
                }
                return string.Format("Duration >= {0} AND Duration <= {1}", iMin, iMax);
            }
            set
            {
                // Null or empty text leaves both editors unchanged. "Duration = 30" splits into 3
                // tokens, and the number is token 2. The range form splits into 7 tokens, with the
                // numbers at tokens 2 and 6. Any other shape is ignored, and a non-integer number
                // token makes int.Parse throw.
                if (value != null && value != "")
                {
                    string[] buffer = value.Split(' ');
                    if (buffer.Length == 3 && buffer[1] == "=")
                    {
                        int val = int.Parse(buffer[2]);
                        tse_max_duration.TotalSeconds = val;
                        tse_min_duration.TotalSeconds = val;
                        return;
                    }
                    else if (buffer.Length == 7 && buffer[3] == "AND")
                    {
                    	 int valMin = int.Parse(buffer[2]);
                        int valMax = int.Parse(buffer[6]);
                        tse_max_duration.TotalSeconds = valMax;
                        tse_min_duration.TotalSeconds = valMin;                    
                    }
                }
            }
        }

        #endregion // Конструктор и разбор и объединение EditedText

        private void UCFilterDuration_Load( object sender, EventArgs e )
        {
            EnableControls();
        }

        private void clab_check_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        private void OnDataChanged()
        {

            // If min has passed max, max is raised to match, e.g. min 90 and max 60 become 90 and
            // 90.
            if (tse_min_duration.TotalSeconds > tse_max_duration.TotalSeconds)
            {
                tse_max_duration.TotalSeconds = tse_min_duration.TotalSeconds;
            }

        }

        /// <summary>
        /// The checkbox alone decides whether the editors, both labels and the clear button are
        /// enabled. This runs on load and on every toggle.
        /// </summary>
        private void EnableControls()
        {
            tse_max_duration.Enabled = clab_check.Checked;
            tse_min_duration.Enabled = clab_check.Checked;
            ultraLabel1.Enabled = clab_check.Checked;
            ultraLabel2.Enabled = clab_check.Checked;

            ultraButtonClear.Enabled = clab_check.Checked;
        }

        /// <summary>
        /// Setting this changes the checkbox, so its CheckedChanged handler updates the enabled
        /// controls and raises the state-changed event.
        /// </summary>
        public bool UCEnabled
        {
            get
            {
                return clab_check.Checked;
            }
            set
            {
                clab_check.Checked = value;
            }
        }

        /// <summary>
        /// Restores the widest range, 0 to 86399 seconds (23:59:59, one second short of a day), and
        /// unchecks the filter.
        /// </summary>
        public void Reset()
        {
            tse_max_duration.TotalSeconds = 86399;
            tse_min_duration.TotalSeconds = 0;
            this.UCEnabled = false;
            FireStateChanged();
        }

        /// <summary>
        /// Text is filled even when the filter is off. MinValue and MaxValue are only copied while
        /// it is enabled, and otherwise keep FilterText's defaults.
        /// </summary>
        public FilterText GetState()
        {
            FilterText Result = new FilterText();
            Result.Enabled = this.UCEnabled;
            Result.Text = this.EditedText;

            if (Result.Enabled)
            {
                Result.MinValue = tse_min_duration.TotalSeconds;
                Result.MaxValue = tse_max_duration.TotalSeconds;
            }

            return Result;
        }

        /// <summary>
        /// The checkbox is set before the text is parsed. Null or empty text keeps the current
        /// bounds.
        /// </summary>
        public void SetState(FilterText state)
        {
            this.UCEnabled = state.Enabled;
            this.EditedText = state.Text;
            FireStateChanged();
        }


        /// <summary>
        /// Resets the range to 0–86399 seconds like Reset, but leaves the checkbox as it is.
        /// </summary>
        private void ultraButtonClear_Click(object sender, EventArgs e)
        {
            tse_max_duration.TotalSeconds = 86399;
            tse_min_duration.TotalSeconds = 0;
            FireStateChanged();
        }

        private void ucTimeSpanEditor1_Load(object sender, EventArgs e)
        {

        }

        private void ultraLabel1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty while the filter is off. Equal bounds give "&lt;TextExact&gt; 00:01:30"; otherwise
        /// it gives "&lt;TextFrom&gt; 00:00:10 &lt;TextTo&gt; 00:01:00", using each editor's
        /// TimeSpan text.
        /// </summary>
        public string TextDescription
        {
            get
            {
                string Result = "";
                if (UCEnabled)
                {
                    int iMin = tse_min_duration.TotalSeconds;
                    int iMax = tse_max_duration.TotalSeconds;
                    if (iMin == iMax)
                    {
                        return string.Format("{0} {1}", textExact, tse_max_duration.TimeSpan);
                    }
                    return Result = string.Format("{0} {1} {2} {3}", textFrom, tse_min_duration.TimeSpan, textTo, tse_max_duration.TimeSpan);
                }
                return Result;
            }
        }

        /// <summary>
        /// The clamp runs before the notification, so listeners read the corrected bounds.
        /// </summary>
        private void Focus_Leave(object sender, System.EventArgs e)
        {
            OnDataChanged();
            FireStateChanged();
        }
    }
	#endregion

}

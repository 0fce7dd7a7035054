/*
 * Builds a filter control with one main check box that switches the filter on or off and three
 * option boxes that act as a single-choice group with states 1, 2 and 3. Clicking an option box
 * goes through YesChecked, which sets the whole group so exactly one box is checked. The other
 * handlers raise OnControlStateChanged after the state changes. UCState, GetState and SetState
 * read and write the choice as a number, and TextDescription turns it into one of the Case texts,
 * but only while the filter is on.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;

namespace OperatorUI
{
    public class UCCheckFilter3 : System.Windows.Forms.UserControl, IReadableProperty
    {
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorNo;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorYes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorName;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Texts that TextDescription returns for states 1, 2 and 3. They stay null until assigned,
        /// and string.Format("{0}", null) then gives an empty description.
        /// </summary>
        private string case1Text;
        private string case2Text;
        private string case3Text;

        /// <summary>
        /// Captions, positions and sizes come from the resource file. The Load handler sets the
        /// main box's caption and the enabled state of the option boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCheckFilter3));
            this.ultraCheckEditorNo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorYes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorCancel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorYes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraCheckEditorNo
            // 
            resources.ApplyResources(this.ultraCheckEditorNo, "ultraCheckEditorNo");
            this.ultraCheckEditorNo.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)16;
            this.ultraCheckEditorNo.Name = "ultraCheckEditorNo";
            this.ultraCheckEditorNo.CheckedChanged += new System.EventHandler(this.ultraCheckEditorNo_CheckedChanged);
            // 
            // ultraCheckEditorYes
            // 
            resources.ApplyResources(this.ultraCheckEditorYes, "ultraCheckEditorYes");
            this.ultraCheckEditorYes.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)16;
            this.ultraCheckEditorYes.Name = "ultraCheckEditorYes";
            this.ultraCheckEditorYes.CheckedChanged += new System.EventHandler(this.ultraCheckEditorYes_CheckedChanged);
            // 
            // ultraCheckEditorName
            // 
            resources.ApplyResources(this.ultraCheckEditorName, "ultraCheckEditorName");
            this.ultraCheckEditorName.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)16;
            this.ultraCheckEditorName.Name = "ultraCheckEditorName";
            this.toolTip1.SetToolTip(this.ultraCheckEditorName, resources.GetString("ultraCheckEditorName.ToolTip"));
            this.ultraCheckEditorName.CheckedChanged += new System.EventHandler(this.ultraCheckEditorName_CheckedChanged);
            // 
            // ultraCheckEditorCancel
            // 
            resources.ApplyResources(this.ultraCheckEditorCancel, "ultraCheckEditorCancel");
            this.ultraCheckEditorCancel.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)16;
            this.ultraCheckEditorCancel.Name = "ultraCheckEditorCancel";
            this.ultraCheckEditorCancel.CheckedChanged += new System.EventHandler(this.ultraCheckEditorCancel_CheckedChanged);
            // 
            // UCCheckFilter3
            // 
            this.Controls.Add(this.ultraCheckEditorCancel);
            this.Controls.Add(this.ultraCheckEditorNo);
            this.Controls.Add(this.ultraCheckEditorYes);
            this.Controls.Add(this.ultraCheckEditorName);
            this.Name = "UCCheckFilter3";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCCheckFilter3_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorYes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorCancel)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Установить/получить текст для случая, когда выбран вариант 1 (первый чекбокс)
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Category("Cases")]
        [System.ComponentModel.SettingsBindable(true)]
        [System.ComponentModel.Description("Установить/получить текст для случая, когда выбран вариант 1 (первый чекбокс)")]
        public string Case1Text
        {
            get { return this.case1Text; }
            set { this.case1Text = value; }
        }

        /// <summary>
        /// Установить/получить текст для случая, когда выбран вариант 2 (второй чекбокс)
        /// </summary>
        [System.ComponentModel.Category("Cases")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Установить/получить текст для случая, когда выбран вариант 2 (второй чекбокс)")]
        [System.ComponentModel.SettingsBindable(true)]
        [System.ComponentModel.Localizable(true)]
        public string Case2Text
        {
            get { return this.case2Text; }
            set { this.case2Text = value; }
        }


        /// <summary>
        /// Установить/получить текст для случая, когда выбран вариант 3 (третий чекбокс)
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.SettingsBindable(true)]
        [System.ComponentModel.Category("Cases")]
        [System.ComponentModel.Description("Установить/получить текст для случая, когда выбран вариант 3 (третий чекбокс)")]
        [System.ComponentModel.DefaultValue("")]
        public string Case3Text
        {
            get { return this.case3Text; }
            set { this.case3Text = value; }
        }


        public delegate void UpdateInfoString();

        public event UpdateInfoString OnControlStateChanged;

        private void FireStateChanged()
        {
            // An event with no subscribers is null, so raising it without this check would throw.
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }

        /// <summary>
        /// Resource key for the main box's caption, read once in the Load handler, so it must be
        /// set before the control is first shown.
        /// </summary>
        private string _UCName = "";

        public UCCheckFilter3()
        {
            InitializeComponent();
        }

        private void UCCheckFilter3_Load(object sender, EventArgs e)
        {
            this.ultraCheckEditorName.Text = NetUIResources.ResStringLoader.LoadString(this.UCName);
            // Runs at load so the option boxes start disabled unless the main box is already
            // checked.
            this.EnableControls();
        }
        
        private void ultraCheckEditorName_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableControls();

            FireStateChanged();
        }
        private void ultraCheckEditorYes_CheckedChanged(object sender, EventArgs e)
        {
            // While YesChecked is setting the boxes itself, this handler is skipped, so the nested
            // changes do not call YesChecked again or fire extra events.
            if (YesCheckedSelfBlock == false)
            {
                // Clicking the box that is already checked unchecks it, and YesChecked checks it
                // again, so the group can never be left empty.
                this.YesChecked(1);
                FireStateChanged();
            }
        }
        private void ultraCheckEditorNo_CheckedChanged(object sender, EventArgs e)
        {
            if (YesCheckedSelfBlock == false)
            {
                this.YesChecked(2);
                FireStateChanged();
            }
        }
        private void ultraCheckEditorCancel_CheckedChanged(object sender, EventArgs e)
        {
            if (YesCheckedSelfBlock == false)
            {
                this.YesChecked(3);
                FireStateChanged();
            }
        }

        /// <summary>
        /// Re-entrancy guard, true only while YesChecked is assigning Checked on the three option
        /// boxes.
        /// </summary>
        private bool YesCheckedSelfBlock = false;
        /// <summary>
        /// Makes the box for val the only checked one: 1 checks Yes, 2 checks No, and any other
        /// value checks Cancel. For example, val 5 leaves only Cancel checked.
        /// </summary>
        private void YesChecked(int val)
        {
            YesCheckedSelfBlock = true;

            switch (val)
            {
                case 1:
                    this.ultraCheckEditorYes.Checked = true;
                    this.ultraCheckEditorNo.Checked = false;
                    this.ultraCheckEditorCancel.Checked = false;
                    break;
                case 2:
                    this.ultraCheckEditorYes.Checked = false;
                    this.ultraCheckEditorNo.Checked = true;
                    this.ultraCheckEditorCancel.Checked = false;
                    break;
                default:
                    this.ultraCheckEditorYes.Checked = false;
                    this.ultraCheckEditorNo.Checked = false;
                    this.ultraCheckEditorCancel.Checked = true;
                    break;
            }

            YesCheckedSelfBlock = false;
        }

        public string UCName
        {
            get { return _UCName; }
            set { _UCName = value; }
        }

        public string UCYes
        {
            get
            {
                return ultraCheckEditorYes.Text;
            }
            set { }
        }
        public string UCNo
        {
            get
            {
                return ultraCheckEditorNo.Text;
            }
            set { }
        }
        public string UCCancel
        {
            get
            {
                return ultraCheckEditorCancel.Text;
            }
            set { }
        }

        /// <summary>
        /// Bound to the main box's Checked state. Setting it can raise that box's handler, which
        /// re-enables the option boxes and fires the event.
        /// </summary>
        public bool UCEnabled
        {
            get
            {
                return ultraCheckEditorName.Checked;
            }
            set
            {
                ultraCheckEditorName.Checked = value;
            }
        }

        private void EnableControls()
        {
            // Chained assignment: all three option boxes take the main box's Checked value, so the
            // choice can only be edited while the filter is on.
            this.ultraCheckEditorCancel.Enabled = this.ultraCheckEditorNo.Enabled = this.ultraCheckEditorYes.Enabled = this.ultraCheckEditorName.Checked;
        }

        public int UCState
        {
            get
            {
                // Starts at 2, so No is reported whenever neither Yes nor Cancel is checked.
                // Cancel is tested last, so it would win over Yes.
                int val = 2;
                if (this.ultraCheckEditorYes.Checked == true)
                    val = 1;
                if (this.ultraCheckEditorCancel.Checked == true)
                    val = 3;

                return val;
            }
            set
            {
                // Values other than 1 and 2 all map to Cancel, so reading the value back after
                // setting 0 gives 3.
                this.YesChecked(value);
            }
        }

        public void Reset()
        {
            // Restores the default of Yes selected and the filter off, then notifies listeners.
            this.YesChecked(1);
            this.UCEnabled = false;

            FireStateChanged();
        }

        public Filter3State GetState()
        {
            return new Filter3State() { Enabled = this.UCEnabled, State = UCState };
        }

        public void SetState(Filter3State state)
        {
            // Enabled is applied before the choice. The event is always raised at the end, even if
            // the main box's own handler already raised it.
            this.UCEnabled = state.Enabled;
            this.UCState = state.State;

            FireStateChanged();
        }


        #region IReadableProperty Members

        public string TextDescription
        {
            get 
            {
                string description = "";
                // A disabled filter always yields an empty description, whatever option is
                // selected.
                if (this.UCEnabled == true)
                {
                    switch (this.UCState)
                    {
                        case 1:
                            description = string.Format("{0}", case1Text);
                            break;
                        case 2:
                            description = string.Format("{0}", case2Text);
                            break;
                        case 3:
                            description = string.Format("{0}", case3Text);
                            break;
                    }
                }
                return description;
            }
        }

        #endregion
    }
}

/*
 * A two-level yes/no filter: the name checkbox turns the filter on or off, and the Yes/No pair
 * under it picks one of two cases. User clicks reach the CheckedChanged handlers. They route the
 * pair through YesChecked, which keeps Yes and No opposite under a guard flag, and then raise
 * OnControlStateChanged. Callers read the result through GetState and TextDescription, and restore
 * it through SetState or Reset. UCName has to be set before Load, since Load uses it to fetch the
 * caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using CallsFilterLib;
using DomainModel;
using EnumDescriptors;
using MediaUtils;

namespace OperatorUI
{
	/// <summary>
	/// Summary description for UCCheckFilter.
	/// </summary>
	public class UCCheckFilter : System.Windows.Forms.UserControl, IReadableProperty
	{
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor Yes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor2;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorName;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorYes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorNo;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Text that TextDescription returns when the filter is on and Yes is chosen.
        /// </summary>
        String case1Text;

        [Localizable(true), SettingsBindable(true)]
        [DefaultValue(""), Description("Установить/получить текст для случая, когда выбран вариант 1 (первый чекбокс)")]            
        [Category("Cases")]
        public string Case1Text
        {
            get { return case1Text; }
            set 
            {
                case1Text = value;
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Text that TextDescription returns when the filter is on and No is chosen.
        /// </summary>
        String case2Text;

        [Category("Cases")]
        [SettingsBindable(true)]
        [Description("Установить/получить текст для случая, когда выбран вариант 2 (второй чекбокс)")]
        [Localizable(true), DefaultValue("")]            
        public string Case2Text
        {
            get
            {
                return case2Text;
            }
            set
            {
                case2Text = value;
            }
        }
        /// <summary>
        /// Combined handler list for OnControlStateChanged. It is null while nobody is subscribed.
        /// </summary>
        UpdateInfoString stateChangedHandlers = null;
        /// <summary>
        /// Same retrying swap as in UCChannelsTable, so concurrent subscriptions are not lost.
        /// </summary>
        public event UpdateInfoString OnControlStateChanged
        {
            add
            {
                UpdateInfoString found = this.stateChangedHandlers;
                UpdateInfoString expected;
                do
                {
                    expected = found;
                    UpdateInfoString updated = (UpdateInfoString)Delegate.Combine(expected, value);
                    found = System.Threading.Interlocked.CompareExchange<UpdateInfoString>(ref this.stateChangedHandlers, updated, expected);
                } while (!Object.ReferenceEquals(found, expected));
            }
            remove
            {
                UpdateInfoString found = this.stateChangedHandlers;
                UpdateInfoString expected;
                do
                {
                    expected = found;
                    // Removing a handler that is not in the list gives back the same list, so the
                    // swap still succeeds on the first pass and the loop ends.
                    UpdateInfoString updated = (UpdateInfoString)Delegate.Remove(expected, value);
                    found = System.Threading.Interlocked.CompareExchange<UpdateInfoString>(ref this.stateChangedHandlers, updated, expected);
                } while (!Object.ReferenceEquals(found, expected));
            }
        }
        /// <summary>
        /// Nothing happens when no handler is attached.
        /// </summary>
        void FireStateChanged()
        {
            if(stateChangedHandlers!=null)
            stateChangedHandlers();
        }




		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCheckFilter));
            this.ultraCheckEditorName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.Yes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditor2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorYes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditorNo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ultraCheckEditorName
            // 
            resources.ApplyResources(this.ultraCheckEditorName, "ultraCheckEditorName");
            this.ultraCheckEditorName.Name = "ultraCheckEditorName";
            this.toolTip1.SetToolTip(this.ultraCheckEditorName, resources.GetString("ultraCheckEditorName.ToolTip"));
            this.ultraCheckEditorName.CheckedChanged += new System.EventHandler(this.ultraCheckEditorName_CheckedChanged);
            // 
            // Yes
            // 
            resources.ApplyResources(this.Yes, "Yes");
            this.Yes.Name = "Yes";
            // 
            // ultraCheckEditor2
            // 
            resources.ApplyResources(this.ultraCheckEditor2, "ultraCheckEditor2");
            this.ultraCheckEditor2.Name = "ultraCheckEditor2";
            // 
            // ultraCheckEditorYes
            // 
            resources.ApplyResources(this.ultraCheckEditorYes, "ultraCheckEditorYes");
            this.ultraCheckEditorYes.Name = "ultraCheckEditorYes";
            this.ultraCheckEditorYes.CheckedChanged += new System.EventHandler(this.ultraCheckEditorYes_CheckedChanged);
            // 
            // ultraCheckEditorNo
            // 
            resources.ApplyResources(this.ultraCheckEditorNo, "ultraCheckEditorNo");
            this.ultraCheckEditorNo.Name = "ultraCheckEditorNo";
            this.ultraCheckEditorNo.CheckedChanged += new System.EventHandler(this.ultraCheckEditorNo_CheckedChanged);
            // 
            // UCCheckFilter
            //             
            this.Controls.Add(this.ultraCheckEditorNo);
            this.Controls.Add(this.ultraCheckEditorYes);
            this.Controls.Add(this.ultraCheckEditorName);
            this.Name = "UCCheckFilter";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCCheckFilter_Load);
            this.ResumeLayout(false);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Only builds the child controls. The caption and the enabled state of the pair are
		/// applied later, on Load.
		/// </summary>
		public UCCheckFilter()
		{

			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

        private void ultraCheckEditorName_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        /// <summary>
        /// The name box is the on/off switch; Yes and No can be changed only while it is checked.
        /// </summary>
        void EnableControls()
        {
            // Both boxes take the switch's Checked value. Disabling them leaves their own Checked
            // values alone, so GetState still reports the last Yes/No choice while the filter is
            // off.
            this.ultraCheckEditorNo.Enabled = this.ultraCheckEditorYes.Enabled = this.ultraCheckEditorName.Checked;            
        }

        private String _UCName = "";

        /// <summary>
        /// UCName must be set before Load, because the caption is loaded from resources by that key
        /// here.
        /// </summary>
        private void UCCheckFilter_Load(object sender, EventArgs e)
        {
            ultraCheckEditorName.Text = NetUIResources.ResStringLoader.LoadString(UCName);
            // Makes the initial enabled state of Yes/No match the switch.
            EnableControls();
        }


        private bool YesCheckedSelfBlock = false;
        
        private void ultraCheckEditorYes_CheckedChanged(object sender, EventArgs e)
        {
            // Set while YesChecked changes the pair itself, so its own assignments do not re-enter
            // or raise extra events.
            if (YesCheckedSelfBlock) return;
                // Unticking Yes ticks No, so the pair always has exactly one box checked.
                YesChecked(ultraCheckEditorYes.Checked);
            
            // One click changes both boxes but raises only this one event.
            FireStateChanged();
            
        }



        public String UCName
        {
            get
            {
                return _UCName;
            }
            set
            {
                _UCName = value;
            }
        }
        public String UCYes
        {
            get
            {
                return ultraCheckEditorYes.Text;
            }
            set
            {
            }
        }

        public String UCNo
        {
            get
            {
                return ultraCheckEditorNo.Text;
            }
            set
            {
            }
        }


        /// <summary>
        /// Reads the name box's state, so "enabled" means the filter is switched on, not the
        /// control's Enabled property.
        /// </summary>
        public Boolean UCEnabled
        {
            get
            {
                return ultraCheckEditorName.Checked;
            }
            // Goes through the name box's CheckedChanged handler, which re-enables the pair and
            // raises OnControlStateChanged when the value changes.
            set
            {
                ultraCheckEditorName.Checked = value;
            }
        }

      
        private void YesChecked(bool val)
        {
            // Both assignments raise CheckedChanged. The flag makes those handlers return early,
            // so setting USYesSelected in code raises no event.
            YesCheckedSelfBlock=true;
            ultraCheckEditorYes.Checked = val;
            ultraCheckEditorNo.Checked = !val;
            YesCheckedSelfBlock = false;
        }


        private void ultraCheckEditorNo_CheckedChanged(object sender, EventArgs e)
        {
            if (YesCheckedSelfBlock) return;
            // Ticking No means Yes off; unticking No switches back to Yes.
            YesChecked(!ultraCheckEditorNo.Checked);
            
            FireStateChanged();
        }

        /// <summary>
        /// Only the Yes box is read. Because the pair is kept opposite, false means No is chosen.
        /// </summary>
        public bool USYesSelected
        {
            get
            {
                return ultraCheckEditorYes.Checked;
            }
            set
            {
                YesChecked(value);
            }
        }

        #region IReadableProperty Members


        public void Reset()
        {
            // Default state: filter off, Yes preselected.
            USYesSelected = true;
            // If the filter was on, this raises the event once through the name box handler and
            // once more on the next line.
            UCEnabled = false;
            FireStateChanged();
        }
        public Filter2State GetState()
        {
            // State is true when Yes is chosen. A disabled state still carries the last choice, so
            // SetState can bring it back in full.
            return new Filter2State() { Enabled = UCEnabled, State = USYesSelected };
        }

        public void SetState(Filter2State state)
        {
            // Enabled is applied before the Yes/No choice.
            UCEnabled = state.Enabled;
            // Changing the choice through YesChecked raises nothing by itself, so the next line is
            // the only notice of a changed choice. An Enabled change above may already have raised
            // one event.
            USYesSelected = state.State;
            FireStateChanged();
        }

        public String TextDescription
        {
            get
            {
                string textDescription_ = "";
                // Empty when the filter is off. Otherwise Case1Text for Yes and Case2Text for No.
                if (UCEnabled)
                {
                    if (USYesSelected)
                    {
                        // A null case1Text formats to an empty string, so the result is never
                        // null.
                        textDescription_ = string.Format("{0}", case1Text);
                    }
                    else
                    {
                        textDescription_ = string.Format("{0}", case2Text);
                    }
                }
                return textDescription_;

            }
        }
        /// <summary>
        /// Parameterless callback type for OnControlStateChanged. Subscribers get no arguments and
        /// must read GetState or TextDescription themselves.
        /// </summary>
        public delegate void UpdateInfoString();

        #endregion
    }
}

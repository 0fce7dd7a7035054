/*
 * Filter control for the call break initiator. A check editor switches the filter on and enables a
 * multi-select combo and a clear button; the combo is filled on Load with three CallBreakInitiator
 * wrappers. ValuesText turns the ticked items into quoted, comma-separated text from their raw
 * values, and EditedText does the same from their display text; both setters tick items back by
 * matching that text. GetState and SetState carry the check state and ValuesText through a
 * FilterText, and TextDescription renders a readable summary. Changes to the check, the ticks or
 * the clear button raise OnControlStateChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using static Dalc.CallBase;
using NetUtils;
using CallsFilterLib;

namespace OperatorUI
{
    public class UCFilterCallBreakInitiator : UserControl, IReadableProperty
    {
        #region Объявления

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor clab_check;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraButton ultraButtonClear;
        private NetUtils.UCSearchableMultiSelectionCombo msCombo;

        public delegate void UpdateInfoString();
        /// <summary>
        /// Raised through FireStateChanged after check, tick, clear, Reset and SetState changes.
        /// </summary>
        public event UpdateInfoString OnControlStateChanged;
        private string textExtended;

        /// <summary>
        /// Number of spaces, not tab characters, that TextDescription puts before each ticked item.
        /// </summary>
        private int tabCount = 2;
        [System.ComponentModel.Description("Сколько табуляций будет стоять перед каждой строкой набора данных")]
        [System.ComponentModel.DefaultValue(2)]
        [Category("Cases")]
        [SettingsBindable(true)]
        public int TabCount
        {
            get
            { return tabCount; }
            set
            { tabCount = value; }
        }

        /// <summary>
        /// Добавляемое описание элемента управления, выводимое заголовке
        /// </summary>
        [System.ComponentModel.Description("Установить/получить текст, описывающий поле")]
        [System.ComponentModel.DefaultValue("")]
        [Category("Cases")]
        [SettingsBindable(true), Localizable(true)]
        public string TextExtended
        {
            // Reads the check editor's caption on every call and stores it in textExtended, so
            // TextDescription's header follows clab_check.Text.
            get
            {
                textExtended = clab_check.Text;
                return textExtended;
            }
            set
            {
                textExtended = value;
            }
        }

        #endregion

        #region Конструктор

        public UCFilterCallBreakInitiator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The null check is needed because the event is null until something subscribes.
        /// </summary>
        void FireStateChanged() { if (OnControlStateChanged != null) OnControlStateChanged(); }

        /// <summary>
        /// Controls are enabled or disabled before notifying, so the owner sees the combo and
        /// button already in their new state.
        /// </summary>
        private void clab_check_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        #endregion

        #region Методы

        /// <summary>
        /// The combo and clear button are usable only while the filter is checked; called on check
        /// changes and at the end of Load.
        /// </summary>
        private void EnableControls()
        {
            msCombo.Enabled = clab_check.Checked;
            ultraButtonClear.Enabled = clab_check.Checked;
        }

        /// <summary>
        /// Captions, tooltips and layout come from the control's resources, including an initial
        /// CheckedItems list for msCombo; the three event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterCallBreakInitiator));
            this.clab_check = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
            this.msCombo = new NetUtils.UCSearchableMultiSelectionCombo();
            this.SuspendLayout();
            // 
            // clab_check
            // 
            resources.ApplyResources(this.clab_check, "clab_check");
            this.clab_check.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.clab_check.Name = "clab_check";
            this.clab_check.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.toolTip1.SetToolTip(this.clab_check, resources.GetString("clab_check.ToolTip"));
            this.clab_check.CheckedChanged += new System.EventHandler(this.clab_check_CheckedChanged);
            // 
            // ultraButtonClear
            // 
            resources.ApplyResources(this.ultraButtonClear, "ultraButtonClear");
            this.ultraButtonClear.Name = "ultraButtonClear";
            this.toolTip1.SetToolTip(this.ultraButtonClear, resources.GetString("ultraButtonClear.ToolTip"));
            this.ultraButtonClear.Click += new System.EventHandler(this.ultraButtonClear_Click);
            // 
            // msCombo
            // 
            resources.ApplyResources(this.msCombo, "msCombo");
            this.msCombo.CheckedItems = (System.Collections.ArrayList)resources.GetObject("msCombo.CheckedItems");
            this.msCombo.MinimumSize = new System.Drawing.Size(0, 21);
            this.msCombo.Name = "msCombo";
            this.msCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.msCombo.DataChanged += new NetUtils.UCSearchableMultiSelectionCombo.DelegateDataChanged(this.msCombo_DataChanged);
            // 
            // UCFilterCallBreakInitiator
            // 
            this.Controls.Add(this.msCombo);
            this.Controls.Add(this.ultraButtonClear);
            this.Controls.Add(this.clab_check);
            this.Name = "UCFilterCallBreakInitiator";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCFilterCallBreakInitiator_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Свойства

        /// <summary>
        /// components owns toolTip1, so disposing it releases the tooltip along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text form of the ticks used by GetState and SetState: each ticked item's Value text in
        /// single quotes, joined by a comma and a space, e.g. 'A', 'B' for two items; an empty
        /// string when nothing is ticked.
        /// </summary>
        public string ValuesText
        {
            get
            {
                ArrayList arrList = msCombo.CheckedItems;
                StringBuilder sbAll = new StringBuilder();
                for (int i = 0; i < arrList.Count; i++)
                {
                    sbAll.Append(String.Format("'{0}'", ((CallBreakInitiatorWrapper)arrList[i]).Value.ToString()));
                    if (i < arrList.Count - 1) sbAll.Append(", ");
                }
                return sbAll.ToString();
            }
            set
            {
                // Null or empty text is ignored, leaving the current ticks unchanged.
                if (value != null && value != "")
                {
                    // A state set before the page was first shown finds the list filled.
                    if (msCombo.Items.Count == 0)
                        UCFilterCallBreakInitiator_Load(this, EventArgs.Empty);
                    ArrayList arrList = new ArrayList();
                    // Splitting on both comma and quote puts the quotes and the space after each
                    // comma into separate pieces: 'X', 'Y' gives "", X, "", " ", Y, "" and only X
                    // and Y pass the Trim test, untrimmed, so they must match exactly.
                    string[] splittedEntries = value.Split(new char[] { ',', '\'' });
                    //разбиваем строку по разделителю
                    foreach (string entry in splittedEntries)
                    {
                        if (entry.Trim() != "")
                        {
                            // An exception while matching one piece is swallowed, so the remaining
                            // pieces are still tried.
                            try
                            {
                               
                                // Linear search for the first item whose Value text equals the
                                // piece; a piece matching nothing is dropped and a repeated piece
                                // adds the item again.
                                foreach (CallBreakInitiatorWrapper dataItem in msCombo.Items)
                                {
                                    if (dataItem.Value.ToString() == entry)
                                    {
                                        arrList.Add(dataItem);
                                        break;
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    // Replaces the whole tick set rather than adding to it.
                    msCombo.CheckedItems = arrList;
                }
            }
        }

        /// <summary>
        /// Same format and parsing as ValuesText but on the items' ToString display text; its
        /// setter does not fill the list first, so before Load it matches nothing.
        /// </summary>
        public string EditedText
        {
            get
            {
                ArrayList arrList = msCombo.CheckedItems;
                StringBuilder sbAll = new StringBuilder();
                for (int i = 0; i < arrList.Count; i++)
                {
                    sbAll.Append(String.Format("'{0}'", ((CallBreakInitiatorWrapper)arrList[i]).ToString()));
                    if (i < arrList.Count - 1) sbAll.Append(", ");
                }
                return sbAll.ToString();
            }
            set
            {
                if (value != null && value != "")
                {
                    ArrayList arrList = new ArrayList();
                    string[] splittedEntries = value.Split(new char[] { ',', '\'' });
                    //разбиваем строку по разделителю
                    foreach (string entry in splittedEntries)
                    {
                        if (entry.Trim() != "")
                        {
                            try
                            {
                               
                                foreach (CallBreakInitiatorWrapper dataItem in msCombo.Items)
                                {
                                    if (dataItem.ToString() == entry)
                                    {
                                        arrList.Add(dataItem);
                                        break;
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    msCombo.CheckedItems = arrList;
                }
            }
        }

        public bool UCEnabled
        {
            get
            { return clab_check.Checked; }
            set
            {
                clab_check.Checked = value;
            }
        }

        #endregion

        #region IReadableProperty Members
        
        /// <summary>
        /// Clears ticks before unchecking; the explicit notification fires even if the filter was
        /// already off.
        /// </summary>
        public void Reset()
        {
            msCombo.CheckedItems = null;
            UCEnabled = false;
            FireStateChanged();
        }

        /// <summary>
        /// Values is rebuilt from the ticked items only when enabled, each Value cast to int.
        /// Enabled with nothing ticked yields empty Text and no Values, which the check below turns
        /// into a disabled state.
        /// </summary>
        public FilterText GetState()
        {
            FilterText state = new FilterText();
            state.Enabled = this.UCEnabled;
            state.Text = ValuesText;
            if (state.Enabled == true)
            {
                state.Values.Clear();
                foreach (CallBreakInitiatorWrapper item in msCombo.CheckedItems)
                {
                    state.Values.Add((int)item.Value);
                }
            }
            if (state.Text != null && state.Text.Trim() == "" && state.Values.Count == 0)
            {
                state.Enabled = false;
            }
            return state;
        }

        public void SetState(FilterText state)
        {
            // Enabling comes first. The current ticks are cleared, so empty saved text leaves
            // nothing ticked although the ValuesText setter ignores it.
            UCEnabled = state.Enabled;
            msCombo.CheckedItems = null;
            ValuesText = state.Text;
            FireStateChanged();
        }

        /// <summary>
        /// Filling is skipped in the designer and when items already exist, so the direct call from
        /// the ValuesText setter followed by the real Load does not add the three items twice.
        /// </summary>
        private void UCFilterCallBreakInitiator_Load(object sender, EventArgs e)
        {
            if (this.DesignMode == false && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (this.msCombo.Items.Count == 0)
                {
                    msCombo.Items.Add(new CallBreakInitiatorWrapper(CallBreakInitiator.None));
                    msCombo.Items.Add(new CallBreakInitiatorWrapper(CallBreakInitiator.Ac));
                    msCombo.Items.Add(new CallBreakInitiatorWrapper(CallBreakInitiator.Bc));
                }
                EnableControls();
            }
        }

        #endregion

        /// <summary>
        /// Clears the ticks but leaves the filter checked.
        /// </summary>
        private void ultraButtonClear_Click(object sender, EventArgs e)
        {
            msCombo.CheckedItems = null;
            FireStateChanged();
        }

        /// <summary>
        /// Tick changes made inside the combo reach the owner through the same event.
        /// </summary>
        private void msCombo_DataChanged()
        {
            FireStateChanged();
        }

        #region IReadableProperty Members


        /// <summary>
        /// Empty unless the filter is on and something is ticked. Otherwise it is TextExtended plus
        /// a colon, then each item on its own line after tabCount spaces, the last without a
        /// trailing newline. With tabCount 2 and two items it gives the header line, two spaces and
        /// the first item, a newline, then two spaces and the second item.
        /// </summary>
        public string TextDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                ArrayList arrList = msCombo.CheckedItems;
                string add = "";
                // The indent is built once, one space per tabCount; zero or a negative count gives
                // no indent.
                for (int i = 0; i < this.tabCount; i++)
                {
                    add += " ";
                }
                if (this.UCEnabled && arrList.Count != 0)
                {
                    sb.AppendLine(string.Format("{0}:", TextExtended));
                    for (int i = 0; i < arrList.Count; i++)
                    {
                        if (i != arrList.Count - 1)
                        {
                            sb.AppendLine(string.Format("{0}{1}",
                                add, ((CallBreakInitiatorWrapper)arrList[i]).ToString()));
                        }
                        else
                        {
                            sb.Append(string.Format("{0}{1}",
                                add, ((CallBreakInitiatorWrapper)arrList[i]).ToString()));
                        }
                    }
                }

                return sb.ToString();
            }
        }

        #endregion
    }
}

/*
 * A filter control for choosing score card templates of the current department, switched on and
 * off by a checkbox that also gates a searchable multi-selection combo and its clear button. Load
 * fetches the department's templates from ScoreDalc, with no extra none entry. The checked
 * templates round-trip as a quoted, comma-separated list of Guid IDs through EditedText, GetState
 * and SetState, and TextDescription lists their names. Checkbox changes, combo changes, Reset,
 * SetState and the clear button raise OnControlStateChanged.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using ArGui;
using CallsFilterLib;
using Dalc;
using NetUtils;
using Dalc.Score;

namespace OperatorUI
{
    /// <summary>
    /// Filter by score card templates.
    /// </summary>
    public partial class UCFilterScoreCardTemplates : UserControl, IReadableProperty
    {
        #region Designer components
         /// <summary>
         /// Creates the child controls; templates are loaded later, in Load.
         /// </summary>
         public UCFilterScoreCardTemplates()
        {
            InitializeComponent();
        }
        #endregion Designer components
        #region Properties
        /// <summary>
        /// Caption line, followed by a colon, that heads TextDescription.
        /// </summary>
        [
        Description("Установить/получить текст, описывающий поле"),
        Category("Cases"),
        SettingsBindable(true),
        Localizable(true),
        DefaultValue(""),
        ]
        public string TextExtended
        {
            get { return textExtended; }
            set { textExtended = value; }
        }

        /// <summary>
        /// Number of leading spaces on each template name in TextDescription; zero or below adds
        /// none.
        /// </summary>
        [
        Description("Сколько табуляций будет стоять перед каждой строкой набора данных"),
        Category("Cases"),
        SettingsBindable(true),
        DefaultValue(2),
        ]
        public int TabCount
        {
            get { return tabCount; }
            set { tabCount = value; }
        }
        #endregion Properties
        #region Types
        public delegate void UpdateInfoString();
        #endregion Types
        #region Events
        public event UpdateInfoString OnControlStateChanged;
        #endregion Events
        #region Event Handlers
        /// <summary>
        /// Enables or disables the editors first, then notifies, so listeners see the new enabled
        /// state.
        /// </summary>
        private void clab_check_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }
        private void EnableControls()
        {
            msCombo.Enabled = clab_check.Checked;
            ultraButtonClear.Enabled = clab_check.Checked;
        }
        /// <summary>
        /// Skips data loading when the control is hosted in the designer.
        /// </summary>
        private void UCFilterGroup_Load(object sender, EventArgs e)
        {
            if (DesignMode || System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            
            // Clearing before AddRange keeps a second Load from listing templates twice.
            msCombo.Items.Clear();
            // Only templates of the current department are listed, so saved IDs from another
            // department find no match in EditedText.
            Guid departmentGuid = ArManager.Instance.Departament.ID;
            msCombo.Items.AddRange(ScoreDalc.Instance.GetCardTemplates(departmentGuid).ToArray());
            // Brings the editors in line with the checkbox's initial value.
            EnableControls();
        }

        #endregion Event Handlers
        #region IReadableProperty Members
        // текст, описывающий состояние контрола
        public string TextDescription
        {
            get
            {
                // Returns an empty string when the filter is off or nothing is checked. Otherwise
                // it gives the caption line and one indented template name per line, the last
                // without a trailing newline. With TextExtended "Templates", TabCount 3 and one
                // template T, the result is "Templates:" followed by "   T".
                var result = new StringBuilder();
                var items = msCombo.CheckedItems;

                string tab = "";
                for(int i = 0; i < tabCount; ++i)
                    tab += " ";

                if (UCEnabled && items.Count > 0)
                {
                    result.AppendLine(string.Format("{0}:", textExtended));
                    for (int i = 0; i < items.Count; ++i)
                        if (i != items.Count - 1)
                            result.AppendLine(string.Format("{0}{1}", tab, ((CardTemplate)items[i]).Name));
                        else
                            result.Append(string.Format("{0}{1}", tab, ((CardTemplate)items[i]).Name));
                }
                return result.ToString();
            }
        }
        #endregion IReadableProperty Members
        #region Public Methods for xml serialization
        public string EditedText
        {
            get
            {
                // Writes the checked template IDs as 'id', 'id'; an empty selection gives an empty
                // string, which the setter turns back into a cleared selection.
                var items = msCombo.CheckedItems;
                var idSetBuf = new StringBuilder();
                for (int i = 0; i < items.Count; ++i)
                {
                    idSetBuf.Append(String.Format("'{0}'",((CardTemplate)items[i]).ID.ToString()));
                    if (i < items.Count - 1)
                        idSetBuf.Append(@", ");
                }
                return idSetBuf.ToString();
            }
            set
            {
                // Null text does not clear the selection; the previous choice stays checked.
                // Empty text clears it.
                if (value != null && value != string.Empty)
                {
                    var gList = new System.Collections.ArrayList( );
                    // The quote and comma separators leave blank or space-only pieces between IDs,
                    // which the Trim test skips.
                    string[] ids = value.Split(new[]{',', '\''});
                    foreach (string idStr in ids)
                        if (idStr.Trim() != "")
                        {
                            // Pieces that are not Guids throw and are swallowed, and IDs with no
                            // loaded template are dropped, so Load must run first for anything to
                            // match.
                            try
                            {
                                var id = new Guid(idStr);
                                foreach (CardTemplate group in msCombo.Items)
                                    if (group.ID == id)
                                    {
                                        gList.Add(group);
                                        break;
                                    }
                            }
                            catch (Exception)
                            { }
                        }
                    // The new list replaces the previous selection entirely.
                    msCombo.CheckedItems = gList;
                }
                else if (value == string.Empty)
                    msCombo.CheckedItems = null;
            }
        }
        /// <summary>
        /// Reads and writes the checkbox directly, so a change of state follows the same
        /// CheckedChanged path as a click.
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
        /// Unchecks after clearing and raises the event itself, which also covers a box that was
        /// already unchecked.
        /// </summary>
        public void Reset()
        {
            msCombo.CheckedItems = null;
            UCEnabled = false;
            FireStateChanged();
        }
        /// <summary>
        /// Captures the checkbox and the ID list separately; the IDs are saved even while the
        /// filter is disabled.
        /// </summary>
        public FilterText GetState() 
        { 
            return new FilterText(){Enabled = this.UCEnabled, Text = this.EditedText}; 
        }
        /// <summary>
        /// Applies Enabled, then the IDs, then notifies once at the end.
        /// </summary>
        public void SetState(FilterText state) 
        { 
            UCEnabled = state.Enabled; 
            EditedText = state.Text;
            FireStateChanged();
        }
        #endregion
        #region PrivateMethods
        /// <summary>
        /// Unchecks every template but leaves the filter switched on.
        /// </summary>
        private void ultraButtonClear_Click(object sender, EventArgs e)
        {
            msCombo.CheckedItems = null;
            FireStateChanged();
        }
        private void msCombo_DataChanged()
        {
            FireStateChanged();
        }
        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        private void FireStateChanged()
        {
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }
        #endregion
        #region data members
        /// <summary>
        /// These start values agree with the DefaultValue attributes above.
        /// </summary>
        private string textExtended = "";
        private int tabCount = 2;
        #endregion data members
	}
}

/*
 * A filter control for choosing score card global parameter types in a searchable multi-selection
 * combo, switched on and off by a checkbox. Load fills the combo with a leading "none" entry
 * followed by the types read from ScoreDalc. The checkbox enables or disables the combo and its
 * clear button. The checked types are saved and restored as a quoted, comma-separated list of Guid
 * IDs through EditedText, GetState and SetState, and TextDescription shows them as text. Checkbox
 * changes, combo changes, Reset, SetState and the clear button all raise OnControlStateChanged.
 */
using System;
using System.Collections;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using ArGui;
using CallsFilterLib;
using Dalc;
using NetUIResources;
using NetUtils;
using Dalc.Score;
using RALMEFEN.Utils;

namespace OperatorUI
{
    /// <summary>
    /// Filter by score card global parameter types.
    /// </summary>
    public partial class UCFilterScoreCardParameters : UserControl, IReadableProperty
    {
        #region Designer components
        /// <summary>
        /// Builds only the child controls; the combo has no items until Load runs.
        /// </summary>
        public UCFilterScoreCardParameters()
        {
            InitializeComponent();
        }
        #endregion Designer components
        #region Properties
        /// <summary>
        /// Heading written before the list of checked names in TextDescription, followed by a
        /// colon.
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
        /// Number of spaces, not tab characters, put before each name in TextDescription; zero or a
        /// negative value gives no indent.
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
        /// <summary>
        /// Carries no data; listeners read the new state back from the control itself.
        /// </summary>
        public delegate void UpdateInfoString();
        #endregion Types
        #region Events
        public event UpdateInfoString OnControlStateChanged;
        #endregion Events
        #region Event Handlers
        /// <summary>
        /// Updates the enabled state of the combo and clear button before notifying, so a listener
        /// that reads the control sees the new state.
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
        /// The early return skips data loading when the control is hosted in the designer.
        /// </summary>
        private void UCFilterGroup_Load(object sender, EventArgs e)
        {
            if (DesignMode || System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

			// поставим в начало выпадающего списка "нет"
			GlobalParameterType noStr = new GlobalParameterType();
			// The none entry goes first, with an empty Guid ID and a localized caption, so it can
			// be checked and saved like any real type.
			noStr.ID = Guid.Empty;
			noStr.Name = ResStringLoader.LoadString(@"NoString");
			// Clearing first keeps a repeated Load from listing entries twice.
			msCombo.Items.Clear();
			msCombo.Items.Add(noStr);
			// Загружаем список типов глобальных параметров
			msCombo.Items.AddRange(ScoreDalc.Instance.GetGlobalParameterTypes().ToArray());
            // Applies the checkbox's initial value, since CheckedChanged only runs on a change.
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
                // it gives a heading line and one indented name per line, with no newline after
                // the last: TextExtended "Types", TabCount 2 and items A, B give "Types:", "  A",
                // "  B" on three lines.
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
                            result.AppendLine(string.Format("{0}{1}", tab, ((GlobalParameterType)items[i]).Name));
                        else
                            result.Append(string.Format("{0}{1}", tab, ((GlobalParameterType)items[i]).Name));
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
                // Each checked ID is wrapped in single quotes and joined with a comma and a space:
                // two items give 'id1', 'id2', and none gives an empty string. The checkbox is not
                // consulted here.
                var items = msCombo.CheckedItems;
                var idSetBuf = new StringBuilder();
                for (int i = 0; i < items.Count; ++i)
                {
                    idSetBuf.Append(String.Format("'{0}'",((GlobalParameterType)items[i]).ID.ToString()));
                    if (i < items.Count - 1)
                        idSetBuf.Append(@", ");
                }
                return idSetBuf.ToString();
            }
            set
            {
                // Null or empty text returns without touching the combo, so the previous selection
                // stays checked.
                if (value != null && value != string.Empty)
                {
                    var gList = new ArrayList( );
                    // Splitting "'id1', 'id2'" on quotes and commas yields "", "id1", "", " ",
                    // "id2", ""; the Trim test skips the blank pieces.
                    string[] ids = value.Split(new[]{',', '\''});
                    foreach (string idStr in ids)
                        if (idStr.Trim() != "")
                        {
                            // A piece that is not a Guid throws and is ignored, and an ID with no
                            // matching item is dropped. Matching runs against Items, so this needs
                            // Load to have filled the combo first.
                            try
                            {
                                var id = new Guid(idStr);
                                foreach (GlobalParameterType group in msCombo.Items)
                                    if (group.ID == id)
                                    {
                                        gList.Add(group);
                                        break;
                                    }
                            }
                            catch (Exception)
                            { }
                        }
                    // Replaces the whole checked set, so types not named in the text become
                    // unchecked.
                    msCombo.CheckedItems = gList;
                }
            }
        }
        /// <summary>
        /// Backed only by the checkbox, so a change of state goes through the same CheckedChanged
        /// handling as a click.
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
        /// Clears the selection and unchecks the box, then notifies explicitly so listeners learn
        /// of the reset even if the box was already off.
        /// </summary>
        public void Reset()
        {
            msCombo.CheckedItems = null;
            UCEnabled = false;
            FireStateChanged();
        }
        /// <summary>
        /// The enabled flag and the ID list are stored separately; the IDs are kept even while the
        /// filter is off.
        /// </summary>
        public FilterText GetState() 
        { 
            return new FilterText(){Enabled = this.UCEnabled, Text = this.EditedText}; 
        }
        /// <summary>
        /// Sets the checkbox before the IDs and notifies once at the end; with null or empty Text
        /// the earlier selection is kept.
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
        /// Clears only the selection; the checkbox stays on.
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
        /// The null test covers the case of no subscribers.
        /// </summary>
        private void FireStateChanged()
        {
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }
        #endregion
        #region data members
        /// <summary>
        /// These initial values match the DefaultValue attributes on TextExtended and TabCount.
        /// </summary>
        private string textExtended = "";
        private int tabCount = 2;
        #endregion data members

	}
}

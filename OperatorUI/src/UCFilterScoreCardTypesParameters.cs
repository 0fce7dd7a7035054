/*
 * A filter control for picking among global parameter values supplied by the caller, with a
 * caption label beside the combo and a checkbox that gates the combo and its clear button. It does
 * not query data on Load: the list constructor fills the combo once, and the parameterless
 * constructor leaves it empty. The checked values round-trip as quoted Guid ID lists through
 * EditedText, GetState and SetState, and TextDescription lists their Value texts.
 * DateTimeByGuidMap, also defined here, is a shared lookup from Guid to DateTime in which the
 * first entry for an ID wins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc.Score;
using NetUtils;

namespace OperatorUI
{
    
    public partial class UCFilterScoreCardTypesParameters : UserControl, IReadableProperty
    {
        #region Designer components
        /// <summary>
        /// Leaves the combo without items, so no saved ID can be restored on an instance built this
        /// way.
        /// </summary>
        public UCFilterScoreCardTypesParameters()
        {
            InitializeComponent();
        }
        #endregion Designer components

        /// <summary>
        /// Fills the combo right away from the given list, so SetState can be called as soon as the
        /// control exists; a null list makes ToArray throw.
        /// </summary>
        public UCFilterScoreCardTypesParameters(List<GlobalParameterValue> _globalParameterValues)
        {
            InitializeComponent();
            m_globalParameterValues = _globalParameterValues;
            msCombo.Items.AddRange(m_globalParameterValues.ToArray());
        }

        #region Properties
        /// <summary>
        /// Heading for TextDescription, shown with a colon after it.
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
        /// Indent width, in spaces, for each value line of TextDescription.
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
        /// Updates the enabled state before notifying.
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
        /// Only syncs the enabled state; items come from the constructor, not from a data source.
        /// </summary>
        private void UCFilterGroup_Load(object sender, EventArgs e)
        {
            if (DesignMode || System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            EnableControls();
        }

        #endregion Event Handlers
        #region Public Methods for xml serialization
        public string EditedText
        {
            get
            {
                // Produces 'id1', 'id2' from the checked values, or an empty string when none are
                // checked.
                var items = msCombo.CheckedItems;
                var idSetBuf = new StringBuilder();
                for (int i = 0; i < items.Count; ++i)
                {
                    idSetBuf.Append(String.Format("'{0}'",((GlobalParameterValue)items[i]).ID.ToString()));
                    if (i < items.Count - 1)
                        idSetBuf.Append(@", ");
                }
                return idSetBuf.ToString();
            }
            set
            {
                // Null or empty input is ignored, which keeps the current selection.
                if (value != null && value != string.Empty)
                {
                    var gList = new System.Collections.ArrayList( );
                    // The separators produce empty and space-only pieces, which the Trim test
                    // drops.
                    string[] ids = value.Split(new[]{',', '\''});
                    foreach (string idStr in ids)
                        if (idStr.Trim() != "")
                        {
                            // Invalid Guid text throws and is ignored, and IDs missing from the
                            // supplied list are skipped.
                            try
                            {
                                var id = new Guid(idStr);
                                foreach (GlobalParameterValue group in msCombo.Items)
                                    if (group.ID == id)
                                    {
                                        gList.Add(group);
                                        break;
                                    }
                            }
                            catch (Exception)
                            { }
                        }
                    // The matched values replace the whole checked set.
                    msCombo.CheckedItems = gList;
                }
            }
        }
        /// <summary>
        /// Backed only by the checkbox; there is no separate field.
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
        /// Clears, unchecks, then raises the event explicitly so listeners hear of the reset.
        /// </summary>
        public void Reset()
        {
            msCombo.CheckedItems = null;
            UCEnabled = false;
            FireStateChanged();
        }
        /// <summary>
        /// The enabled flag and the ID list travel together but are independent; the IDs are kept
        /// while the filter is off.
        /// </summary>
        public FilterText GetState() 
        { 
            return new FilterText(){Enabled = this.UCEnabled, Text = this.EditedText}; 
        }
        /// <summary>
        /// Sets Enabled first, the IDs second and notifies once last; null or empty Text leaves the
        /// previous selection.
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
        /// Clears the checked values without touching the checkbox.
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
        private void FireStateChanged()
        {
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }

        /// <summary>
        /// Caption of the label beside the combo, exposed to the designer and marked localizable.
        /// </summary>
        [
        Localizable(true),
        Browsable(true),
        ]
        public string ControlText
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }
        #endregion
        #region IReadableProperty Members
        // текст, описывающий состояние контрола
        public string TextDescription
        {
            // Prints each value's Value rather than a name: TextExtended "Params", TabCount 2 and
            // values X and Y give "Params:", "  X", "  Y", with no newline after Y. The result is
            // empty when the filter is disabled or nothing is checked.
            get
            {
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
                            result.AppendLine(string.Format("{0}{1}", tab, ((GlobalParameterValue)items[i]).Value));
                        else
                            result.Append(string.Format("{0}{1}", tab, ((GlobalParameterValue)items[i]).Value));
                }
                return result.ToString();
            }
        }
        #endregion IReadableProperty Members

        #region data members
        /// <summary>
        /// The list passed to the constructor; it stays null when the parameterless constructor is
        /// used.
        /// </summary>
        private List<GlobalParameterValue> m_globalParameterValues;
        private string textExtended = "";
        private int tabCount = 2;
        #endregion data members
    }
    /// <summary>
    /// Maps Guids to DateTimes through one Hashtable. The static Instance is shared, though the
    /// public constructor also allows separate maps.
    /// </summary>
    public class DateTimeByGuidMap
 	{
		#region Public Properties
		public static DateTimeByGuidMap Instance
        {
            get { return instance_; }
		}
		#endregion
		#region Private Data Members
		/// <summary>
		/// Debug log that records each successful add and each lookup.
		/// </summary>
		private static readonly RALMEFEN.Utils.ILogTool Log = RALMEFEN.Utils.Log.Instance;
        /// <summary>
        /// Created when the class is first used.
        /// </summary>
        private static DateTimeByGuidMap instance_ = new DateTimeByGuidMap();
        private System.Collections.Hashtable map = new System.Collections.Hashtable();
		#endregion
		#region Constructors
        public DateTimeByGuidMap()
        {
        }
		#endregion
		#region Public Method
        /// <summary>
        /// The first value wins: adding an ID that is already present is ignored without logging,
        /// so a later DateTime never replaces the earlier one.
        /// </summary>
        public void AddItem(Guid id, DateTime dt)
        {
            if (map.ContainsKey( id ) == false)
            {
                map.Add(id, dt);
                Log.Debug("DateTimeByGuidMap.AddItem: {0}->{1}", id, dt);
            }
        }
		/// <summary>
		/// Unboxes the stored value; for an ID never added, the Hashtable yields null and the cast
		/// to DateTime throws.
		/// </summary>
		public DateTime this[Guid id]
		{
			get 
			{
                var result = (DateTime) map[id];
                Log.Debug("DateTimeByGuidMap[{0}]={1}", id, result);
                return result;
			}
		}

		#endregion
    };

}

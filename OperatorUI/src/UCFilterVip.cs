/*
 * Provides a filter with two parts: a yes/no VIP state held by ucVipState, and a list of specific
 * VIP clients checked in cbVipClients. On load, the combo is bound to a list of wrappers for
 * actual VIPs, but only when the user may view VIP details. Checks made before that bind are
 * carried over by Id. The client choice is saved and restored as a string of quoted Guids through
 * EditedText, and TextDescription turns the checked names into indented display text. Changes end
 * in FireStateChanged, which raises OnControlStateChanged for the container. The client panel is
 * disabled, and the list filter switched off, while the state filter is on with "no" chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dalc.VIP;
using CallsFilterLib;

namespace OperatorUI
{
    /// <summary>
    /// УЗ фильтра по VIP-персонам (да/нет и имя(или даже множественный выбор имен))
    /// </summary>
    public partial class UCFilterVip : UserControl, IReadableProperty
    {
        #region Private members

        /// <summary>
        /// Текст, описывающий поле 
        /// </summary>
        private string textExtended = "";

        #endregion

        #region Public interface for container form

        /// <summary>
        /// Passes the yes/no VIP state straight to ucVipState; the client list and its checkbox are
        /// left as they are.
        /// </summary>
        public void SetState(Filter2State _isClientVip)
        {
            ucVipState.SetState(_isClientVip);
        }
        public Filter2State GetStateIsVip()
        {
            return ucVipState.GetState();
        }

        /// <summary>
        /// Enabled is the checkbox state and Text is the quoted Id list from EditedText, e.g.
        /// "'guid1', 'guid2'" for two checked clients.
        /// </summary>
        public FilterText GetStateVipsText()
        {
            return new FilterText() { Enabled = this.UCEnabled, Text = this.EditedText };
        }
        /// <summary>
        /// Both parts are cleared through their own controls' methods, and then the list filter is
        /// switched off. Changing UCEnabled can also notify through clab_check_CheckedChanged.
        /// </summary>
        public void Reset()
        {
            ucVipState.Reset();
            this.cbVipClients.ClearSelection();
            this.UCEnabled = false;

            FireStateChanged();
        }

        public void SetState(FilterText state)
        {
            // The flag is applied before the Ids. The Ids replace whatever is already selected.
            this.UCEnabled = state.Enabled;
            this.EditedText = state.Text;
            FireStateChanged();
        }
        #endregion

        /// <summary>
        /// события при изменении состояния управляющих элементов
        /// </summary>
        public delegate void UpdateInfoString();
        public event UpdateInfoString OnControlStateChanged;

        /// <summary>
        /// Обновляет состояние конторолов согласно состоянию свзяаных УЗ
        /// </summary>
        private void EnableControls()
        {
            // The combo and the clear button follow the checkbox. The checkbox itself sits in
            // panel1, whose Enabled is set by ReinitComboFilter.
            cbVipClients.Enabled = clab_check.Checked;
            ultraButtonClear.Enabled = clab_check.Checked;
        }

        private void ucVipState_OnControlStateChanged()
        {
            ReinitComboFilter();
        }


        /// <summary>
        /// The client list only makes sense when the state filter is off or set to "yes". Example:
        /// state filter on with "no" gives enabled = false, so the list filter is switched off and
        /// panel1 disabled. The panel is touched only when that value actually changes.
        /// </summary>
        private void ReinitComboFilter()
        {
            // VIP-клиент
            bool enabled = !ucVipState.UCEnabled || (ucVipState.UCEnabled && ucVipState.USYesSelected); // вип-клиент
            if (panel1.Enabled != enabled)
            {
                // The checkbox is cleared before the panel is disabled, so a selection the user
                // can no longer see does not stay active in the filter.
                if (!enabled) UCEnabled = false;
                panel1.Enabled = enabled;
            }

            FireStateChanged();
        }

        private void FireStateChanged()
        {
            // With no subscriber attached, the event is null and nothing is raised.
            if (OnControlStateChanged != null)
            {
                OnControlStateChanged();
            }
        }

        [Description("Установить/получить текст, описывающий поле")]
        [Category("Cases")]
        [Localizable(true)]
        [SettingsBindable(true)]
        [DefaultValue("")]
        public string TextExtended
        {
            get { return textExtended; }
            set { textExtended = value; }
        }

        #region UC properties

        /// <summary>
        /// Признак того, что фильтр по VIP-клиентам включен
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UCEnabled
        {
            // There is no separate field; the flag lives in clab_check, so setting it also runs
            // the checkbox's CheckedChanged handler.
            get { return clab_check.Checked; }
            set { clab_check.Checked = value; }
        }

        /// <summary>
        /// The number of spaces TextDescription puts before each client name.
        /// </summary>
        private int tabCount = 6;

        [Description("Сколько табуляций будет стоять перед каждой строкой набора данных")]
        [Category("Cases")]
        [SettingsBindable(true)]
        [DefaultValue(6)]
        public int TabCount
        {
            get { return tabCount; }
            set { tabCount = value; }
        }

        /// <summary>
        /// Выбранные вип-клиенты
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditedText
        {
            get
            {
                // Before the combo is bound, Items is an empty array, so this returns "".
                var selectedVips = Items.Where(x => x.Selected)
                                        .Select(x => x.InternalSource)
                                        .ToArray();
                StringBuilder sb = new StringBuilder();
                // A separator goes after every Id but the last; two checked clients give "'a',
                // 'b'" and none gives "".
                for (int i = 0; i < selectedVips.Count(); i++)
                {
                    sb.Append(string.Format("'{0}'", selectedVips[i].Id.ToString()));
                    if (i < selectedVips.Count() - 1)
                    {
                        sb.Append(", ");
                    }
                }
                return sb.ToString();
            }
            set
            {
                foreach (var item in this.Items)
                {
                    item.Selected = false;
                }
                if (!string.IsNullOrEmpty(value))
                {
                    // A state set before the page was first shown finds the list filled.
                    if (this.cbVipClients.DataSource == null)
                        UCFilterVip_Load(this, EventArgs.Empty);
                    var vipItems = this.Items.ToArray();
                    // Splitting on both commas and quotes parses the getter's own output: "'a',
                    // 'b'" gives "a" and " b", and the spaces are trimmed on the next line.
                    var strItems = value.Split(new char[] { ',', '\'' }, StringSplitOptions.RemoveEmptyEntries);
                    var implode = strItems.Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                    foreach (string id in implode)
                    {
                        Guid guid = Guid.Empty;
                        // Tokens that are not Guids, or match no loaded client, are skipped
                        // without error.
                        if (Guid.TryParse(id, out guid))
                        {
                            var checkedItem = vipItems.FirstOrDefault(x => x.InternalSource.Id == guid);
                            if (checkedItem != null)
                            {
                                // Earlier checks were cleared above. Null or empty input leaves
                                // nothing selected.
                                checkedItem.Selected = true;
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextDescription
        {
            get
            {
                var description = new StringBuilder();
                var selectedVips = Items.Where(x => x.Selected)
                                        .Select(x => x.InternalSource)
                                        .ToArray();

                // Builds tabCount spaces, six by default; zero or a negative count gives no
                // indent.
                string tabStr = "";
                for (int i = 0; i < tabCount; i++)
                {
                    tabStr += " ";
                }

                // Returns "" unless the list filter is on and at least one client is checked.
                // Otherwise the text is a "TextExtended:" line followed by one indented name per
                // line, with no line break after the last name.
                if (UCEnabled && selectedVips.Count() != 0)
                {
                    description.AppendLine(string.Format("{0}:", this.textExtended));
                    for (int i = 0; i < selectedVips.Count(); i++)
                    {
                        if (i != selectedVips.Count() - 1)
                        {
                            description.AppendLine(string.Format("{0}{1}", tabStr, selectedVips[i].Name));
                        }
                        else
                        {
                            description.Append(string.Format("{0}{1}", tabStr, selectedVips[i].Name));
                        }
                    }
                }

                return description.ToString();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private IEnumerable<VipInfoWrapper> Items
        {
            get
            {
                // The DataSource is cast to VipInfoWrapper items; UCFilterVip_Load binds it as a
                // BindingList of them.
                return this.cbVipClients.DataSource == null
                            ? new VipInfoWrapper[0]
                            : (IEnumerable<VipInfoWrapper>)(this.cbVipClients.DataSource);
            }
        }

        #endregion

        #region UI event handlers

        public UCFilterVip()
        {
            InitializeComponent();

            if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
        }

        private void UCFilterVip_Load(object sender, EventArgs e)
        {
            // In the designer there is no VIP data or rights manager to read, so binding is
            // skipped.
            if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.ucVipState.OnControlStateChanged += new UCCheckFilter.UpdateInfoString(ucVipState_OnControlStateChanged);

            // Checks already made on a list bound earlier are captured here, so they can be
            // matched by Id in the new list.
            var checkedVips = this.Items.Where(x => x.Selected).ToArray();

            BindingList<VipInfoWrapper> vipItems = new BindingList<VipInfoWrapper>();
            // Users without CanViewVipDetails get a hidden panel and an empty list, so EditedText
            // is always "" for them.
            panel1.Visible = ArGui.ArManager.Instance.CanViewVipDetails;
            if (ArGui.ArManager.Instance.CanViewVipDetails)
            {
                foreach (VIPInfo vip in VIPCommon.VIPList.Instance.VIPsInfo)
                {
                    // Only VIPs marked IsActual are offered.
                    if (vip.IsActual)
                    {
                        vipItems.Add(new VipInfoWrapper(vip));
                    }
                }
                foreach (var checkedItem in checkedVips)
                {
                    var sameItem = vipItems.FirstOrDefault(x => x.InternalSource.Id == checkedItem.InternalSource.Id);
                    if (sameItem != null)
                    {
                        sameItem.Selected = checkedItem.Selected;
                    }
                }
            }
            // The list is bound first, and then the members are mapped onto wrapper properties.
            // CheckStateMember "Selected" ties the combo's check marks to VipInfoWrapper.Selected,
            // which Items, EditedText and TextDescription read.
            this.cbVipClients.SetDataBinding(vipItems, null);
            this.cbVipClients.ValueMember = "Id";
            this.cbVipClients.CheckedListSettings.CheckStateMember = "Selected";
            this.cbVipClients.DisplayMember = "Name";

            // Column widths are fitted to the rows that are visible after binding.
            this.cbVipClients.DisplayLayout.PerformAutoResizeColumns(false, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);

            EnableControls();
        }

        /// <summary>
        /// Columns are looked up by the wrapper's property names: Selected comes first at a fixed
        /// 60 pixels, Name second, and Id is hidden. Renaming a wrapper property breaks these
        /// lookups.
        /// </summary>
        private void cbVipClients_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraCombo tsVipClients = sender as Infragistics.Win.UltraWinGrid.UltraCombo;

            if (tsVipClients != null)
            {
                Infragistics.Win.UltraWinGrid.UltraGridLayout _layout = e.Layout;

                if (_layout.Bands.Count > 0)
                {

                    Infragistics.Win.UltraWinGrid.UltraGridBand sourceComboBand = _layout.Bands[0];
                    int visiblePosition = 0;

                    Infragistics.Win.UltraWinGrid.UltraGridColumn sourceColumn = sourceComboBand.Columns["Selected"];
                    sourceColumn.Header.VisiblePosition = visiblePosition++;
                    sourceColumn.MinWidth = sourceColumn.MaxWidth = sourceColumn.Width = 60;

                    sourceColumn = sourceComboBand.Columns["Name"];
                    sourceColumn.Header.VisiblePosition = visiblePosition++;

                    sourceColumn = sourceComboBand.Columns["Id"];
                    sourceColumn.Hidden = true;
                    sourceColumn.Header.VisiblePosition = visiblePosition++;
                    
                }
            }
        }

        /// <summary>
        /// The combo's text is the checked items joined with ", ", so checking or unchecking a
        /// client changes it and notifies the container.
        /// </summary>
        private void cbVipClients_TextChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }
        #endregion

        private void clab_check_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        /// <summary>
        /// Only the combo's selection is cleared; the checkbox and the state filter stay as they
        /// are.
        /// </summary>
        private void ultraButtonClear_Click(object sender, EventArgs e)
        {
            this.cbVipClients.ClearSelection();
            FireStateChanged();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Adapts a VIPInfo for the grid: Id serves as the value member, Name as the display text
        /// and Selected as the check state. InternalSource is marked Browsable(false), which keeps
        /// it off the grid.
        /// </summary>
        private class VipInfoWrapper
        {
            public VipInfoWrapper(VIPInfo _vipInfo)
            {
                if (_vipInfo == null)
                {
                    throw new ArgumentNullException("_vipInfo");
                }
                InternalSource = _vipInfo;
            }
            #region Properties

            public Guid Id
            {
                get { return InternalSource.Id; }
            }
            [System.ComponentModel.Browsable(false)]
            public VIPInfo InternalSource
            { get; private set; }
            public string Name
            {
                get { return ToString(); }
            }
            public bool Selected
            { get; set; }

            #endregion
            public override string ToString()
            {
                // The display text is name, company and position joined by single spaces, so Name
                // matches it.
                return InternalSource.Name + " " + InternalSource.Company + " " + InternalSource.Position;
            }
        }
    }
}

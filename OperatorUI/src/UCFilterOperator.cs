/*
 * A WinForms user control that lets the user switch an operator filter on and tick operators in a
 * checked drop-down, then turns that choice into filter text. On Load it builds a binding list of
 * wrappers, a "none" entry followed by the operators the access manager permits, and binds it to
 * cbOperator; the Items property reads that list back. EditedText writes the ticked operator IDs
 * as quoted, comma-separated GUIDs and parses that form back, and GetState and SetState pair it
 * with the checkbox state. The checkbox enables or disables the drop-down and the clear button.
 * Changes from the checkbox, combo text, clear button, Reset and SetState all raise
 * OnControlStateChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ArGui;
using Dalc;
using NetUIResources;
using QMCommon.BasicControls;
using CallsFilterLib;

namespace OperatorUI
{
    /// <summary>
    /// The control keeps no selection state of its own: ticks live in the Selected flags of the
    /// wrappers bound to cbOperator, and the on/off flag lives in clab_check.
    /// </summary>
    public class UCFilterOperator : UserControl, IReadableProperty
    {
        private UltraCheckEditor clab_check;
        private ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraButton ultraButtonClear;
        private UCFilteredComboBox cbOperator;
        private IContainer components;
        /// <summary>
        /// Caption used as the heading line of TextDescription; while it is null the heading is
        /// just ":".
        /// </summary>
        private string textExtended;

        public UCFilterOperator()
        {
            // Only wiring and layout happen here; operators are not loaded until the Load event or
            // the first EditedText assignment.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Besides layout, this method attaches the CheckedChanged, Click, InitializeLayout,
        /// TextChanged and Load handlers below, and sets up the combo so that its editor value
        /// comes from the checked items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterOperator));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.clab_check = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
            this.cbOperator = new QMCommon.BasicControls.UCFilteredComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.clab_check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOperator)).BeginInit();
            this.SuspendLayout();
            // 
            // clab_check
            // 
            this.clab_check.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)16;
            resources.ApplyResources(this.clab_check, "clab_check");
            this.clab_check.Name = "clab_check";
            this.toolTip1.SetToolTip(this.clab_check, resources.GetString("clab_check.ToolTip"));
            this.clab_check.CheckedChanged += new System.EventHandler(this.clab_check_CheckedChanged);
            // 
            // ultraButtonClear
            // 
            resources.ApplyResources(this.ultraButtonClear, "ultraButtonClear");
            this.ultraButtonClear.Name = "ultraButtonClear";
            this.ultraButtonClear.Click += new System.EventHandler(this.ultraButtonClear_Click);
            // 
            // cbOperator
            // 
            resources.ApplyResources(this.cbOperator, "cbOperator");
            this.cbOperator.CheckedListSettings.CheckStateMember = "";
            this.cbOperator.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cbOperator.CheckedListSettings.ItemCheckArea = Infragistics.Win.ItemCheckArea.Item;
            this.cbOperator.CheckedListSettings.ListSeparator = ", ";
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Appearance = appearance1;
            this.cbOperator.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cbOperator.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.cbOperator.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.cbOperator.DisplayLayout.MaxColScrollRegions = 1;
            this.cbOperator.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.cbOperator.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cbOperator.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.CellAppearance = appearance8;
            this.cbOperator.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cbOperator.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.HeaderAppearance = appearance5;
            this.cbOperator.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cbOperator.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.RowAppearance = appearance11;
            this.cbOperator.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.cbOperator.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.cbOperator.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cbOperator.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cbOperator.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cbOperator.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.cbOperator.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.cbOperator_InitializeLayout);
            this.cbOperator.TextChanged += new System.EventHandler(this.cbOperator_TextChanged);
            // 
            // UCFilterOperator
            // 
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.ultraButtonClear);
            this.Controls.Add(this.clab_check);
            this.Name = "UCFilterOperator";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCFilterOperator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clab_check)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOperator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string EditedText
        {
            get 
            {
                // Items are read in list order, so the output follows the order of the list, not
                // the order in which they were ticked.
                CTIOperator[] selectedItems = Items.Where(x => x.Selected).
                    Select(x => x.InternalSource).ToArray();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < selectedItems.Count(); i++)
                {
                    // Each selected ID is quoted and the IDs are joined by ", ", so two selected
                    // operators give "'a', 'b'". With nothing selected the result is empty.
                    sb.Append(String.Format("'{0}'",selectedItems[i].ID.ToString()));
                    if (i < selectedItems.Count() - 1)
                        sb.Append(", ");
                }
                return sb.ToString();
            }
            set 
            {
                // Earlier ticks are cleared first, so a null or empty value leaves nothing ticked.
                foreach (CTIOperatorWrapper item in Items)
                    item.Selected = false;
                if (String.IsNullOrEmpty(value))
                    return;
                // A state set before the page was first shown finds the list filled.
                if (cbOperator.DataSource == null)
                    UCFilterOperator_Load(this, EventArgs.Empty);

                // Ids are matched only against items already bound, so before Load has bound the
                // list nothing is marked.
                CTIOperatorWrapper[] NETEvents = Items.ToArray();

                // Splitting on both commas and quotes accepts the getter's own output. Tokens that
                // are not GUIDs, or not in the list, are skipped.
                string[] array = value.Split(new char[] { ',', '\'' }, StringSplitOptions.RemoveEmptyEntries);
                // Trimming and dropping blanks removes the gaps left by ", ": for "'a', 'b'" the
                // split gives "a", " ", "b", and only "a" and "b" remain.
                string[] valueBackEvents = array.Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                
                foreach (string v in valueBackEvents)
                {
                    Guid id = Guid.Empty;
                    if (Guid.TryParse(v, out id))
                    {
                        // If an ID appears twice in the value, the same item is simply marked
                        // again.
                        CTIOperatorWrapper checkedItem = NETEvents.FirstOrDefault(x => x.InternalSource.ID == id);
                        // Matching items are set to selected; all others were cleared above.
                        if (checkedItem != null)
                            checkedItem.Selected = true;
                    }
                }
            }
        }

        #region Свойства рассчитанные на дизайнер
        
        /// <summary>
        /// Matches the DefaultValue of 2; a value of zero or less gives no indent because the
        /// indent loop does not run.
        /// </summary>
        private int tabCount = 2;
        /// <summary>
        /// Событие запускающее дополнительные проверки при изменении состояния элемента
        /// </summary>
        public event UpdateInfoString OnControlStateChanged;
        /// <summary>
        /// Количество отступов
        /// </summary>
        [Category("Cases")]
        [Description("Сколько табуляций будет стоять перед каждой строкой набора данных")]
        [SettingsBindable(true)]
        [DefaultValue(2)]
        public int TabCount { get { return tabCount; } set { tabCount = value; } }
       
        /// <summary>
        /// Описательный текст
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string TextDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                CTIOperator[] selectedItems = Items.Where(x => x.Selected).
                    Select(x => x.InternalSource).ToArray();
                // The indent is TabCount spaces, not tab characters.
                string tab = "";
                for (int i = 0; i < tabCount; i++)
                {
                    tab += " ";
                }
                // The summary is empty when filtering is off or nothing is ticked. With TabCount
                // 2, a caption "Op" and items A and B, it is "Op:", then "  A", then "  B", with
                // no newline after the last item.
                if (UCEnabled && selectedItems.Count() != 0)
                {
                    sb.AppendLine(String.Format("{0}:", textExtended));
                    for (int i = 0; i < selectedItems.Count(); i++)
                    {
                        if (i != selectedItems.Count() - 1)
                            sb.AppendLine(String.Format("{0}{1}", tab, selectedItems[i]));
                        else
                            sb.Append(String.Format("{0}{1}", tab, selectedItems[i]));
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Текст элемента
        /// </summary>
        [Category("Cases")]
        [Description("Установить/получить текст, описывающий поле")]
        [SettingsBindable(true)]
        [DefaultValue("")]
        [Localizable(true)]
        public string TextExtended
        {
            get { return textExtended; }
            set { textExtended = value; }
        }
        /// <summary>
        /// Включен в фильтр или нет
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool UCEnabled { get { return clab_check.Checked; } set { clab_check.Checked = value; } }

        #endregion

        /// <summary>
        /// Выдает информацию о текущем состоянии элемента
        /// </summary>
        public FilterText GetState()
        {
            // Enabled reflects the checkbox even when nothing is ticked, and Text uses the same
            // format that SetState accepts back, so the pair round-trips.
            return new FilterText() { Enabled = UCEnabled, Text = EditedText };
        }

        /// <summary>
        /// Сбрасывает состояние элемента
        /// </summary>
        public void Reset()
        {
            cbOperator.ClearSelection();
            // Changing the checkbox also raises the state event through its CheckedChanged
            // handler.
            UCEnabled = false;
            // Raised explicitly so that listeners always hear of the reset, including the case
            // where the checkbox was already off.
            FireStateChanged();
        }

        /// <summary>
        /// Меняет состояние элемента
        /// </summary>
        public void SetState(FilterText state)
        {
            // The checkbox is set first so that the controls are enabled before the selection is
            // restored.
            UCEnabled = state.Enabled;
            // If the list has not been bound yet, this setter runs the Load handler itself before
            // it marks items.
            EditedText = state.Text;
            // Raised once more after both parts are restored, so that listeners see the finished
            // state.
            FireStateChanged();
        }


        /// <summary>
        /// Обрабатывает блокировку элементов
        /// </summary>
        private void EnableControls()
        {
            // The drop-down and the clear button are usable only while filtering is switched on.
            cbOperator.Enabled = clab_check.Checked;
            ultraButtonClear.Enabled = clab_check.Checked;
        }

        /// <summary>
        /// Запускает событие об изменении данных на элементе
        /// </summary>
        private void FireStateChanged()
        {
            // The event may have no subscribers, so it is raised only when one is attached.
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private IEnumerable<CTIOperatorWrapper> Items
        {
            get
            {
                // Until Load binds the list this returns an empty sequence, so the getters give
                // empty text.
                if (cbOperator.DataSource == null)
                    return new CTIOperatorWrapper[0];

                // The cast holds because Load binds a BindingList of wrappers; any other data
                // source assigned to cbOperator would make this cast throw.
                return (IEnumerable<CTIOperatorWrapper>)cbOperator.DataSource;
            }
        }

        #region обработка событий
        /// <summary>
        /// Can run more than once, as the Load event and from the EditedText setter; each run
        /// queries the data layer again and rebuilds the whole list.
        /// </summary>
        private void UCFilterOperator_Load(object sender, EventArgs e)
        {
            // Returns early in the designer so that no operators are loaded at design time.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // The "none" entry uses Guid.Empty as its ID and is always listed first, whatever the
            // user's rights.
            CTIOperator op = new CTIOperator()
            {
                ID = Guid.Empty,
                OperatorName = ResStringLoader.LoadString("NoString"),
                IsActual = true
            };
            // Selections are copied across by operator ID so that a repeated Load keeps what the
            // user ticked. On the first Load the combo has no data source yet, so nothing is
            // copied.
            CTIOperatorWrapper[] selectedBeforeEdit = Items.Where(x => x.Selected).ToArray();
            BindingList<CTIOperatorWrapper> operatorItems = new BindingList<CTIOperatorWrapper>();
            // Added before the loop, so the "none" entry stays at index 0.
            operatorItems.Add(new CTIOperatorWrapper(op));

            IEnumerable<CTIOperator> allOperators = CTIDALC.Instance.GetOperators(false);
            foreach (var o in allOperators)
            {
                // An operator is listed only if it is current, or the user may view deleted
                // entries, and the user may also see that operator.
                if (o.IsActual || ArManager.Instance.CanViewDeletedParamters)
                {
                    if (ArManager.Instance.CanShowOperator(o.ID))
                        operatorItems.Add(new CTIOperatorWrapper(o));
                }
            }

            // selectedBeforeEdit holds only ticked items, so each copy sets Selected to true;
            // operators missing from the new list lose their tick.
            foreach (var checkedItem in selectedBeforeEdit)
            {
                CTIOperatorWrapper item = operatorItems.FirstOrDefault(x => x.InternalSource.ID == checkedItem.InternalSource.ID);

                if (item != null)
                {
                    item.Selected = checkedItem.Selected;
                }
            }
            // The member names set after binding must match the wrapper properties Id, Selected
            // and Name, or checking and display stop working.
            cbOperator.SetDataBinding(operatorItems, null);
            cbOperator.ValueMember = "Id";
            cbOperator.CheckedListSettings.CheckStateMember = "Selected";
            cbOperator.DisplayMember = "Name";
            // Column widths fit only the rows currently visible.
            cbOperator.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            // Brings the enabled state of the drop-down and the button into line with the
            // checkbox, since CheckedChanged may not have fired before the list existed.
            EnableControls();
        }

        /// <summary>
        /// Sets the column order as Selected, Name, then Id; position++ hands out the values 0, 1
        /// and 2.
        /// </summary>
        private void cbOperator_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraCombo c = sender as Infragistics.Win.UltraWinGrid.UltraCombo;
            if (c != null)
            {
                Infragistics.Win.UltraWinGrid.UltraGridLayout layout = e.Layout;
                if (layout.Bands.Count > 0)
                {
                    Infragistics.Win.UltraWinGrid.UltraGridBand band = layout.Bands[0];
                    int position = 0;
                    // These column names are the wrapper property names. The checkbox column has a
                    // fixed width of 60 and the Id column is hidden.
                    Infragistics.Win.UltraWinGrid.UltraGridColumn col = band.Columns["Selected"];
                    col.Header.VisiblePosition = position++;
                    col.MinWidth = col.MaxWidth = col.Width = 60;

                    col = band.Columns["Name"];
                    col.Header.VisiblePosition = position++;

                    col = band.Columns["Id"];
                    col.Hidden = true;
                    col.Header.VisiblePosition = position++;
                }
            }
        }

        private void cbOperator_TextChanged(object sender, EventArgs e)
        {
            // The checked items are the editor value, so each tick changes the text and is
            // reported here.
            FireStateChanged();
        }

        /// <summary>
        /// Unticking the box keeps the ticked operators, but TextDescription is empty while it is
        /// off, and GetState reports Enabled as false.
        /// </summary>
        private void clab_check_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        /// <summary>
        /// Unlike Reset, this leaves filtering switched on and clears only the ticks.
        /// </summary>
        private void ultraButtonClear_Click(object sender, EventArgs e)
        {
            cbOperator.ClearSelection();
            FireStateChanged();
        }
        #endregion

        /// <summary>
        /// The event carries no data; listeners read the state back through GetState or
        /// TextDescription.
        /// </summary>
        public delegate void UpdateInfoString();

        /// <summary>
        /// Exposes Id, Name and Selected as the bindable columns of the drop-down; Browsable(false)
        /// keeps InternalSource out of the grid. Selected starts false for every new wrapper.
        /// </summary>
        private class CTIOperatorWrapper
        {
            public CTIOperatorWrapper(CTIOperator _operator)
            {
                // A wrapper always holds an operator, because Id and Name read it directly.
                if (_operator == null)
                    throw new ArgumentNullException("_operator");
                InternalSource = _operator;
            }
            public Guid Id { get { return InternalSource.ID; } }
            [Browsable(false)]
            public CTIOperator InternalSource { get; private set; }
            /// <summary>
            /// Name goes through ToString to the operator's own text, so the drop-down shows the
            /// same wording as the lines in TextDescription.
            /// </summary>
            public string Name { get { return ToString(); } }
            public bool Selected { get; set; }

            public override string ToString()
            {
                return InternalSource == null ? "" : InternalSource.ToString();
            }
        }
    }
}

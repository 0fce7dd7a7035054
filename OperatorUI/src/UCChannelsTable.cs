/*
 * A WinForms user control that lists channel sources in an Infragistics grid, keeps only those for
 * which the current user's privileges are above the minimum, and shows their count in a status bar
 * panel. It works in one of two selection modes. In checkbox mode, a boolean "Selected" column is
 * toggled by clicking its cell, by double-clicking a row, or by pressing Space. In row mode, the
 * grid's own row selection is used. Both modes raise OnSelectionChanged, and
 * GetSelectedChannelsID, SetSelectedChannelsID, Reset and TextDescription read or write whichever
 * set the current mode uses. FillChannels rebuilds the list from the constructor at run time, on
 * the first Load, on F3 and from OnRefresh.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DomainModel;
using ArGui;
using NetUtils;
using Dalc;
using EnumDescriptors;
using MediaUtils;
using RALMEFEN.Utils;
using Source = Dalc.Source;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;

namespace OperatorUI
{
	/// <summary>
	/// Summary description for UCChannelsTable.
	/// </summary>
	public class UCChannelsTable : System.Windows.Forms.UserControl, IReadableProperty, IComponentControl
    {
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

#region COMPONENT_ATTRIBS
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridChannels;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        public delegate void SelectionChanged();
        /// <summary>
        /// Backing delegate for OnSelectionChanged, null while nobody is subscribed; the event
        /// accessors replace it only through compare-exchange.
        /// </summary>
        SelectionChanged selectionChangedHandlers = null;
        private NetUtils.MousePositionOverUltraGrid _MousePositionOverUltraGrid;
        private System.ComponentModel.IContainer components;
#endregion
        /// <summary>
        /// Recreated by every FillChannels call; it is both the grid's data source and the list
        /// GetChannelsList walks.
        /// </summary>
        private System.ComponentModel.BindingList<SourceWrapper> m_Sources;
        /// <summary>
        /// Событие, которое происходит при том, что пользователь выделил не один, а несколько каналов
        /// либо выделил/снял выделение с канала чекбоксом. 
        /// </summary>
        public event SelectionChanged OnSelectionChanged
        {
            // Lock-free add: combine the handler onto a snapshot and publish it only if the field
            // still holds that snapshot; if another thread changed the field, retry with the value
            // it now holds.
            add
            {
                SelectionChanged found = this.selectionChangedHandlers;
                SelectionChanged expected;
                do 
                {
                    expected = found;
                    SelectionChanged updated = (SelectionChanged)Delegate.Combine(expected, value);
                    found = System.Threading.Interlocked.CompareExchange<SelectionChanged>(ref this.selectionChangedHandlers, updated, expected);
                } while (!Object.ReferenceEquals(found, expected));
            }
            // Same compare-exchange retry as add, using Delegate.Remove on the snapshot.
            remove
            {
                SelectionChanged found = this.selectionChangedHandlers;
                SelectionChanged expected;
                do
                {
                    expected = found;
                    // Removing the last handler leaves selectionChangedHandlers null, which
                    // FireSelectionChanged checks for.
                    SelectionChanged updated = (SelectionChanged)Delegate.Remove(expected, value);
                    found = System.Threading.Interlocked.CompareExchange<SelectionChanged>(ref this.selectionChangedHandlers, updated, expected);
                } while (!Object.ReferenceEquals(found, expected));
            }
        }

        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        /// <summary>
        /// Written as a side effect of reading TextDescription, so it holds the count from the last
        /// description built.
        /// </summary>
        private int selectedCount = 0;
		bool m_checkBoxSelectMode = true;
		/// <summary>
		/// The setter applies the mode to the grid at once; if no band exists yet,
		/// ultraGridChannels_InitializeLayout applies it when the layout is built.
		/// </summary>
		public bool CheckBoxSelectMode
		{
			get
			{
				return m_checkBoxSelectMode;
			}
			set
			{
                m_checkBoxSelectMode = value;
                InitializeCheckboxMode(value);
			}
		}
		
		public int SelectedCount
		{
			get
			{
				return selectedCount;
			}
			set
			{
				selectedCount = value;
			}
		}
		private string textExtended;
		
        [System.ComponentModel.Category("Cases")]
        [System.ComponentModel.Description("Установить/получить текст, описывающий контрол")]
        [System.ComponentModel.SettingsBindable(true)]
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.DefaultValue("")]            
        public string TextExtended
        {
            get
            {
                return textExtended;
            }
            set
            {
                textExtended = value;
            }
        }

        /// <summary>
        /// TextDescription puts this many space characters before each channel name.
        /// </summary>
        private int tabCount = 2;
        [System.ComponentModel.DefaultValue(2)]
        [System.ComponentModel.SettingsBindable(true)]
        [System.ComponentModel.Category("Cases")]
        [System.ComponentModel.Description("Сколько табуляций будет стоять перед каждой строкой набора данных")]
        public int TabCount
        {
            get
            {
                return tabCount;
            }
            set
            {
                tabCount = value;
            }
        }

        /// <summary>
        /// Lets UCChannelsTable_Load fill the list only once, however many times Load is raised.
        /// </summary>
        bool _IsNotFirstLoad = false;

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCChannelsTable));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.ultraGridChannels = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridChannels)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridChannels
            // 
            resources.ApplyResources(this.ultraGridChannels, "ultraGridChannels");
            this.ultraGridChannels.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridChannels.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridChannels.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridChannels.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridChannels.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridChannels.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridChannels.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridChannels.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridChannels.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ultraGridChannels.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridChannels.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridChannels.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridChannels.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridChannels.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridChannels.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGridChannels.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGridChannels.Name = "ultraGridChannels";
            this.ultraGridChannels.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridChannels_InitializeLayout);
            this.ultraGridChannels.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridChannels_AfterSelectChange);
            this.ultraGridChannels.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGridChannels_DoubleClickRow);
            this.ultraGridChannels.BeforeRowFilterDropDownPopulate += new Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownPopulateEventHandler(this.ultraGridChannels_BeforeRowFilterDropDownPopulate);
            this.ultraGridChannels.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridChannels_MouseEnterElement);
            this.ultraGridChannels.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridChannels_MouseLeaveElement);
            this.ultraGridChannels.Click += new System.EventHandler(this.ultraGridChannels_Click);
            this.ultraGridChannels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGridChannels_KeyDown);
            // 
            // ultraStatusBar1
            // 
            resources.ApplyResources(this.ultraStatusBar1, "ultraStatusBar1");
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel1.Key = "ChannelsCount";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // UCChannelsTable
            // 
            this.Controls.Add(this.ultraGridChannels);
            this.Controls.Add(this.ultraStatusBar1);
            this.Name = "UCChannelsTable";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCChannelsTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridChannels)).EndInit();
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

		public UCChannelsTable()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Skips data access when the control is created inside the designer.
            if ( this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime )
            {
                return;
            }

			FillChannels();
		}
		public void OnClosing()
		{
			// Disabling the control stops further clicks and keys from toggling rows while the
			// owner closes.
			this.Enabled = false;
		}
		private void ultraGridChannels_Click(object sender, System.EventArgs e)
		{
			// Click carries no cell, so the handler hit-tests the current cursor position and
			// toggles only when the cell under it is in the "Selected" column.
			if(!m_checkBoxSelectMode)
				return;
			Point p = ultraGridChannels.PointToClient(Cursor.Position );
			Infragistics.Win.UIElement element = ultraGridChannels.DisplayLayout.UIElement.ElementFromPoint( p );
			if(element == null)
				return;
			UltraGridCell cell = (UltraGridCell)element.GetContext(typeof(UltraGridCell));
			if(cell == null)
				return;
			if(cell.Column.Key == "Selected")
			{
				cell.Value = !(bool)cell.Value;
				// Commits the toggled cell value to the row before handlers are told that the
				// selection changed.
				cell.Row.Update();
				FireSelectionChanged();
			}
        }

        private void ultraGridChannels_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (m_checkBoxSelectMode)
            {
                // Double-clicking anywhere on a row toggles its checkbox, but only in checkbox
                // mode.
                e.Row.Cells["Selected"].Value = !(bool)e.Row.Cells["Selected"].Value;
                e.Row.Update();
                FireSelectionChanged();
            }
        }
        private void InitializeCheckboxMode(bool _mode)
        {
            // The "Selected" column exists only after data is bound and a band is laid out; before
            // that this does nothing.
            if (ultraGridChannels != null &&
                ultraGridChannels.DisplayLayout != null &&
                ultraGridChannels.DisplayLayout.Bands.Count > 0)
            {
                UltraGridColumn columnSelected = ultraGridChannels.DisplayLayout.Bands[0].Columns["Selected"];
                columnSelected.Header.Caption = "";
                columnSelected.Header.ToolTipText = "";
                if (_mode)
                {
                    columnSelected.Hidden = false;
                    // VisiblePosition 0 moves the checkbox column to the far left.
                    columnSelected.Header.VisiblePosition = 0;
                }
                else
                {
                    columnSelected.Hidden = true;
                }
            }
        }


        /// <summary>
        /// Заполняет список каналов сейчас
        /// </summary>
        public void FillChannels()
        {
            // Rows are rebuilt from new wrappers each time rather than updating the existing ones.
            m_Sources = new BindingList<SourceWrapper>();
            IList<Source> resources = SourceDALC.Instance.GetSources();
            foreach (Source source in resources)
            {
                // Sources whose privileges equal ResourcePrivilegesWrapper.MinValue are left out
                // of the list.
                if (!ArManager.Instance.GetSourcePrivileges(source.SourceID).Equals(ResourcePrivilegesWrapper.MinValue))
                {
                    m_Sources.Add(new SourceWrapper(source));
                }
            }

            ultraGridChannels.DataSource = m_Sources;
            // "ChannelsCount" is the panel key assigned in InitializeComponent.
            ultraStatusBar1.Panels["ChannelsCount"].Text = m_Sources.Count.ToString();
        }

        /// <summary>
        /// Определяет активность режима проектирования из любого места контролла,
        /// а не только из самого корневого контроллера
        /// </summary>
        /// <returns></returns>
        private bool IsDesignMode()
        {
            // DesignMode is true only for a control sited directly in the designer, so the parent
            // chain is walked to catch nesting.
            if ( this.DesignMode )
                return true;

            Control item = this.Parent;
            while ( item != null )
            {
                if ( item.Site != null && item.Site.DesignMode )
                    return true;

                item = item.Parent;
            }
            return false;
        }

        private void UCChannelsTable_Load(object sender, System.EventArgs e)
        {
            if (IsDesignMode() || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Only the first Load fills; later Loads keep the existing list.
            if (_IsNotFirstLoad)
            {
                return;
            }

            FillChannels();

            _IsNotFirstLoad = true;
        }

        private bool m_ShowFolderName = true;
        [DefaultValue(true)]
        public bool ShowFolderName
        {
            get
            {
                return m_ShowFolderName;
            }
            set
            {
                m_ShowFolderName = value;
            }
        }

        public void InitIntelesence()
        {
            FormChannels.InitIntelesence(this.ultraGridChannels);
        }

        private void ultraGridChannels_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            FormChannels.InitializeLayoutEx(e, 1);

            UltraGridUtils.SetCommonLayout(e.Layout);
            UltraGridUtils.SetCommonRowAlternateLayout(e.Layout);

            InitializeCheckboxMode(m_checkBoxSelectMode);

            // "Important" is always hidden. FolderName is hidden only if ShowFolderName is false
            // when the layout is initialized, so a later change takes effect only when the layout
            // is built again.
            UltraGridColumn column =
                e.Layout.Bands[0].Columns["Important"];
            column.Hidden = true;

            if (!m_ShowFolderName)
            {
                column =
                    e.Layout.Bands[0].Columns["FolderName"];
                column.Hidden = true;
            }

            // Shows an ascending sort arrow on the Name column.
            e.Layout.Bands[0].Columns["Name"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
        }

        /// <summary>
        /// Обновить наборы данных
        /// </summary>
        internal void OnRefresh()
        {
            FillChannels();
        }

        private void SelectAll()
        {
            // Ctrl+A selects grid rows but does not tick checkboxes; pressing Space afterwards
            // toggles all of them.
            for (int i = 0; i < ultraGridChannels.Rows.Count; ++i)
            {
                ultraGridChannels.Rows[i].Selected = true;
            }
        }

        private void ultraGridChannels_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control)
            {
                SelectAll();
                e.Handled = true;
                return;
            }
            // Toggles the active row first, then every other selected row, skipping the active one
            // so it is not flipped twice. For example, with the active row among three selected
            // rows there are three toggles and one event. Each row is inverted on its own, so a
            // mixed set stays mixed.
            if (e.KeyCode == Keys.Space && m_checkBoxSelectMode)
            {
                int fired = 0;
                UltraGridRow row = ultraGridChannels.ActiveRow;
                if (row != null)
                {
                    row.Cells["Selected"].Value = !(bool)row.Cells["Selected"].Value;
                    row.Update();
                    ++fired;
                }

                foreach (UltraGridRow r in ultraGridChannels.Selected.Rows)
                {
                    if (r != row)
                    {
                        r.Cells["Selected"].Value = !(bool)r.Cells["Selected"].Value;
                        r.Update();
                        ++fired;
                    }
                }
                if (fired > 0)
                {
                    FireSelectionChanged();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                OnRefresh();
            }
        }

        /// <summary>
        /// Получает ArrayList идентификаторов выбранных каналов
        /// </summary>
        /// <returns></returns>
        public ArrayList GetSelectedChannelsID()
        {
            ArrayList lst = new ArrayList();
            // Checkbox mode collects IDs from every row whose "Selected" cell is true. Row mode
            // collects IDs from the grid's selected rows, regardless of checkboxes.
            if (m_checkBoxSelectMode)
            {
                foreach (UltraGridRow row in ultraGridChannels.Rows)
                {
                    SourceWrapper resource = (SourceWrapper)row.ListObject;

                    if ((bool)row.Cells["Selected"].Value)
                    {
                        lst.Add(resource.SourceID);
                    }
                }
            }
            else
            {
                foreach (UltraGridRow row in ultraGridChannels.Selected.Rows)
                {
                    SourceWrapper resource = (SourceWrapper)row.ListObject;

                    lst.Add(resource.SourceID);
                }
            }
            return lst;
        }

        /// <summary>
        /// Проставляет чекбоксы выбранным каналам из списка
        /// </summary>
        /// <param name="lst"></param>
        public void SetSelectedChannelsID(ArrayList lst)
        {
            // A null list clears everything through Reset. Otherwise each row is set or cleared by
            // ArrayList.Contains, which compares with Equals, so a boxed ID of a different numeric
            // type than SourceID does not match.
            if (lst != null)
            {
                foreach (UltraGridRow row in ultraGridChannels.Rows)
                {
                    if (m_checkBoxSelectMode)
                    {
                        SourceWrapper resource = (SourceWrapper)row.ListObject;
                        row.Cells["Selected"].Value = lst.Contains(resource.SourceID);
                        row.Update();
                    }
                    else
                    {
                        SourceWrapper resource = (SourceWrapper)row.ListObject;
                        row.Selected = lst.Contains(resource.SourceID);
                    }
                }
            }
            else
            {
                Reset();
            }
        }

        public void Reset()
        {
            if (m_checkBoxSelectMode)
            {
                foreach (UltraGridRow row in ultraGridChannels.Rows)
                {
                    row.Cells["Selected"].Value = false;
                    row.Update();
                }
            }
            // Grid row selection is cleared in both modes; checkboxes are cleared only in checkbox
            // mode.
            ultraGridChannels.Selected.Rows.Clear();
        }

        public string GetChannelsList()
        {
            StringBuilder sb = new StringBuilder();
            // Covers every listed source, not just the chosen ones. Each ID is followed by a
            // space, so the result has a trailing space, and an empty list gives an empty string.
            foreach (SourceWrapper sourceWrapper in this.m_Sources)
            {
                sb.AppendFormat("{0} ", sourceWrapper.SourceID);
            }
            return sb.ToString();
        }

        private void ultraGridChannels_BeforeRowFilterDropDownPopulate(object sender, Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownPopulateEventArgs e)
        {
            NetUtils.UltraGridCustomFilterDeleter.OnBeforeRowFilterDropDownPopulate(sender, e);
        }

        /// <summary>
        /// Курсор находится над таблицей
        /// </summary>
		private void ultraGridChannels_MouseEnterElement(System.Object sender, Infragistics.Win.UIElementEventArgs e)
		{
            // The "FormChannels" key passed here is the tooltip key the helper receives for this
            // grid.
            NetUtils.UltraGridToolTips.OnMouseEnterGrid(ultraGridChannels, ultraToolTipManager1, "FormChannels");
		}

        /// <summary>
        /// Курсор ушел с таблицы
        /// </summary>
		private void ultraGridChannels_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			NetUtils.UltraGridToolTips.OnMouseLeaveGrid(ultraGridChannels, ultraToolTipManager1);
		}
        internal void FireSelectionChanged()
        {
            if (selectionChangedHandlers != null)
            {
                selectionChangedHandlers();
            }
        }

        private void ultraGridChannels_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // In checkbox mode, grid selection changes are not reported, because only checkbox
            // toggles count as a selection change.
            if (!m_checkBoxSelectMode)
            {
                FireSelectionChanged();
            }
        }
        public string TextDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                string t = "";
                // Builds the indent string; for example, a TabCount of 2 gives two spaces.
                for (int i = 0; i < tabCount; ++i)
                    t = t + " ";

                // Checkbox mode gives the heading and then one indented line per ticked row,
                // trimmed, or an empty string when none are ticked. For example, TextExtended
                // "Channels", TabCount 2 and ticked rows A and B give "Channels:", "  A" and "  B"
                // on separate lines.
                if (m_checkBoxSelectMode)
                {
                    sb.AppendLine(string.Format("{0}:", TextExtended));
                    int cnt = 0;
                    foreach (UltraGridRow row in ultraGridChannels.Rows)
                    {
                        if ((bool)row.Cells["Selected"].Value)
                        {
                            sb.AppendLine(string.Format("{0}{1}", t, row.Cells["Name"].Text));
                            ++cnt;
                        }
                    }
                    SelectedCount = cnt;
                    if (cnt > 0)
                        return sb.ToString().Trim();
                    else
                        return string.Empty;
                }
                else
                {
                    // Row mode appends the last name without a line break, so there is no trailing
                    // newline; with nothing selected the result is an empty string.
                    SelectedCount = ultraGridChannels.Selected.Rows.Count;
                    if (SelectedCount > 0)
                    {
                        sb.AppendLine(string.Format("{0}:", TextExtended));
                        for (int i = 0; i < SelectedCount; ++i)
                        {
                            if (i == SelectedCount - 1)
                                sb.Append(string.Format("{0}{1}", t, ultraGridChannels.Selected.Rows[i].Cells["Name"].Text));
                            else
                                sb.AppendLine(string.Format("{0}{1}", t, ultraGridChannels.Selected.Rows[i].Cells["Name"].Text));
                        }
                    }
                    return sb.ToString();
                }
            }
        }
    }
}

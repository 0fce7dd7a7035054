/*
 * Shows a caller-supplied sequence of VIPInfo items in an UltraGrid and reports the user's choices
 * through two events. Assigning VipInfos copies the items into a BindingList and rebinds the grid,
 * which reapplies the column layout, clears the selection and writes a shown/total row count into
 * the status bar panel keyed "Selected". Grid selection changes, and SetActiveVIP calls with a
 * non-null argument, become VipSelected events carrying the chosen VIPInfo or null. A right-click
 * on a data row selects that row and stores its VIPInfo on the context menu, whose remove item
 * raises VipRemoveRequest without changing the grid. Tooltips for headers and comment cells are
 * set as the mouse enters grid elements and cleared as it leaves them.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolTip;

using MMiscLib.Controls;
using RALMEFEN.Utils;
using Dalc.VIP;
using MMiscLib;
using NetUIResources;
using NetUtils;
using QMCommon.BasicControls;


#endregion

namespace VIPCommon
{
    /// <summary>
    /// User control that lists VIPInfo items in an UltraGrid with a filter box, a visible/total row
    /// counter in the status bar, note tooltips and a right-click remove request.
    /// </summary>
    public class UCVIPList : UserControl
    {
        #region Designer controls
        /// <summary>
        /// Owns the tooltip manager and the context menu, which InitializeComponent creates with
        /// it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private UCGridFilterBox ucFilterBox;

        private UltraGrid gVIP;

        /// <summary>
        /// Public field. RecalculateShownVIPInfoCount writes into its panel keyed "Selected", so
        /// that panel must stay in Panels for a rebuild to show the count.
        /// </summary>
        public UltraStatusBar CtrlStatusBar;
        private UltraToolTipManager ultraToolTipManager1;

        private ContextMenuStrip cmVipList;
        private ToolStripMenuItem cmItemRemoveSelected;
        private PictureBox pBorder;
        
        #endregion

        /// <summary>
        /// The caller's sequence as given. The setter compares against it by reference, and
        /// Reinitialize enumerates it.
        /// </summary>
        private IEnumerable<VIPInfo> m_vipInfoList;
        /// <summary>
        /// VIP list
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IEnumerable<VIPInfo> VipInfos
        {
            // Returns the assigned sequence itself, not the list the grid is bound to.
            get { return m_vipInfoList; }
            set
            {
                // Compared by reference, so assigning the same collection again does not rebuild
                // the grid; assign a new instance to show changes. Null gives an empty grid.
                if( m_vipInfoList != value )
                {
                    m_vipInfoList = value;
                    // Reinitialize enumerates the sequence once and copies it, so the grid never
                    // holds the caller's collection.
                    Reinitialize();
                }
            }
        }

        /// <summary>
        /// Selects the grid row holding the given VIPInfo, then raises VipSelected with the
        /// argument. ActiveRow is set before Selected, so gVIP_AfterSelectChange, which checks
        /// ActiveRow first, reports this row and not an earlier one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        /// <summary>
        /// Set active VIP
        /// </summary>
        /// <param name="_vip"></param>
        public void SetActiveVIP(VIPInfo _vip)
        {
            // A null argument is ignored and raises no event.
            if( _vip != null)
            {
                VIPInfo vipInfo;
                // A linear scan of the grid's rows. The break ends it at the first match, so a
                // VIPInfo that appears twice selects only its first row in grid order.
                foreach( UltraGridRow row in gVIP.Rows )
                {
                    vipInfo = row.ListObject as VIPInfo;
                    // Matched with ==, not by row position. If no row matches, nothing is selected
                    // but VipSelected is still raised.
                    if( vipInfo != null && _vip == vipInfo)
                    {
                        // Clears rows left over from extended multi-select, so the matched row
                        // ends up as the only selected one.
                        gVIP.Selected.Rows.Clear();
                        gVIP.ActiveRow = row;
                        gVIP.ActiveRow.Selected = true;
                        gVIP.ActiveRow.Activate();
                        break;
                    }
                }

                if(VipSelected != null)
                {
                    // While AfterSelectChange is attached, selecting the row above also raises
                    // VipSelected from gVIP_AfterSelectChange.
                    VipSelected(this, new VipSelectedEventArgs(_vip));
                }
            }
        }

        
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
        public UCGridFilterBox FilterBox
        {
            get { return ucFilterBox; }
        }

        /// <summary>
        /// Starts with an empty handler, so the event can be raised with no subscribers. The
        /// argument carries the selected VIPInfo, or null when no row is selected or the selected
        /// row holds no VIPInfo.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<VipSelectedEventArgs> VipSelected = delegate { };

        /// <summary>
        /// Raised from the context menu with the right-clicked VIPInfo. The control does not remove
        /// the row itself. The listener must assign a new VipInfos collection to see the row gone,
        /// because assigning the same instance again is ignored.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<EventArgs<VIPInfo>> VipRemoveRequest = delegate { };


		/// <summary>
		/// Only builds the child controls. The filter box is linked to the grid later, in the Load
		/// handler.
		/// </summary>
		public UCVIPList()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Rebuild grid, corresponding to current filters
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Reinitialize()
        {
            // MethodImplOptions.Synchronized locks the instance for the whole rebuild, so
            // overlapping calls run one after another.
            try
            {
                // Detached while rebinding so filling the grid does not raise VipSelected for each
                // intermediate selection. ClearSelection then raises it exactly once, with null.
                // The finally block reattaches it even if binding throws.
                gVIP.AfterSelectChange -= gVIP_AfterSelectChange;

                // A fresh BindingList is made on each rebuild and filled in the caller's
                // enumeration order. Binding it raises InitializeLayout again, which reapplies the
                // columns and the Name sort that decides the shown order.
                BindingList<VIPInfo> bindingSource =
                    new BindingList<VIPInfo>();

                // Null gives an empty list: 0 rows, and the status panel shows "0" because the
                // shown and total counts are both zero.
                if (m_vipInfoList != null)
                {
                    foreach (var vip in m_vipInfoList)
                    {
                        bindingSource.Add(vip);
                    }
                }
                // rebind
                gVIP.SetDataBinding(bindingSource, null);

                // Runs after binding so it acts on the new rows. The previous selection pointed at
                // rows of the old list.
                ClearSelection();

                // Counted last, after binding, so the panel reflects the new rows.
                RecalculateShownVIPInfoCount();
            }
            finally
            {
                gVIP.AfterSelectChange += gVIP_AfterSelectChange;
            }
        }

        /// <summary>
        /// Resets the selection and reports null. ActiveRow is cleared first because the selection
        /// handler checks it before Selected.Rows; if it were left set, that row would be reported
        /// instead of null.
        /// </summary>
        private void ClearSelection()
        {
            gVIP.ActiveRow = null;
            gVIP.Selected.Rows.Clear();

            // Called directly because the handler is detached at this point, so listeners still
            // learn that nothing is selected.
            gVIP_AfterSelectChange(gVIP,
                                   new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        /// <summary>
        /// Writes either "shown/total" or just "total" into the status panel. It runs only from
        /// Reinitialize, so the panel shows the counts as of the last rebuild.
        /// </summary>
        private void RecalculateShownVIPInfoCount()
        {
            // Rows hidden by the filter still count toward the total. For example, with 12 rows
            // and 5 filtered out the panel shows "7/12"; with none filtered it shows "12".
            int shownCount = gVIP.Rows.All.Cast<UltraGridRow>().
                Count(x => !x.Hidden);

            // gVIP.Rows.Count includes rows the filter hides, which is why it serves as the total.
            int totalCount = gVIP.Rows.Count;


            // The key must match the Key given to ultraStatusPanel1 in InitializeComponent.
            UltraStatusPanel panel = CtrlStatusBar.Panels["Selected"];
            // Equal counts show a single number, including 0 and 0 for an empty list.
            if (totalCount == shownCount)
            {
                panel.Text = string.Format("{0}", totalCount);
            }
            else
            {
                panel.Text = string.Format("{0}/{1}", shownCount, totalCount);
            }
        }

        /// <summary>
        /// Load handler that ties the filter box to the grid at run time only.
        /// </summary>
        private void UCVIPList_Load( object sender, EventArgs e )
        {
            // DesignMode is false for controls nested inside another designer surface, so the
            // LicenseManager check also skips filter setup at design time.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // initialize filter box
            ucFilterBox.Initialize( gVIP );
        }

#region DesignerHandlers

        /// <summary>
        /// Applies the runtime look and column layout each time the grid binds data. Exceptions are
        /// logged and not rethrown, so they never reach the code that called SetDataBinding.
        /// </summary>
        private void gVIP_InitializeLayout( object _sender, InitializeLayoutEventArgs _e )
        {
            try
            {
                // The sender is the grid raising the event. If the cast gives null or the layout
                // is null, every setting below is skipped.
                UltraGrid grid = _sender as UltraGrid;
                UltraGridLayout layout = _e.Layout;
                // These settings override the designer values, for example single-column sort
                // instead of SortMulti and row select instead of cell edit.
                if(layout != null && grid != null)
                {
                    // default view
                    grid.DrawFilter = new NoFocusRectangleFilter();
                    // Columns are resized to fill the grid's width instead of scrolling
                    // horizontally.
                    layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                    layout.Override.CellClickAction = CellClickAction.RowSelect;
                    layout.Override.SelectTypeCol = SelectType.None;
                    layout.Override.BorderStyleCell = UIElementBorderStyle.None;
                    layout.Override.BorderStyleRow = UIElementBorderStyle.None;
                    // Several rows can be selected at once, but VipSelected only ever carries one
                    // VIPInfo.
                    layout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                    layout.Override.ActiveCellBorderThickness = 0;
                    layout.Override.HeaderStyle = HeaderStyle.XPThemed;
                    layout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
                    layout.Override.CellSpacing = 0;
                    layout.Appearance.TextVAlign = VAlign.Middle;
                    layout.Override.RowSizing = RowSizing.Fixed;

                    // Draws the active row in a fixed light blue with black text, replacing the
                    // designer's system highlight colours.
                    layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(139, 174, 255);
                    layout.Override.ActiveRowAppearance.ForeColor = Color.Black;
                    // The active cell gets the same appearance, so the clicked cell is not drawn
                    // differently from its row.
                    layout.Override.ActiveCellAppearance = layout.Override.ActiveRowAppearance;
                    layout.Override.ActiveRowCellAppearance = null;
                    // Selected rows copy the active-row colours, so active and selected rows look
                    // the same.
                    layout.Override.SelectedRowAppearance.ForeColor = layout.Override.ActiveRowAppearance.ForeColor;
                    layout.Override.SelectedRowAppearance.BackColor = layout.Override.ActiveRowAppearance.BackColor;

                    layout.Override.AllowAddNew = AllowAddNew.Yes;
                    layout.Override.AllowDelete = DefaultableBoolean.False;
                    layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
                    layout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
                    layout.Override.AllowColSizing = AllowColSizing.None;

                    // show comments
                    if(layout.ValueLists.IndexOf("HasComments") < 0)
                    {
                        // The IndexOf check stops a rebind, which raises InitializeLayout again,
                        // from adding a second list with the same key.
                        layout.ValueLists.Add("HasComments");

                        // Only the value true has an item, so a true HasComments cell shows the
                        // centred comment image with empty text.
                        ValueListItem item = new ValueListItem();
                        item.DataValue = true;
                        item.DisplayText = string.Empty;
                        item.Appearance = new Infragistics.Win.Appearance();
                        item.Appearance.ImageBackground = ResStringLoader.LoadImage("Comment.png");
                        item.Appearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
                        layout.ValueLists["HasComments"].ValueListItems.Add(item);
                        layout.ValueLists["HasComments"].DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;
                    }

                    // Base cell font is 9 pt; the Name column gets 1.2 times this below.
                    float regionFontSize = 9f;
                    layout.Override.CellAppearance.FontData.SizeInPoints = regionFontSize;

                    // With no band, only the general settings above apply.
                    if(layout.Bands.Count>0)
                    {
                        UltraGridBand band = layout.Bands[0];
                        band.ColHeadersVisible = true; 
                        band.Expandable = false;

                        int visiblePosition = 0;

                        // Hides the band header while column headers stay visible.
                        band.HeaderVisible = false;
                        // Every column is hidden first, so only the five columns set up below
                        // appear and any other VIPInfo property stays hidden.
                        foreach( UltraGridColumn column in band.Columns)
                        {
                            column.Hidden = true;
                        }
                        // row layout
                        band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

                        // Columns are looked up by key. A renamed property makes this throw, which
                        // the catch below logs, leaving the layout partly applied.
                        UltraGridColumn columnName = band.Columns["Name"];
                        columnName.Hidden = false;
                        columnName.Header.Caption = Localization.Grid_HeaderName;
                        // Header.Tag holds the header tooltip text; gVip_MouseEnterElement casts
                        // it to string.
                        columnName.Header.Tag = Localization.Grid_HeaderNameTooltip;

                        // The Name column's width ranges from 60 to 120 and starts at 60.
                        columnName.MaxWidth = 120;
                        columnName.MinWidth = columnName.Width = 60;

                        // With ColumnLayout, OriginX/OriginY place cells in a grid.
                        // visiblePosition yields Name 0, Company 1 and Position 2. Phone and
                        // comments each take two values: VisiblePosition 3 and OriginX 4, then
                        // VisiblePosition 5 and OriginX 6.
                        columnName.RowLayoutColumnInfo.OriginX = visiblePosition++;
                        columnName.RowLayoutColumnInfo.OriginY = 0;
                        columnName.RowLayoutColumnInfo.SpanY = 1;
                        // SpanX 3 stretches Name over layout columns 0 to 2 on row 0, above
                        // Company at column 1 and Position at column 2 on row 1.
                        columnName.RowLayoutColumnInfo.SpanX = 3;
                        
                        // 9 pt × 1.2 = 10.8 pt for the name.
                        columnName.CellAppearance.FontData.SizeInPoints = regionFontSize*1.2f;

                        // company
                        UltraGridColumn columnCompany = band.Columns["Company"];
                        columnCompany.Hidden = false;
                        columnCompany.Header.Caption = Localization.Grid_HeaderCompany;
                        columnCompany.Header.Tag = Localization.Grid_HeaderCompanyTooltip;
                        columnCompany.MinWidth = columnCompany.Width = 70;
                        columnCompany.MaxWidth = 120;
                        columnCompany.RowLayoutColumnInfo.OriginX = visiblePosition++;
                        columnCompany.RowLayoutColumnInfo.OriginY = 1;
                        columnCompany.RowLayoutColumnInfo.SpanY = 1;
                        columnCompany.RowLayoutColumnInfo.SpanX = 1;
                        columnCompany.RowLayoutColumnInfo.PreferredCellSize = new Size(50, 22);

                        // position
                        UltraGridColumn columnPosition = band.Columns["Position"];
                        columnPosition.Hidden = false;
                        columnPosition.Header.Caption = Localization.Grid_HeaderPosition;
                        columnPosition.Header.Tag = Localization.Grid_HeaderPositionTooltip;
                        columnPosition.MinWidth = columnPosition.Width = 70;
                        columnPosition.MaxWidth = 200;
                        columnPosition.RowLayoutColumnInfo.OriginX = visiblePosition++;
                        columnPosition.RowLayoutColumnInfo.OriginY = 1;
                        columnPosition.RowLayoutColumnInfo.SpanY = 1;
                        columnPosition.RowLayoutColumnInfo.SpanX = 1;

                        // first phone
                        UltraGridColumn columnFirstPhone = band.Columns["FirstPhone"];
                        columnFirstPhone.Hidden = false;
                        columnFirstPhone.Header.Caption = Localization.Grid_HeaderPhone;
                        columnFirstPhone.Header.Tag = Localization.Grid_HeaderPhoneTooltip;
                        columnFirstPhone.Header.VisiblePosition = visiblePosition++;
                        // Min, Max and Width are all 55, so the phone column keeps a fixed width.
                        columnFirstPhone.MaxWidth = columnFirstPhone.MinWidth = columnFirstPhone.Width = 55;
                        columnFirstPhone.RowLayoutColumnInfo.OriginX = visiblePosition++;
                        columnFirstPhone.RowLayoutColumnInfo.OriginY = 0;
                        // Spans both layout rows, beside Name on row 0 and Company/Position on row
                        // 1.
                        columnFirstPhone.RowLayoutColumnInfo.SpanY = 2;
                        columnFirstPhone.RowLayoutColumnInfo.SpanX = 1;
                        columnFirstPhone.RowLayoutColumnInfo.PreferredCellSize = new Size( 50, 0 );

                        // comments
                        UltraGridColumn hasCommentsColumn = band.Columns["HasComments"];
                        hasCommentsColumn.Hidden = false;
                        hasCommentsColumn.Header.Caption = string.Empty;
                        hasCommentsColumn.Header.Tag = Localization.Grid_HeaderCommentsTooltip;
                        // This column cannot be sorted from its header.
                        hasCommentsColumn.SortIndicator = SortIndicator.Disabled;
                        hasCommentsColumn.Header.Appearance.Image = ResStringLoader.LoadImage("Comment.png");
                        hasCommentsColumn.Header.Appearance.ImageHAlign = HAlign.Center;
                        hasCommentsColumn.Header.VisiblePosition = visiblePosition++;
                        hasCommentsColumn.RowLayoutColumnInfo.OriginX = visiblePosition++;
                        hasCommentsColumn.RowLayoutColumnInfo.OriginY = 0;
                        hasCommentsColumn.RowLayoutColumnInfo.SpanY = 3;
                        hasCommentsColumn.RowLayoutColumnInfo.SpanX = 1;
                        // Uses the list created above, so true values are drawn as the comment
                        // image.
                        hasCommentsColumn.ValueList = gVIP.DisplayLayout.ValueLists["HasComments"];
                        // Fixed at 15, leaving room for the icon only.
                        hasCommentsColumn.MaxWidth = hasCommentsColumn.MinWidth = hasCommentsColumn.Width = 15;
                        layout.PerformAutoResizeColumns(false, PerformAutoSizeType.None);

                        // default sorting by name
                        band.SortedColumns.Clear();
                        band.SortedColumns.Add("Name", true);
                    }
                }
            }
            catch(Exception ex)
            {
                // Logged and not rethrown.
                Log.Instance.Exception(ex).Error("Exception in event handler");
            }
        }

        /// <summary>
        /// Turns the grid's selection into VipSelected. ClearSelection also calls it directly with
        /// gVIP as the sender, so the sender check passes there too.
        /// </summary>
        private void gVIP_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            UltraGrid grid = sender as UltraGrid;
            if(grid!=null)
            {
                // The active row takes precedence; otherwise the first selected row is used. With
                // no row, or a row without a VIPInfo, listeners receive null.
                UltraGridRow row = grid.ActiveRow ?? ((grid.Selected.Rows.Count > 0) ? grid.Selected.Rows[0] : null);
                VIPInfo vipInfo = null;
                if(row!=null)
                {
                    VIPInfo info = row.ListObject as VIPInfo;
                    if(info!=null)
                    {
                        vipInfo = info;
                    }
                }

                if(VipSelected != null)
                {
                    VipSelected(this, new VipSelectedEventArgs(vipInfo));
                }
            }
        }

#endregion

        /// <summary>
        /// Right-click handler wired to gVIP.MouseUp. Only a right-click on a cell of a data row
        /// bound to a VIPInfo opens the menu; clicks on headers, empty space or with other buttons
        /// do nothing.
        /// </summary>
        private void gTemplates_MouseUp(object _sender, MouseEventArgs _mouseEventArgs)
        {
            UltraGrid grid = _sender as UltraGrid;
            if (grid != null)
            {
                // disable standard context menu
                grid.ContextMenu = null;

                // show context menu for the right mouse button
                if (_mouseEventArgs.Button == MouseButtons.Right)
                {
                    // The mouse coordinates are relative to the grid, which is what both
                    // ElementFromPoint and cmVipList.Show(grid, loc) expect.
                    Point loc = new Point(_mouseEventArgs.X, _mouseEventArgs.Y);

                    UIElement uiElement = grid.DisplayLayout.UIElement.ElementFromPoint(loc);
                    // check that mouse cursor is over any cell (1 cell at least is present at any table state)
                    if (uiElement != null)
                    {
                        // GetContext walks from the element under the cursor up to the cell that
                        // contains it. Over a header or an empty area it gives null.
                        UltraGridCell cell = (UltraGridCell)uiElement.GetContext(typeof(UltraGridCell));

                        // get parent 'cell'
                        if (cell != null && cell.Row.IsDataRow)
                        {
                            VIPInfo vip = cell.Row.ListObject as VIPInfo;
                            if (vip != null)
                            {
                                // The contact under the cursor is stored on the menu, so the
                                // remove item acts on this row even if the selection changes
                                // before the click.
                                cmVipList.Tag = vip;

                                // ContextMenuStrip.Show returns without waiting for a choice, so
                                // the handler is reattached as soon as the menu opens.
                                try
                                {
                                    // Detached so SetActiveVIP raises VipSelected once, instead of
                                    // once more from the selection change it makes.
                                    gVIP.AfterSelectChange -= gVIP_AfterSelectChange;

                                    // select row with template
                                    SetActiveVIP( vip );

                                    // call context menu
                                    cmVipList.Show(grid, loc);
                                }
                                finally
                                {
                                    gVIP.AfterSelectChange += gVIP_AfterSelectChange;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises VipRemoveRequest for the contact that gTemplates_MouseUp stored in cmVipList.Tag.
        /// Exceptions thrown by listeners are logged and not rethrown.
        /// </summary>
        private void cmItemRemoveSelected_Click(object sender, EventArgs e)
        {
            try
            {
                VIPInfo selectedVip = cmVipList.Tag as VIPInfo;
                if (selectedVip != null)
                {
                    VipRemoveRequest(this, new EventArgs<VIPInfo>(selectedVip));
                }
            }
            catch(Exception ex)
            {
                Log.Instance.Exception( ex ).Error( "Exception occurred in event handler" );
            }
        }

        /// <summary>
        /// Picks the tooltip text for the element under the mouse, checking for a header before a
        /// cell. Over a cell that is not a true HasComments cell on a VIPInfo row, it returns
        /// without setting a tooltip.
        /// </summary>
        private void gVip_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            MousePositionOverUltraGrid mousePos = new MousePositionOverUltraGrid(gVIP);

            if(mousePos.Header != null)
            {
                // Requires every visible column's Tag to be a string or null; any other type
                // throws InvalidCastException here.
                string text = (string)mousePos.Header.Column.Header.Tag;
                // tooltips
                UltraGridToolTips.SetToolTip(gVIP, ultraToolTipManager1, text);
                return;
            }
            else if(mousePos.Cell != null)
            {
                // comments
                if(mousePos.Cell.Column.Key == "HasComments" && 
                    mousePos.Cell.Value != null && (bool)mousePos.Cell.Value && 
                    mousePos.Row != null && mousePos.Row.ListObject is VIPInfo)
                {
                    // The row's Comments text becomes the tooltip. The null and type checks above
                    // make this cast succeed.
                    string comments = ((VIPInfo) mousePos.Row.ListObject).Comments;
                    UltraGridToolTips.SetToolTip(gVIP, ultraToolTipManager1, comments);
                    return;
                }
            }
            else
            {
                // reset tooltip
                UltraGridToolTips.OnMouseLeaveGrid(gVIP, ultraToolTipManager1);
            }
        }

        private void gVip_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            // Runs on leaving any grid element, so each element entry starts from a reset tooltip.
            UltraGridToolTips.OnMouseLeaveGrid(gVIP, ultraToolTipManager1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip manager and the context menu. Child controls, the grid
            // included, are disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated setup. It attaches AfterSelectChange once, and that is the
        /// subscription Reinitialize and gTemplates_MouseUp detach and reattach. It also gives the
        /// status panel the key "Selected". Some of the grid Override values set here are replaced
        /// at run time by gVIP_InitializeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVIPList));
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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.gVIP = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.CtrlStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.cmVipList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmItemRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.ucFilterBox = new QMCommon.BasicControls.UCGridFilterBox();
            this.pBorder = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gVIP)).BeginInit();
            this.cmVipList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBorder)).BeginInit();
            this.SuspendLayout();
            // 
            // gVIP
            // 
            resources.ApplyResources(this.gVIP, "gVIP");
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Appearance = appearance1;
            this.gVIP.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.gVIP.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gVIP.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.gVIP.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.ExtendFirstCell;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.gVIP.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.gVIP.DisplayLayout.MaxColScrollRegions = 1;
            this.gVIP.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.gVIP.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gVIP.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.CellAppearance = appearance8;
            this.gVIP.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gVIP.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.HeaderAppearance = appearance5;
            this.gVIP.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gVIP.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.gVIP.DisplayLayout.Override.RowAppearance = appearance11;
            this.gVIP.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gVIP.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gVIP.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gVIP.Name = "gVIP";
            this.gVIP.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gVIP_InitializeLayout);
            this.gVIP.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gVIP_AfterSelectChange);
            this.gVIP.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.gVip_MouseEnterElement);
            this.gVIP.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.gVip_MouseLeaveElement);
            this.gVIP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gTemplates_MouseUp);
            // 
            // CtrlStatusBar
            // 
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.CtrlStatusBar.Appearance = appearance13;
            resources.ApplyResources(this.CtrlStatusBar, "CtrlStatusBar");
            this.CtrlStatusBar.Name = "CtrlStatusBar";
            resources.ApplyResources(appearance14, "appearance14");
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            appearance14.ForceApplyResources = "FontData|";
            ultraStatusPanel1.Appearance = appearance14;
            ultraStatusPanel1.Key = "Selected";
            ultraStatusPanel1.MinWidth = 30;
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Adjustable;
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
            ultraStatusPanel1.Width = 50;
            this.CtrlStatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            // 
            // ultraToolTipManager1
            // 
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.ultraToolTipManager1.Appearance = appearance9;
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // cmVipList
            // 
            this.cmVipList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmItemRemoveSelected});
            this.cmVipList.Name = "cmTemplatesList";
            resources.ApplyResources(this.cmVipList, "cmVipList");
            // 
            // cmItemRemoveSelected
            // 
            resources.ApplyResources(this.cmItemRemoveSelected, "cmItemRemoveSelected");
            this.cmItemRemoveSelected.Name = "cmItemRemoveSelected";
            this.cmItemRemoveSelected.Click += new System.EventHandler(this.cmItemRemoveSelected_Click);
            // 
            // ucFilterBox
            // 
            resources.ApplyResources(this.ucFilterBox, "ucFilterBox");
            this.ucFilterBox.Name = "ucFilterBox";
            this.ucFilterBox.SearchResultsDetails = "...";
            this.ucFilterBox.SearchString = "";
            // 
            // pBorder
            // 
            resources.ApplyResources(this.pBorder, "pBorder");
            this.pBorder.Name = "pBorder";
            this.pBorder.TabStop = false;
            // 
            // UCVIPList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pBorder);
            this.Controls.Add(this.gVIP);
            this.Controls.Add(this.CtrlStatusBar);
            this.Controls.Add(this.ucFilterBox);
            this.Name = "UCVIPList";
            this.Load += new System.EventHandler(this.UCVIPList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gVIP)).EndInit();
            this.cmVipList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBorder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

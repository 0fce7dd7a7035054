/*
 * Shows the stations returned by the data layer in a read-only grid, with a status-bar panel
 * showing how many there are. On Load, outside the designer, RefreshList fetches the stations,
 * wraps each in a StationWrapper and binds the resulting BindingList to the grid. That binding
 * raises the grid's InitializeLayout event, whose handler styles the rows and sets up one column
 * per wrapper property, each with a header icon and a picture value list. Sort requests are
 * cancelled, mouse enter and leave events drive the grid tooltips, and OnClosing saves the grid
 * layout to the user profile before disabling the control. Dispose releases the designer
 * components and then, outside design time, the sound manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using UserProfile;
using QMCommon;
using NetUIResources;
using Dalc;
using ErrorsHandling;

namespace OperatorUI
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    public partial class UCStations : UserControl
    {
        #region types declaration

        /// <summary>
        /// Read-only view over a Station that exposes exactly the columns the grid shows; the
        /// property names are the grid's column keys.
        /// </summary>
        private class StationWrapper
        {
            /// <summary>
            /// Holds the wrapped station. It is set once in the constructor and never replaced, so
            /// every getter reads the same object.
            /// </summary>
            Station m_source;
            /// <summary>
            /// Browsable(false) keeps this property out of the property descriptors that data
            /// binding reads, so the grid gets no column for it.
            /// </summary>
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public Station InternalSource
            {
                get { return m_source; }
            }

            /// <summary>
            /// A null station is refused so the property getters can read m_source without checks.
            /// </summary>
            public StationWrapper(Station _station)
            {
                if (_station == null)
                    throw new ArgumentNullException("_station");
                m_source = _station;
            }

            /// <summary>
            /// Feeds the Name column directly from StationName. The column key "Name" in the layout
            /// handler must match this property name.
            /// </summary>
            public string Name
            {
                get { return m_source.StationName; }
            }

            public SoundBlock.SbStation.SbState State
            {
                // Always reports HOST_AVAILABLE, whatever the station's real state, so the State
                // column can only show the "stationwait" picture; the column is hidden anyway.
                get { return SoundBlock.SbStation.SbState.HOST_AVAILABLE; }
            }

            /// <summary>
            /// The five Is...Installed properties each pass one module flag of the station straight
            /// through: ArchiverModule, FaxModule, GatewayModule, VideoRecorderModule and
            /// RaidInstalled.
            /// </summary>
            public bool IsArchiverInstalled
            {
                get { return m_source.ArchiverModule; }
            }

            public bool IsFaxReaderInstalled
            {
                get { return m_source.FaxModule; }
            }

            public bool IsGatewayInstalled
            {
                get { return m_source.GatewayModule; }
            }

            public bool IsVideoRecorderInstalled
            {
                get { return m_source.VideoRecorderModule; }
            }

            public bool IsRaidInstalled
            {
                get { return m_source.RaidInstalled; }
            }
        }
        #endregion

        #region constructors and destructors

        /// <summary>
        /// Builds the child controls and wires their events. No station data is loaded here; that
        /// waits for the Load event.
        /// </summary>
        public UCStations()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                LicenseUsageMode mode = LicenseManager.UsageMode;
            }
        }

        #endregion

        #region Public API

        public void OnClosing()
        {
            // The grid layout is saved before the control is disabled so the user's column widths
            // and order persist; after this call the control is not expected to be used again.
            UserProfileConfig.Instance.Save(gStations);
            this.Enabled = false;
        }

        /// <summary>
        /// Refresh the list of available stations. Is called by MainDialog.ProcessStations if needed
        /// </summary>
        public void RefreshList()
        {
            try
            {
                // Any failure while loading is logged and shown, and the grid keeps the list it
                // had before, since binding comes last.
                Station[] stations = StationDALC.Instance.GetAllStations();
                // A BindingList rather than the raw array lets the grid bind through IBindingList.
                // An empty station array gives an empty list, a count of "0" and an empty grid.
                BindingList<StationWrapper> coll = new BindingList<StationWrapper>();
                // Adds one wrapper per station, in the order the data layer returned them. Because
                // sorting is refused, this is the order the user sees.
                foreach (Station station in stations)
                {
                    // A null entry makes the wrapper constructor throw. The exception lands in the
                    // catch below, so the grid keeps its previous list and the count is not
                    // updated.
                    coll.Add(new StationWrapper(station));
                }

                // The panel key must match the "StationsCount" key given to ultraStatusPanel1 in
                // InitializeComponent; if the key is renamed in one place only, the count just
                // stops updating, with no error.
                if (ctrlStatusBar.Panels.Exists("StationsCount"))
                    ctrlStatusBar.Panels["StationsCount"].Text = coll.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Binding a fresh list makes the grid rebuild its layout and raise
                // InitializeLayout again, so column setup is reapplied on every refresh.
                gStations.SetDataBinding(coll, null);
            }
            catch (Exception ex)
            {
                Errors.LogAndShow("UCStationsCannotLoadStationList", ex);
            }
        }

        #endregion

        #region Private implementation
        
        /// <summary>
        /// Applies shared row colors and limits the grid to one column and one row scroll region,
        /// so the user can't split it.
        /// </summary>
        private void InitializeLayout(UltraGridLayout _layout)
        {
            // The grid's layout handler already skips a null layout before calling here, so this
            // throw only fires if the method is called with null from some other place.
            if (_layout == null)
            {
                throw new ArgumentNullException("_layout");
            }

            // New Appearance objects are created on every call, so each re-bind replaces the
            // previous ones rather than changing shared instances. Normal rows use the system
            // control color for both border and background, so row borders blend into the rows.
            Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
            app.BorderColor = SystemColors.Control;
            app.BackColor = SystemColors.Control;

            Infragistics.Win.Appearance appSelected = new Infragistics.Win.Appearance();
            // Selected and active rows are given the same appearance object, so the active row and
            // the selected row look identical.
            appSelected.BorderColor = Color.FromArgb(139, 174, 255);
            appSelected.BackColor = Color.FromArgb(139, 174, 255);

            Infragistics.Win.Appearance appAlternative = new Infragistics.Win.Appearance();
            // Alternate rows use a fixed near-white color that does not follow the system theme,
            // unlike the base rows, which use SystemColors.Control.
            appAlternative.BorderColor = Color.FromArgb(249, 249, 249);
            appAlternative.BackColor = Color.FromArgb(249, 249, 249);


            _layout.Override.RowAppearance = app;
            _layout.Override.RowAlternateAppearance = appAlternative;
            _layout.Override.SelectedRowAppearance = appSelected;
            _layout.Override.ActiveRowAppearance = appSelected;
            _layout.MaxColScrollRegions = 1;
            _layout.MaxRowScrollRegions = 1;
            // ScrollToFill stops scrolling once the last row reaches the bottom, leaving no empty
            // space below.
            _layout.ScrollBounds = ScrollBounds.ScrollToFill;
        }

        /// <summary>
        /// Load fires once, before the control is first shown, so the first list appears without a
        /// separate call. Later updates come through RefreshList.
        /// </summary>
        private void UCStations_Load(object sender, EventArgs e)
        {
            // Skipped at design time so the designer never queries the database; DesignMode alone
            // is not reliable for nested user controls, hence the LicenseManager check too.
            if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            //
            // retrieve stat list
            //
            this.RefreshList();
        }

        /// <summary>
        /// Cancels sorting on gStations. This must be canceled because SoundBlock doesn't gurantee 
        /// when necessary records will be delivered (closed stations may be not initilized and stay at the bottom of grid)
        /// </summary>
        private void ultraGridStations_BeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            // Sorting is always refused, both single and multi column, because SoundBlock doesn't
            // guarantee when station records arrive and a sorted grid could leave late stations
            // out of place; the designer's SortMulti header action therefore never reorders rows.
            e.Cancel = true;
        }

        private void ultraGridStations_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // A null layout is skipped silently here, unlike InitializeLayout, which throws. A
            // missing layout therefore just leaves the grid unstyled.
            if (e.Layout != null)
            {
                UltraGridLayout _layout = e.Layout;

                // The shared row styling comes first; the settings below only touch single columns
                // and their headers.
                this.InitializeLayout(_layout);

                // The last visible column, Raid, stretches to fill the remaining width.
                _layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

                // Column lookups by name below depend on StationWrapper's public property names;
                // renaming a property breaks the matching key here.
                if (_layout.Bands.Count > 0)
                {
                    // Only the first band is configured. The grid uses SingleBand view and
                    // StationWrapper has no collection properties, so there is one band.
                    UltraGridBand _band = _layout.Bands[0];
                    // Each column takes the next slot, so State is 0, Name 1, Archiver 2, Fax 3,
                    // Gateway 4, Video 5 and Raid 6; reorder by moving blocks, not by editing
                    // numbers.
                    int _visibilePosotion = 0;

                    // State
                    UltraGridColumn _colState = _band.Columns["State"];
                    // Every header shows an icon with an empty caption, so the icon is the only
                    // label a column has.
                    _colState.Header.Appearance.Image = ResStringLoader.LoadImage("stationstate.png");
                    _colState.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colState.Header.Caption = "";
                    _colState.Width = 20;
                    // State stays hidden, yet it still consumes position 0.
                    _colState.Hidden = true;
                    _colState.Header.VisiblePosition = _visibilePosotion++;
                    ValueList _stateValueList = new ValueList();
                    // Picture display shows only an image for matched values; with a single item
                    // keyed on true, a false cell shows no icon, so only installed modules appear.
                    _stateValueList.DisplayStyle = ValueListDisplayStyle.Picture;
                    // Each item gives the value to match, a caption resource key and an image file
                    // name.
                    _stateValueList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SoundBlock.SbStation.SbState.HOST_NOT_AVAILABLE, "UCStationsTableHOST_NOT_AVAILABLE", "error.png"));
                    _stateValueList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SoundBlock.SbStation.SbState.HOST_AVAILABLE, "UCStationsTableHOST_AVAILABLE", "stationwait.png"));
                    _stateValueList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(SoundBlock.SbStation.SbState.HOST_CONNECTED, "UCStationsTableHOST_CONNECTED", "stationok.png"));
                    _colState.ValueList = _stateValueList;
                    // Name
                    UltraGridColumn _colName = _band.Columns["Name"];
                    _colName.Header.Appearance.Image = ResStringLoader.LoadImage("station.png");
                    _colName.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colName.Header.Caption = "";
                    _colName.Hidden = false;
                    // Name is the one wide column, at 100; each visible module column is 30.
                    _colName.Width = 100;
                    _colName.Header.VisiblePosition = _visibilePosotion++;
                    // IsArchiverInstalled
                    UltraGridColumn _colIsArchiverInstalled = e.Layout.Bands[0].Columns["IsArchiverInstalled"];
                    _colIsArchiverInstalled.Header.Appearance.Image = ResStringLoader.LoadImage("arch.png");
                    _colIsArchiverInstalled.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colIsArchiverInstalled.Header.Caption = "";
                    _colIsArchiverInstalled.Hidden = false;
                    _colIsArchiverInstalled.Width = 30;
                    _colIsArchiverInstalled.Header.VisiblePosition = _visibilePosotion++;

                    // Each module column gets its own ValueList, built the same way with only the
                    // image name changed. A new module column can follow the same pattern.
                    ValueList _colIsArchiverInstalledList = new ValueList();
                    _colIsArchiverInstalledList.DisplayStyle = ValueListDisplayStyle.Picture;
                    // The item's image is the same file as the header icon, so a true cell shows
                    // the same picture as its column header.
                    _colIsArchiverInstalledList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(true, "UCStationsTableHOST_NOT_AVAILABLE", "arch.png"));
                    _colIsArchiverInstalled.ValueList = _colIsArchiverInstalledList;
                    // IsFaxReaderInstalled
                    UltraGridColumn _colIsFaxReaderInstalled = e.Layout.Bands[0].Columns["IsFaxReaderInstalled"];
                    _colIsFaxReaderInstalled.Header.Appearance.Image = ResStringLoader.LoadImage("IsFax.png");
                    _colIsFaxReaderInstalled.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colIsFaxReaderInstalled.Header.Caption = "";
                    _colIsFaxReaderInstalled.Hidden = false;
                    _colIsFaxReaderInstalled.Width = 30;
                    _colIsFaxReaderInstalled.Header.VisiblePosition = _visibilePosotion++;

                    ValueList _colIsFaxReaderInstalledList = new ValueList();
                    _colIsFaxReaderInstalledList.DisplayStyle = ValueListDisplayStyle.Picture;
                    _colIsFaxReaderInstalledList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(true, "UCStationsTableHOST_NOT_AVAILABLE", "IsFax.png"));
                    _colIsFaxReaderInstalled.ValueList = _colIsFaxReaderInstalledList;
                    // IsGatewayInstalled
                    UltraGridColumn _colIsGatewayInstalled = e.Layout.Bands[0].Columns["IsGatewayInstalled"];
                    // The Gateway column uses voip.png for both its header and its cells.
                    _colIsGatewayInstalled.Header.Appearance.Image = ResStringLoader.LoadImage("voip.png");
                    _colIsGatewayInstalled.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colIsGatewayInstalled.Header.Caption = "";
                    _colIsGatewayInstalled.Hidden = false;
                    _colIsGatewayInstalled.Width = 30;
                    _colIsGatewayInstalled.Header.VisiblePosition = _visibilePosotion++;

                    ValueList _colIsGatewayInstalledList = new ValueList();
                    _colIsGatewayInstalledList.DisplayStyle = ValueListDisplayStyle.Picture;
                    _colIsGatewayInstalledList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(true, "UCStationsTableHOST_NOT_AVAILABLE", "voip.png"));
                    _colIsGatewayInstalled.ValueList = _colIsGatewayInstalledList;
                    
                    //
                    // IsVideoRecorderInstalled
                    //
                    UltraGridColumn _colIsVideoRecorderInstalled = e.Layout.Bands[0].Columns["IsVideoRecorderInstalled"];
                    _colIsVideoRecorderInstalled.Header.Appearance.Image = ResStringLoader.LoadImage("video.png");
                    _colIsVideoRecorderInstalled.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colIsVideoRecorderInstalled.Header.Caption = "";
                    _colIsVideoRecorderInstalled.Header.VisiblePosition = _visibilePosotion++; ;
                    _colIsVideoRecorderInstalled.Hidden = false;
                    _colIsVideoRecorderInstalled.Width = 30;

                    ValueList _colIsVideoRecorderInstalledList = new ValueList();
                    _colIsVideoRecorderInstalledList.DisplayStyle = ValueListDisplayStyle.Picture;
                    _colIsVideoRecorderInstalledList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(true, "UCStationsTableHOST_NOT_AVAILABLE", "video.png"));
                    _colIsVideoRecorderInstalled.ValueList = _colIsVideoRecorderInstalledList;

                    //
                    // IsRaidInstalled
                    //
                    UltraGridColumn _colIsRaidInstalled = e.Layout.Bands[0].Columns["IsRaidInstalled"];
                    _colIsRaidInstalled.Header.Appearance.Image = ResStringLoader.LoadImage(@"file_server.png");
                    _colIsRaidInstalled.Header.Appearance.ImageHAlign = HAlign.Center;
                    _colIsRaidInstalled.Header.Caption = "";
                    // This is position 6, the last one. If a column is added after this block,
                    // that column becomes the one that ExtendLastColumn stretches instead.
                    _colIsRaidInstalled.Header.VisiblePosition = _visibilePosotion++;
                    _colIsRaidInstalled.Hidden = false;
                    _colIsRaidInstalled.Width = 30;

                    ValueList _colIsRaidInstalledList = new ValueList();
                    _colIsRaidInstalledList.DisplayStyle = ValueListDisplayStyle.Picture;
                    _colIsRaidInstalledList.ValueListItems.Add(NetUtils.ValueListItemFactory.Create(true, "UCStationsTableHOST_NOT_AVAILABLE", "file_server.png"));
                    _colIsRaidInstalled.ValueList = _colIsRaidInstalledList;
                }
            }
        }

        /// <summary>
        /// Tooltips use the "UCStationsTable" resource prefix, the same prefix as the State value
        /// list captions.
        /// </summary>
        private void ultraGridStations_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // when mouse enter 
            NetUtils.UltraGridToolTips.OnMouseEnterGrid(gStations, ultraToolTipManager1, "UCStationsTable");
        }

        /// <summary>
        /// Pairs with the enter handler; both pass the same grid and tooltip manager to NetUtils.
        /// </summary>
        private void ultraGridStations_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            NetUtils.UltraGridToolTips.OnMouseLeaveGrid(gStations, ultraToolTipManager1);
        }

        #endregion

        #region Component designer 

        /// <summary>
        /// Passed to the constructors of the toolbars manager, toolTip1 and the tooltip manager.
        /// Disposing it in Dispose therefore releases those three together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private UltraToolbarsManager ultraToolbarsManager1;
        /// <summary>
        /// RefreshList rebinds this grid to a new BindingList of StationWrapper on each call.
        /// </summary>
        private UltraGrid gStations;
        /// <summary>
        /// Holds one panel, keyed StationsCount, which RefreshList fills with the number of
        /// stations.
        /// </summary>
        private UltraStatusBar ctrlStatusBar;
        private UltraToolbarsDockArea _UCStations_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _UCStations_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _UCStations_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _UCStations_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Creates the grid, the status bar and its single panel, the toolbars manager with four
        /// dock areas and two tools plus a popup menu, and the tooltip components. It then applies
        /// localized resources and hooks up the grid events and Load. The grid is read-only:
        /// adding, deleting and updating are turned off, and clicking any cell selects its whole
        /// row, with at most one row selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStations));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DbPathEdit");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DbPathAddNew");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RecordStationPopupMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DbPathAddNew");
            this.gStations = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ctrlStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._UCStations_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCStations_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCStations_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UCStations_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gStations
            // 
            this.gStations.Cursor = System.Windows.Forms.Cursors.Default;
            this.gStations.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gStations.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gStations.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gStations.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gStations.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.gStations.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gStations.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.gStations.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gStations.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gStations.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gStations.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gStations.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gStations.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.gStations.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            resources.ApplyResources(this.gStations, "gStations");
            this.gStations.Name = "gStations";
            this.gStations.Tag = "UCStations";
            this.gStations.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridStations_InitializeLayout);
            this.gStations.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.ultraGridStations_BeforeSortChange);
            this.gStations.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridStations_MouseEnterElement);
            this.gStations.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridStations_MouseLeaveElement);
            // 
            // ctrlStatusBar
            // 
            resources.ApplyResources(this.ctrlStatusBar, "ctrlStatusBar");
            this.ctrlStatusBar.Name = "ctrlStatusBar";
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
            ultraStatusPanel1.Key = "StationsCount";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            this.ctrlStatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = "SharedPropsInternal";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            popupMenuTool1});
            // 
            // _UCStations_Toolbars_Dock_Area_Left
            // 
            this._UCStations_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCStations_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._UCStations_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._UCStations_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCStations_Toolbars_Dock_Area_Left, "_UCStations_Toolbars_Dock_Area_Left");
            this._UCStations_Toolbars_Dock_Area_Left.Name = "_UCStations_Toolbars_Dock_Area_Left";
            this._UCStations_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCStations_Toolbars_Dock_Area_Right
            // 
            this._UCStations_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCStations_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._UCStations_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._UCStations_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCStations_Toolbars_Dock_Area_Right, "_UCStations_Toolbars_Dock_Area_Right");
            this._UCStations_Toolbars_Dock_Area_Right.Name = "_UCStations_Toolbars_Dock_Area_Right";
            this._UCStations_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCStations_Toolbars_Dock_Area_Top
            // 
            this._UCStations_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCStations_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._UCStations_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._UCStations_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCStations_Toolbars_Dock_Area_Top, "_UCStations_Toolbars_Dock_Area_Top");
            this._UCStations_Toolbars_Dock_Area_Top.Name = "_UCStations_Toolbars_Dock_Area_Top";
            this._UCStations_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UCStations_Toolbars_Dock_Area_Bottom
            // 
            this._UCStations_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UCStations_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._UCStations_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._UCStations_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UCStations_Toolbars_Dock_Area_Bottom, "_UCStations_Toolbars_Dock_Area_Bottom");
            this._UCStations_Toolbars_Dock_Area_Bottom.Name = "_UCStations_Toolbars_Dock_Area_Bottom";
            this._UCStations_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // UCStations
            // 
            this.Controls.Add(this.gStations);
            this.Controls.Add(this._UCStations_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._UCStations_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._UCStations_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._UCStations_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ctrlStatusBar);
            this.Name = "UCStations";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCStations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal. When disposing is false, only the
            // base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Disposing components first releases the toolbars and tooltip managers before the
                // shared sound manager goes.
                if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    // SoundManager is a process-wide singleton, so disposing this control shuts it
                    // down for everyone; it is skipped in the designer, where it was never
                    // started.
                    SoundBlock.SoundManager.Instance.Dispose();
                }
            }
            // The base call disposes the child controls, such as the grid and the status bar.
            // These were added to Controls rather than to components, so the components.Dispose
            // call above does not reach them.
            base.Dispose(disposing);
        }

        #endregion
    }
}

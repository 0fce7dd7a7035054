/*
 * Shows one of three read-only lists (channels, operators or groups) in an Infragistics grid and
 * lets the caller read and set both the list and the selected rows. Each list is kept as a
 * BindingList of wrapper objects, and each grid sits on its own panel, with all panels docked to
 * fill the control. ToggleViewType is the single switch between modes: it makes exactly one panel
 * visible, rebinds that panel's grid to its current list and records the mode. The list setters
 * rebuild their BindingList and then call ToggleViewType, so assigning a list also changes the
 * visible mode. The selection properties read and write the selected grid rows by matching IDs,
 * and the InitializeLayout handlers set the column order, headers, images and sorting each time a
 * grid builds its layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using Dalc;
using Infragistics.Win;
using Infragistics.Win.Misc;

using NetUIResources;
using NetUtils;

namespace ArGui
{
    /// <summary>
    /// A user control that holds the three panels and swaps between them rather than creating and
    /// removing controls.
    /// </summary>
    public class UCSourceSelect : UserControl
    {
        /// <summary>
        /// Written only by ToggleViewType, after the panel switch, so ControlType always reports
        /// the last value passed there.
        /// </summary>
        private SourceType m_SourceType; 

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless set elsewhere and
        /// Dispose skips it.
        /// </summary>
        private IContainer components;
        private UltraGrid ultraGridGroups;
        private UltraGrid ultraGridChannels;
        private UltraGrid ultraGridOperators;
        private Panel pnlChannels;
        private UltraLabel lblChannels;
        private Panel pnlGroups;
        private Panel pnlOperators;
        private UltraLabel lblGroups;
        private UltraLabel lblOperators;

        /// <summary>
        /// Setting this goes through ToggleViewType, so it changes which panel is shown and rebinds
        /// that grid, not just the stored value.
        /// </summary>
        public SourceType ControlType
        {
            get
            {
                return m_SourceType;
            }
            set
            {
                ToggleViewType(value);
            }
        }
        
        /// <summary>
        /// The list setters replace these fields with new lists rather than clearing them, so a
        /// grid keeps showing the old list until ToggleViewType assigns its DataSource again.
        /// </summary>
        private BindingList<SourceWrapper> m_Channels = new BindingList<SourceWrapper>();
        private BindingList<CTIGroupWrapper> m_Groups = new BindingList<CTIGroupWrapper>();
        private BindingList<CTIOperatorWrapper> m_Operators = new BindingList<CTIOperatorWrapper>();

        public UCSourceSelect()
        {
            InitializeComponent();

            // Channels is the starting mode, and the three assignments below then bind every grid,
            // so all three grids have a data source from the start.
            ToggleViewType(SourceType.Channels);

            ultraGridChannels.DataSource = m_Channels;
            ultraGridGroups.DataSource = m_Groups;
            ultraGridOperators.DataSource = m_Operators;

        }

        /// <summary>
        /// Проинициализировать контрол выбора отправителей 
        /// </summary>
        /// <param name="_sourceType">Тип отображаемых отправителей</param>
        public UCSourceSelect(SourceType _sourceType)
        {
            InitializeComponent();

            // Only the grid for the given mode is bound here; the other two grids get their
            // DataSource when their mode is first selected.
            ToggleViewType(_sourceType);
        }

        // Переключить режим отображения
        public void ToggleViewType(SourceType _viewType)
        {
            // A value matching none of the three cases leaves the panels and bindings as they
            // were, but it is still stored in m_SourceType below.
            switch (_viewType)
            {
                case SourceType.Channels:
                    pnlChannels.Visible = true;
                    pnlOperators.Visible = false;
                    pnlGroups.Visible = false;
                    // Rebinding here picks up a list replaced by a setter; without it the grid
                    // would keep showing the previous list object.
                    ultraGridChannels.DataSource = m_Channels;
                    break;
                case SourceType.Operators:
                    pnlChannels.Visible = false;
                    pnlOperators.Visible = true;
                    pnlGroups.Visible = false;
                    ultraGridOperators.DataSource = m_Operators;
                    break;
                case SourceType.Groups:
                    pnlChannels.Visible = false;
                    pnlOperators.Visible = false;
                    pnlGroups.Visible = true;
                    ultraGridGroups.DataSource = m_Groups;
                    break;
            }

            m_SourceType = _viewType;
        }
        
        
        #region Properties
        
        /// <summary>
        /// Получает или устанавливает список отправителей
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Source[] Sources
        {
            get
            {
                // Unwraps each SourceWrapper in list order; an empty list gives an empty array,
                // never null.
                List<Source> sources = new List<Source>();
                foreach (SourceWrapper sw in m_Channels)
                {
                    sources.Add(sw.Source);
                }
                return sources.ToArray();
            }
            set
            {
                // Null is ignored, leaving the current list and the current mode untouched.
                if (value != null)
                {
                    m_Channels = new BindingList<SourceWrapper>();

                    foreach (Source source in value)
                    {
                        m_Channels.Add(new SourceWrapper(source));
                    }

                    // Called after the new list is filled so the grid binds to the complete list
                    // and the channel panel becomes visible.
                    ToggleViewType(SourceType.Channels);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Source[] SelectedSources
        {
            get
            {
                List<Source> sources = new List<Source>();
                // Reads the grid's selection, so rows only count if they are currently selected in
                // ultraGridChannels, whatever mode is showing.
                if (ultraGridChannels.Selected.Rows.Count > 0)
                {
                    foreach (UltraGridRow row in ultraGridChannels.Selected.Rows)
                    {
                        sources.Add(((SourceWrapper)row.ListObject).Source);
                    }
                }

                return sources.ToArray();
            }

            set
            {
                if (value != null)
                {
                    // Every row is set either way, so the call replaces the whole selection. For
                    // example, with rows of SourceID 1, 2 and 3 and a value holding only 2, row 2
                    // ends selected and rows 1 and 3 deselected; an empty array deselects every
                    // row.
                    foreach (UltraGridRow row in ultraGridChannels.Rows)
                    {
                        bool selected = false;
                        foreach (Source source in value)
                        {
                            if (((SourceWrapper)row.ListObject).SourceID == source.SourceID)
                            {
                                selected = true;
                                break;
                            }
                        }

                        if (selected)
                        {
                            row.Selected = true;
                        }
                        else
                        {
                            row.Selected = false;
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CTIOperator[] Operators
        {
            get
            {
                List<CTIOperator> operators = new List<CTIOperator>();
                // Unwraps each CTIOperatorWrapper in list order; no operators gives an empty
                // array.
                foreach (CTIOperatorWrapper o in m_Operators)
                {
                    operators.Add(o.CTIOperator);
                }
                return operators.ToArray();
            }

            set
            {
                // Null is ignored; otherwise the list is rebuilt and the operators panel is shown
                // and rebound.
                if (value != null)
                {
                    m_Operators = new BindingList<CTIOperatorWrapper>();

                    foreach (CTIOperator CTIOperator in value)
                    {
                        m_Operators.Add(new CTIOperatorWrapper(CTIOperator));
                    }

                    ToggleViewType(SourceType.Operators);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CTIOperator[] SelectedOperators
        {
            get
            {
                List<CTIOperator> operators = new List<CTIOperator>();
                // Each selected row's ListObject is cast to CTIOperatorWrapper, the type bound by
                // the Operators setter.
                if (ultraGridOperators.Selected.Rows.Count > 0)
                {
                    foreach (UltraGridRow row in ultraGridOperators.Selected.Rows)
                    {
                        operators.Add(((CTIOperatorWrapper)row.ListObject).CTIOperator);
                    }
                }

                return operators.ToArray();
            }

            set
            {
                if (value != null)
                {
                    // Unlike SelectedSources, this only turns rows on: rows already selected stay
                    // selected even if their ID is not in the value. For example, with row 1
                    // selected and a value holding only operator 2, both rows 1 and 2 end
                    // selected.
                    foreach (UltraGridRow row in ultraGridOperators.Rows)
                    {
                        foreach (CTIOperator o in value)
                        {
                            // The static object.Equals returns true when both IDs are null and
                            // otherwise calls Equals on the row's ID, so boxed IDs compare by
                            // value rather than by reference.
                            if (Equals(((CTIOperatorWrapper)row.ListObject).ID, o.ID))
                            {
                                row.Selected = true;
                            }
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CTIGroup[] Groups
        {
            get
            {
                List<CTIGroup> groups = new List<CTIGroup>();
                // Unwraps each CTIGroupWrapper in list order; no groups gives an empty array.
                foreach (CTIGroupWrapper g in m_Groups)
                {
                    groups.Add(g.CTIGroup);
                }
                return groups.ToArray();
            }

            set
            {
                // Null is ignored; otherwise the list is rebuilt and the groups panel is shown and
                // rebound.
                if (value != null)
                {
                    m_Groups = new BindingList<CTIGroupWrapper>();

                    foreach (CTIGroup CTIGroup in value)
                    {
                        m_Groups.Add(new CTIGroupWrapper(CTIGroup));
                    }

                    ToggleViewType(SourceType.Groups);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CTIGroup[] SelectedGroups
        {
            get
            {
                List<CTIGroup> groups = new List<CTIGroup>();
                if (ultraGridGroups.Selected.Rows.Count > 0)
                {
                    foreach (UltraGridRow row in ultraGridGroups.Selected.Rows)
                    {
                        groups.Add(((CTIGroupWrapper)row.ListObject).CTIGroup);
                    }
                }

                return groups.ToArray();
            }

            set
            {
                if (value != null)
                {
                    // Like SelectedOperators, this only adds rows to the selection and never
                    // deselects rows whose ID is not in the value.
                    foreach (UltraGridRow row in ultraGridGroups.Rows)
                    {
                        foreach (CTIGroup g in value)
                        {
                            if (Equals(((CTIGroupWrapper)row.ListObject).ID, g.ID))
                            {
                                row.Selected = true;
                            }
                        }

                    }
                }
            }
        }          
        #endregion	

        private void ultraGridChannels_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridColumn c;

            int visiblePosition = 0;

            // The shared layout settings are applied first so that the column settings below are
            // set after them.
            UltraGridUtils.SetCommonLayoutSelected(e.Layout);

            // Headers carry only images: every caption below is set to an empty string, so the
            // icon is the column's only label.
            e.Layout.Bands[0].Columns["Important"].Header.Appearance.Image = ResStringLoader.LoadImage("important.png");
            e.Layout.Bands[0].Columns["Important"].Header.Appearance.ImageHAlign = HAlign.Center;

            e.Layout.Bands[0].Columns["ChannelID"].Header.Appearance.Image = ResStringLoader.LoadImage("channel.png");//CHANNEL 
            e.Layout.Bands[0].Columns["ChannelID"].Header.Appearance.ImageHAlign = HAlign.Center;

            e.Layout.Bands[0].Columns["Name"].Header.Appearance.Image = ResStringLoader.LoadImage("task_edit.png");
            e.Layout.Bands[0].Columns["Name"].Header.Appearance.ImageHAlign = HAlign.Center;

            e.Layout.Bands[0].Columns["StationName"].Header.Appearance.Image = ResStringLoader.LoadImage("station.png");
            e.Layout.Bands[0].Columns["StationName"].Header.Appearance.ImageHAlign = HAlign.Center;

            // visiblePosition counts up from 0, giving the order Name (0), ChannelID (1),
            // StationName (2), Important (3).
            c = e.Layout.Bands[0].Columns["Name"];
            
            c.Header.Caption = "";
            c.Header.VisiblePosition = visiblePosition++;
            c.Hidden = false;

            c = e.Layout.Bands[0].Columns["ChannelID"];
            
            c.Header.Caption = "";
            c.Header.VisiblePosition = visiblePosition++;
            c.Header.Column.SortIndicator = SortIndicator.Ascending;
            c.Hidden = false;

            c = e.Layout.Bands[0].Columns["StationName"];
            
            c.Header.Caption = "";
            c.Header.VisiblePosition = visiblePosition++;
            c.Hidden = false;

            c = e.Layout.Bands[0].Columns["Important"];
            
            c.Header.Caption = "";
            c.Header.VisiblePosition = visiblePosition++;
            c.Hidden = false;

            // The value list is added only when it is not already in the layout, so a later layout
            // pass does not add a second list under the same key.
            if (ultraGridChannels.DisplayLayout.ValueLists.IndexOf("Important") < 0)
            {
                ValueList vl = ultraGridChannels.DisplayLayout.ValueLists.Add("Important");
                // Both items have empty text; only the true item gets an image, so true cells show
                // the picture and false cells show nothing.
                vl.ValueListItems.Add(true, "");
                vl.ValueListItems.Add(false, "");
                vl.ValueListItems[0].Appearance.Image = ResStringLoader.LoadImage("stationok.png");
                vl.ValueListItems[0].Appearance.ImageHAlign = HAlign.Center;
                vl.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;

                c.ValueList = ultraGridChannels.DisplayLayout.ValueLists["Important"];
                
            }

            // The ascending indicator on ChannelID is set again here, at the end of the handler.
            c = e.Layout.Bands[0].Columns["ChannelID"];
            c.Header.Column.SortIndicator = SortIndicator.Ascending;
        }

        private void ultraGridOperators_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

            UltraGridColumn c;

            int visiblePosition = 0;

            // Column order is OperatorNameEx (0), IsSupervisor (1), IsActual (2); with
            // AutoFitStyle set to ResizeAllColumns, the widths 60, 20 and 20 act as proportions,
            // giving the name column about 60 percent of the width.
            UltraGridUtils.SetCommonLayoutSelected(e.Layout);

            c = e.Layout.Bands[0].Columns["OperatorNameEx"];
            
            c.Header.Caption = ResStringLoader.LoadString("UCOperatorsOperatorsName");
            c.Header.Appearance.Image = ResStringLoader.LoadImage("cti_operator.png");
            c.Header.VisiblePosition = visiblePosition++;
            c.Width = 60;

            c = e.Layout.Bands[0].Columns["IsSupervisor"];
            
            c.Header.Caption = ResStringLoader.LoadString("UCOperatorsOperatorsIsSupervisor");
            c.Header.VisiblePosition = visiblePosition++;
            c.Width = 20;

            // Same pattern as the channels grid: the list is created once per layout, with an
            // image only on the true item.
            if (ultraGridOperators.DisplayLayout.ValueLists.IndexOf("IsSupervisor") < 0)
            {
                ValueList vl = ultraGridOperators.DisplayLayout.ValueLists.Add("IsSupervisor");
                vl.ValueListItems.Add(true, "");
                vl.ValueListItems.Add(false, "");
                vl.ValueListItems[0].Appearance.Image = ResStringLoader.LoadImage("stationok.png");
                vl.ValueListItems[0].Appearance.ImageHAlign = HAlign.Center;
                vl.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;

                c.ValueList = ultraGridOperators.DisplayLayout.ValueLists["IsSupervisor"];
                
            }

            c = e.Layout.Bands[0].Columns["IsActual"];
            
            c.Header.Caption = ResStringLoader.LoadString("UCOperatorsOperatorsIsActual");
            c.Header.VisiblePosition = visiblePosition++;
            c.Width = 20;

            // A separate value list is made for IsActual with the same image, so each column binds
            // to its own key.
            if (ultraGridOperators.DisplayLayout.ValueLists.IndexOf("IsActual") < 0)
            {
                ValueList vl = ultraGridOperators.DisplayLayout.ValueLists.Add("IsActual");
                vl.ValueListItems.Add(true, "");
                vl.ValueListItems.Add(false, "");
                vl.ValueListItems[0].Appearance.Image = ResStringLoader.LoadImage("stationok.png");
                vl.ValueListItems[0].Appearance.ImageHAlign = HAlign.Center;
                vl.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;

                c.ValueList = ultraGridOperators.DisplayLayout.ValueLists["IsActual"];
                
            }

            // The grid starts sorted ascending by operator name.
            c = e.Layout.Bands[0].Columns["OperatorNameEx"];
            c.Header.Column.SortIndicator = SortIndicator.Ascending;
        }

        private void ultraGridGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridColumn c;

            int visiblePosition = 0;

            UltraGridUtils.SetCommonLayoutSelected(e.Layout);

            // Row deletion is switched off here, in addition to the AllowUpdate setting made in
            // InitializeComponent.
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;

            // Name and Description both get width 50, so they share the grid width equally after
            // auto-fit.
            c = e.Layout.Bands[0].Columns["Name"];
            
            c.Header.Caption = ResStringLoader.LoadString("UCOperatorsGroupName");
            c.Header.Appearance.Image = ResStringLoader.LoadImage("cti_group.png");
            c.Header.VisiblePosition = visiblePosition++;
            c.Width = 50;

            c = e.Layout.Bands[0].Columns["Description"];
            
            c.Header.Caption = ResStringLoader.LoadString("UCOperatorsGroupDescription");
            c.Header.VisiblePosition = visiblePosition++;
            c.Width = 50;

            // The grid starts sorted ascending by group name.
            c = e.Layout.Bands[0].Columns["Name"];
            c.Header.Column.SortIndicator = SortIndicator.Ascending;
        }

        private void UCSourceSelect_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the component container when present and then always calls the base class,
        /// which disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three grids, panels and labels between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout so the layout is applied once at the end. All grids are read-only,
        /// select whole rows on cell click and sort on several columns from header clicks. All
        /// three panels fill the control at the same size, so their Visible flags decide which one
        /// is seen. The label texts are fixed strings rather than resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            ultraGridGroups = new UltraGrid();
            ultraGridChannels = new UltraGrid();
            ultraGridOperators = new UltraGrid();
            pnlChannels = new Panel();
            pnlGroups = new Panel();
            pnlOperators = new Panel();
            lblChannels = new UltraLabel();
            lblGroups = new UltraLabel();
            lblOperators = new UltraLabel();
            ((ISupportInitialize)ultraGridGroups).BeginInit();
            ((ISupportInitialize)ultraGridChannels).BeginInit();
            ((ISupportInitialize)ultraGridOperators).BeginInit();
            pnlChannels.SuspendLayout();
            pnlGroups.SuspendLayout();
            pnlOperators.SuspendLayout();
            SuspendLayout();

            // ultraGridGroups
            ultraGridGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ultraGridGroups.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            ultraGridGroups.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            ultraGridGroups.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridGroups.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            ultraGridGroups.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            ultraGridGroups.Location = new Point(3, 22);
            ultraGridGroups.Name = "ultraGridGroups";
            ultraGridGroups.Size = new Size(653, 465);
            ultraGridGroups.TabIndex = 14;
            ultraGridGroups.InitializeLayout += new InitializeLayoutEventHandler(ultraGridGroups_InitializeLayout);

            // ultraGridChannels
            ultraGridChannels.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ultraGridChannels.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            ultraGridChannels.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            ultraGridChannels.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridChannels.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            ultraGridChannels.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            ultraGridChannels.Location = new Point(3, 22);
            ultraGridChannels.Name = "ultraGridChannels";
            ultraGridChannels.Size = new Size(653, 465);
            ultraGridChannels.TabIndex = 9;
            ultraGridChannels.InitializeLayout += new InitializeLayoutEventHandler(ultraGridChannels_InitializeLayout);

            // ultraGridOperators
            ultraGridOperators.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ultraGridOperators.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            ultraGridOperators.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            ultraGridOperators.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridOperators.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            ultraGridOperators.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            ultraGridOperators.Location = new Point(3, 22);
            ultraGridOperators.Name = "ultraGridOperators";
            ultraGridOperators.Size = new Size(653, 465);
            ultraGridOperators.TabIndex = 10;
            ultraGridOperators.InitializeLayout += new InitializeLayoutEventHandler(ultraGridOperators_InitializeLayout);

            // pnlChannels
            pnlChannels.Controls.Add(ultraGridChannels);
            pnlChannels.Controls.Add(lblChannels);
            pnlChannels.Dock = DockStyle.Fill;
            pnlChannels.Location = new Point(0, 0);
            pnlChannels.Name = "pnlChannels";
            pnlChannels.Size = new Size(656, 487);
            pnlChannels.TabIndex = 15;

            // pnlGroups
            pnlGroups.Controls.Add(ultraGridGroups);
            pnlGroups.Controls.Add(lblGroups);
            pnlGroups.Dock = DockStyle.Fill;
            pnlGroups.Location = new Point(0, 0);
            pnlGroups.Name = "pnlGroups";
            pnlGroups.Size = new Size(656, 487);
            pnlGroups.TabIndex = 15;

            // pnlOperators
            pnlOperators.Controls.Add(ultraGridOperators);
            pnlOperators.Controls.Add(lblOperators);
            pnlOperators.Dock = DockStyle.Fill;
            pnlOperators.Location = new Point(0, 0);
            pnlOperators.Name = "pnlOperators";
            pnlOperators.Size = new Size(656, 487);
            pnlOperators.TabIndex = 15;

            // lblChannels
            lblChannels.Location = new Point(1, 8);
            lblChannels.Name = "lblChannels";
            lblChannels.Size = new Size(100, 15);
            lblChannels.TabIndex = 16;
            lblChannels.Text = "Channels:";

            // lblGroups
            lblGroups.Location = new Point(1, 8);
            lblGroups.Name = "lblGroups";
            lblGroups.Size = new Size(100, 15);
            lblGroups.TabIndex = 17;
            lblGroups.Text = "Groups:";

            // lblOperators
            lblOperators.Location = new Point(1, 8);
            lblOperators.Name = "lblOperators";
            lblOperators.Size = new Size(100, 15);
            lblOperators.TabIndex = 18;
            lblOperators.Text = "Operators:";

            // UCSourceSelect
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlGroups);
            Controls.Add(pnlChannels);
            Controls.Add(pnlOperators);
            Name = "UCSourceSelect";
            Size = new Size(656, 487);
            Load += new EventHandler(UCSourceSelect_Load);
            ((ISupportInitialize)ultraGridGroups).EndInit();
            ((ISupportInitialize)ultraGridChannels).EndInit();
            ((ISupportInitialize)ultraGridOperators).EndInit();
            pnlChannels.ResumeLayout(false);
            pnlGroups.ResumeLayout(false);
            pnlOperators.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}

/*
 * A user control that edits one of three schedule modes: no schedule, a weekly schedule, or a
 * single date-time interval. A combo box chooses the mode and TogglePanel shows the matching
 * panel. In weekly mode a grid holds one wrapper per weekday; Accept and Reset write the two time
 * editors into the selected rows and turn them on or off. Callers read and write the result
 * through ScheduleType, ScheduleDays and ScheduleInterval, which convert between the wrappers or
 * pickers and the ScheduleDay and ScheduleInterval objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NetUtils;
using Dalc.AR;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace ArGui
{
    public class UCScheduler : UserControl
    {
        /// <summary>
        /// Holds the state passed to the last TogglePanel call, so it matches the visible panel and
        /// the combo box index.
        /// </summary>
        private PanelState m_panelState;
        /// <summary>
        /// Replaced with a new object on every read of ScheduleInterval; it holds no state between
        /// calls.
        /// </summary>
        private ScheduleInterval interval;
        /// <summary>
        /// Rebuilt from scratch on every read of ScheduleDays.
        /// </summary>
        private List<ScheduleDay> assignedScheduleCollection;
        private Infragistics.Win.Appearance m_appearanceActive = new Infragistics.Win.Appearance();
        private Infragistics.Win.Appearance m_appearanceInactive = new Infragistics.Win.Appearance();
        /// <summary>
        /// Grid data source with one wrapper for each weekday, filled once in the constructor and
        /// never added to or removed from later; grid rows map back to it through ListIndex.
        /// </summary>
        private BindingList<ScheduleDayWrapper> scheduleCollection = new BindingList<ScheduleDayWrapper>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbScheduleTypeSelect;
        private Infragistics.Win.Misc.UltraGroupBox groupMain;
        private System.Windows.Forms.Panel pnlNoSchedule;
        private Infragistics.Win.Misc.UltraLabel lblNoSchedule;
        private System.Windows.Forms.Panel pnlDaysOfWeek;
        private Infragistics.Win.Misc.UltraLabel lblDayTimeTo;
        private Infragistics.Win.Misc.UltraLabel lblDayTimeFrom;
        private NetUtils.UCTimeSpanEditor ucTimeMax;
        private NetUtils.UCTimeSpanEditor ucTimeMin;
        private System.Windows.Forms.Panel pnlTimeRange;
        private System.Windows.Forms.DateTimePicker dtPickerMin;
        private Infragistics.Win.Misc.UltraLabel lblTimeRangeTo;
        private Infragistics.Win.Misc.UltraLabel lblTimeRangeFrom;
        private System.Windows.Forms.DateTimePicker dtPickerMax;
        private NetUtils.UCTimeSpanEditor ucTimeRangeMin;
        private NetUtils.UCTimeSpanEditor ucTimeRangeMax;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridDays;
        private Infragistics.Win.Misc.UltraButton btnReset;
        private Infragistics.Win.Misc.UltraButton btnAccept;

        public enum PanelState
        { None, DaysOfWeek, TimeRange }

        /// <summary>
        /// Тип расписания
        /// </summary>
        [SettingsBindable(true), Description("Установить/получить тип представления расписания"),
        DefaultValue(""), Category("Extended")]
        public PanelState ScheduleType
        {
            get
            {
                return m_panelState;
            }
            set
            {
                // TogglePanel also moves the combo box selection, so setting this property keeps
                // the combo box and the panels in step.
                TogglePanel(value);
            }
        }

        /// <summary>
        /// Промежуток действия 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleInterval ScheduleInterval
        {
            get
            {
                // The interval joins the calendar day of each picker with the time-of-day of its
                // editor and ignores the picker's own time; for example, a start picker at 15:30
                // and an editor at 08:00:00 give that day at 08:00.
                interval = new ScheduleInterval();
                DateTime tMin = dtPickerMin.Value.Date;
                DateTime tMax = dtPickerMax.Value.Date;
                interval.FromDate = tMin.AddSeconds(ucTimeRangeMin.TimeSpan.TotalSeconds);
                interval.ToDate = tMax.AddSeconds(ucTimeRangeMax.TimeSpan.TotalSeconds);
                return interval;
            }
            set
            {
                // The pickers get the full values and the editors get only the time-of-day, so the
                // getter rebuilds the same moments.
                dtPickerMin.Value = value.FromDate;
                dtPickerMax.Value = value.ToDate;
                ucTimeRangeMin.TimeSpan = value.FromDate.TimeOfDay;
                ucTimeRangeMax.TimeSpan = value.ToDate.TimeOfDay;
            }
        }

        /// <summary>
        /// Коллекция дней
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ScheduleDay> ScheduleDays
        {
            get
            {
                // Only active wrappers are returned, in grid order, which starts at the configured
                // first day of the week.
                assignedScheduleCollection = new List<ScheduleDay>();
                foreach (ScheduleDayWrapper scheduleDayWrapper in scheduleCollection)
                {
                    if (scheduleDayWrapper.IsActive)
                    {
                        assignedScheduleCollection.Add(scheduleDayWrapper.ScheduleDay);
                    }
                }
                return assignedScheduleCollection;
            }
            set
            {
                // A null value is ignored and leaves every row as it was.
                if (value != null)
                {
                    foreach (ScheduleDayWrapper scheduleDayWrapper in scheduleCollection)
                    {
                        bool found = false;
                        foreach (ScheduleDay scheduleDay in value)
                        {
                            // For each weekday the first entry with that DayOfWeek wins; later
                            // entries for the same day are skipped by the break.
                            if (scheduleDay.DayOfWeek == scheduleDayWrapper.DayOfWeek)
                            {
                                scheduleDayWrapper.ScheduleDay = scheduleDay;
                                scheduleDayWrapper.IsActive = true;
                                found = true;
                                break;
                            }
                        }
                        // Weekdays missing from the list become inactive but keep their last
                        // times.
                        if (!found)
                            scheduleDayWrapper.IsActive = false;
                    }
                    RefreshAppearance();
                    // ResetBindings makes the grid re-read every wrapper after the bulk change.
                    scheduleCollection.ResetBindings();
                }
            }
        }

        public void RefreshAppearance()
        {
            // Active rows are drawn with the window colour and inactive rows with the button-face
            // colour, the same colour as the grid's default row appearance.
            foreach (UltraGridRow row in ultraGridDays.Rows)
            {
                if (((ScheduleDayWrapper)row.ListObject).IsActive)
                {
                    row.Appearance = m_appearanceActive;
                }
                else
                {
                    row.Appearance = m_appearanceInactive;
                }

            }
        }
        public UCScheduler()
        {
            InitializeComponent();

            dtPickerMin.Value = DateTime.Today;
            // One second before tomorrow, so the default range covers the whole of today, 00:00:00
            // to 23:59:59.
            dtPickerMax.Value = DateTime.Today.AddDays(1).AddSeconds(-1);

            // The range editors take the pickers' times, 00:00:00 and 23:59:59, so that the
            // ScheduleInterval getter gives the same default range.
            ucTimeRangeMin.TimeSpan = dtPickerMin.Value.TimeOfDay;
            ucTimeRangeMax.TimeSpan = dtPickerMax.Value.TimeOfDay;

            m_appearanceInactive.BackColor = SystemColors.ButtonFace;
            m_appearanceInactive.ForeColor = SystemColors.WindowText;
            m_appearanceActive.BackColor = SystemColors.Window;
            m_appearanceActive.ForeColor = SystemColors.WindowText;

            #region Init DataSource

                        string[] names = Enum.GetNames(typeof(DayOfWeek));
                        // The configured constant must parse as an integer in 0..6, because it
                        // indexes the DayOfWeek names, which run Sunday (0) to Saturday (6).
                        int firstDay = int.Parse(Dalc.ConstantsDalc.GetConstant("FirstDayWeek"));

                        // The two loops rotate the week so that it starts at firstDay; with
                        // firstDay 1 the rows are Monday through Saturday, then Sunday.
                        for (int j = firstDay; j < names.Length; j++)
                        {
                            // The wrapper's display text is the localized resource string keyed by
                            // the English day name.
                            ScheduleDayWrapper scheduleDayWrapper = new ScheduleDayWrapper(NetUIResources.ResStringLoader.LoadString(names[j]));
                            scheduleDayWrapper.DayOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), names[j]);
                            scheduleCollection.Add(scheduleDayWrapper);
                        }
                        for (int j = 0; j < firstDay; j++)
                        {
                            ScheduleDayWrapper scheduleDayWrapper = new ScheduleDayWrapper(NetUIResources.ResStringLoader.LoadString(names[j]));
                            scheduleDayWrapper.DayOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), names[j]);
                            scheduleCollection.Add(scheduleDayWrapper);
                        }

            #endregion
            // The collection is bound only after it is filled; binding raises InitializeLayout,
            // which needs the wrapper's columns.
            ultraGridDays.DataSource = scheduleCollection;

            // Selecting item 0 raises the combo handler, which switches to the no-schedule panel.
            if (cmbScheduleTypeSelect.Items.Count > 0)
                cmbScheduleTypeSelect.SelectedItem = cmbScheduleTypeSelect.Items[0];

            TogglePanel(PanelState.None);
        }

        /// <summary>
        /// Обработчик выбора типа расписания
        /// </summary>
        private void cmbScheduleTypeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is no schedule and 1 is days of week; any other index, 2 included, is the
            // time range.
            if (cmbScheduleTypeSelect.SelectedIndex == 0)
                TogglePanel(PanelState.None);
            else if (cmbScheduleTypeSelect.SelectedIndex == 1)
                TogglePanel(PanelState.DaysOfWeek);
            else
                TogglePanel(PanelState.TimeRange);
        }
        /// <summary>
        /// Делает видимым соотвествующий панель 
        /// </summary>
        private void TogglePanel(PanelState _state)
        {
            // Each known state shows exactly one of the three panels.
            switch (_state)
            {
                case PanelState.None:
                    pnlNoSchedule.Visible = true;
                    pnlDaysOfWeek.Visible = false;
                    pnlTimeRange.Visible = false;
                    // Setting SelectedIndex re-enters cmbScheduleTypeSelect_SelectedIndexChanged
                    // when the index changes; that call comes back here with the same state and
                    // sets the same index, which raises no further event, so the round trip stops.
                    cmbScheduleTypeSelect.SelectedIndex = 0;
                    break;
                case PanelState.DaysOfWeek:
                    pnlNoSchedule.Visible = false;
                    pnlDaysOfWeek.Visible = true;
                    pnlTimeRange.Visible = false;
                    cmbScheduleTypeSelect.SelectedIndex = 1;
                    break;
                case PanelState.TimeRange:
                    pnlNoSchedule.Visible = false;
                    pnlDaysOfWeek.Visible = false;
                    pnlTimeRange.Visible = true;
                    cmbScheduleTypeSelect.SelectedIndex = 2;
                    break;
                default:
                    break;
            }
            // Stored even for an unlisted value, which the default branch leaves with the panels
            // as they were.
            m_panelState = _state;
        }

        #region UltraGrid lesson

        /// <summary>
        /// Обработчик изменения минимального времени "до"
        /// </summary>
        private void ucTimeMin_DataChanged()
        {
            // Keeps the day's end time at or after its start by pushing the end up; for example,
            // raising the start to 10:00 with the end at 09:00 sets the end to 10:00.
            if (ucTimeMax.TimeSpan < ucTimeMin.TimeSpan) ucTimeMax.TimeSpan = ucTimeMin.TimeSpan;
        }

        /// <summary>
        /// Обработчик изменения максимального времени "от"
        /// </summary>
        private void ucTimeMax_DataChanged()
        {
            // The mirror rule: lowering the end below the start pulls the start down to it.
            if (ucTimeMax.TimeSpan < ucTimeMin.TimeSpan) ucTimeMin.TimeSpan = ucTimeMax.TimeSpan;
        }

        /// <summary>
        /// Обработчик нажатия кнопки "установить время"
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (ultraGridDays.Selected.Rows.Count > 0)
            {
                foreach (UltraGridRow row in ultraGridDays.Selected.Rows)
                {
                    // Times are stored as whole seconds from midnight; for example, 08:30:00
                    // becomes 30600. ListIndex points into scheduleCollection even after the user
                    // sorts the grid by its headers.
                    scheduleCollection[row.ListIndex].FromTime = (int)ucTimeMin.TimeSpan.TotalSeconds;
                    scheduleCollection[row.ListIndex].ToTime = (int)ucTimeMax.TimeSpan.TotalSeconds;
                    scheduleCollection[row.ListIndex].IsActive = true;                    
                    // ResetItem makes the grid redraw the row's From and To text after the wrapper
                    // changes.
                    scheduleCollection.ResetItem(row.ListIndex);
                    row.Appearance = m_appearanceActive;
                }
            }
        }

        /// <summary>
        /// Обработчик нажатия кнопки "сбросить время"
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (ultraGridDays.Selected.Rows.Count > 0)
            {
                foreach (UltraGridRow row in ultraGridDays.Selected.Rows)
                {
                    // Only the flag is cleared; FromTime and ToTime keep their values and reappear
                    // if the row is accepted again.
                    scheduleCollection[row.ListIndex].IsActive = false;
                    scheduleCollection.ResetItem(row.ListIndex);
                    row.Appearance = m_appearanceInactive;
                }
            }
        }

        private void ultraGridDays_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
        {
        }

        /// <summary>
        /// Обработчик смены выбранной строки
        /// </summary>
        private void ultraGridDays_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            if (ultraGridDays.Selected.Rows.Count == 0)
                return;

            // Only the first selected row feeds the editors when several are selected.
            int fromTime = scheduleCollection[ultraGridDays.Selected.Rows[0].ListIndex].FromTime;
            int toTime = scheduleCollection[ultraGridDays.Selected.Rows[0].ListIndex].ToTime;

            // An inactive row leaves the editors as they were, so Accept applies whatever times
            // they last showed.
            if (scheduleCollection[ultraGridDays.Selected.Rows[0].ListIndex].IsActive)
            {
                ucTimeMin.TimeSpan = TimeSpan.FromSeconds(fromTime);
                ucTimeMax.TimeSpan = TimeSpan.FromSeconds(toTime);
            }

        }

        /// <summary>
        /// Обработчик перед сменой активного элемента
        /// </summary>
        private void ultraGridDays_BeforeRowActivate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
        }

        #endregion

        #region TimeRange lesson

        /// <summary>
        /// Обработчик изменения минимального времени (для даты от)
        /// </summary>
        private void ucTimeRangeMin_DataChanged()
        {
            // Acts only when the end time is before the start time and the end date is not after
            // the start date; then the end editor and end picker are moved up to match the start.
            if (ucTimeRangeMax.TimeSpan < ucTimeRangeMin.TimeSpan && dtPickerMax.Value.Date <= dtPickerMin.Value.Date)
            {
                ucTimeRangeMax.TimeSpan = ucTimeRangeMin.TimeSpan;
                dtPickerMax.Value = dtPickerMin.Value;
            }
        }

        /// <summary>
        /// Обработчик изменения максимального времени (для даты до)
        /// </summary>
        private void ucTimeRangeMax_DataChanged()
        {
            // The mirror of the start handler: a too-early end drags the start time and start
            // picker down to it.
            if (ucTimeRangeMax.TimeSpan < ucTimeRangeMin.TimeSpan && dtPickerMax.Value.Date <= dtPickerMin.Value.Date)
            {
                ucTimeRangeMin.TimeSpan = ucTimeRangeMax.TimeSpan;
                dtPickerMin.Value = dtPickerMax.Value;
            }
        }

        /// <summary>
        /// Обработчик изменения даты "от"
        /// </summary>
        private void dtPickerMin_ValueChanged(object sender, EventArgs e)
        {
            // Compares full picker values, time included; when the end is not after the start, the
            // end picker is moved to the start.
            if (dtPickerMax.Value <= dtPickerMin.Value)
            {
                dtPickerMax.Value = dtPickerMin.Value;
                if (ucTimeRangeMax.TimeSpan < ucTimeRangeMin.TimeSpan)
                {
                    ucTimeRangeMax.TimeSpan = ucTimeRangeMin.TimeSpan;
                }
            }
        }

        /// <summary>
        /// Обработчик изменения даты до
        /// </summary>
        private void dtPickerMax_ValueChanged(object sender, EventArgs e)
        {
            // When the end picker is moved to or before the start, the start picker follows it
            // back, and the start time is lowered if it is after the end time.
            if (dtPickerMax.Value <= dtPickerMin.Value)
            {
                dtPickerMin.Value = dtPickerMax.Value;
                if (ucTimeRangeMax.TimeSpan < ucTimeRangeMin.TimeSpan)
                {
                    ucTimeRangeMin.TimeSpan = ucTimeRangeMax.TimeSpan;
                }
            }
        }

        #endregion

        #region Initializers

        /// <summary>
        /// Инициализация грида
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // Runs only when the bound list has produced columns; the three named columns must
            // exist on the wrapper or the indexer lookups fail.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                UltraGridColumn column;
                int visiblePosition = 0;

                column = e.Layout.Bands[0].Columns["DayName"];
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCScheduler_Day");
                // The header Tag keeps a copy of the localized caption.
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                // visiblePosition++ places the columns left to right as day, from and to.
                column.Header.VisiblePosition = visiblePosition++;
                column.Hidden = false;
                // With the ResizeAllColumns fit style set in InitializeComponent, the grid scales
                // columns to fill its width, so these widths act mainly as proportions.
                column.Width = 46;

                column = e.Layout.Bands[0].Columns["FromTimeText"];
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCScheduler_From");
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.VisiblePosition = visiblePosition++;
                column.Hidden = false;
                column.Width = 27;

                column = e.Layout.Bands[0].Columns["ToTimeText"];
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCScheduler_To");
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.VisiblePosition = visiblePosition++;
                column.Hidden = false;
                column.Width = 27;

                // Called after the column setup, so any setting it makes on the layout comes after
                // the ones above.
                NetUtils.UltraGridUtils.SetCommonLayout(e.Layout);
            }
        }

        #endregion

        private void UCScheduler_Load(object sender, EventArgs e)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            // Frees only the designer container; the two Appearance fields are not disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The combo box gets three resource strings, whose positions 0, 1 and 2 must match the
        /// index-to-mode mapping in cmbScheduleTypeSelect_SelectedIndexChanged. The grid allows no
        /// add, delete or cell editing and uses extended row selection, so rows change only through
        /// Accept and Reset and several days can be set at once. The day editors default to
        /// 00:00:00 and 23:59:59.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCScheduler));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.cmbScheduleTypeSelect = new System.Windows.Forms.ComboBox();
            this.groupMain = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlDaysOfWeek = new System.Windows.Forms.Panel();
            this.btnReset = new Infragistics.Win.Misc.UltraButton();
            this.btnAccept = new Infragistics.Win.Misc.UltraButton();
            this.ultraGridDays = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ucTimeMax = new NetUtils.UCTimeSpanEditor();
            this.ucTimeMin = new NetUtils.UCTimeSpanEditor();
            this.lblDayTimeFrom = new Infragistics.Win.Misc.UltraLabel();
            this.lblDayTimeTo = new Infragistics.Win.Misc.UltraLabel();
            this.pnlTimeRange = new System.Windows.Forms.Panel();
            this.ucTimeRangeMax = new NetUtils.UCTimeSpanEditor();
            this.ucTimeRangeMin = new NetUtils.UCTimeSpanEditor();
            this.lblTimeRangeTo = new Infragistics.Win.Misc.UltraLabel();
            this.lblTimeRangeFrom = new Infragistics.Win.Misc.UltraLabel();
            this.dtPickerMax = new System.Windows.Forms.DateTimePicker();
            this.dtPickerMin = new System.Windows.Forms.DateTimePicker();
            this.pnlNoSchedule = new System.Windows.Forms.Panel();
            this.lblNoSchedule = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).BeginInit();
            this.groupMain.SuspendLayout();
            this.pnlDaysOfWeek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDays)).BeginInit();
            this.pnlTimeRange.SuspendLayout();
            this.pnlNoSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbScheduleTypeSelect
            // 
            resources.ApplyResources(this.cmbScheduleTypeSelect, "cmbScheduleTypeSelect");
            this.cmbScheduleTypeSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScheduleTypeSelect.FormattingEnabled = true;
            this.cmbScheduleTypeSelect.Items.AddRange(new object[] {
            resources.GetString("cmbScheduleTypeSelect.Items"),
            resources.GetString("cmbScheduleTypeSelect.Items1"),
            resources.GetString("cmbScheduleTypeSelect.Items2")});
            this.cmbScheduleTypeSelect.Name = "cmbScheduleTypeSelect";
            this.cmbScheduleTypeSelect.SelectedIndexChanged += new System.EventHandler(this.cmbScheduleTypeSelect_SelectedIndexChanged);
            // 
            // groupMain
            // 
            this.groupMain.Controls.Add(this.cmbScheduleTypeSelect);
            this.groupMain.Controls.Add(this.pnlTimeRange);
            this.groupMain.Controls.Add(this.pnlNoSchedule);
            this.groupMain.Controls.Add(this.pnlDaysOfWeek);
            resources.ApplyResources(this.groupMain, "groupMain");
            this.groupMain.Name = "groupMain";
            this.groupMain.SupportThemes = false;
            // 
            // pnlDaysOfWeek
            // 
            resources.ApplyResources(this.pnlDaysOfWeek, "pnlDaysOfWeek");
            this.pnlDaysOfWeek.Controls.Add(this.btnReset);
            this.pnlDaysOfWeek.Controls.Add(this.btnAccept);
            this.pnlDaysOfWeek.Controls.Add(this.ultraGridDays);
            this.pnlDaysOfWeek.Controls.Add(this.ucTimeMax);
            this.pnlDaysOfWeek.Controls.Add(this.ucTimeMin);
            this.pnlDaysOfWeek.Controls.Add(this.lblDayTimeFrom);
            this.pnlDaysOfWeek.Controls.Add(this.lblDayTimeTo);
            this.pnlDaysOfWeek.Name = "pnlDaysOfWeek";
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnAccept
            // 
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // ultraGridDays
            // 
            resources.ApplyResources(this.ultraGridDays, "ultraGridDays");
            this.ultraGridDays.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridDays.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ultraGridDays.DisplayLayout.Override.ActiveRowAppearance = appearance1;
            this.ultraGridDays.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridDays.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDays.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDays.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridDays.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridDays.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance2.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ultraGridDays.DisplayLayout.Override.RowAppearance = appearance2;
            this.ultraGridDays.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridDays.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridDays.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridDays.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridDays.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridDays.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridDays.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGridDays.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGridDays.Name = "ultraGridDays";
            this.ultraGridDays.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGridDays.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridDays_AfterSelectChange);
            this.ultraGridDays.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.ultraGridDays_BeforeSelectChange);
            this.ultraGridDays.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGridDays_BeforeRowActivate);
            // 
            // ucTimeMax
            // 
            resources.ApplyResources(this.ucTimeMax, "ucTimeMax");
            this.ucTimeMax.Name = "ucTimeMax";
            this.ucTimeMax.TimeSpan = System.TimeSpan.Parse("23:59:59");
            this.ucTimeMax.TotalSeconds = 86399;
            this.ucTimeMax.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(this.ucTimeMax_DataChanged);
            // 
            // ucTimeMin
            // 
            resources.ApplyResources(this.ucTimeMin, "ucTimeMin");
            this.ucTimeMin.Name = "ucTimeMin";
            this.ucTimeMin.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.ucTimeMin.TotalSeconds = 0;
            this.ucTimeMin.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(this.ucTimeMin_DataChanged);
            // 
            // lblDayTimeFrom
            // 
            resources.ApplyResources(this.lblDayTimeFrom, "lblDayTimeFrom");
            this.lblDayTimeFrom.Name = "lblDayTimeFrom";
            // 
            // lblDayTimeTo
            // 
            resources.ApplyResources(this.lblDayTimeTo, "lblDayTimeTo");
            this.lblDayTimeTo.Name = "lblDayTimeTo";
            // 
            // pnlTimeRange
            // 
            resources.ApplyResources(this.pnlTimeRange, "pnlTimeRange");
            this.pnlTimeRange.Controls.Add(this.ucTimeRangeMax);
            this.pnlTimeRange.Controls.Add(this.ucTimeRangeMin);
            this.pnlTimeRange.Controls.Add(this.lblTimeRangeTo);
            this.pnlTimeRange.Controls.Add(this.lblTimeRangeFrom);
            this.pnlTimeRange.Controls.Add(this.dtPickerMax);
            this.pnlTimeRange.Controls.Add(this.dtPickerMin);
            this.pnlTimeRange.Name = "pnlTimeRange";
            // 
            // ucTimeRangeMax
            // 
            resources.ApplyResources(this.ucTimeRangeMax, "ucTimeRangeMax");
            this.ucTimeRangeMax.Name = "ucTimeRangeMax";
            this.ucTimeRangeMax.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.ucTimeRangeMax.TotalSeconds = 0;
            this.ucTimeRangeMax.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(this.ucTimeRangeMax_DataChanged);
            // 
            // ucTimeRangeMin
            // 
            resources.ApplyResources(this.ucTimeRangeMin, "ucTimeRangeMin");
            this.ucTimeRangeMin.Name = "ucTimeRangeMin";
            this.ucTimeRangeMin.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.ucTimeRangeMin.TotalSeconds = 0;
            this.ucTimeRangeMin.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(this.ucTimeRangeMin_DataChanged);
            // 
            // lblTimeRangeTo
            // 
            resources.ApplyResources(this.lblTimeRangeTo, "lblTimeRangeTo");
            this.lblTimeRangeTo.Name = "lblTimeRangeTo";
            // 
            // lblTimeRangeFrom
            // 
            resources.ApplyResources(this.lblTimeRangeFrom, "lblTimeRangeFrom");
            this.lblTimeRangeFrom.Name = "lblTimeRangeFrom";
            // 
            // dtPickerMax
            // 
            resources.ApplyResources(this.dtPickerMax, "dtPickerMax");
            this.dtPickerMax.Name = "dtPickerMax";
            this.dtPickerMax.ValueChanged += new System.EventHandler(this.dtPickerMax_ValueChanged);
            // 
            // dtPickerMin
            // 
            resources.ApplyResources(this.dtPickerMin, "dtPickerMin");
            this.dtPickerMin.Name = "dtPickerMin";
            this.dtPickerMin.ValueChanged += new System.EventHandler(this.dtPickerMin_ValueChanged);
            // 
            // pnlNoSchedule
            // 
            resources.ApplyResources(this.pnlNoSchedule, "pnlNoSchedule");
            this.pnlNoSchedule.Controls.Add(this.lblNoSchedule);
            this.pnlNoSchedule.Name = "pnlNoSchedule";
            // 
            // lblNoSchedule
            // 
            resources.ApplyResources(this.lblNoSchedule, "lblNoSchedule");
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            this.lblNoSchedule.Appearance = appearance3;
            this.lblNoSchedule.Name = "lblNoSchedule";
            // 
            // UCScheduler
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupMain);
            this.MinimumSize = new System.Drawing.Size(180, 212);
            this.Name = "UCScheduler";
            this.Load += new System.EventHandler(this.UCScheduler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).EndInit();
            this.groupMain.ResumeLayout(false);
            this.pnlDaysOfWeek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDays)).EndInit();
            this.pnlTimeRange.ResumeLayout(false);
            this.pnlNoSchedule.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

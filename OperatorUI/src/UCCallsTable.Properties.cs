/*
 * Backs the calls grid of an operator tab. It keeps the label colours and the label menu in step
 * with the current call labels, and it switches auto-refresh on and off. It reads the selection in
 * both single-call rows and complex-call rows, and it gathers player, emotion and desktop-activity
 * labels for one call. It also applies filters, selects calls requested from outside, and tears
 * the control down on close. Filter and auto-refresh settings live in the shared m_options object.
 * External selection and "find recording" put a comma-joined call ID list into m_callIDs and set
 * isFindRecordingActive before calling OnRefresh. OnClosing disposes the grid, toolbars and timer,
 * so it must be the last call made on the control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using System.Windows.Forms;
using ArGui;
using CallsFilterLib;
using Dalc;
using Dalc.QM;
using ErrorsHandling;
using FilenameSystem;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using MediaUtils;
using MMiscLib;
using NetUIResources;
using NetUtils;
using OscillogramBuilder.OscilloBox;
using PlayerGUI;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls;
using RALMEFEN.Utils;
using UserProfile;
using CarrierDataService = RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI.DesktopLoggerDataServiceDalc;
using UserDefinedFieldsDictionary = System.Collections.Generic.Dictionary<string, string>;

namespace OperatorUI
{
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        #region Properties
        
        /// <summary>
        /// Write-only. Assigning it rebuilds the per-label row styles and the label popup menu. The
        /// value must not be null, because the first foreach would throw.
        /// </summary>
        public CallLabel[] CallLabels
        {
            set
            {
                // The previous array is kept so that its buttons can be taken out of the toolbar
                // manager once m_callLabels points at the new array.
                var callLabelsOld = m_callLabels;
                m_callLabels = value;
                // Styles are rebuilt from scratch. If the same label ID appears twice, the colours
                // of its last occurrence win.
                m_labelRowStyles.Clear();
                foreach (var dataLabel in m_callLabels)
                {
                    m_labelRowStyles[dataLabel.ID] = new GridRowStyle(Color.FromArgb(dataLabel.BackColor),
                                                                      Color.FromArgb(dataLabel.ForeColor));
                }

                {
                    var labelKeys = new Hashtable();
                    foreach (var dataLabel in m_callLabels)
                    {
                        labelKeys[dataLabel.ID] = dataLabel.LocalizedName;
                    }

                    // The popup menu must already be registered in the toolbar manager under this
                    // key, or the cast or the lookup fails.
                    var popupMenuTool = (PopupMenuTool) ultraToolbarsManager1.Tools["PopupMenuCallsLabels"];
                    popupMenuTool.Tools.Clear();

                    // The menu is emptied and the clear entry is added first, so it always stays
                    // at the top above the label buttons.
                    popupMenuTool.Tools.AddTool("CallLabelClear");

                    // On the first assignment there is nothing to remove. Later, the old buttons
                    // leave the manager so that new buttons keyed by the same label ID strings can
                    // be added.
                    if (callLabelsOld != null)
                    {
                        foreach (var oldLabel in callLabelsOld)
                        {
                            var id = oldLabel.ID.ToString();
                            var oldButton = (ButtonTool) ultraToolbarsManager1.Tools[id];
                            // The old shortcut is set to Ctrl0 before removal. No new button gets
                            // Ctrl0, because numbering starts at Ctrl1.
                            oldButton.SharedProps.Shortcut = Shortcut.Ctrl0;
                            ultraToolbarsManager1.Tools.Remove(oldButton);
                        }
                    }

                    // Shortcut values Ctrl1..Ctrl9 are consecutive. So counter 0 gives Ctrl1 and
                    // counter 8 gives Ctrl9, and the tenth label onward gets no shortcut.
                    var shortcutCounter = 0;
                    foreach (var labelData in m_callLabels)
                    {
                        var idc = labelData.ID.ToString();
                        // The button key is the label ID as a string, and its menu appearance uses
                        // the style just built, so each entry shows the label's row colours.
                        var buttonTool = new ButtonTool(idc)
                                             {
                                                 SharedProps =
                                                     {
                                                         Caption = labelData.LocalizedName,
                                                         AppearancesLarge =
                                                             {
                                                                 AppearanceOnMenu =
                                                                     m_labelRowStyles[
                                                                         labelData.ID].Regular
                                                             },
                                                         AppearancesSmall =
                                                             {
                                                                 AppearanceOnMenu =
                                                                     m_labelRowStyles[
                                                                         labelData.ID].Regular
                                                             }
                                                     }
                                             };
                        //Позволяет назначить шорткаты цифрам 0-8. Условие добавлено для того, чтобы
                        //эти шорткаты не выходили за рамки символов
                        if (0 <= shortcutCounter && shortcutCounter <= 8)
                        {
                            buttonTool.SharedProps.Shortcut = Shortcut.Ctrl1 + shortcutCounter;
                        }

                        // The tool must be registered in the manager first; AddTool on the popup
                        // then adds an instance by that key.
                        ultraToolbarsManager1.Tools.Add(buttonTool);
                        popupMenuTool.Tools.AddTool(idc);
                        shortcutCounter++;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the live options object, so changes made through it affect the filter and
        /// auto-refresh state used here.
        /// </summary>
        public OperatorTabOptions Options { get { return m_options; } }

        public FilterPresetManager FilterPresetManager
        {
            get { return m_FilterPresetManager; }
            set { m_FilterPresetManager = value; }
        }

        /// <summary>
        /// True only when the control sits directly on a tab page whose tab is active. Any other
        /// parent gives false.
        /// </summary>
        public Boolean IsActive
        {
            get
            {
                var parent = Parent as Infragistics.Win.UltraWinTabControl.UltraTabPageControl;
                if (parent != null)
                {
                    var tab = parent.Tab;
                    if (tab != null)
                    {
                        return tab.Active;
                    }
                }
                return false;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean AutoRefreshEnabled
        {
            get { return m_options.AutoRefreshEnabled; }
            set
            {
                // The value is stored in the options first, so the options stay the source of
                // truth for the timer.
                m_options.AutoRefreshEnabled = value;
                // Work is done only on a real transition. Enabling hides the calendar and runs the
                // elapsed handler at once, so the first refresh does not wait a whole period.
                // Disabling sets the disabled state and shows the calendar again.
                if (timerAutoUpdate.Enabled != m_options.AutoRefreshEnabled)
                {
                    if (m_options.AutoRefreshEnabled)
                    {
                        Log.Instance.Debug("[Operator] AutoRefreshEnabled enabled, period='{1}', time span='{2}'",
                                           value, m_options.AutoRefreshPeriod, m_options.AutoRefreshRequestTimeSpan);
                        ucCalendar.Hide();
                        timerAutoUpdate_Elapsed(timerAutoUpdate, null);
                    }
                    else
                    {
                        Log.Instance.Debug("[Operator] AutoRefreshEnabled disabled");
                        SetAutoUpdateState(AutoUpdateState.AutoUpdateDisabled);
                        ucCalendar.Show();
                    }
                }
                // Interval and Enabled are reassigned on every set, so a changed period takes
                // effect even without a transition. A zero or negative period makes the
                // System.Timers.Timer Interval setter throw.
                timerAutoUpdate.Interval = m_options.AutoRefreshPeriod.TotalMilliseconds;
                timerAutoUpdate.Enabled = m_options.AutoRefreshEnabled;
            }
        }




        public Boolean UCShouldShowDialogBeforeDropDownFilter
        {
            get { return m_UCShouldShowDialogBeforeDropDownFilter; }
            set { m_UCShouldShowDialogBeforeDropDownFilter = value; }
        }

        private Call ActiveRowCall
        {
            get { return ExtractCall(gCalls.ActiveRow); }
        }

        /// <summary>
        /// Returns null when there is no active row or no bound object. A complex-call row's
        /// ComplexCall is cast to Call. Any other bound object must be a Call or the cast throws.
        /// </summary>
        private Call ActiveRowCallNotComplex
        {
            get
            {
                if (gCalls.ActiveRow == null || gCalls.ActiveRow.ListObject == null)
                {
                    return null;
                }
                if (gCalls.ActiveRow.ListObject is ComplexCall)
                {
                    return (Call)(ComplexCall)gCalls.ActiveRow.ListObject;
                }
                return (Call)gCalls.ActiveRow.ListObject;
            }
        }

        private ComplexCall ActiveRowComplexCall
        {
            // Gives null only when there is no active row. On a row bound to a single call the
            // cast throws, so it is meant for complex-call header rows.
            get { return gCalls.ActiveRow == null ? null : (ComplexCall)gCalls.ActiveRow.ListObject; }
        }

        /// <summary>
        /// Returns the first call of the active complex-call row. It returns null when nothing is
        /// active or the active row holds a single call.
        /// </summary>
        private Call ActiveRowComplexCallFirst
        {
            get
            {
                if (gCalls.ActiveRow == null) return null;
                if (gCalls.ActiveRow.ListObject is ComplexCall)
                {
                    var complexCall = (ComplexCall)gCalls.ActiveRow.ListObject;
                    return complexCall.FirstCall;
                }
                return null;
            }
        }

        /// <summary>
        /// Always false, so any action gated on it is treated as unavailable.
        /// </summary>
        private bool CanExcludeTaskResult
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always false as well, like CanExcludeTaskResult.
        /// </summary>
        private bool CanIncludeTaskResult
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// The setter changes the expansion indicator and the view style together, so single-band
        /// mode never shows expand buttons. After the grid is disposed, for example by OnClosing,
        /// the setter does nothing.
        /// </summary>
        private Boolean IsMultiBand
        {
            get { return gCalls.DisplayLayout.ViewStyle == Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand; }
            set
            {
                if (!gCalls.IsDisposed)
                {
                    gCalls.DisplayLayout.Override.ExpansionIndicator = value
                                                                           ? ShowExpansionIndicator.CheckOnExpand
                                                                           : ShowExpansionIndicator.Never;
                    gCalls.DisplayLayout.ViewStyle = value ? Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand : Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
                }
            }
        }

        /// <summary>
        /// Only selected rows bound to a ComplexCall are returned; selected child rows and
        /// single-call rows are skipped.
        /// </summary>
        private List<UltraGridRow> SelectedComplexCallRows
        {
            get
            {
                var result = new List<UltraGridRow>();
                foreach (UltraGridRow row in gCalls.Selected.Rows)
                {
                    if (row.ListObject is ComplexCall)
                    {
                        result.Add(row);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// A selected single-call row is taken as is. Any other selected row is replaced by the
        /// rows of its first child band, and the header itself is left out. If a header and one of
        /// its children are both selected, that child appears twice.
        /// </summary>
        private List<UltraGridRow> SelectedRows
        {
            get
            {
                var result = new List<UltraGridRow>();
                foreach (UltraGridRow row in gCalls.Selected.Rows)
                {
                    if (IsRowContainsCall(row))
                    { //single call found
                        result.Add(row);
                        continue;
                    } //found single call

                    // enumerating all calls in complex call
                    result.AddRange(row.ChildBands[0].Rows);
                }
                return result;
            }
        }

        /// <summary>
        /// Same walk as SelectedRows, but it yields call objects; a complex call contributes every
        /// call in m_Calls.
        /// </summary>
        private List<CallBase> SelectedCalls
        {
            get
            {
                var result = new List<CallBase>();
                foreach (UltraGridRow row in gCalls.Selected.Rows)
                {
                    if (IsRowContainsCall(row))
                    { //single call found
                        result.Add(GetRowCall(row));
                        continue;
                    } //found single call

                    // enumerating all calls in complex call
                    var complexCall = GetRowComplexCall(row);
                    result.AddRange(complexCall.m_Calls);
                }
                return result;
            }
        }

        //Иначе выделяется только один софтфон в комплексном звонке
        private List<UltraGridRow> SelectedRowsWithComplexCallHeader
        {
            get
            {
                var result = new List<UltraGridRow>();
                var complexCallRows = new HashSet<UltraGridRow>();
                foreach (UltraGridRow row in gCalls.Selected.Rows)
                {
                    if (IsRowContainsCall(row))
                    { //single call found
                        result.Add(row);
                        if (row.ParentRow != null && !complexCallRows.Contains(row.ParentRow))
                        {
                            complexCallRows.Add(row.ParentRow);
                        }
                        continue;
                    } //found single call

                    // enumerating all calls in complex call
                    result.Add(row);
                    foreach (var chRow in row.ChildBands[0].Rows)
                    {
                        result.Add(chRow);
                    }
                }
                result.AddRange(complexCallRows);
                return result;
            }
        }

        /// <summary>
        /// Covers band 0 only and skips hidden columns. The header caption comes from Header.Tag
        /// and is null when the Tag is not a string.
        /// </summary>
        private List<UltraColumnInfo> VisibleColumnsInfo
        {
            get
            {
                var result = new List<UltraColumnInfo>(gCalls.DisplayLayout.Bands[0].Columns.Count);
                foreach (UltraGridColumn c in gCalls.DisplayLayout.Bands[0].Columns)
                {
                    if (c.Hidden)
                        continue;

                    var ci = new UltraColumnInfo(c.Key, c.Header.Tag as String, c.Header.Appearance.Image as Image);
                    result.Add(ci);
                }
                return result;
            }
        }
        #endregion

        #region Methods




        /// <summary>
        /// Merges speech labels from the .mks file, the selected task's .asr labels and the manual
        /// labels into one list sorted by LabelData.Compare. Any failure outside the inner catches
        /// is reported through Errors and yields null, so callers must handle null.
        /// </summary>
        public List<LabelData> GetPlayerLabels(Call _call)
        {
            List<LabelData> labels = null;
            try
            {
                var soundFileName = GetFileNameOrUrl(_call);
                // Through the recording file server the speech labels are read, as from a local file, from the call's
                // .mks fetched into the cache and from the call's wav when it is in the cache (the reader opens no server
                // address; the wav is fetched by the play or its download, not here). An .mks that cannot be fetched
                // leaves the other labels.
                if (!RecordingAccess.Instance.IsFileAccessProtocol)
                {
                    // Here the URL is replaced by the local cache name of the wav, so the reader
                    // gets a local path.
                    string folder = CallsTable.GetFolderNameByID(_call.m_FolderID);
                    soundFileName = m_FilenameManager.GetLocalFileNameByExtension(_call, folder, "wav");
                    try
                    {
                        m_FilenameManager.GetFileNameByExtension(_call, folder, "mks").GetLocalFullPath();
                    }
                    catch (Exception ex)
                    {
                        // A failed .mks fetch is only logged, so ASR and manual labels are still
                        // gathered.
                        Log.Instance.Exception(ex).Warning("Non-fatal exception occurred");
                    }
                }
                // The result may be null; the merges below handle both a null and a non-null list.
                labels = PlayerLabelHelper.GetMksLabels(soundFileName);

                // получение значения выделенной в данный момент задачи
                var selectedTask = ucQMTaskSelector.SelectedTask;
                // Guid.Empty stands for "no task selected", and then the ASR step is skipped
                // entirely.
                var selectedTaskID = (selectedTask != null) ? selectedTask.ID : Guid.Empty;

                if (selectedTaskID != Guid.Empty)
                {
                    List<LabelData> asrLabels = null;
                    try
                    {
                        // Each task has its own label file per call, named by the task ID followed
                        // by ".asr".
                        var asrFileHandle = m_FilenameManager.GetFileNameByExtension(_call, CallsTable.GetFolderNameByID(_call.m_FolderID), selectedTaskID.ToString() + ".asr");
                        asrLabels = PlayerLabelHelper.GetAsrLabels(asrFileHandle.GetLocalFullPath());
                    }
                    catch (Exception ex)
                    {
                        Log.Instance.Exception(ex).Warning("Non-fatal exception occurred");
                    }

                    // asrLabels stays null both when the fetch threw and when the reader returned
                    // null, and both cases log the same warning.
                    if (asrLabels == null)
                        Log.Instance.Warning("[GetPlayerLabels] Could not open associated 'asr' file, soundFileName - {0}, taskId - {1}", soundFileName, selectedTaskID);
                    else
                    {
                        if (labels != null)
                            labels.AddRange(asrLabels);
                        else
                            labels = asrLabels;
                    }
                }

                // Manual labels are always merged. If every source gave null, labels stays null
                // and sorting is skipped.
                if (labels != null)
                    labels.AddRange(GetManualLabels(_call));
                else
                    labels = GetManualLabels(_call);
                
                if (labels != null)
                    labels.Sort(LabelData.Compare);
            }
            catch (Exception ex)
            {
                Errors.LogError("ModulesRuntimeError", ex.Message, ex);
                labels = null;
            }

            return labels;
        }


        /// <summary>
        /// Returns null when no QM task is selected or when the .emo file name cannot be resolved.
        /// A task must be selected even though the file name does not contain the task ID. Errors
        /// from GetLocalFullPath or from reading the file are not caught here.
        /// </summary>
        public List<TextLabel> GetEmoLabels(Call _call)
        {
            var selectedTask = ucQMTaskSelector.SelectedTask;
            var selectedTaskID = (selectedTask != null) ? selectedTask.ID : Guid.Empty;

            if (selectedTaskID == Guid.Empty)
            {
                return null;
            }
            FilenameHandle asrFileHandle = null;
            try
            {
                asrFileHandle = m_FilenameManager.GetFileNameByExtension(_call, CallsTable.GetFolderNameByID(_call.m_FolderID), "emo");
            }
            catch (Exception ex)
            {
                Log.Instance.Debug("UCCallsTable.GetEmoLabels()" + ex);
                return null;
            }

            var labels = FileWork.GetLabelsFromFile<int>(asrFileHandle.GetLocalFullPath(), LabelTypeEnum.text, TextLabelDisplayEnum.Background, false, true);

            return labels;
        }

        /// <summary>
        /// Asks the desktop logger service for the application timeline of this one call. The call
        /// window runs from StartTime to StartTime plus Duration parsed as a TimeSpan; for example,
        /// "00:02:30" ends 150 s later. A Duration that does not parse throws FormatException here.
        /// </summary>
        public List<TextLabelDesktopEvent> GetDesktopLoggerLabels(Call _call)
        {
            var allApplicationGroups = CarrierDataService.Instance.GetApplicationGroups();
            var allCallApplications = CarrierDataService.Instance.GetCallResultTimeline(new[]
                {
                    new DesktopLoggerDataServiceDalc.Call
                        {
                            CallId = _call.CallID,
                            CallEndTime = _call.StartTime.Add(TimeSpan.Parse(_call.Duration)),
                            CallStartTime = _call.StartTime
                        }
                });
            var mergedCallApplications = new List<TextLabelDesktopEvent>();
            // An empty result means the service returned no timeline for the call, and the caller
            // gets null rather than an empty list.
            if (allCallApplications.Length == 0)
            {
                return null;
            }

            var defaultColor = DesktopLoggerUiHelper.ColorForDefaultGroup;
            var toolTipTag = ResStringLoader.LoadString("UCCallsTable_TextLabelDesktopEvent_TextTags");
            // Only the first result entry is used, because the request holds a single call.
            foreach (var application in allCallApplications[0].ApplicationsTimeline)
            {
                // An application without a group gets groupId null. No group matches null, so the
                // label falls back to the default colour.
                var groupId = (application.Application.Group != null) ? (int?)application.Application.Group.ApplicationGroupId : null;
                var group = allApplicationGroups.FirstOrDefault(x => x.ApplicationGroupId == groupId);
                var color = group == null ? defaultColor : group.GroupColor;

                // The label offset is relative to the start time reported by the service. For
                // example, a timestamp of 10:00:15 against a start of 10:00:00 places the label at
                // 15 s, and it is drawn on the left channel.
                var ei = new TextLabelDesktopEvent(
                    Guid.NewGuid(),
                    application.Application.Name,
                    (application.Timestamp - allCallApplications[0].CallStartTime).TotalSeconds,
                    application.Duration.TotalSeconds,
                    ChannelsEnum.Left,
                    color,
                    new TextTags(toolTipTag),
                    TextLabelDisplayEnum.Foreground,
                    true)
                    {
                        ApplicationName = application.Application.Name,
						DrawTextRectangle = true,
                        DrawApplicationStartedMark = true,
                        DrawApplicationTerminatedMark = false
                    };
                mergedCallApplications.Add(ei);
            }
            return mergedCallApplications;
        }

        /// <summary>
        /// Replaces the filter and clears both the grid's column sort and the stored sorting order,
        /// so only the filter's own sorting survives. A null filter is allowed: sorting is cleared
        /// and the description is not rebuilt. Description is notified and the grid refreshed in
        /// either case.
        /// </summary>
        public void ApplyFilter(CallsFilterState _callsFilterState)
        {
            m_options.Filter = _callsFilterState;
            gCalls.DisplayLayout.Bands[0].SortedColumns.Clear();
            m_callsSortingOrder.RemoveAll();
            if (_callsFilterState != null)
            {
                RebuildFilterDescription(_callsFilterState);
            }
            PropertyChanged.Notify(() => Description);
            OnRefresh();
        }

        /// <summary>
        /// Reads m_options.Filter rather than the argument for both the description and the
        /// sorting. ApplyFilter stores the argument there first, which makes the two the same
        /// object.
        /// </summary>
        private void RebuildFilterDescription(CallsFilterState _callsFilterState)
        {
            if (_callsFilterState == null)
            {
                throw new ArgumentNullException("_callsFilterState");
            }

            // вызывает FormatFilterDescription здесь, а не в UI, т.к. для нормального вызова
            // нужны данные из Context, а тут уже все данные есть

            if (m_formCallsFilter != null)
            {
                CallsFilterState filter = m_options.Filter;
                m_options.Filter.Description = m_formCallsFilter.FormatFilterDescription(filter);
            }

            // здесь же мы обрабатываем их сортировку
            foreach (SortingOrderState so in m_options.Filter.SortingOrderList)
            {
                m_callsSortingOrder.AddItem(so.Key, so.Asc);
            }

            // Description is notified only when the argument is the current options filter.
            if (_callsFilterState == m_options.Filter)
            {
                PropertyChanged.Notify(() => Description);
            }
        }

        /// <summary>
        /// Passes through the calendar's current range start; DateTo below gives the end.
        /// </summary>
        public DateTime Calendar_DateFrom()
        {
            return ucCalendar.DateFrom;
        }

        public DateTime Calendar_DateTo()
        {
            return ucCalendar.DateTo;
        }

        /// <summary>
        /// Joins the call numbers from the dictionary values with commas; for example, values 17
        /// and 42 give "17,42". The Guid keys are ignored here. An empty dictionary gives an empty
        /// string and leaves isFindRecordingActive as it was.
        /// </summary>
        public void CreateExternalSelect(Dictionary<Guid, Int64> select)
        {
            ExternalSelect = select;
            m_callIDs = String.Empty;

            foreach (var call_id in ExternalSelect.Values)
            {
                if (m_callIDs != String.Empty)
                {
                    m_callIDs += ",";
                }

                m_callIDs += call_id;
            }

            if (m_callIDs != String.Empty)
            {
                this.isFindRecordingActive = true;
            }
        }

        /// <summary>
        /// First tries to select the calls among the rows already loaded. Only if that fails does
        /// it build the ID list, refresh and try again, and the second result is not checked.
        /// </summary>
        public void ExternalSelectCalls(Dictionary<Guid, Int64> select)
        {
            //есл выделение успешно, то ничего больше делать не надо
            if (FindSelectCalls(new List<Guid>(select.Keys)))
            {
                return;
            }

            //т.к. выделить не удалось, надо подготовить список для поиска нужных звонков,
            CreateExternalSelect(select);
            OnRefresh();
            //и выделить их
            FindSelectCalls(new List<Guid>(select.Keys));
        }

        /// <summary>
        /// Only tries the rows already loaded; it never refreshes to find missing calls.
        /// </summary>
        public void ExternalSelectCalls(List<Guid> callids)
        {
            FindSelectCalls(callids);
        }

        /// <summary>
        /// Clears the selection and makes the call with this ID the selected, active row. An empty
        /// ID returns before the selection is cleared. Errors are logged, not thrown.
        /// </summary>
        public void MakeSelectRow(Guid id)
        {
            if (id == Guid.Empty)
            {
                return;
            }
            try
            {
                gCalls.Selected.Rows.Clear();
                foreach (var row in gCalls.Rows)
                {                    
                    var cBase = row.ListObject as CallBase;
                    if (cBase != null && cBase.CallID == id)
                    {
                        row.Selected = true;
                        gCalls.ActiveRow = row;
                        break;
                    }
                    else if (row.ChildBands != null && row.ChildBands.Count > 0)
                    {
                        foreach (var rowChild in row.ChildBands[0].Rows)
                        {
                            var cBaseChild = rowChild.ListObject as CallBase;
                            if (cBaseChild != null && cBaseChild.CallID == id)
                            {
                                row.ExpandAll();
                                rowChild.Selected = true;
                                gCalls.ActiveRow = rowChild;
                                // This break ends only the child loop, so the scan carries on
                                // through the remaining top-level rows.
                                break;
                            }
                        }                        
                    }
                }               
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCCallsTable.MakeSelectRow(): {0}", ex);
            }
        }

        /// <summary>
        /// Optionally saves the grid layout to the user profile, then detaches every handler this
        /// control hooked and stops the complex-call job queue. It then disposes the status bar,
        /// toolbars, timer and grid. Afterwards the control is disabled with auto-update paused, so
        /// no further calls should be made on it.
        /// </summary>
        public void OnClosing(Boolean _saveToConfig)
        {
            if (_saveToConfig)
            {
                UserProfile.UserProfileConfig.Instance.Save(gCalls);
            }

            ucQMTaskSelector.TaskChanged -= UCQMTaskSelectorOnTaskChanged;
            ucQMTaskSelector.BtnNextClick -= OnTaskNextButtonPressed;
            ucQMTaskSelector.BtnPreviousClick -= OnTaskPrevButtonPressed;
            ArManager.Instance.OnRightsChanged -= UpdateCalls;

            if (m_FormRecordLabel != null)
            {
                m_FormRecordLabel.UCRecordLabel.OnSave -= ucRecordLabel1_OnSave;
                m_FormRecordLabel.UCRecordLabel.OnNextRecordLabel -= ucRecordLabel1_OnNextRecordLabel;
                m_FormRecordLabel.UCRecordLabel.OnPrevRecordLabel -= ucRecordLabel1_OnPrevRecordLabel;
                m_FormRecordLabel.UCRecordLabel.OnPlayRecordLabel -= ucRecordLabel1_OnPlayRecordLabel;
                m_FormRecordLabel.UCRecordLabel.OnUndoRecordLabel -= ucRecordLabel1_OnUndoRecordLabel;
            }

            if (m_jobQueueComplexCallLoad != null)
            {
                m_jobQueueComplexCallLoad.OnJobIdle -= ComplexCallLoadRun;
                m_jobQueueComplexCallLoad.OnJobArrived -= JobQueueComplexCallLoadOnOnJobArrived;
                m_jobQueueComplexCallLoad.Stop();
            }

            m_FilterPresetManager = null;

            if (ucStatusBar != null)
            {
                ucStatusBar.Dispose();
            }
            if (ultraToolbarsManager1 != null)
            {
                ultraToolbarsManager1.Dispose();
            }
            if (timerAutoUpdate != null)
            {
                // The handler is detached before Stop and Dispose, so later code does not react to
                // an elapsed event.
                timerAutoUpdate.Elapsed -= timerAutoUpdate_Elapsed;
                timerAutoUpdate.Stop();
                timerAutoUpdate.Dispose();
            }
            
            UltraGridUtils.RemoveIntellisense(gCalls);
            if (gCalls != null)
            {
                gCalls.Dispose();
            }
            if (ucCalendar != null)
            {
                ucCalendar.OnDateChanged -= UCCalendarOnDateChanged;
            }
            if (ucTabOptionsEditor != null)
            {
                ucTabOptionsEditor.OptionsChanged -= UCTabOptionsEditorOnOptionsChanged;
            }
            Enabled = false;
            IsAutoUpdatePaused = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean TaskViewerVisible
        {
            // Visible here means the splitter panel is not collapsed.
            get { return !splttrQmTaskViewer.Collapsed; }
            set
            {
                // The panel can only open when the splitter is both enabled and visible; setting
                // true on a disabled splitter leaves it collapsed.
                splttrQmTaskViewer.Collapsed = !splttrQmTaskViewer.Enabled || !splttrQmTaskViewer.Visible ||
                                               !value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean TaskViewerEnabled
        {
            get { return splttrQmTaskViewer.Enabled; }
            set
            {
                // Enabled and Visible always move together. Disabling also collapses the panel,
                // but enabling does not reopen it.
                splttrQmTaskViewer.Enabled = splttrQmTaskViewer.Visible = value;
                if (!value)
                {
                    splttrQmTaskViewer.Collapsed = true;
                }
            }
        }

        /// <summary>
        /// The dialog is prefilled with the previous input string. On OK the chosen IDs are
        /// comma-joined into m_callIDs, for example 5 and 9 give "5,9". The grid refreshes even
        /// when the list is empty. Cancel changes nothing.
        /// </summary>
        public void OnFindRecording()
        {
            var frm = new FormCallIDFilter();
            frm.InitString = m_callIDsInitString;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                m_callIDs = String.Empty;
                m_callIDsInitString = frm.InitString;

                foreach (var call_id in frm.CallIds)
                {
                    if (m_callIDs != String.Empty)
                    {
                        m_callIDs += ",";
                    }

                    m_callIDs += call_id.ToString();
                }

                if (m_callIDs != String.Empty)
                {
                    this.isFindRecordingActive = true;
                }
                OnRefresh();
            }
        }

		/// <summary>
		/// Builds keys UserDef1..UserDefN, so a count of 3 gives UserDef1, UserDef2 and UserDef3,
		/// each mapped to its stored constant. If a read throws, the keys already read are still
		/// returned.
		/// </summary>
		private UserDefinedFieldsDictionary RefreshUserDefNames()
		{
			var result = new UserDefinedFieldsDictionary();
			try
			{
				for (var i = 1; i <= UCUserDefNames.UserDefFieldsCount; i++)
				{
					var keyOrKeyPrefix = string.Format("UserDef{0}", i);
					var constValue = ConstantsDalc.GetConstant(keyOrKeyPrefix);
					result[keyOrKeyPrefix] = constValue;
				}
			}
			catch (Exception e)
			{
				Log.Instance.Exception(e).Error("Exception occured");
			}
			return result;
		}

        #endregion
    }
}

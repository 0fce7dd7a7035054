/*
 * Builds the calls grid's right-click menus from the selected rows and the user's resource
 * privileges, and handles the control's load, grid refresh, auto-refresh timer, calendar,
 * record-label editor and grid events. A single selected row gets the UCCallsTableMenu popup,
 * whose items depend on the row's call (or the first call of a complex call) and its privileges;
 * several rows get UCCallsTableGroupSelectedMenu with batch actions. Column layout changes are
 * made on band 0 and copied onto band 1 by SyncUltraGridCustomization. The record label window
 * edits the active row's call: its save handler copies changed fields onto the call, writes it,
 * refreshes the row and logs one audit entry per changed field. The auto-refresh timer only starts
 * a refresh when none is running, refresh is not paused and the record label window is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using Dalc;
using Dalc.QM;
using ErrorsHandling;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;
using RALMEFEN.Utils;
using ArGui;
using EnumDescriptors;
using SRSvcShared;
using UserProfile;
using Call = Dalc.Call;
using MessageID = EnumDescriptors.MessageID;
using PopupMenuTool = Infragistics.Win.UltraWinToolbars.PopupMenuTool;
using UserControl = System.Windows.Forms.UserControl;
using CallsFilterLib; 

namespace OperatorUI
{
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        #region Popup Menu
        /// <summary>
        /// Rebuilds and shows the context menu for the current selection; _location is the mouse
        /// point used to find the clicked cell for the filter items. Nothing is shown when no row
        /// is selected, and the chosen menu's tools are cleared first, so items from an earlier
        /// popup never remain.
        /// </summary>
        private void ShowRowPopupMenu(Point _location)
        {
            if (gCalls.Selected.Rows.Count == 1)
            {
                CallBase _call = null;
                ComplexCall _complexCall = null;
                ResourcePrivilegesWrapper _privileges = null;
                var _playAll = true;
                var _isComplex = false;
                // A row that holds a plain call takes its privileges from that call. Any other row
                // is treated as a complex call group: privileges come from GetResourcePriveleges
                // for that one row, and the group's FirstCall stands in as _call for every later
                // check.
                if (IsRowContainsCall(gCalls.Selected.Rows[0]))
                {
                    var _selectedCall = GetRowCall(gCalls.Selected.Rows[0]);
                    _privileges = ArManager.Instance.GetResourcePrivileges(_selectedCall);
                    _call = _selectedCall;
                    _complexCall = GetRowComplexCall(gCalls.Selected.Rows[0]);
                }
                else
                {
                    _isComplex = true;
                    var callRows = new List<UltraGridRow>();
                    callRows.Add(gCalls.Selected.Rows[0]);
                    _privileges = GetResourcePriveleges(callRows, ref _playAll);
                    _complexCall = GetRowComplexCall(gCalls.Selected.Rows[0]);
                    _call = _complexCall.FirstCall;
                }
                //Get call popup menu item control
                var _callsTableMenu = ((PopupMenuTool)ultraToolbarsManager1.Tools["UCCallsTableMenu"]);
                _callsTableMenu.Tools.Clear();

                // Filter items are added only when the click landed on a cell, using that cell's
                // column key. A complex call with a Calls list is passed whole; otherwise the
                // single call is used.
                UltraGridCell _cell = GetCellFromLocation(_location);
                if (_cell != null)
                {
                    if (_complexCall != null && _complexCall.Calls != null)
                        AddFilterMenuItem(_cell.Column.Key, _complexCall, _callsTableMenu);
                    else
                        AddFilterMenuItem(_cell.Column.Key, _call, _callsTableMenu);
                }

                // Label editing, and later opening in the editor, are offered only for a plain
                // call, never for a complex group.
                if (_privileges.CanLabelChanging && !_isComplex)
                {
                    _callsTableMenu.Tools.AddTool("Edit");
                }

                // Playback needs the privilege and is withheld for SMS records and missed calls.
                // Deleting is likewise withheld for missed calls.
                if (!_call.m_IsSMS && _privileges.CanSoundPlayback && !_call.m_Missed)
                {
                    _callsTableMenu.Tools.AddTool("Play");
                }

                if (_privileges.CanRecordsDestroying && !_call.m_Missed)
                {
                    _callsTableMenu.Tools.AddTool("Delete");
                }

                if (!_isComplex && _call.CallState == CallBase.CallStateValues.CharacteristicReceived && _privileges.CanLoadInEditor)
                {
                    _callsTableMenu.Tools.AddTool("OpenInEditor");
                }
                // Statistics is added regardless of privileges or call state.
                _callsTableMenu.Tools.AddTool("ShowStatisticForCalls");
                if (_privileges.CanRecordsPrinting)
                {
                    _callsTableMenu.Tools.AddTool("PrintCalls");
                }

                if (_privileges.CanRecordsExport)
                {
                    _callsTableMenu.Tools.AddTool("Export");
                }

                // The score card submenu appears when the user may create cards, or when the call
                // already has a card and the user may view cards. Both ShowScoreCard and
                // TaskEstimateCall are put in it either way.
                if (ArManager.Instance.CanScoreCardCreate || (_call.HasCard && ArManager.Instance.CanScoreCardView))
                {
                    // The call's score card, or one for the supervisor's task on its operator
                    var popupMenuEstimateCall = (PopupMenuTool)_callsTableMenu.Tools.AddTool("PopupMenuEstimateCall");
                    popupMenuEstimateCall.Tools.Clear();
                    popupMenuEstimateCall.Tools.AddTool("ShowScoreCard");
                    popupMenuEstimateCall.Tools.AddTool("TaskEstimateCall");
                }

                // With FTR installed, the text recognition submenu is always added and cleared,
                // then filled per call. ShowSRResult needs a recognized call and SendToFTR an
                // assigned phonogram, so the submenu can end up with no entries.
                if (SRDalc.IsFTRInstalled)
                {
                    var popupMenuTextRecognition = (PopupMenuTool)_callsTableMenu.Tools.AddTool("PopupMenuTextRecognition");
                    popupMenuTextRecognition.Tools.Clear();

                    if (_call.FTRState == CallBase.DBFTRState.Recognized)
                        popupMenuTextRecognition.Tools.AddTool("ShowSRResult");

                    if (_call.PhonogramState == CallBase.CallPhonogramState.Assigned)
                        popupMenuTextRecognition.Tools.AddTool("SendToFTR");
                }

                // Both fax decode modes need a fax call, a non-empty FaxReaderPath in the user
                // profile options and the decode privilege.
                if (_call.IsFax &&
                    UserProfile.UserProfileConfig.Instance.Options.FaxReaderPath != string.Empty &&
                    _privileges.CanDecodeFax)
                {
                    _callsTableMenu.Tools.AddTool("DecodeFaxMode1");
                    _callsTableMenu.Tools.AddTool("DecodeFaxMode2");
                }
                // ViewFax is considered only for a plain call. IsFaxDecoded is nullable, and both
                // null and false leave the item out.
                if (!_isComplex)
                {
                    if (_call.IsFaxDecoded != null)
                        if (((bool) _call.IsFaxDecoded) == true && _privileges.CanViewFax)
                            _callsTableMenu.Tools.AddTool("ViewFax");
                }
                // The color labels submenu needs the privilege, a loaded m_callLabels list and a
                // call whose phonogram state is not None.
                if ((_privileges.CanColorLabelChange && m_callLabels != null) && (_call.PhonogramState != Call.CallPhonogramState.None))
                {
                    _callsTableMenu.Tools.AddTool("PopupMenuCallsLabels");
                }
                // Besides being added here, the task result tools have their SharedProps changed,
                // and these apply to every instance of the tool in the toolbars manager. When the
                // mode, the privilege or the CanExclude check fails, the tool is hidden rather
                // than left visible from an earlier popup.
                if (CallBase.QmTaskMode && ArManager.Instance.CanIncludeExcludeTaskResults)
                {
                    // in QM task mode Exclude Task result (hide) for all non hide task calls 
                    // and Include Task Result (show) for all non show task calls 
                    if (this.CanExcludeTaskResult)
                    {
                        ultraToolbarsManager1.Tools["ExcludeTaskResult"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["ExcludeTaskResult"].SharedProps.Visible = true;
                        _callsTableMenu.Tools.AddTool("ExcludeTaskResult");
                    }
                    else
                        ultraToolbarsManager1.Tools["ExcludeTaskResult"].SharedProps.Visible = false;
                }
                else
                    ultraToolbarsManager1.Tools["ExcludeTaskResult"].SharedProps.Visible = false;

                if (CallBase.QmTaskMode && ArManager.Instance.CanIncludeExcludeTaskResults)
                {
                    // in QM task mode Exclude Task result (hide) for all non hide task calls 
                    // and Include Task Result (show) for all non show task calls 
                    if (this.CanIncludeTaskResult)
                    {
                        ultraToolbarsManager1.Tools["IncludeTaskResult"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["IncludeTaskResult"].SharedProps.Visible = true;
                        _callsTableMenu.Tools.AddTool("IncludeTaskResult");
                    }
                    else
                        ultraToolbarsManager1.Tools["IncludeTaskResult"].SharedProps.Visible = false;
                }
                else
                    ultraToolbarsManager1.Tools["IncludeTaskResult"].SharedProps.Visible = false;

                // Marks the first tool whose key does not start with ButtonTool_Filter as first in
                // its group. This draws a separator between the filter items, which were added
                // first, and the rest. If every tool is a filter item, none is marked.
                for (int i = 0; i < _callsTableMenu.Tools.Count; i++)
                {
                    if (!_callsTableMenu.Tools[i].Key.StartsWith("ButtonTool_Filter")) 
                    {
                        _callsTableMenu.Tools[i].InstanceProps.IsFirstInGroup = true;
                        break;
                    }
                }

                // Product extensions may add or change tools before the count check below.
                ProductExtentions_UpdatePopUpMenu(_callsTableMenu);

                // An empty menu is not shown; an info message is written to the database log
                // instead.
                if (_callsTableMenu.Tools.Count > 0)
                {
                    ultraToolbarsManager1.ShowPopup("UCCallsTableMenu");
                }
                else
                    DbLoggerAssistant.Write(EventType.Info, MessageID.ClientSideMessage);
            }
            else if (gCalls.Selected.Rows.Count > 1)
            {
                // Group menu for several selected rows. GetResourcePriveleges returns the
                // privileges for all selected rows and sets _delivered.
                var _playAll = true;
                var _delivered = true;
                ResourcePrivilegesWrapper _privileges = GetResourcePriveleges(SelectedRows, ref _delivered);
                // Privileges are resolved per row for every selection, but whether all calls were
                // delivered is only taken for up to 100 selected rows. Larger selections keep
                // _playAll true, so "FilesDemand" is not offered.
                if (gCalls.Selected.Rows.Count <= 100)
                {
                    _playAll = _delivered;
                }
                //Get call popup menu item control
                var _callsTableMenu = (PopupMenuTool)this.ultraToolbarsManager1.Tools["UCCallsTableGroupSelectedMenu"];
                _callsTableMenu.Tools.Clear();

                // FilesDemand needs playback rights and a false _playAll. For example, 50 rows
                // with one undelivered call give _playAll false and the item appears, while 150
                // such rows leave _playAll true and it does not.
                if (!_playAll && _privileges.CanSoundPlayback)
                {
                    _callsTableMenu.Tools.AddTool("FilesDemand");
                }

                if (_privileges.CanSoundPlayback)
                {
                    _callsTableMenu.Tools.AddTool("BatchPlaySelected");
                    _callsTableMenu.Tools.AddTool("PlaySelectedAtOnce");
                }

                if (_privileges.CanRecordsDestroying)
                {
                    _callsTableMenu.Tools.AddTool("DeleteSelected");
                }

                // Statistics is added for any group selection, as in the single-row menu.
                _callsTableMenu.Tools.AddTool("ShowStatisticForCalls");

                if (_privileges.CanRecordsPrinting)
                {
                    _callsTableMenu.Tools.AddTool("PrintCalls");
                }

                if (_privileges.CanRecordsExport)
                {
                    _callsTableMenu.Tools.AddTool("Export");
                }

                if (SRDalc.IsFTRInstalled)
                {
                    var popupMenuTextRecognition = (PopupMenuTool)_callsTableMenu.Tools.AddTool("PopupMenuTextRecognition");
                    popupMenuTextRecognition.Tools.Clear();

                    // ConvertToFlatList turns the selected rows into a list of calls. SendToFTR
                    // appears if at least one of them has an assigned phonogram and a received
                    // characteristic.
                    var _calls = ConvertToFlatList(SelectedRows);
                    if (_calls.Any(x => x.PhonogramState == CallBase.CallPhonogramState.Assigned &&
                                        x.CallState == CallBase.CallStateValues.CharacteristicReceived))
                        popupMenuTextRecognition.Tools.AddTool("SendToFTR");
                }

                // Unlike the single-row menu, the label submenu here does not depend on phonogram
                // state.
                if ((_privileges.CanColorLabelChange && m_callLabels != null))
                {
                    _callsTableMenu.Tools.AddTool("PopupMenuCallsLabels");
                }
                // In QM task mode both task result tools are always added and made visible for a
                // group. CanExcludeTaskResult and CanIncludeTaskResult only decide whether each
                // one is enabled, and CanIncludeExcludeTaskResults is not consulted here.
                if (CallBase.QmTaskMode)
                {
                    ultraToolbarsManager1.Tools["ExcludeTaskResult"].SharedProps.Enabled = this.CanExcludeTaskResult;
                    ultraToolbarsManager1.Tools["ExcludeTaskResult"].SharedProps.Visible = true;
                    _callsTableMenu.Tools.AddTool("ExcludeTaskResult");
                }
                if (CallBase.QmTaskMode)
                {
                    // in QM task mode Exclude Task result (hide) for all non hide task calls 
                    // and Include Task Result (show) for all non show task calls 
                    ultraToolbarsManager1.Tools["IncludeTaskResult"].SharedProps.Enabled = this.CanIncludeTaskResult;
                    ultraToolbarsManager1.Tools["IncludeTaskResult"].SharedProps.Visible = true;
                    _callsTableMenu.Tools.AddTool("IncludeTaskResult");
                }

                ProductExtentions_UpdatePopUpMenu(_callsTableMenu);

                if (_callsTableMenu.Tools.Count > 0)
                {
                    ultraToolbarsManager1.ShowPopup("UCCallsTableGroupSelectedMenu");
                }
                else
                    DbLoggerAssistant.Write(EventType.Info, MessageID.ClientSideMessage);
            }
        }
        #endregion Popup Menu

        /// <summary>
        /// Opens FormCallsGridConfig on the calls grid, passing the black-listed column keys as
        /// IgnoredKeys. On OK, the layout is saved under DefaultGridKey only when Set as default
        /// was ticked, and band 1 is then brought in line with band 0.
        /// </summary>
        private void ShowUltraGridCustomization()
        {
            //Show the columns dialog
            FormCallsGridConfig _form = new FormCallsGridConfig();
            _form.Grid = gCalls;
            _form.IgnoredKeys.AddRange(m_blackColumnNotVisibledAndExport);

            if (_form.ShowDialog() == DialogResult.OK)
            {
                //If the checkbox "Set as default" was checked then save config
                if (_form.SaveAsDefault)
                    UserProfile.UserProfileConfig.Instance.Save(gCalls, DefaultGridKey);

                //Sync visibility
                SyncUltraGridCustomization();
            }
        }

        /// <summary>
        /// Copies column visibility and order from band 0 to band 1, matching columns by Key. Band
        /// 1 columns with no match in band 0 keep their own settings. Called after the columns
        /// dialog and after a column is moved.
        /// </summary>
        private void SyncUltraGridCustomization()
        {


            //Sync visibility
            foreach (var column in gCalls.DisplayLayout.Bands[0].Columns)
            {
                foreach (var innerColumn in gCalls.DisplayLayout.Bands[1].Columns)
                {
                    if (column.Key == innerColumn.Key)
                    {
                        innerColumn.Hidden = column.Hidden;
                        break;
                    }
                }
            }

            //Sync order
            foreach (var source in gCalls.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().OrderBy(x => x.Header.VisiblePosition))
            {
                foreach (var target in gCalls.DisplayLayout.Bands[1].Columns)
                {
                    if (source.Key == target.Key)
                    {
                        target.Header.VisiblePosition = source.Header.VisiblePosition;
                        break;
                    }
                }
            }
        }

        #region Launch editors

        /// <summary>
        /// Ignores args and only logs and shows the ErrorUCCallsTableTransNotSupported message; no
        /// editor is started.
        /// </summary>
        private void StartEditor(string args)
        {
            Errors.LogAndShow("ErrorUCCallsTableTransNotSupported");
        }
        #endregion Launch editors

        /// <summary>
        /// Skipped in the designer. Otherwise it applies the tab's filter and sets up the status
        /// bar, the filter progress form, the record label, the column black list and product
        /// extensions. It then applies the auto-refresh option and loads the calls. Any failure is
        /// logged and shown, and the parent form is closed.
        /// </summary>
        private void UCCallsTable_Load(object sender, System.EventArgs e)
        {
            if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            try
            {
                ApplyFilter(m_options.Filter);

                UpdateStatusBarPanels();

                m_FormUltraCallsGridFilterDropDownProgress = new FormUltraCallsGridFilterDropDownProgress();

                InitializeRecordLabel(m_FormRecordLabel.UCRecordLabel);

                InitializeBlackList();

                ProductExtrentions_Create();

                this.AutoRefreshEnabled = m_options.AutoRefreshEnabled;

                OnRefresh();

                // The task viewer is enabled only when QM is installed and the user may view QM
                // template tasks.
                TaskViewerEnabled = BasicDalc<QMDalc>.Instance.IsQMInstalled() && ArGui.ArManager.Instance.CanViewQMTemplateTask;
            }
            catch (Exception _ex)
            {
                Errors.LogAndShow(Errors.Modules.Common, _ex);
                ParentForm.Close();
            }
        }

        /// <summary>
        /// Fills m_blackColumnNotVisibledAndExport with keys of internal columns, which the columns
        /// dialog receives as ignored keys. FirstName2 is added only when the user may not see VIP
        /// details.
        /// </summary>
        private void InitializeBlackList()
        {
            m_blackColumnNotVisibledAndExport.AddRange(new string[]
                                         {
                                             "HasCard", "CardName", "IsComplexCall", "MiddleName1",
                                             "MiddleName2", "LastName1", "LastName2",
                                             // the call's lists, its first part, label id and part count (hidden objects)
                                             "KeywordsList", "ExternalDictionariesSet", "FirstCall", "LabelID", "Count"
                                         });

            if (!ArManager.Instance.CanViewVipDetails)
            {
                m_blackColumnNotVisibledAndExport.Add("FirstName2");
            }
        }


        /// <summary>
        /// Handles the options editor's change event. Null arguments or options are ignored, and of
        /// the new options only AutoRefreshEnabled is applied here.
        /// </summary>
        private void UCTabOptionsEditorOnOptionsChanged(object _sender, EventArgs<OperatorTabOptions> _eventArgs)
        {
            if (_eventArgs == null || _eventArgs.Value == null)
            {
                return;
            }

            Log.Instance.Debug("[Operator] Tab '{0}' options changed - {1}", Tag ?? "Unknown", m_options);

            AutoRefreshEnabled = _eventArgs.Value.AutoRefreshEnabled;
        }

        #region Grid refreshing functions

        #region Update grid's contents

        /// <summary>
        /// Reloads the calls table and reapplies row state. The active row is remembered and the
        /// extra columns are cleared before m_callsTable.Update, which is told whether only task
        /// calls are shown. Afterwards multiband mode follows whether the calls have parts, and
        /// rows are colored. Complex calls are loaded for the rows visible in the first scroll
        /// region, counters are refreshed and the requested call id is selected. Exceptions are
        /// logged and shown, not rethrown.
        /// </summary>
        private void UpdateCalls()
        {
            try
            {
                //Set waiting pointer
                Cursor = Cursors.WaitCursor;

                //Remember selected row
                RememberActiveRow();

                //Clear columns list
                m_extraColumns.Clear();

                //Update calls table
                m_callsTable.Update(ucQMTaskSelector.ShowOnlyTaskCalls);

                //Determine if we have the multiband calls in our hands
                IsMultiBand = m_callsTable.CallsHasParts;

                //Highlight rows
                SetRowColorForVisibleRows();

                ComplexCallLoad(gCalls.DisplayLayout.RowScrollRegions[0].VisibleRows, true);

                UpdateStatusBarPanels();

                // select call row by CallId if it was requested
                MakeSelectRow(m_CallIdToActivate);

                //Set default pointer
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                //log exception
                Log.Instance.Exception(ex).Error("Exception occured");
                Errors.Show(Errors.Modules.OperatorUI, ex.Message);
            }
        }

        /// <summary>
        /// Writes [filtered/total] and the database count to the status bar. When Count equals
        /// FilteredOutCount the value is shown as is; otherwise a negative FilteredOutCount is
        /// shown as 0, so -1 with a total of 200 gives [0/200].
        /// </summary>
        private void UpdateStatusBarPanels()
        {
            if (m_callsTable.Count == m_callsTable.FilteredOutCount)
            {
                //Update status bar
                ucStatusBar.BeginUpdate();
                ucStatusBar.Panels["TotalCallsCount"].Text = string.Format(" [{0}/{1}] ", m_callsTable.FilteredOutCount, m_callsTable.TotalCount);
                ucStatusBar.Panels["TotalDbCallsCount"].Text = m_callsTable.DbCount.ToString();
                ucStatusBar.EndUpdate();
            }
            else
            {
                //Update status bar
                ucStatusBar.BeginUpdate();
                ucStatusBar.Panels["TotalCallsCount"].Text = string.Format(" [{0}/{1}] ", Math.Max(m_callsTable.FilteredOutCount, 0), m_callsTable.TotalCount);
                ucStatusBar.Panels["TotalDbCallsCount"].Text = m_callsTable.DbCount.ToString();
                ucStatusBar.EndUpdate();
            }
        }

        /// <summary>
        /// Returns true only for a non-null row that is not filtered out, yields a call, and whose
        /// call privileges allow label changing; every other case gives false.
        /// </summary>
        private bool UserCanChangeLabel(UltraGridRow _row)
        {
            bool _result = false;

            if (_row != null && !_row.IsFilteredOut)
            {
                Call _call = ExtractCall(_row);

                if ((_call != null))
                {
                    _result = ArManager.Instance.GetResourcePrivileges(_call).CanLabelChanging;
                }
            }

            return _result;
        }
        #endregion

        #endregion Grid refreshing functions

        #region Calls grid timer's methods


        /// <summary>
        /// Timer tick handler. A refresh starts only when none is running, refresh is not paused
        /// and the record label window is hidden. The started flag is set before OnAutoUpdate, so a
        /// later tick will not start a second refresh. When only the label window blocks the
        /// refresh, the timer is started again so the refresh is retried later; a running or paused
        /// refresh leaves it alone.
        /// </summary>
        private void timerAutoUpdate_Elapsed(object sender, ElapsedEventArgs e)
        {
            Log.Instance.Debug("[Operator] Auto refresh trigger, options - {0}", m_options);
            if (!IsAutoUpdateDelegateStarted && !IsAutoUpdatePaused && !m_FormRecordLabel.Visible)
            {
                IsAutoUpdateDelegateStarted = true;
                IsAutoUpdateDelegateActual = true;

                OnAutoUpdate();
            }
            else if (!IsAutoUpdateDelegateStarted && !IsAutoUpdatePaused && m_FormRecordLabel.Visible)
            {
                timerAutoUpdate.Start();
            }
        }

        #endregion Calls grid timer's methods

        #region Calendar Event handlers

        /// <summary>
        /// A date change reloads the grid at once only when auto refresh is off.
        /// </summary>
        private void UCCalendarOnDateChanged(object sender, EventArgs e)
        {
            if (!AutoRefreshEnabled)
            {
                OnRefresh();
            }
        }

        #endregion Calendar Event handlers

        #region ucRecordLabel1 Event handlers

        /// <summary>
        /// Moves to the next row not filtered out and loads it into the label editor. Nothing
        /// happens when this table is not active or the seek returns false.
        /// </summary>
        private void ucRecordLabel1_OnNextRecordLabel(UCRecordLabel ucRecordLabel1)
        {
            if (IsActive)
            {
                if (SeekOnNextNotFilteredOut(true))
                {
                    LoadCall2RecordLabel(ucRecordLabel1);
                }
            }
        }

        /// <summary>
        /// Plays the active row, passing 0 to PlayFile, only when this table is active and a row is
        /// active.
        /// </summary>
        private void ucRecordLabel1_OnPlayRecordLabel(UCRecordLabel ucRecordLabel1)
        {
            if (IsActive && gCalls.ActiveRow != null)
            {
                PlayFile(gCalls.ActiveRow, 0);
            }
        }

        /// <summary>
        /// Moves to the previous row not filtered out and reloads the editor, under the same
        /// conditions as moving to the next row.
        /// </summary>
        private void ucRecordLabel1_OnPrevRecordLabel(UCRecordLabel ucRecordLabel1)
        {
            if (IsActive)
            {
                if (SeekOnPrevNotFilteredOut())
                {
                    LoadCall2RecordLabel(ucRecordLabel1);
                }
            }
        }

        /// <summary>
        /// Copies the label editor's fields onto the active row's call, writes it, refreshes the
        /// row and writes one audit entry per changed field. Nothing is saved when the table is
        /// inactive or no call is active. An editor holding a different CallID shows a database
        /// error instead. SQL errors show a could-not-perform message; other errors are logged and
        /// shown.
        /// </summary>
        private void ucRecordLabel1_OnSave(UCRecordLabel ucRecordLabel1)
        {
            //Save data from UCRecordLabel into call
            try
            {
                if (!IsActive)
                    return;

                var call = ActiveRowCall;
                if (call == null)
                    return;
                UCRecordLabel recordLabel = ucRecordLabel1;
                if (call.CallID != recordLabel.CallID)
                {
                    Errors.LogAndShow("ErrorUCCallsTableDbError");
                    return;
                }

                // Switching the fax flag clears IsFaxDecoded first. It is then set again from the
                // editor below only if the call is still a fax.
                if (call.IsFax != recordLabel.IsFax)
                {
                    call.IsFaxDecoded = null;
                }

                var changes = new List<string>();
                if (call.m_IsFax != recordLabel.IsFax)
                {
                    changes.Add(String.Format("Call.IsFax: {0} => {1}", call.m_IsFax, recordLabel.IsFax));
                    call.m_IsFax = recordLabel.IsFax;
                }

                if (call.m_IsFax)
                {
                    if (call.IsFaxDecoded != recordLabel.IsFaxDecoded)
                    {
                        changes.Add(String.Format("Call.IsFaxDecoded : '{0}' => '{1}'", call.IsFaxDecoded,
                                                  recordLabel.IsFaxDecoded));
                        // Only a decoded fax is stored as true; an unticked box is stored as null,
                        // not false, so editor false gives IsFaxDecoded null.
                        call.IsFaxDecoded = recordLabel.IsFaxDecoded ? true : (bool?) null;
                    }
                }

                if (call.m_IsImportant != recordLabel.IsImportant)
                {
                    changes.Add(String.Format("Call.IsImportant: {0} => {1}", call.m_IsImportant, recordLabel.IsImportant));
                    call.m_IsImportant = recordLabel.IsImportant;
                }

                if (call.m_IsProcessed != recordLabel.IsProcessed)
                {
                    changes.Add(String.Format("Call.IsProcessed: {0} => {1}", call.m_IsProcessed, recordLabel.IsProcessed));
                    call.m_IsProcessed = recordLabel.IsProcessed;
                }

                if (call.m_IsTrash != recordLabel.IsTrash)
                {
                    changes.Add(String.Format("Call.IsTrash: {0} => {1}", call.m_IsTrash, recordLabel.IsTrash));
                    call.m_IsTrash = recordLabel.IsTrash;
                }

                if (call.m_Missed != recordLabel.IsMissed)
                {
                    changes.Add(String.Format("Call.Missed: {0} => {1}", call.m_Missed, recordLabel.IsMissed));
                    call.m_Missed = recordLabel.IsMissed;
                }

                // Text fields are compared ignoring case, so an edit that only changes letter case
                // is not detected and is neither written nor logged.
                if (!call.m_ObjectName.Equals(recordLabel.Number1, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.NearNumber: '{0}' => '{1}'", call.m_ObjectName, recordLabel.Number1));
                    call.m_ObjectName = recordLabel.Number1;
                }

                if (!call.m_RemotePhoneNumber.Equals(recordLabel.Number2, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.FarNumber: '{0}' => '{1}'", call.m_RemotePhoneNumber, recordLabel.Number2));
                    call.m_RemotePhoneNumber = recordLabel.Number2;
                }

                if (!call.m_FirstName1.Equals(recordLabel.FirstName1, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.FirstName1: '{0}' => '{1}'", call.m_FirstName1, recordLabel.FirstName1));
                    call.m_FirstName1 = recordLabel.FirstName1;
                }
                if (!call.m_FirstName2.Equals(recordLabel.FirstName2, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.FirstName2: '{0}' => '{1}'", call.m_FirstName2, recordLabel.FirstName2));
                    call.m_FirstName2 = recordLabel.FirstName2;
                }
                if (!call.m_MidName1.Equals(recordLabel.MidName1, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.MidName1: '{0}' => '{1}'", call.m_MidName1, recordLabel.MidName1));
                    call.m_MidName1 = recordLabel.MidName1;
                }
                if (!call.m_MidName2.Equals(recordLabel.MidName2, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.MidName2: '{0}' => '{1}'", call.m_MidName2, recordLabel.MidName2));
                    call.m_MidName2 = recordLabel.MidName2;
                }
                if (!call.m_LastName1.Equals(recordLabel.LastName1, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.LastName1: '{0}' => '{1}'", call.m_LastName1, recordLabel.LastName1));
                    call.m_LastName1 = recordLabel.LastName1;
                }
                if (!call.m_LastName2.Equals(recordLabel.LastName2, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.LastName2: '{0}' => '{1}'", call.m_LastName2, recordLabel.LastName2));
                    call.m_LastName2 = recordLabel.LastName2;
                }
                if (!call.m_Comments.Equals(recordLabel.Comment, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.Comment: '{0}' => '{1}'", call.m_Comments, recordLabel.Comment));
                    call.m_Comments = recordLabel.Comment;
                }
                if (!call.m_Keywords.Equals(recordLabel.Keywords, StringComparison.InvariantCultureIgnoreCase))
                {
                    changes.Add(String.Format("Call.Keywords: '{0}' => '{1}'", call.m_Keywords, recordLabel.Keywords));
                    call.m_Keywords = recordLabel.Keywords;
                }

                // The editor holds the direction as an index. It is compared with the enum's
                // integer value, then cast back to PhoneCallDirection to store it.
                if ((int)call.m_CallDirection != recordLabel.CallDirectionIndex)
                {
                    changes.Add(string.Format("Call.Direction : '{0}' => '{1}'", call.m_CallDirection, (Call.PhoneCallDirection)recordLabel.CallDirectionIndex));
                    call.m_CallDirection = (Call.PhoneCallDirection)recordLabel.CallDirectionIndex;
                }
                
                // The call is written and the row refreshed before the audit loop, so entries are
                // only logged after Write returns without throwing.
                call.Write();
                RefreshRow(gCalls.ActiveRow);

                foreach (var item in changes)
                {
                    // Each change text is split on => into its before and after parts. For
                    // example, "Call.IsImportant: False => True" gives "Call.IsImportant: False "
                    // and " True", logged with the call id and m_CallLID.
                    DbLoggerAssistant.Write(EventType.Info, MessageID.NetUIAuditCallCardChanged, call.CallID, call.m_CallLID, item.Split(new string[] {"=>"}, StringSplitOptions.None));
                }
            }
            catch (SqlException ex)
            {
                Log.Instance.Exception(ex).Error("SQL Exception");
                MessageBox.Show(Localization.txt_couldNotPerformOperation, NetUIResources.ResStringLoader.LoadString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                Errors.LogAndShow(Errors.Modules.OperatorUI, ex);
            }
        }

        /// <summary>
        /// Undo reloads the active call into the editor, only when this table is active.
        /// </summary>
        private void ucRecordLabel1_OnUndoRecordLabel(UCRecordLabel ucRecordLabel1)
        {
            if (IsActive)
            {
                LoadCall2RecordLabel(ucRecordLabel1);
            }
        }
        #endregion ucRecordLabel1 Event handlers

        #region UltraGridCalls Event handlers

        /// <summary>
        /// After a column is moved in the grid, band 1 is realigned to band 0.
        /// </summary>
        private void ultraGridCalls_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            SyncUltraGridCustomization();
        }

        /// <summary>
        /// Keeps the open label window on the newly active row when this table is active.
        /// </summary>
        private void ultraGridCalls_AfterRowActivate(object sender, System.EventArgs e)
        {
            if (m_FormRecordLabel.Visible && IsActive)
            {
                LoadCall2RecordLabel(m_FormRecordLabel.UCRecordLabel);
            }
        }

        /// <summary>
        /// Colors each row of the expanded row's first child band, then the expanded row itself.
        /// </summary>
        private void ultraGridCalls_AfterRowExpanded(object sender, RowEventArgs e)
        {
            if (e.Row.ChildBands != null)
                foreach (UltraGridRow childrow in e.Row.ChildBands[0].Rows)
                {
                    SetRowColorLabel(childrow);
                }
            SetRowColorLabel(e.Row);
        }

        /// <summary>
        /// Recolors every row in the scrolled region's visible rows after each scroll.
        /// </summary>
        private void ultraGridCalls_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
            // for initial load where parent call row grey because complex calls do not exists yet
            foreach (VisibleRow _row in e.RowScrollRegion.VisibleRows)
            {
                SetRowColorLabel(_row.Row);
            }
        }
        #endregion UltraGridCalls Event handlers
    }
}

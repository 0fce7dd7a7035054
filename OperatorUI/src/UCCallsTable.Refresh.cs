/*
 * Loads calls into the grid and keeps related views of it current: the database query and
 * rebinding run on a background progress worker, and the grid changes are marshalled back to the
 * UI thread. OnRefresh reads the filter, date range, row limit and QM task selection under m_lock,
 * builds one CallsRefreshParams object, and starts a worker that holds that object as its result.
 * OnRefreshCompleted then clears the worker, warns when a manual query hits the row limit,
 * rebuilds user-defined columns, selects a pending call and raises OnRefreshCalls. Other helpers
 * work on the same grid and data: they build audio and video paths or URLs, replay the saved sort
 * order, queue complex calls in visible rows for loading, pick an export index file name, add
 * extra columns and exclude QM task results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using CallsFilterLib;

using DBLoggerLib;

using Dalc;
using Dalc.QM;

using EnumDescriptors;

using ErrorsHandling;

using Genname;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using MediaUtils;

using MMiscLib;

using NetUIResources;

using OperatorUI.Properties;

using OscillogramBuilder.OscilloBox;

using PlayerGUI;


using RALMEFEN.Utils;


using UserProfile;


namespace OperatorUI
{
    /// <summary>
    /// User control for CallsTable.
    /// </summary>
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns false only when the previous refresh worker is still busy, so the caller can
        /// retry later. It returns true when a worker was started, and also when no refresh is
        /// possible because the grid is gone or the control is inactive. Those two cases also clear
        /// IsAutoUpdateDelegateStarted.
        /// </summary>
        public bool OnRefresh()
        {
            // Checking m_refreshWorker and assigning it both happen under this lock, so two
            // callers cannot both see an idle worker and start two queries.
            using (Locker locker = new Locker(m_lock))
            {
                if ((gCalls == null) || gCalls.IsDisposed)
                {
                    IsAutoUpdateDelegateStarted = false;
                    return true;
                }

                if (!IsActive)
                {
                    IsAutoUpdateDelegateStarted = false;
                    return true;
                }

                if ((m_refreshWorker != null) && m_refreshWorker.IsBusy)
                {
                    return false;
                }

                // Pending auto-update data is marked stale and auto-update is paused. The
                // UI-thread part of updateDelegate lifts the pause after a successful rebind, or
                // after it applies an external selection.
                IsAutoUpdateDelegateActual = false;
                IsAutoUpdatePaused = true;

                // The active row is recorded before the worker replaces the grid's data source.
                // After a successful refresh, MakeSelectRow is called with m_CallIdToActivate.
                RememberActiveRow();

                CallsFilterState filterState = m_options.Filter ?? CallsFilterState.CreateDefaultFilter();
                DateTime dateFrom;
                DateTime dateTo;
                // A manual refresh uses the calendar range. Auto refresh uses a sliding window
                // that ends now: at 14:30 with a one-hour AutoRefreshRequestTimeSpan, the query
                // covers 13:30 to 14:30.
                if (!AutoRefreshEnabled)
                {
                    dateFrom = ucCalendar.DateFrom;
                    dateTo = ucCalendar.DateTo;
                }
                else
                {
                    dateTo = DateTime.Now;
                    dateFrom = dateTo - m_options.AutoRefreshRequestTimeSpan;
                }

                CallsFilterLib.FilterCommandData filterCommandData = new CallsFilterLib.FilterCommandData(
                    dateFrom, dateTo, filterState);


                // The profile stores the limit in thousands, so a setting of 5 gives a limit of
                // 5000 rows. OnRefreshCompleted compares that same Top value with the returned
                // total.
                int top = UserProfileConfig.Instance.Options.MaxRecordingsCountThousands * 1000;


                // This one object goes to the worker as its argument and is also set as the
                // worker's Result. The completion handler reads Top back from it.
                CallsRefreshParams callsRefreshParams = new CallsRefreshParams(filterCommandData, top, AutoRefreshEnabled, m_callIDs);


                Action<CallsRefreshParams, Task, bool, string> refreshCalls;
                // In find-recording mode the query targets specific call IDs; otherwise the whole
                // table is built from the filter and date range.
                if (isFindRecordingActive)
                    refreshCalls = new Action<CallsRefreshParams, Task, bool, string>(m_callsTable.RefreshByCallIDs);
                else
                    refreshCalls = new Action<CallsRefreshParams, Task, bool, string>(m_callsTable.Create);

                // The QM task and the task-calls-only flag are captured now, so the query uses the
                // selection as it was when the refresh started.
                Task qmTask = ucQMTaskSelector.SelectedTask;
                bool qmTaskCallsOnly = ucQMTaskSelector.ShowOnlyTaskCalls;

                // Runs inside the worker's DoWork. The database work happens on the worker thread,
                // and every grid change goes through InvokeSafe. Any exception raised here reaches
                // the DoWork handler, which logs it and rethrows it so the worker reports an
                // error.
                Action updateDelegate = delegate
                {
                    // в отличие от аналогичных иннициализированных делегатов,
                    // здесь проверка нужна. Запросы к базе, обработка результатов и т.п.
                    // занимают слишком много времени, и пользователь может в это время
                    // закрыть вкладку.

                    if ((gCalls == null) || gCalls.IsDisposed)
                    {
                        return;
                    }

                    // Stored in a field so that OnRefreshCompleted can rebuild the user-defined
                    // columns of band 0 once the worker finishes.
                    m_userDefNames = RefreshUserDefNames();

                    refreshCalls(callsRefreshParams, qmTask, qmTaskCallsOnly, "UCCallsTable.OnRefresh");

                    // A failed query with no exception is not thrown here. It continues to the UI
                    // part, where Result being false raises an ApplicationException.
                    if (!callsRefreshParams.Result)
                    {
                        if (callsRefreshParams.ResultException != null)
                        {
                            throw callsRefreshParams.ResultException;
                        }
                    }

                    // Exceptions thrown inside the UI delegate are caught and stored in this
                    // variable. Once InvokeSafe has returned, the stored exception is rethrown on
                    // the worker thread.
                    Exception invokeException = null;
                    this.InvokeSafe(delegate
                    {
                        try
                        {
                            // Clearing the list lets CheckAndCreateExtraColumn process each extra
                            // column key again for the new data.
                            m_extraColumns.Clear();
                            bool taskCallsOnly = ucQMTaskSelector.ShowOnlyTaskCalls;
                            m_callsTable.Update(taskCallsOnly);

                            // The grid is treated as multi-band only when the loaded calls have
                            // parts.
                            IsMultiBand = m_callsTable.CallsHasParts;

                            UpdateGridCalls();
                            SetRowColorForVisibleRows(); 

                            // An external selection is applied once and then dropped. It also ends
                            // find mode and lifts the auto-update pause, even if the result check
                            // below then fails.
                            if (this.ExternalSelect != null)
                            {
                                this.FindSelectCalls(new List<Guid>(this.ExternalSelect.Keys));
                                this.ExternalSelect = null;
                                this.isFindRecordingActive = false;
                                IsAutoUpdatePaused = false;
                            }

                            if (callsRefreshParams.Result)
                            {
                                // In find mode the saved sort order is not replayed. The flag is
                                // reset on both the success and the failure branch.
                                if (!isFindRecordingActive)
                                    ApplySorting();
                                isFindRecordingActive = false;

                                MakeSelectRow(m_CallIdToActivate);

                                UpdateStatusBarPanels();
                            }
                            else
                            {
                                isFindRecordingActive = false;
                                throw new ApplicationException("Exception occured during calls table refresh",
                                    callsRefreshParams.ResultException);
                            }
                            IsAutoUpdatePaused = false;
                        }
                        catch (Exception exception)
                        {
                            Log.Instance.Exception(exception).Error("Exception occurred");
                            invokeException = exception;
                        }
                    });

                    // Rethrowing here makes the DoWork handler log the UI-side failure as well,
                    // and turns it into the worker's Error.
                    if (invokeException != null)
                    {
                        throw invokeException;
                    }
                };

                // The worker is tied to the grid's group box, and its locker panel shows the
                // refresh text while the work runs.
                SLProgressWorker refreshWorker = new SLProgressWorker(gbGrid);
                m_refreshWorker = refreshWorker;
                refreshWorker.LockerPanel.Text = Localization.FormRefreshCalls_text;

                // Result is set before the work starts. OnRefreshCompleted reads it only when
                // Error is null, because RunWorkerCompletedEventArgs.Result throws when the work
                // failed.
                refreshWorker.DoWork += (_, _doWorkEventArgs) =>
                    {
                        try
                        {
                            _doWorkEventArgs.Result = callsRefreshParams;
                            updateDelegate();
                        }
                        catch (Exception exception)
                        {
                            // The error is written to the database log and then rethrown, so
                            // RunWorkerCompleted receives it in Error.
                            DBLogger.Instance.Write(EventType.Error, exception);
                            throw;
                        }
                    };
                refreshWorker.RunWorkerCompleted += OnRefreshCompleted;

                refreshWorker.RunWorkerAsync(callsRefreshParams);

                return true;
            }
        }

        /// <summary>
        /// A non-empty value is selected after the next refresh completes, whether or not that
        /// refresh succeeded. It is then reset to Guid.Empty.
        /// </summary>
        public Guid PostRefreshSelectedCall { get; set; }

        /// <summary>
        /// Runs when a refresh worker finishes. Worker state is cleared and post-refresh updates
        /// are made under m_lock, while the event and any error message happen after the lock is
        /// released. Every exception is logged here rather than propagated from the handler.
        /// </summary>
        private void OnRefreshCompleted(
            object _sender,
            RunWorkerCompletedEventArgs _runWorkerCompletedEventArgs
            )
        {
            try
            {
                using (Locker locker = new Locker(m_lock))
                {
                    // The field is cleared only if it still points to this worker, so a newer
                    // worker that is still running is not lost.
                    if (_sender == m_refreshWorker)
                    {
                        m_refreshWorker = null;
                    }

                    if (_runWorkerCompletedEventArgs.Error == null)
                    {
                        if (_runWorkerCompletedEventArgs.Result is CallsRefreshParams)
                        {
                            CallsRefreshParams callsRefreshParams =
                            _runWorkerCompletedEventArgs.Result as CallsRefreshParams;

                            // The warning is shown only for manual refreshes. For example, with a
                            // Top of 5000, a TotalCount of 5000 triggers it unless TotalCount
                            // equals RandomCallsCount.
                            if (!AutoRefreshEnabled)
                            {
                                int top = callsRefreshParams.Top;

                                if (m_callsTable.TotalCount != m_callsTable.RandomCallsCount
                                    && m_callsTable.TotalCount >= top)
                                {
                                    ShowTopExceededWarning();
                                }
                            }

                            // The user closing the tab while the query ran can leave the grid
                            // disposed, so it is checked again before its bands are touched.
                            if (gCalls != null && !gCalls.IsDisposed && gCalls.DisplayLayout != null)
                            {
                                if (gCalls.DisplayLayout.Bands.Count > 0)
                                {
                                    if (m_userDefNames != null)
                                    {
                                        RefreshUserDefColumns(gCalls.DisplayLayout.Bands[0], m_userDefNames);
                                    }
                                }
                            }
                        }
                    }

                    // Guid.Empty means that no selection is pending.
                    Guid guid = Guid.Empty;
                    if (!guid.Equals(PostRefreshSelectedCall))
                    {
                        List<Guid> ids = new List<Guid>();
                        ids.Add(PostRefreshSelectedCall);
                        FindSelectCalls(ids);
                        PostRefreshSelectedCall = Guid.Empty;
                    }
                }

                // The event is raised outside the lock and only after a successful refresh. If the
                // data source cannot be cast to IEnumerable<CallBase>, it is passed as null.
                if (_runWorkerCompletedEventArgs.Error == null && OnRefreshCalls != null)
                    OnRefreshCalls(this, new EventArgs<IEnumerable<CallBase>>(m_callsTable.DataSource as IEnumerable<CallBase>));

                // Only a generic message is shown; the exception itself was already logged by the
                // worker.
                if (_runWorkerCompletedEventArgs.Error != null)
                {
                    MessageBox.Show(
                        Localization.txt_couldNotPerformOperation,
                        ResStringLoader.LoadString("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                }
            }
            catch(Exception ex)
            {
                Log.Instance.Exception(ex).Error("Exception occured in event handler");
            }
        }

        public void SetFormRecordLabel(FormRecordLabel formRecordLabel)
        {
            m_FormRecordLabel = formRecordLabel;
        }

        /// <summary>
        /// Handles the OnConnect event of the Connection control.
        /// </summary>
        /// <param name="connected">Whether the connection is established.</param>
        internal void Connection_OnConnect(bool connected)
        {
            Trace.WriteLine("Call Connection_OnConnect");

            // BeginInvoke posts the connect or disconnect handling to the UI thread without
            // blocking the caller.
            if (connected)
            {
                delegateProcessConnect dpc = new delegateProcessConnect(this.ProcessConnect);
                this.BeginInvoke(dpc);
            }
            else
            {
                delegateProcessDisconnect dpd = new delegateProcessDisconnect(this.ProcessDisconnect);
                this.BeginInvoke(dpd);
            }
        }

        internal void OnAutoUpdate(bool enabled)
        {
            // Disabling stops the timer and marks any pending auto-update data as stale. Enabling
            // restarts the timer in the idle, no-new-data state.
            if (!enabled)
            {
                timerAutoUpdate.Stop();
                IsAutoUpdateDelegateActual = false;
                this.SetAutoUpdateState(AutoUpdateState.AutoUpdateDisabled);
            }
            else
            {
                timerAutoUpdate.Start();
                this.SetAutoUpdateState(AutoUpdateState.AutoUpdateIdleNoNewData);
            }
        }

        internal void OnCards(bool cardViewEnabled)
        {
            // Only band 0 is switched between card view and row view.
            gCalls.DisplayLayout.Bands[0].CardView = cardViewEnabled;
        }

        public void OnFilter()
        {
            try
            {
                // The dialog is given the visible columns, the current filter (or the default one
                // when none is set) and the preset manager.
                m_formCallsFilter.AllColumns = VisibleColumnsInfo;
                m_formCallsFilter.Filter = m_options.Filter ?? CallsFilterState.CreateDefaultFilter();
                m_formCallsFilter.FilterPresetManager = m_FilterPresetManager;

                SaveSorting();

                System.Windows.Forms.DialogResult res = m_formCallsFilter.ShowDialog(this);

                CallsFilterLib.CallsFilterState newFilter = m_formCallsFilter.Filter;

                // отстрел эмпти-фильтров
                newFilter = ((newFilter.IsEmpty()) && (newFilter.SelectedFilterPresetId == Guid.Empty)) ? null : newFilter;

                // OK checks the QM state and applies the new filter, Yes opens it in a new tab,
                // and any other result leaves the table unchanged. An empty filter with no preset
                // arrives here as null.
                if (res == DialogResult.OK)
                {
                    CheckQMFilterState(newFilter);
                    ApplyFilter(newFilter);
                }
                else if (res == DialogResult.Yes)
                {
                    RequestOpenInNewTab.Invoke(this, new EventArgs<CallsFilterLib.CallsFilterState>(newFilter));
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UCCallsTable.OnFilter()");
            }

        }

        public void CheckQMFilterState(CallsFilterState filter)
        {
            ReadQMEnabled();

            // The QM task is only acted on when QM is enabled and the filter's task-id field is
            // enabled and not blank.
            if (filter != null && QMEnabled
                && filter.QMResultTaskId.Enabled
                && !string.IsNullOrWhiteSpace(filter.QMResultTaskId.Text))
            {
                // Guid.Parse throws FormatException for text that is not a GUID. When called from
                // OnFilter, that exception lands in OnFilter's catch and the filter is not
                // applied.
                Guid guid = Guid.Parse(filter.QMResultTaskId.Text);

                // The task viewer is expanded so that the selected task is visible.
                if (splttrQmTaskViewer.Collapsed)
                {
                    splttrQmTaskViewer.Collapsed = false;
                }

                ucQMTaskSelector.TrySetSelectedTask(guid);
                UpdateStatusBarPanel(ucQMTaskSelector.SelectedTask);
            }
        }

        internal bool PlayNextFile(bool fromButton)
        {
            // Works only in batch play mode. It returns true whenever the seek to the next row
            // that is not filtered out succeeds, even if no row ends up active, and playback
            // starts at position 0.
            if (m_isBatchPlayMode &&
                SeekOnNextNotFilteredOut(fromButton)
            )
            {
                if (gCalls.ActiveRow != null)
                {
                    this.PlayFile(gCalls.ActiveRow, 0);
                }

                return true;
            }

            return false;
        }

        internal bool PlayPrevFile()
        {
            // Mirrors PlayNextFile, but moves to the previous row that is not filtered out.
            if (m_isBatchPlayMode &&
                (SeekOnPrevNotFilteredOut())
            )
            {
                if (gCalls.ActiveRow != null)
                {
                    this.PlayFile(gCalls.ActiveRow, 0);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebinds the grid to the new data source while keeping the scroll position. The first
        /// visible call is remembered, the same CallID is found in the new data, and that row is
        /// made first again. After that, loading is queued for the complex calls now in view.
        /// </summary>
        private void UpdateGridCalls()
        {
            using (Locker locker = new Locker(m_lock))
            {
                // scroll position
                CallBase firstObject = null;
                // Only the first scroll region is used, both for saving the scroll position and
                // for loading visible complex calls.
                RowScrollRegion scrollRegion = gCalls.DisplayLayout.RowScrollRegions[0];
                if (scrollRegion.VisibleRows.Count > 0)
                {
                    UltraGridRow firstRow = scrollRegion.FirstRow;
                    if (firstRow != null)
                    {
                        firstObject = (CallBase)firstRow.ListObject;
                    }
                }

                System.Collections.Generic.IList<ComplexCall> data_source
                    = (System.Collections.Generic.IList<ComplexCall>)m_callsTable.DataSource;

                gCalls.SetDataBinding(data_source, null);

                if (firstObject != null)
                {
                    // Matching is by CallID, because the rebind brings new objects. If no item
                    // matches, the index check skips restoring the scroll position.
                    int index = data_source.IndexOf(
                        data_source.FirstOrDefault(x => x.CallID == firstObject.CallID));
                    if (index >= 0)
                    {
                        // The index is a position in the data source, so GetRowWithListIndex is
                        // used to find the matching grid row whatever order the grid is sorted in.
                        UltraGridRow row = gCalls.Rows.GetRowWithListIndex(index);
                        scrollRegion.FirstRow = row;
                    }
                }

                ComplexCallLoadVisibleRows();

                // When no call is active after rebinding, listeners receive a null call, so they
                // can clear anything tied to the previous selection.
                if ((ActiveRowCall == null) && (CurrentCallChanged != null))
                {
                    CurrentCallChanged.Invoke(this, new EventArgs<CallBase>(null));
                }
            }
        }

        /// <summary>
        /// Position is divided by 1000 to give seconds, so 2500 becomes 2.5. The label applies to
        /// both channels and takes the manual-label constants for its length, colour, group and
        /// position.
        /// </summary>
        private static PlayerGUI.LabelData ConvertFromDalc(Dalc.TextLabelData _data)
        {
            return new PlayerGUI.LabelData(
                _data.Id,
                _data.Description,
                _data.Position / 1000d /*sec*/,
                OscillogramBuilder.OscilloBox.TextLabel.ManualLength,
                PlayerGUI.LabelChannel.Both,
                OscillogramBuilder.OscilloBox.TextLabel.ManualClor,
                OscillogramBuilder.OscilloBox.TextLabel.ManualGroup,
                OscillogramBuilder.OscilloBox.TextLabel.ManualPosition,
                false);
        }

        /// <summary>
        /// Returns the first file on disk, trying the extensions in the order of
        /// AUDIO_FILE_EXTENSIONS. If none exists, it returns the .wav name anyway.
        /// </summary>
        private static string GetFileSystemName(Call c)
        {
            string folderName = CallsTable.GetFolderNameByID(c.m_FolderID);
            string fileName = FileNameGenerator.CreateFileName(folderName, c.m_StartTime, c.m_SourceID, c.CallID);

            foreach (string extension in FileNameGenerator.AUDIO_FILE_EXTENSIONS)
            {
                if (File.Exists(fileName + extension))
                {
                    return fileName + extension;
                }
            }

            return fileName + ".wav";
        }

        /// <summary>
        /// The first name in the manager's list with a .wav or .sl2 extension decides the handle.
        /// The comparison is case-sensitive, and when nothing matches the wav handle is used.
        /// </summary>
        private FilenameSystem.FilenameHandle GetFileName(Call c)
        {
            List<string> fileNames = m_FilenameManager.GetFileNameList(c, CallsTable.GetFolderNameByID(c.m_FolderID));
            FilenameSystem.FilenameHandle handle = null;

            foreach (string fileName in fileNames)
            {
                string extension = Path.GetExtension(fileName);
                if (extension == ".wav")
                {
                    handle = m_FilenameManager.GetFileNameByExtension(c, CallsTable.GetFolderNameByID(c.m_FolderID), "wav");
                    break;
                }
                if (extension == ".sl2")
                {
                    handle = m_FilenameManager.GetFileNameByExtension(c, CallsTable.GetFolderNameByID(c.m_FolderID), "sl2");
                    break;
                }
            }

            if (handle == null)
            {
                handle = m_FilenameManager.GetFileNameByExtension(c, CallsTable.GetFolderNameByID(c.m_FolderID), "wav");
            }

            return handle;
        }

        /// <summary>
        /// With file access the local path is returned. Otherwise a wave URL is built from the
        /// recording-access host, protocol and SSL flag and the current user's credentials.
        /// </summary>
        private static string GetFileNameOrUrl(Call c)
        {
            if (RecordingAccess.Instance.IsFileAccessProtocol)
            {
                return GetFileSystemName(c);
            }

            string folderName = CallsTable.GetFolderNameByID(c.m_FolderID);
            return FileNameGenerator.CreateUrlWave(
                folderName,
                c.m_StartTime,
                c.m_SourceID,
                c.CallID,
                RecordingAccess.Instance.RecordingAccessHost,
                ArGui.ArManager.Instance.User.UserName,
                ArGui.ArManager.Instance.User.Password,
                RecordingAccess.Instance.RecordingAccessProtocol,
                RecordingAccess.Instance.RecordingAccessBySsl);
        }

        /// <summary>
        /// With file access, the stored video file name is combined with the video folder. The URL
        /// form is built from the call's start time, source and ID instead.
        /// </summary>
        public static string GetVideoFileNameOrUrl(Call c)
        {
            string folderName = CallsTable.GetFolderNameByID(c.m_VideoFolderID);
            if (RecordingAccess.Instance.IsFileAccessProtocol)
            {
                return Path.Combine(folderName, c.m_VideoFileName);
            }

            return FileNameGenerator.CreateUrlVideo(
                folderName,
                c.m_StartTime,
                c.m_SourceID,
                c.CallID,
                RecordingAccess.Instance.RecordingAccessHost,
                ArGui.ArManager.Instance.User.UserName,
                ArGui.ArManager.Instance.User.Password,
                RecordingAccess.Instance.RecordingAccessProtocol,
                RecordingAccess.Instance.RecordingAccessBySsl);
        }

        #region Export call info into xml-file

        /// <summary>
        /// A null call gives an empty list. Otherwise each stored text label of the call becomes
        /// one player label.
        /// </summary>
        private static System.Collections.Generic.List<PlayerGUI.LabelData> GetManualLabels(Call _call)
        {
            System.Collections.Generic.List<PlayerGUI.LabelData> returnList = new List<PlayerGUI.LabelData>();

            if (_call != null)
            {
                List<Dalc.TextLabelData> labelList = Dalc.TextLabelDALC.Instance.GetCallTextLabels(_call.CallID);

                foreach (Dalc.TextLabelData td in labelList)
                {
                    returnList.Add(ConvertFromDalc(td));
                }
            }

            return returnList;
        }

        private static string GetVideoFileName(Call c)
        {
            // Returns null when the call has no video folder or no video file name.
            if (c.m_VideoFolderID != Guid.Empty && !String.IsNullOrWhiteSpace(c.m_VideoFileName))
            {
                string folderName = CallsTable.GetFolderNameByID(c.m_VideoFolderID);
                return System.IO.Path.Combine(folderName, c.m_VideoFileName);
            }
            return null;
        }

        #endregion


        #region Apply Sorting

        /// <summary>
        /// Replays m_callsSortingOrder in list order. isSortedByCode is true only during the
        /// replay.
        /// </summary>
        private void ApplySorting()
        {
            isSortedByCode = true;

            for (int i = 0; i < m_callsSortingOrder.Count; i++)
            {
                CallsSortingOrderItem bookmark = m_callsSortingOrder[i];
                string columnKey = bookmark.Column;

                ApplySorting(columnKey, bookmark.Asc);
            }

            isSortedByCode = false;
        }

        /// <summary>
        /// Позволяет отсортировать таблицу звонков по определенному столбцу.
        /// </summary>
        /// <param name="columnKey"></param>
        /// <param name="asc"></param>
        private void ApplySorting(string columnKey, bool asc)
        {
            // Every band is searched, so a column with the same key gets the same direction in
            // each band.
            foreach (UltraGridBand band in gCalls.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (column.Key == columnKey)
                    {
                        if (asc)
                        {
                            // The indicator is assigned only when it differs from the wanted
                            // direction.
                            if (column.SortIndicator != Infragistics.Win.UltraWinGrid.SortIndicator.Ascending)
                            {
                                column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
                            }
                        }
                        else
                        {
                            if (column.SortIndicator != Infragistics.Win.UltraWinGrid.SortIndicator.Descending)
                            {
                                column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback of an asynchronous auto-update. A successful query is merged on the
        /// UI thread, and OnAutoUpdateFinished always runs afterwards with the same IAsyncResult.
        /// Both calls use Invoke, which blocks, so the merge finishes before the finished handler
        /// runs.
        /// </summary>
        private void Callback(IAsyncResult ar)
        {
            Trace.WriteLine("OnAutoUpdate: callback");
            if (m_callsRefreshParams.Result)
            {
                delegateMakeMerge dmm = new delegateMakeMerge(this.MakeMerge);
                this.Invoke(dmm);
            }
            else
            {
                Trace.WriteLine("OnAutoUpdate: DB error");
            }
            delegateOnAutoUpdateFinished onFinished = new delegateOnAutoUpdateFinished(this.OnAutoUpdateFinished);
            this.Invoke(onFinished, ar);
            Trace.WriteLine("OnAutoUpdate: finished");
        }
        #endregion

        private void ComplexCallLoadVisibleRows(bool async = true)
        {
            ComplexCallLoad(this.gCalls.DisplayLayout.RowScrollRegions[0].VisibleRows, async);
        }
        /// <summary>
        /// Takes the collection of visible rows and passes each row on to the single-row overload.
        /// </summary>
        private void ComplexCallLoad(VisibleRowsCollection visibleRows, bool async = true)
        {
            if (visibleRows == null)
            {
                return;
            }

            IEnumerable<VisibleRow> rows = visibleRows.Cast<VisibleRow>();
            foreach (VisibleRow row in rows)
            {
                ComplexCallLoad(row, async);
            }
        }

        private void ComplexCallLoad(IEnumerable<UltraGridRow> rows, bool async = true)
        {
            if (rows == null)
            {
                return;
            }
            foreach (UltraGridRow row in rows)
            {
                ComplexCallLoad(row, async);
            }
        }

        private void ComplexCallLoad(UltraGridRow row, bool async = true)
        {
            if (row == null)
            {
                return;
            }

            ComplexCall complexCall = row.ListObject as ComplexCall;
            if (complexCall != null)
            {
                ComplexCallLoad(complexCall, async);
            }
        }

        private void ComplexCallLoad(VisibleRow row, bool async = true)
        {
            if (row == null)
            {
                return;
            }
            ComplexCallLoad(row.Row, async);
        }

        /// <summary>
        /// Only complex calls that have at least one part flagged m_IsFakeCall are loaded. In async
        /// mode the call is added to the waiting set unless it is already waiting or loading, so
        /// repeated scrolling adds no duplicates. In sync mode it is loaded at once.
        /// </summary>
        private void ComplexCallLoad(ComplexCall complexCall, bool async = true)
        {
            if (complexCall == null)
            {
                return;
            }
            if (!complexCall.IsComplexCall)
            {
                return;
            }
            // обработка фэйковых вызовов
            CallBase firstCall = complexCall.m_Calls.FirstOrDefault(x => x.m_IsFakeCall == true);
            if (firstCall == null)
            {
                return;
            }

            if (async)
            {
                if (m_ComplexCallLoading.Contains(complexCall))
                {
                    return;
                }
                if (m_complexCallLoadingWait.Contains(complexCall))
                {
                    return;
                }
                m_complexCallLoadingWait.Add(complexCall);
            }
            else
            {
                LoadComplexCalls(new List<ComplexCall> { complexCall });
            }
        }

        /// <summary>
        /// A new batch starts only when calls are waiting and the job queue is empty; otherwise the
        /// waiting calls stay until a later run. For example, three waiting calls with an empty
        /// queue become one job of three, and the waiting set is emptied.
        /// </summary>
        private void ComplexCallLoadRun()
        {
            if (m_complexCallLoadingWait.Count == 0)
            {
                return;
            }
            if (m_jobQueueComplexCallLoad.Count != 0)
            {
                return;
            }
            // The loading set is replaced with a new set rather than cleared, so the batch just
            // enqueued keeps its own list.
            m_ComplexCallLoading = new HashSet<ComplexCall>(m_complexCallLoadingWait);
            m_complexCallLoadingWait.Clear();
            m_jobQueueComplexCallLoad.Enqueue(m_ComplexCallLoading.ToList());
        }

        #region Exports
        /// <summary>
        /// Returns null when the user declines to export into a non-empty folder, or when the
        /// writer cannot be created. Callers must check for null.
        /// </summary>
        private IndexFileWriter CreateIndexFileWriter(string dest_dir)
        {
            if (Directory.GetFiles(dest_dir).Length > 0)
            {
                DialogResult dlgres = MessageBox.Show(this,
                ResStringLoader.LoadString("ExportDirectoryNotEmpty"),
                ResStringLoader.LoadString("Export"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

                //если программа уже делала в этом каталоге dest_dir экспорт, она использует файл index.xml,
                //тогда спросим, хочет ли пользователь перезаписать существующие файлы
                if (dlgres == DialogResult.No)
                {
                    return null;
                }
            }

            string path_to_index_file = Path.Combine(dest_dir, "index.xml");

            // Existing index files are never overwritten. If index.xml and index1.xml exist, the
            // new file is index2.xml.
            if (File.Exists(path_to_index_file))
            {
                for (int i = 1; i < int.MaxValue; i++)
                {
                    path_to_index_file = Path.Combine(dest_dir, "index" + i.ToString() + ".xml");
                    if (!File.Exists(path_to_index_file))
                    {
                        break;
                    }
                }
            }

            try
            {
                return new IndexFileWriter(path_to_index_file);
            }
            catch (Exception ex)
            {
                // The failure is logged and shown to the user, and no writer is returned.
                Errors.LogAndShow(Errors.Modules.Core, ex);
                return null;
            }

        }
        #endregion

        #region Extra columns
        /// <summary>
        /// Each key is handled once per refresh, because the updateDelegate in OnRefresh clears
        /// m_extraColumns. The column is looked for in band 0 of m_layout. If it is missing, it is
        /// added to every band, with the header caption and tag set to the guide's name.
        /// </summary>
        private void CheckAndCreateExtraColumn(
            Dalc.ExternalGuide.ExternalGuideMeta extGuideMeta,
            string columnKey
            )
        {
            try
            {
                if (!m_extraColumns.Contains(columnKey))
                {
                    m_extraColumns.Add(columnKey);

                    UltraGridColumn targetColumn = null;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in m_layout.Bands[0].Columns)
                    {
                        if (column.Key == columnKey)
                        {
                            targetColumn = column;
                            break;
                        }
                    }

                    if (targetColumn == null)
                    {
                        foreach (var band in m_layout.Bands)
                        {
                            var extraColumn = band.Columns.Add(columnKey, extGuideMeta.Name);
                            extraColumn.Header.Tag = extGuideMeta.Name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // если что-то пошло не так, не страшно,
                // доп. колонка просто не появится
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// In QM task mode excludes the first calls of the selected complex calls
        /// from the results of the selected task and refreshes the table.
        /// </summary>
        private void ExcludeTaskResultForSelectedCalls()
        {
            // Does nothing outside QM task mode.
            if (!CallBase.QmTaskMode)
                return;

            Task task = ucQMTaskSelector.SelectedTask;

            List<Call> calls = new List<Call>();

            foreach (UltraGridRow row in this.SelectedComplexCallRows)
            {
                ComplexCall complexCall = GetRowComplexCall(row);

                // Complex calls with no parts are skipped. For the others, only the first call
                // goes to the task.
                if (complexCall != null && complexCall.m_Calls != null && complexCall.m_Calls.Count > 0)
                    calls.Add(complexCall.FirstCall);
            }

            if (calls.Count > 0 && task != null)
            {
                // Each first call is marked Rejected for the selected task, and one user-action
                // entry per call records the task name and its ID in braces.
                QMDalc.Instance.ToogleTaskResults(task.ID, TaskResultState.Rejected, calls);

                foreach (var c in calls)
                {
                    DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIUserExcludedTaskResults,
                    c.CallID, c.m_CallLID, task.Name, "{" + task.ID.ToString() + "}");
                }

                // The table is reloaded to show the change. If a refresh is already running,
                // OnRefresh returns false and no new refresh starts.
                OnRefresh();
            }
        }
    }
}

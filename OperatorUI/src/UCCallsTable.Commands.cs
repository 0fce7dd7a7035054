/*
 * Implements the commands behind the calls grid: deleting to the bin or permanently, merging,
 * select-all, auto-refresh, fax decoding, setting and clearing labels, and exporting recordings.
 * Deletion keeps the chosen calls in the shared list m_erasingCallsLst and hands a worker method
 * to a modal progress form, and that worker reports each step back through m_erasingProgress.
 * Auto-refresh starts an asynchronous load through dlgAutoUpdate, and OnAutoUpdateFinished must
 * end that same delegate, restore the remembered row and restart the timer. Export gathers the
 * selected rows on the UI thread and then runs ExportCallsThreadProc on a thread-pool thread. That
 * thread returns to the UI thread through Invoke or BeginInvoke for every dialog and to close the
 * progress form.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using NetUIResources; 

using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

using Dalc;
using Dalc.QM;
using CallsFilterLib;
using EnumDescriptors;

using ErrorsHandling;
using Genname;
using RALMEFEN.Utils;
using ArGui;
using FilenameSystem;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace OperatorUI
{
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        #region Методы управления данными грида
        /// <summary>
        /// Hit-tests the cursor against the grid to tell whether the mouse is over the active row.
        /// It turns the screen cursor position into grid client coordinates, finds the UI element
        /// there and takes the row that element belongs to. It returns false when there is no
        /// active row, no element under the cursor, or the element is not inside a row.
        /// </summary>
        private bool IsMouseIsOverActiveRow()
        {
            if (gCalls.ActiveRow == null)
                return false;

            Point loc = gCalls.PointToClient(Cursor.Position);
            UIElement element = gCalls.DisplayLayout.UIElement.ElementFromPoint(loc);
            if (element == null)
                return false;

            // GetContext walks up from the hit element to the row that contains it. Headers and
            // empty space have no row context, so they give null.
            UltraGridRow row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
            if (row == null)
                return false;

            return (gCalls.ActiveRow == row);
        }

        /// <summary>
        /// Проверяет, содержит ли строка грида звонок (true) или больше одного звонка (false)
        /// </summary>
        /// <param name="Row">строка грида</param>
        /// <returns></returns>
        private bool IsRowContainsCall(UltraGridRow Row)
        {
            if (Row == null)
                return false;
            
            // A plain Call counts as a single call. Any other list object is cast to ComplexCall,
            // so rows bound to another type would throw here.
            if (Row.ListObject is Call)
                return true;

            ComplexCall complexCall = (ComplexCall)Row.ListObject;
            // A complex call that wraps exactly one part is treated the same as a single call.
            // Zero parts or two or more give false.
            if (complexCall.Count == 1)
                return true;
            
            return false;
        }

        /// <summary>
        /// Loads the active row's call into the label editor only when the resource privileges
        /// allow label changing. The return value tells the caller whether anything was loaded: it
        /// is false when there is no single active call or the right is missing.
        /// </summary>
        private bool LoadCall2RecordLabel(UCRecordLabel ucRecordLabel)
        {
            Call activeCall = ActiveRowCall;
            if (activeCall != null)
            {
                var privileges = ArManager.Instance.GetResourcePrivileges(activeCall);
                if (!privileges.CanLabelChanging)
                    return false;

                ucRecordLabel.LoadNewRecord(activeCall);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Permanent deletion worker run by the erasing progress form. For each call it removes the
        /// recording file first and deletes the database record only if the file removal succeeded.
        /// Calls whose file could not be removed are collected and offered to the user afterwards
        /// for deletion from the database alone.
        /// </summary>
        private void MakeDelete()
        {
            bool isFileAccessProtocol = RecordingAccess.Instance.IsFileAccessProtocol;

            // The increment delegate is passed through m_erasingProgress.Invoke so that the
            // progress bar is updated on the progress form's own thread.
            FormCallsErasingProgress.delegateIncrement increment = m_erasingProgress.MakeIncrement;
            // Shared by the normal path and the confirmed-failure path. It writes the hard-delete
            // audit entry before the row is removed, while the call's fields are still available
            // for the log.
            Action<Call>localInvoker = delegate(Call call)
           {
               DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditHardDelete, call.CallID, call.m_CallLID, call.ObjectName, call.RemotePhoneNumber, call.m_CallDirection.ToString(), call.StartTime.ToString(), call.Duration, call.OperatorName, call.GroupName);
               m_callsTable.DeleteCall(call.CallID, call.m_StartTime);
           };

            // Takes a snapshot of the selected calls so that both passes below walk the same list.
            var calls = m_erasingCallsLst.Cast<Call>().ToList();
            List<Guid> ids = new List<Guid>();
            foreach (Call call in calls)
            {
                ids.Add(call.CallID);
            }
            // Subscribers are told the IDs of every selected call before any file or row is
            // actually removed, including calls that may fail later.
            OnDeleteCalls(ids);

            {
                Dictionary<Call, Exception> failedCalls = new Dictionary<Call, Exception>();

                foreach (Call call in calls)
                {
                    // remove file or even folder it parent folder will be empty
                    // then structure again refresh step by step and delete data from database
                    try
                    {
                        // Формируем полное имя файла, хранящего запись сообщения.
                        string fileRootFolderName = CallsTable.GetFolderNameByID(call.m_FolderID);

                        bool isError = false;

                        // Удаляем файл, содержащий запись сообщения, и сам сообщение из БД.
                        try
                        {
                                m_FilenameManager.RemoveFile(call, fileRootFolderName);

                        }
                        catch (Exception exp)
                        {
                            // Only file-system style failures (IO, access, path length, missing
                            // directory, ApplicationException) mark the call as failed and defer
                            // it. Any other exception is rethrown to the outer catch, which logs
                            // and shows it and moves on without deleting that call's record.
                            bool removableCallException = (exp is IOException || exp is ApplicationException || exp is UnauthorizedAccessException || exp is PathTooLongException || exp is DirectoryNotFoundException);

                            if (removableCallException)
                            {
                                isError = true;
                                failedCalls.Add(call, exp);
                            }
                            else
                            {
                                throw;
                            }
                        }

                        // Progress advances only for calls whose record was deleted in this pass.
                        // Failed calls are counted later, if the user agrees to delete them.
                        if (!isError)
                        {
                            localInvoker(call);

                            m_erasingProgress.Invoke(increment);
                            // ShouldStop lets the user cancel from the progress form. The
                            // remaining calls are neither deleted nor added to failedCalls.
                            if (m_erasingProgress.ShouldStop)
                                break;
                        }
                    }
                    catch (Exception exp)
                    {
                        Errors.LogAndShow(Errors.Modules.UCCallsTable, exp);
                    }
                }
                
                try
                {
                    if (failedCalls.Any()) // запись в БД только тех записей, стерания файлов которых не было произведено
                    {
                        bool removeErroneousCallsFromDatabase = false;

                        const int MaxDetailedCallsViewCount = 2;

                        // With several failures the prompt lists at most two file names and a
                        // count of the rest. For example, five failures show two names plus an
                        // extra line formatted with 3.
                        if (failedCalls.Count > 1)
                        {
                            string callsInfo = String.Join("\r\n", failedCalls.Keys
                               .Take(MaxDetailedCallsViewCount)
                               .Select(x => string.Format("{0}", GetFileNameOrUrl(x))));

                            if (failedCalls.Count > MaxDetailedCallsViewCount)
                                callsInfo += "\r\n\t" + string.Format(Localization.UCCallsTable_errorDuringImmediateMultipleCallsRemovalAdditionalInfo, (failedCalls.Count - MaxDetailedCallsViewCount).ToString());

                            // The prompt runs on this control's UI thread through Invoke. The
                            // captured local carries the Yes answer back to this worker.
                            this.Invoke((MethodInvoker)delegate()
                            {
                                removeErroneousCallsFromDatabase = MessageBox.Show(
                                Form.ActiveForm,
                                    string.Format(
                                        Localization.UCCallsTable_errorDuringImmediateMultipleCallsRemoval,
                                        callsInfo
                                    ), ResStringLoader.LoadString("Error"),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                                ) == DialogResult.Yes;
                            });
                        }
                        else
                        {
                            var erroneousCallInfo = failedCalls.First();

                            // Under the file-access protocol the name shown is rebuilt from
                            // folder, start time, source and call ID through FileNameGenerator.
                            // Otherwise the file name or URL of the call is used.
                            string callFile = 
                                (!isFileAccessProtocol ? GetFileNameOrUrl(erroneousCallInfo.Key) : FileNameGenerator.CreateFileName(
                                CallsTable.GetFolderNameByID(erroneousCallInfo.Key.m_FolderID), erroneousCallInfo.Key.StartTime, 
                                     erroneousCallInfo.Key.m_SourceID, erroneousCallInfo.Key.m_CallID).ToString());

                            this.Invoke((MethodInvoker)delegate()
                            {
                                removeErroneousCallsFromDatabase = MessageBox.Show(
                                Form.ActiveForm,
                                    string.Format(
                                        Localization.UCCallsTable_errorDuringImmediateCallRemoval,
                                        callFile,
                                        TruncateMessage(erroneousCallInfo.Value.Message, 150)
                                    ), ResStringLoader.LoadString("Error"),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                                ) == DialogResult.Yes;
                            });
                        }

                        // On Yes, the records of the calls whose files could not be removed are
                        // deleted from the database anyway, with audit entries. The loop still
                        // honours ShouldStop.
                        if (removeErroneousCallsFromDatabase)
                        {
                            foreach (var fcObj in failedCalls)
                            {
                                localInvoker(fcObj.Key);

                                m_erasingProgress.Invoke(increment);
                                if (m_erasingProgress.ShouldStop)
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Errors.LogAndShow(Errors.Modules.UCCallsTable, ex);
                }
            }
        }

        /// <summary>
        /// Returns the message unchanged when it is no longer than len. Otherwise it keeps the
        /// first len characters and appends an ellipsis, so "abcdef" with len 3 becomes "abc...".
        /// The message must not be null.
        /// </summary>
        private string TruncateMessage(string message, int len)
        {
            if (message.Length > len)
            {
                return message.Substring(0, len) + "...";
            }
            else
                return message;
        }

        /// <summary>
        /// Soft-delete worker run by the erasing progress form. It flags each listed call as trash
        /// and writes it back instead of removing the file or record.
        /// </summary>
        private void MakeDelete2Bin()
        {
            try
            {
                FormCallsErasingProgress.delegateIncrement increment = m_erasingProgress.MakeIncrement;
                foreach (Call call in m_erasingCallsLst)
                {
                    // The flag is set on the in-memory object before Write. If Write fails, the
                    // exception is logged and shown and the loop goes on to the next call.
                    call.m_IsTrash = true;
                    try
                    {
                        call.Write();
                        // The soft-delete audit entry is written only after Write returns without
                        // an exception.
                        DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditSoftDelete, call.CallID, call.m_CallLID, call.ObjectName, call.RemotePhoneNumber, call.m_CallDirection.ToString(), call.StartTime.ToString(), call.Duration, call.OperatorName, call.GroupName);
                    }
                    catch (Exception exp)
                    {
                        Errors.LogAndShow(Errors.Modules.UCCallsTable, exp);
                    }
                    // Progress advances for every call, failed or not, so the bar reaches the
                    // count given to the progress form unless the user stops early.
                    m_erasingProgress.Invoke(increment);
                    if (m_erasingProgress.ShouldStop)
                        break;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlE)
            {
                Log.Instance.Exception(sqlE).Error("SQL Exception");
                MessageBox.Show(Localization.txt_couldNotPerformOperation, ResStringLoader.LoadString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception exp)
            {
                Errors.LogAndShow(Errors.Modules.Common, exp);
            }
        }

        /// <summary>
        /// Runs the table's merge and then rebuilds the grid to match. IsMultiBand follows
        /// CallsHasParts so that child bands appear only when merged calls have parts, and the grid
        /// is re-sorted and recoloured afterwards.
        /// </summary>
        private void MakeMerge()
        {
            Cursor = Cursors.WaitCursor;

            m_callsTable.Merge();
            UpdateGridCalls();
            IsMultiBand = m_callsTable.CallsHasParts;
            NetUtils.UltraGridUtils.ResortGrid(gCalls);
            SetRowColorForVisibleRows();

            Cursor = Cursors.Default;
            // If the data changed while the merge ran, the pending auto-update result no longer
            // matches the grid, so the auto-update state is set to cancelled instead of
            // idle-with-new-data.
            if (!IsAutoUpdateDelegateActual)
            {
                Trace.WriteLine("AutoUpdate's result  is not actual");
                SetAutoUpdateState(AutoUpdateState.AutoUpdateCancel);
            }
            else
            {
                SetAutoUpdateState(AutoUpdateState.AutoUpdateIdleNewData);
                UpdateStatusBarPanels();
            }
        }
		#endregion

        #region Выбор и перемещение по записям
        /// <summary>
        /// Выбор записей
        /// </summary>
        void MakeSelectAll()
        {
            // Clears the selection and collapses every row first, so that the loop below selects
            // only the rows in the top-level collection and no expanded children.
            SetWaitCursor();

            gCalls.Selected.Rows.Clear();
            gCalls.Rows.CollapseAll(true);
            var extraRows = new List<UltraGridRow>();
            foreach (UltraGridRow gridRow in gCalls.Rows)
            {
                gCalls.Selected.Rows.Add(gridRow);
            }

            gCalls.Selected.Rows.AddRange(extraRows.ToArray());
            RestoreCursor();
        }
        #endregion

        #region Автоматическое обновление

        /// <summary>
        /// Автоматическое обновление списка записей.
        /// </summary>
        private void OnAutoUpdate()
        {
            //Если закладки уже не активна то обновлять не нужно
            if (!IsActive)
            {
                IsAutoUpdateDelegateStarted = false;
                return;
            }

            SetAutoUpdateState(AutoUpdateState.AutoUpdateProcessing);
            //trace
            Trace.WriteLine("OnAutoUpdate");

            // The active row is remembered for restoring after reload, except when it is the first
            // row. In that case m_CallIdToActivate is cleared so nothing is reselected.
            if (gCalls.ActiveRow != null && gCalls.ActiveRow.Index != 0)
                RememberActiveRow();
            else
                m_CallIdToActivate = Guid.Empty;
            
            DateTime to = DateTime.Now;
            // The query window ends now and reaches back by AutoRefreshRequestTimeSpan. With a
            // ten-minute span at 12:00 it covers 11:50 to 12:00.
            DateTime from = to - m_options.AutoRefreshRequestTimeSpan;

            // A missing saved filter is replaced by a default CallsFilterState, so the query
            // always has a filter object.
            CallsFilterState filterState = m_options.Filter ?? new CallsFilterState();

            FilterCommandData filterCommandData = new FilterCommandData(from, to, filterState);

            dlgAutoUpdate = m_callsTable.Create;
            // The record limit is stored in thousands, so a setting of 5 allows up to 5000 calls.
            m_callsRefreshParams = new CallsRefreshParams(filterCommandData, UserProfile.UserProfileConfig.Instance.Options.MaxRecordingsCountThousands * 1000, true, String.Empty);
            // Runs the table's Create asynchronously and completes through Callback. dlgAutoUpdate
            // and m_callsRefreshParams are kept in fields because the finishing step needs both.
            dlgAutoUpdate.BeginInvoke(m_callsRefreshParams, ucQMTaskSelector.SelectedTask, ucQMTaskSelector.ShowOnlyTaskCalls, "UCCallsTable.OnAutoUpdate", new AsyncCallback(Callback), null);
        }

        /// <summary>
        /// Ends the asynchronous load started by OnAutoUpdate on the same delegate instance, so
        /// that it completes and any exception it raised is rethrown here.
        /// </summary>
        private void OnAutoUpdateFinished(IAsyncResult res)
        {
            dlgAutoUpdate.EndInvoke(res);

            // Reselects the row remembered before the refresh. An empty ID means the first row was
            // active or no row was active.
            MakeSelectRow(m_CallIdToActivate);

            IsAutoUpdateDelegateStarted = false;
            //trace
            Trace.WriteLine("OnAutoUpdateFinished");
            // The timer is restarted only when the refresh reports success, so a failed refresh
            // stops automatic updates.
            if (m_callsRefreshParams.Result)
                timerAutoUpdate.Start();
        }
        #endregion
        #region Методы, выполняемые по кнопкам
        
        // декодировать факс
        void OnDecodeFax(int mode)
        {
            // Starts the external fax reader on the active call's WAV file. The command line is
            // the quoted file path, the mode arguments and the call ID, each separated by a space.
            Call actCall = ActiveRowCall;
            if (actCall==null) 
                return;
            FilenameHandle wavFileItem = m_FilenameManager.GetFileNameByExtension(actCall, CallsTable.GetFolderNameByID(actCall.m_FolderID), "wav");
            string commandLine = "\"" + wavFileItem.GetLocalFullPath() + "\" ";
            // Mode 1 selects the first configured argument set. Any other value, including 0,
            // falls to the second set.
            switch (mode)
            {
                case 1:
                    commandLine += UserProfile.UserProfileConfig.Instance.Options.FaxReaderMode1Args;
                    break;
                default:
                    commandLine += UserProfile.UserProfileConfig.Instance.Options.FaxReaderMode2Args;
                    break;
            }//switch-case
            commandLine += " "+actCall.CallID.ToString();

            // Сохраняем дату записи в репозитории, чтобы ее можно было проиграть в модуле чтения факсов.
            DateTimeByGuidMap.Instance.AddItem(actCall.CallID, actCall.m_StartTime);
            try
            {
                // The call is registered with the editing storage under the WAV file's folder
                // before the reader process starts.
                EditingFileStorage.GetInstance().PushFaxCall(actCall, Path.GetDirectoryName(wavFileItem.GetLocalFullPath()));
                
                Process.Start(UserProfile.UserProfileConfig.Instance.Options.FaxReaderPath, commandLine);
                // Only after the process starts is the call marked as decoded, the audit entry
                // written and the row redrawn. A failure at any step is logged and shown under the
                // fax-reader error key.
                actCall.IsFaxDecoded = true;
                DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditASRManualEnqueue, actCall.m_CallID, actCall.m_CallLID);
                RefreshRow(gCalls.ActiveRow);

            }
            catch (Exception exc)
            {
                Errors.LogAndShow("ErrorUCCallsTableFaxReaderStartError", exc);
            }
        }

        // удалить звонок
        void OnDelete(bool _deleteImmediately = false)
        {
            // Nothing happens without a selection. The conditions dialog lets the user confirm and
            // choose bin or immediate deletion, with the argument only as its initial choice.
            List<CallBase> selectedCalls = SelectedCalls;

            if (selectedCalls.Count() <= 0)
                return;

            FormDeleteCallsConditions formDeleteCallsConditions = new FormDeleteCallsConditions();
            formDeleteCallsConditions.DeleteImmediately = _deleteImmediately;
            formDeleteCallsConditions.ShowDialog(this);
            if (formDeleteCallsConditions.DialogResult != DialogResult.OK)
                return;

            // The form's DeleteImmediately is read after the dialog closes, so the user's final
            // choice decides the path.
            bool bErase2Bin = !formDeleteCallsConditions.DeleteImmediately;
            // m_erasingCallsLst is the shared list that MakeDelete and MakeDelete2Bin read. It
            // must be filled before the progress form starts either worker.
            m_erasingCallsLst = new ArrayList();
            m_erasingCallsLst.AddRange(selectedCalls);
            if (bErase2Bin)
                OnDelete2Bin();
            else
                OnPermanentDelete();
            // After deletion the grid is reloaded and the selection is reset to the first
            // remaining row, if there is one.
            OnRefresh();
            gCalls.Selected.Rows.Clear();
            gCalls.ActiveRow = null;
            if (gCalls.Rows.Count > 0)
                gCalls.Selected.Rows.Add(gCalls.Rows[0]);
        }

        void OnDelete2Bin()
        {
            // The progress form receives the worker and the number of calls. ShowDialog blocks
            // until the form closes.
            delegateMakeDelete del = new delegateMakeDelete(MakeDelete2Bin);
            m_erasingProgress = new FormCallsErasingProgress(del, m_erasingCallsLst.Count);
            m_erasingProgress.ShowDialog(this);
        }

        /// <summary>
        /// Очистка пометки звонка(-ов)
        /// </summary>
        private void OnClearCallLabel()
        {
            // Clears labels for every selected call in the database and writes an audit entry that
            // records the old label name, or "None" when there was none.
            string oldLabelName;
            foreach (Call selectedCall in SelectedCalls)
            {
                oldLabelName = selectedCall.m_LabelName ?? "None";
                selectedCall.m_LabelID = Guid.Empty;
                selectedCall.m_LabelName = null;
                CallLabelDALC.Instance.ClearCallsLabelID(selectedCall);
                DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditMarkClear, selectedCall.CallID, selectedCall.m_CallLID, oldLabelName);
            }
            // Complex calls are updated only in memory, and their row appearance is reset at once.
            // The grid's tag cache is cleared before the visible rows are recoloured, so stale
            // colours are not reused.
            foreach (var complexCallRow in SelectedComplexCallRows)
            {
                ComplexCall complexCall = complexCallRow.ListObject as ComplexCall;
                if (complexCall != null)
                {
                    complexCall.m_LabelID = Guid.Empty;
                    complexCall.m_LabelName = null;
                    MyAppearance.SetAppearance(complexCallRow);
                }
            }
            NetUtils.UltraGridUtils.IntelesenceClearTagCache(gCalls);
            SetRowColorForVisibleRows();
        }

        /// <summary>
        /// Установка пометки для выбранного(-ых) звонка(-ов)
        /// </summary>
        /// <param name="_labelId">Уникальный идентификатор пометки</param>
        /// <param name="_labelName">Имя пометки</param>
        private void OnChangeCallLabel(Guid _labelId, string _labelName)
        {
            // Sets the label on selected calls whose phonogram has been created. Calls still in
            // the NotCreated state are skipped, and a single warning is shown after the loop
            // however many were skipped.
            bool notificateAboutCallsWithModifiedByInitiatorLabel = false;

            foreach (Call selectedCall in SelectedCalls)
            {
                if(selectedCall.PhonogramState != CallBase.CallPhonogramState.NotCreated) 
                {
                    selectedCall.m_LabelID = _labelId;
                    selectedCall.m_LabelName = _labelName;
                    selectedCall.Write();
                    DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditMarkSet, selectedCall.CallID, selectedCall.m_CallLID, _labelName);
                } else {
                    notificateAboutCallsWithModifiedByInitiatorLabel = true;
                }                
            }

            if (notificateAboutCallsWithModifiedByInitiatorLabel)
            {
                MessageBox.Show(Localization.UCCallsTable_warningCouldNotMarkSeveralRecords, ResStringLoader.LoadString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Complex calls get the new label only in memory. No Write is done for them here.
            foreach (var complexCallRow in SelectedComplexCallRows)
            {
                ComplexCall complexCall = complexCallRow.ListObject as ComplexCall;
                if (complexCall != null)
                {
                    complexCall.m_LabelID = _labelId;
                    complexCall.m_LabelName = _labelName;
                }
            }
            SetRowColorForVisibleRows();
        }


        #endregion

        /// <summary>
        /// Экспорт выбранных в текущий момент записей.
        /// </summary>
        private void OnExport()
        {
            // Export needs at least one selected row. Otherwise a warning is shown and nothing
            // else happens.
            if (this.SelectedRows.Count == 0)
            {
                MessageBox.Show(ResStringLoader.LoadString("ExportNoRowsSelected"),
                    ResStringLoader.LoadString("Export"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string destinationDirectory = null;
            string exportPath = UserProfile.UserProfileConfig.Instance.Load("Phonogram_Export_Path");
            bool joinComplexCalls = false;
            MediaUtils.CompressionInfo compressionInfo = new MediaUtils.CompressionInfo(-1, 0, 0);

            // Without a saved export path, the default is an Export folder under the user's
            // Personal folder.
            if (string.IsNullOrEmpty(exportPath))
            {
                exportPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                exportPath = Path.Combine(exportPath, "Export");
            }

            using (FormExportSettings exportDialog = new FormExportSettings())
            {
                exportDialog.DestionationFolder = exportPath;
                // Cancelling the settings dialog ends the export. Only OK copies the join option,
                // compression settings and folder.
                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    joinComplexCalls = exportDialog.JoinComplexCalls;
                    compressionInfo = exportDialog.CompressionInfo;
                    destinationDirectory = exportDialog.DestionationFolder;
                }
                else
                {
                    return;
                }
            }

            if (string.IsNullOrWhiteSpace(destinationDirectory))
                return;

            // The destination folder is created if needed. CreateDirectory does nothing when it
            // already exists.
            Directory.CreateDirectory(destinationDirectory);
            var callsToExport = new List<CallBase>();
            foreach (var gridRow in SelectedRowsWithComplexCallHeader)
            {
                // A complex-call header row gives its complex call, and any other row falls back
                // to its single call. Fake calls are left out of the export list.
                CallBase call = GetRowComplexCall(gridRow);
                if (call == null)
                    call = GetRowCall(gridRow);

                if(call.m_IsFakeCall)
                    continue;

                callsToExport.Add(call);
            }

            // The progress bar maximum is set to the number of collected entries.
            var progressForm = new FormExportProgress{ultraProgressBar1 = {Maximum = callsToExport.Count}};

            var args = new ExportCallsArgs();
            args.Destination = destinationDirectory;
            args.Labels = m_callLabels;
            args.Calls = callsToExport.ToArray();
            args.ProgressForm = progressForm;
            args.IndexFileWriter = CreateIndexFileWriter(destinationDirectory);
            args.JoinComplexCalls = joinComplexCalls;
            args.CompressionInfo = compressionInfo;
            
            // The finished event can be raised from the worker thread, so the progress form is
            // closed through BeginInvoke on this control's thread.
            args.ExportFinished += 
                delegate(object _sender, EventArgs _args) 
                    { BeginInvoke((Action)progressForm.Close); };

            progressForm.Owner = this.ParentForm;
            progressForm.Show();
            // The export itself runs on a thread-pool thread so the UI stays responsive.
            // ExportCallsArgs carries everything that thread needs.
            ThreadPool.QueueUserWorkItem(ExportCallsThreadProc, args);
        }

        private void CloseForm()
        {
        }

        /// <summary>
        /// Finds the selected complex calls that contain at least one fake part and loads their
        /// full data. The inner break adds each complex call only once. The list is created lazily,
        /// so null means no fake parts were found.
        /// </summary>
        private void LoadSelectedFakeCalls()
        {
            List<ComplexCall> fakeCalls = null;
            foreach (UltraGridRow gridRow in SelectedComplexCallRows)
            {
                var complexCall = gridRow.ListObject as ComplexCall;
                if (complexCall == null)
                    continue;

                foreach (Call call in complexCall.m_Calls)
                {
                    if (!call.m_IsFakeCall)
                        continue;

                    if (fakeCalls == null)
                    {
                        fakeCalls = new List<ComplexCall>();
                    }
                        
                    fakeCalls.Add(complexCall);
                    break;
                }
            }

            if (fakeCalls != null)
            {
                Log.Instance.Debug("UCCallsTable.LoadSelectedFakeCalls: Loading fake calls...");
                LoadComplexCalls(fakeCalls);
                Log.Instance.Debug("UCCallsTable.LoadSelectedFakeCalls: Fake calls loaded OK.");
            }
        }

        private void ExportCallsThreadProc(object _args)
        {
            // A wrong argument type is only logged. The progress form is not notified on this
            // path.
            ExportCallsArgs args = _args as ExportCallsArgs;
            if (args == null)
            {
                Log.Instance.Error("ExportCallsThreadProc(): _args is not of type ExportCallsArgs");
                return;
            }

            // The chosen folder is saved as the next default export path before any files are
            // written.
            UserProfile.UserProfileConfig.Instance.Save("Phonogram_Export_Path", args.Destination);

            var compressionInfo = args.CompressionInfo;

            if (args.IndexFileWriter == null)
            {
                //При отказе записи файла индекса (например, при отсутствии достаточного дискового пространства), форме прогресса
                //все равно необходимо знать, что экспорт завершен.
                args.RaizeExportFinished();
                return;
            }

            //Если есть синтетические зав., то мы должны запросить полные данные по его составляющим.
            //Начиная с версии 3.38.14.
            List<ComplexCall> fakeCalls = null;
            // Same scan as LoadSelectedFakeCalls, but over the export list. Complex calls with
            // fake parts are fully loaded before their parts are exported.
            foreach (CallBase callBase in args.Calls)
            {
                ComplexCall complexCall = callBase as ComplexCall;
                if (complexCall == null)
                    continue;

                foreach (Call enclosedCall in complexCall.m_Calls)
                {
                    if (!enclosedCall.m_IsFakeCall)
                        continue;

                    if (fakeCalls == null)
                    {
                        fakeCalls = new List<ComplexCall>();
                    }

                    Log.Instance.Debug("UCCallsTable.ExportCallsThreadProc: Found fake calls for complex call with id: '{0}', uid: '{1}'.", complexCall.CallLID, complexCall.CallID);

                    fakeCalls.Add(complexCall);
                    break;
                }
            }

            if (fakeCalls != null)
            {
                Log.Instance.Debug("UCCallsTable.ExportCallsThreadProc: Loading fake calls...");
                LoadComplexCalls(fakeCalls);
                Log.Instance.Debug("UCCallsTable.ExportCallsThreadProc: Fake calls loaded OK.");
            }

            try
            {
                // A failure while adding labels to the index is shown, but the export of calls
                // continues.
                foreach (CallLabel label in args.Labels)
                {
                    args.IndexFileWriter.AddLabel(label);
                }
            }
            catch (Exception exp)
            {
                Errors.LogAndShow("ErrorUCCallsTableCopyError\n" + args.Destination + "\n", exp);
            }

            FormExportProgress form = args.ProgressForm;

            DialogResult result = DialogResult.OK;
            int errorsCount = 0;

            try
            {
                // Groups the exported single calls by CTI call ID under each exported complex
                // call. If the list holds a complex call with ID X and two single calls A and B
                // with ID X, the entry for X becomes [A, B]. Multi-part complex calls export only
                // the parts found this way.
                Dictionary<Guid, List<Call>> dCallIds = new Dictionary<Guid, List<Call>>();

                foreach (CallBase callBase in args.Calls)
                {
                    if(callBase is ComplexCall &&
                       !dCallIds.ContainsKey(callBase.CtiCallID)) {
                        dCallIds.Add(callBase.CtiCallID, new List<Call>());
                    }
                }

                foreach (CallBase callBase in args.Calls)
                {
                    if(callBase is Call &&
                       dCallIds.ContainsKey(callBase.CtiCallID))
                    {
                        dCallIds[callBase.CtiCallID].Add(callBase as Call);
                    }
                }

                bool retry = false;
                // Only complex-call entries drive the loop. Single calls in the list are exported
                // only as parts of a complex call through the grouping above.
                foreach (CallBase callBase in args.Calls)
                {
                    // Cancelling in the progress form stops before the next complex call and sets
                    // the result to Cancel.
                    if (form.Cancelled)
                    {
                        result = DialogResult.Cancel;
                        break;
                    }
                    ComplexCall complexCall = callBase as ComplexCall;
                    if (complexCall != null)
                    {

                        try
                        {
                            // Joining needs both the join option and compression settings. A
                            // single-part complex call uses its own part list, and a multi-part
                            // one uses the grouped selected parts.
                            if (args.JoinComplexCalls && compressionInfo != null)
                            {
                                if (complexCall.m_Calls.Count == 1)
                                {
                                    ExportJoinedCall(complexCall, complexCall.m_Calls, args.Destination, compressionInfo, args.IndexFileWriter);
                                }
                                else
                                {
                                    ExportJoinedCall(complexCall, dCallIds[callBase.CtiCallID], args.Destination, compressionInfo, args.IndexFileWriter);
                                }
                            }
                            else if(complexCall.m_Calls.Count == 1)
                            {
                                ExportOneCall(complexCall, args.Destination, false, args.IndexFileWriter);
                            }
                            else
                            {
                                ExportComplexCall(complexCall, dCallIds[callBase.CtiCallID], args.Destination, false, args.IndexFileWriter);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each failure counts as an error and sets the result to Ignore so
                            // that a summary appears at the end. The export moves on to the next
                            // complex call.
                            result = DialogResult.Ignore;
                            errorsCount++;
                            Log.Instance.Exception(ex).Error("Exception occured, call - {0}", callBase);
                            string message = String.Format(Localization.ExportPhonogramMessageError, complexCall.CallLID, ex.Message);
                            DialogResult res = DialogResult.Cancel;
                            // The Abort/Retry/Ignore prompt is shown on the UI thread, owned by
                            // the progress form. Once Retry has been chosen, retry stays set and
                            // later failures are counted and logged without prompting.
                            if (!retry)
                            {
                                this.Invoke((MethodInvoker)delegate()
                                {
                                    res = MessageBox.Show(form, message, Localization.ProgressBarExportTitle, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
                                });
                            }
                            // Abort ends the loop at once with the Abort result.
                            if (res == DialogResult.Abort)
                            {
                                result = DialogResult.Abort;
                                break;
                            }
                            if (res == DialogResult.Retry)
                            {
                                retry = true;
                            }

                        }

                        // Progress advances once per complex call, whether its export succeeded or
                        // failed.
                        form.IncreaseProgress();
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors that escape the per-call handling are shown as a conversion error on the
                // UI thread, and the index is still closed below.
                this.Invoke((MethodInvoker)delegate()
                {
                    MessageBox.Show(
                    form,
                    string.Format(
                        Localization.UCCallsTable_errorDuringExportPhonogramConversionErrorMessage,
                        exc.Message
                    ), Localization.ProgressBarExportTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                });
            }

            // так чтобы убедиться, что все лейблы будут записаны, ведь они класть их в файл индекса начали позже, чем начался экспорт - во время ExportOneCall
            args.IndexFileWriter.Close();

            // The finished event fires on every path after the index is closed, so the progress
            // form closes whether the export was cancelled, aborted or completed.
            args.RaizeExportFinished();

            // A clean run shows the error dialog through BeginInvoke and writes the export audit
            // entry. A run with skipped failures instead reports how many errors occurred. Cancel
            // and Abort end silently.
            if (result == DialogResult.OK)
            {
                Action showErrors = ShowErrorDialog;
                BeginInvoke(showErrors);
                DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPhonogramsExport);
            }
            else if (result == DialogResult.Ignore)
            {
                Action showErrors = delegate
                        {
                            MessageBox.Show(
                                this,
                                string.Format(
                                    Localization.UCCallsTable_errorDuringExportPhonogramErrorsDetected,
                                    errorsCount),
                                ResStringLoader.LoadString("Error"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        };
                BeginInvoke(showErrors);
            }
        }

        /// <summary>
        /// Writes a complex record in the index around the export of each part. EndComplexRecord is
        /// in finally so the record is closed even when a part fails, and the exception still
        /// reaches the caller.
        /// </summary>
        private void ExportComplexCall(ComplexCall _complexCall, IEnumerable<Call> _enclosedCalls, string _destDir, bool _needConvert, IndexFileWriter _indexFileWriter)
        {
            try
            {
                _indexFileWriter.BeginComplexRecord(_complexCall);
            
                // расчленяем комплексный звонок на составляющие
                foreach (Call enclosedCall in _enclosedCalls)
                {
                    ExportOneCall(enclosedCall, _destDir, _needConvert, _indexFileWriter);
                }
            }
            finally
            {
                _indexFileWriter.EndComplexRecord();
            }
        }

        private void OnPermanentDelete()
        {
            // Same setup as OnDelete2Bin, but the progress form runs the permanent-deletion worker
            // MakeDelete.
            delegateMakeDelete del = new delegateMakeDelete(MakeDelete);
            m_erasingProgress = new FormCallsErasingProgress(del, m_erasingCallsLst.Count);
            m_erasingProgress.ShowDialog(this);
        }
    }
}

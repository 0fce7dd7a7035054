/*
 * Carries out the playback-side actions of the calls grid: playing one call or a group of calls,
 * viewing fax pages, sending calls to speech recognition, opening a call in the transcription
 * editor, printing the grid, jumping between closed tasks, and adding extension buttons to the
 * toolbar. A play request on a grid row goes through PlayFile, which queues its work with
 * BeginInvoke, checks playback privileges, builds PlayerGUI.FileData with label lists and raises
 * OnPlaySoundWithVideoFile or OnPlaySoundFile. A row with no call of its own expands to its child
 * rows and goes to PlayFiles, which places each file on a shared timeline by its start-time offset
 * from the earliest call. The methods share m_FilenameManager, the m_maxFilesCanPlay and
 * m_maxFtrRows limits, and m_dataBindingCommited, which lets ProcessConnect bind the grid only
 * once. Most user actions also write an audit entry through DbLoggerAssistant.
 */
namespace OperatorUI
{
    using ArGui;
    using ChannelManager;
    using Dalc;
    using DomainModel;
    using EnumDescriptors;
    using ErrorsHandling;
    using FilenameSystem;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;
    using MMiscLib;
    using NetUIResources;
    using NetUtils;
    using RALMEFEN.Utils;
    using OperatorUI.Controls;
    using OscillogramBuilder.OscilloBox;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Transcr2SL;

    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Sets batch play mode, then picks an action from the active row's call. An SMS call opens
        /// the label editor, and only when the caller's privileges allow label changing. Any other
        /// call, or a row with no call, goes to PlayFile. Any exception ends in a localized "cannot
        /// open file" box and a log entry.
        /// </summary>
        private void OnPlay()
        {
            Call call = null;

            try
            {
                // The flag is set before the play path runs and is not reset anywhere in this
                // method.
                m_isBatchPlayMode = true;
                call = this.ActiveRowCall;

                if (call != null)
                {
                    //SMS
                    if (call.m_IsSMS)
                    {
                        // For SMS records the label editor is the only action here; no sound
                        // playback is started for them.
                        var privileges = ArManager.Instance.GetResourcePrivileges(call);
                        if (privileges.CanLabelChanging)
                        {
                            ShowRecordLabel();
                        }
                    }
                    else
                    {
                        PlayFile(this.gCalls.ActiveRow);
                    }
                }
                else
                {
                    // ActiveRowCall is null for rows such as complex-call parents. The row
                    // overload of PlayFile expands these into their child rows, and it returns at
                    // once if the row itself is null.
                    PlayFile(this.gCalls.ActiveRow);
                }
            }
            catch (Exception e)
            {
                try
                {
                    GetFileNameOrUrl(call);
                }
                catch { }
                string errorMessage = ResStringLoader.LoadString("PlayerCannotOpenFile");
                MessageBox.Show(this, errorMessage, ResStringLoader.LoadString("ErrorWindowCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.Exception(e).Error(errorMessage);
            }
        }

        /// <summary>
        /// Reads the CallLIDs of the selected rows, shows a print preview of the grid in its
        /// current layout, then writes one audit entry that lists the LIDs joined by "; ". For
        /// example, selected LIDs 12 and 15 are logged as "12; 15". Any failure is logged and shown
        /// under the ErrorUCCallsTablePrintError resource.
        /// </summary>
        private void OnPrintCalls()
        {
            try
            {
                // The query is deferred, so it runs at Any() and again at string.Join, after the
                // preview has closed. It therefore reflects the selection at that later point.
                var callLIDs = from x in  this.gCalls.Selected.Rows.All.Cast<UltraGridRow>()
                               let containerObject = x.ListObject as CallBase
                               select containerObject.CallLID;

                UltraGridPrinter printer = new UltraGridPrinter(this.gCalls, UltraGridPrinterMode.Layout);
                printer.Preview();
                printer.Dispose();

                // If no rows are selected, the preview still opens but no audit entry is written.
                if (callLIDs.Any())
                {
                    DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPrintDialog, string.Join("; ", callLIDs));
                }
            }
            catch (Exception e)
            {
                Errors.LogAndShow("ErrorUCCallsTablePrintError", e);
            }
        }

        /// <summary>
        /// Moves forward from the active row to the next task whose state is Closed, and activates
        /// it. In QmTaskMode the rows are read as complex calls; in the other mode they are read as
        /// single calls. The search stops and changes nothing when it reaches the last row or a row
        /// that has no object of the expected kind.
        /// </summary>
        private void OnTaskNextButtonPressed(object _sender, EventArgs _args)
        {
            if (this.gCalls.ActiveRow != null)
            {
                // The selection is cleared before the search starts, so it stays cleared even when
                // no closed task is found.
                this.gCalls.Selected.Rows.Clear();

                var row = this.gCalls.ActiveRow;

                CallBase containerObject;

                // Example: from active row A, with next rows B (not Closed) and C (Closed), the
                // loop visits B, continues, stops at C, and C is activated.
                do
                {
                    row = GetNextRow(row, CallBase.QmTaskMode);
                    if (row == null)
                    {
                        return;
                    }

                    containerObject = CallBase.QmTaskMode
                                    ? GetRowComplexCall(row) as CallBase
                                    : GetRowCall(row) as CallBase;

                    // A row that does not hold the expected object type ends the search. It is not
                    // skipped like a row whose task is not Closed.
                    if (containerObject == null)
                    {
                        return;
                    }
                }
                while (containerObject.TaskState != CallBase.TaskStateValues.Closed);

                //Unfold all rows
                if (CallBase.QmTaskMode == false)
                {
                    // In single-call mode the found row and all its descendants are expanded, so
                    // its child rows are visible once it is activated.
                    row.ExpandAll();
                }

                row.Activate();
            }
        }

        /// <summary>
        /// Mirror of OnTaskNextButtonPressed. It walks backward with GetPrevRow and follows the
        /// same rules: selection cleared first, stop on the first row or on a row without the
        /// expected object, and activate only a Closed task.
        /// </summary>
        private void OnTaskPrevButtonPressed(object _sender, EventArgs _args)
        {
            if (this.gCalls.ActiveRow != null)
            {
                this.gCalls.Selected.Rows.Clear();

                var row = this.gCalls.ActiveRow;

                CallBase containerObject;

                do
                {
                    row = GetPrevRow(row, CallBase.QmTaskMode);
                    if (row == null)
                    {
                        return;
                    }
                    containerObject = CallBase.QmTaskMode
                        ? GetRowComplexCall(row) as CallBase
                        : GetRowCall(row) as CallBase;
                    if (containerObject == null)
                    {
                        return;
                    }
                }
                while (containerObject.TaskState != CallBase.TaskStateValues.Closed);

                //Unfold all rows
                if (CallBase.QmTaskMode == false)
                {
                    row.ExpandAll();
                }

                row.Activate();
            }
        }

        /// <summary>
        /// Collects the fax page images of the active call in order. A single page is opened by the
        /// shell, and two or more pages go to the PreviewImages dialog. If no page is found, only
        /// the audit entry is written and nothing is shown.
        /// </summary>
        private void OnViewFax()
        {
            Call call = this.ActiveRowCall;
            if (call != null)
            {
                try
                {

                    string folderName = CallsTable.GetFolderNameByID(call.m_FolderID);
                    List<FilenameHandle> fileNames = new List<FilenameHandle>();
                    //files begin with 1
                    FilenameHandle fname = m_FilenameManager.GetFileNameByExtension(call, folderName, "01.bmp");
                    if (fname != null)
                        fileNames.Add(fname);
                    // Pages two to twenty are probed in order and the loop stops at the first
                    // missing page. For example, with pages 01, 02 and 04 on disk, only 01 and 02
                    // are shown. Twenty is the page limit.
                    for (int i = 2; i <= 20; i++)
                    {
                        // The d02 format pads to two digits: i = 2 gives "02.bmp" and i = 10 gives
                        // "10.bmp".
                        string s = string.Format("{0:d02}.bmp", i);
                        if (!m_FilenameManager.FileExists(call, folderName, s))
                            break;
                        fname = m_FilenameManager.GetFileNameByExtension(call, folderName, s);
                        if (fname != null)
                            fileNames.Add(fname);
                    }
                    // The audit entry is written once pages have been looked up, whether or not
                    // any page was found.
                    DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditFaxViewer, call.CallID, call.m_CallLID);
                    // With exactly one page, Process.Start hands the local path to the shell,
                    // which opens it with the program registered for that file type.
                    if (fileNames.Count == 1)
                        Process.Start(fileNames[0].GetLocalFullPath());

                    if (fileNames.Count > 1)
                    {
                        Dictionary<string, string> fileNameShow = new Dictionary<string, string>();
                        int i = 0;
                        foreach (var pageFile in fileNames)
                        {
                            i++;
                            // Dictionary.Add throws on a duplicate key, so each page label must
                            // differ by its number. A thrown error reaches the catch below and the
                            // error box.
                            fileNameShow.Add(string.Format(Localization.FaxPreviewItem_Label, i), pageFile.GetLocalFullPath());
                        }

                        // The two title resources are joined before formatting, so the page count
                        // can fill a placeholder in either part.
                        OperatorUI.Controls.PreviewImages.Show(
                            string.Format(Localization.FaxPreview_Title + " - " + Localization.FaxPreview_Title_Pages, fileNameShow.Count),
                            fileNameShow);
                    }
                }
                catch (Exception E)
                {
                    Log.Instance.Exception(E).Error("Exception occured");
                    MessageBox.Show(this, NetUIResources.ResStringLoader.LoadString("PlayerCannotOpenFile"), ResStringLoader.LoadString("ErrorWindowCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sends data request to FTR
        /// </summary>
        private bool SendDataToFTR(Call call)
        {
            // Only a non-null call whose phonogram is Ready is queued. Any other input returns
            // false without an audit entry, so the caller leaves the row as it is.
            if (call == null || call.PhonogramState != CallBase.CallPhonogramState.Ready)
            {
                return false;
            }

            try
            {
                var srSvc = SRSvcShared.SRDalc.Instance;
                // The recognition queue receives the call ID, its start time and the phonogram
                // state cast to Int16.
                srSvc.EnqueueTask(call.CallID, call.StartTime, (Int16)call.PhonogramState);
                // The in-memory FTR state is changed only after the enqueue succeeds. It is not
                // written back by this method; the caller refreshes the row so the new state
                // shows.
                call.m_FTRState = CallBase.DBFTRState.InRecognition;
                DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditASRManualEnqueue, call.CallID);
                return true;
            }
            catch (Exception e)
            {
                // A failed enqueue is logged and returns false, so the row is not refreshed.
                Log.Instance.Exception(e).Error("SendDataToFTR: ");
            }

            return false;
        }

        /// <summary>
        /// Send playing rows to fts
        /// </summary>
        /// <param name="rows"></param>
        private void SendToFTR(List<UltraGridRow> rows)
        {
            // The whole batch is refused when it exceeds m_maxFtrRows. For example, with a limit
            // of 50, selecting 51 rows shows the message with 50 and queues nothing.
            if (rows.Count > m_maxFtrRows)
            {
                MessageBox.Show(string.Format(Localization.UCCallsTable_ftr_tooManyRows, m_maxFtrRows),
                               NetUIResources.ResStringLoader.LoadString("InformationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // When true, calls already in or past recognition are queued again. It stays true when
            // no selected call has such a state.
            bool not_phonogram_sync = true;

            // The Yes/No question appears only if at least one selected call has an FTR state
            // other than NotRequired or NotAvailable. Answering No limits the batch to NotRequired
            // calls.
            if (rows.Select(GetRowCall).Where(x => x != null).Any(x => x.FTRState != CallBase.DBFTRState.NotRequired && x.FTRState != CallBase.DBFTRState.NotAvailable))
            {
                not_phonogram_sync = MessageBox.Show(Localization.UCCallsTable_ThereAreAlreadyRecognizedCallsAmongSelected,
                                                         NetUIResources.ResStringLoader.LoadString("InformationCaption"),
                                                         MessageBoxButtons.YesNo) == DialogResult.Yes;
            }

            foreach (var row in rows)
            {
                var call = GetRowCall(row);
                if (call == null)
                {
                    // Rows that hold no call, such as complex-call parents, are skipped; SendToFTR
                    // does not send their children.
                    continue;
                }
                if (call.PhonogramState != CallBase.CallPhonogramState.Ready)
                {
                    continue;
                }

                // NotRequired calls are always sent. Other states are sent only when
                // not_phonogram_sync is true. Example: if no call triggered the question, a
                // NotAvailable call is sent; if the question was answered No, it is skipped.
                if (call.FTRState == CallBase.DBFTRState.NotRequired || not_phonogram_sync)
                {
                    if (SendDataToFTR(call))
                    {
                        row.Refresh();
                    }
                }
            }
        }
    
        /// <summary>
        /// Opens the active call's sound and document in the transcriber. It first makes sure no
        /// transcriber is running and saves any pending transcriber edits. It then resolves the
        /// sound file, reuses the call's existing doc or creates one from the template, and passes
        /// the call details to T2SlService before starting the transcriber form.
        /// </summary>
        private void OpenInEditor()
        {
            var call = this.ActiveRowCall;
            if (call == null)
            {
                return;
            }

            // A false result from Open leads to the "close the transcriber first" warning. Close
            // runs on both paths, so this check does not keep the mutex.
            var result = TransMutexHelper.Open();
            if (!result)
            {
                ErrorsHandling.Warnings.ShowWarning("UCCallsTableCloseTranscriberFirst");
                TransMutexHelper.Close();
                return;
            }
            TransMutexHelper.Close();

            // Edits from earlier transcriber sessions are committed before a new session is set
            // up.
            EditingFileStorage.GetInstance().CommitChangedTranscriberFiles();

            // The audit entry is written before the sound file is resolved, so it stays even if
            // the steps below fail and return.
            DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditTranscFwd, call.CallID, call.m_CallLID);
            FilenameHandle soundFileName = null;
            try
            {
                soundFileName = GetFileName(call);
            }
            catch (Exception E)
            {
                Errors.LogAndShow(ResStringLoader.LoadString("ERROR") + "\n", E);
                return;
            }
            FilenameHandle docFileName;
            // The folder name comes from m_FolderID. An existing "doc" file for the call is reused
            // as it is.
            if (m_FilenameManager.FileExists(call, CallsTable.GetFolderNameByID(call.m_FolderID), "doc"))
            {
                docFileName = m_FilenameManager.GetFileNameByExtension(call, CallsTable.GetFolderNameByID(call.m_FolderID), "doc");
            }
            else
            {
                string lpDefaultDocFile = SourceDocFileGenerator.GetSourceDocFileName();
                // If no template doc is configured, a warning is shown and the editor is not
                // opened.
                if (lpDefaultDocFile == null)
                {
                    Warnings.ShowWarning("UCCallsTableNoSourceDocFile");
                    return;
                }

                string docFileNameLocal = m_FilenameManager.GetLocalFileNameByExtension(call, CallsTable.GetFolderNameByID(call.m_FolderID), "doc");
                try
                {
                    // The template is copied only when no local doc exists yet, so a local doc
                    // left from an earlier run is kept and attached again instead of being
                    // overwritten.
                    if (!File.Exists(docFileNameLocal))
                    {
                        File.Copy(lpDefaultDocFile, docFileNameLocal, true);
                    }
                }
                catch (Exception E)
                {
                    Errors.LogAndShow(ResStringLoader.LoadString("ErrorUCCallsTableCopyError") + "\n" + lpDefaultDocFile + "\n", E);
                    return;
                }
                // When the file access protocol is in use, the new doc is attached by its full
                // local path. Otherwise only its file name is passed.
                docFileName = m_FilenameManager.AttachNewFile(call, RecordingAccess.Instance.IsFileAccessProtocol ? docFileNameLocal : Path.GetFileName(docFileNameLocal));
            }

            T2SlService srv = T2SlService.Instance;

            // If the service instance is null, the method ends silently after the doc file has
            // been prepared.
            if (srv != null)
            {
                var frm = new FormStartingTranscriberWord
                    {
                        SoundFileName = soundFileName.GetLocalFullPath(),
                        DocFileName = docFileName.GetLocalFullPath()
                    };
                srv.CallID = call.CallID;
                // Records the call's start time under its ID so it can be looked up by call ID
                // later.
                DateTimeByGuidMap.Instance.AddItem(call.CallID, call.m_StartTime);

                srv.Filename = soundFileName.GetLocalFullPath();
                srv.Date = call.StartTime.ToString();
                srv.Tag = call.ToString(new CallConverter());
                // The doc handle is registered together with the call so that a later
                // CommitChangedTranscriberFiles can handle it.
                EditingFileStorage.GetInstance().PushTranscriberHandle(call, docFileName, false);

                frm.Show();
                frm.Close();
            }
        }

        /// <summary>
        /// Public entry point for a call object. It finds the call's grid row and delegates to the
        /// row overload, which returns without doing anything when that row is null.
        /// </summary>
        public void PlayFile(CallBase call, int offset = 0)
        {
            var row = GetRowCall(call);
            PlayFile(row, offset);
        }

        /// <summary>
        /// If any child of the complex call is flagged as fake, the complex call is loaded once
        /// through LoadComplexCalls. The scan stops at the first fake child, so the list holds at
        /// most this one complex call.
        /// </summary>
        private void TestAndLoadFakeCalls(ComplexCall complexCall)
        {
            List<ComplexCall> complexCallsWithFakes = null;

            foreach (Call call in complexCall.m_Calls)
            {
                if (call.m_IsFakeCall)
                {
                    if (complexCallsWithFakes == null)
                    {
                        complexCallsWithFakes = new List<ComplexCall>();
                    }

                    Log.Instance.Debug("UCCallsTable.TestAndLoadFakeCalls: Found fake calls for complex call with id: '{0}', uid: '{1}'.",
                                       complexCall.CallLID, complexCall.CallID);

                    complexCallsWithFakes.Add(complexCall);

                    break;
                }
            }

            if (complexCallsWithFakes != null)
            {
                Log.Instance.Debug("UCCallsTable.TestAndLoadFakeCalls: Loading fake calls...");

                LoadComplexCalls(complexCallsWithFakes);

                Log.Instance.Debug("UCCallsTable.TestAndLoadFakeCalls: Fake calls loaded OK.");
            }
        }

        /// <summary>
        /// The body is queued with BeginInvoke and runs later on the control's UI thread, after the
        /// current handler returns. Exceptions are caught inside the queued work and never reach
        /// the caller. The offset is passed through to the player handlers.
        /// </summary>
        private void PlayFile(UltraGridRow _row, int offset = 0)
        {
            this.BeginInvoke(new Action(() =>
                {
                    if (_row == null)
                    {
                        return;
                    }
                    try
                    {
                        var complexCall = _row.ListObject as ComplexCall;
                        if (complexCall != null)
                        {
                            TestAndLoadFakeCalls(complexCall);
                        }

                        // A row with no call of its own, such as a complex-call parent, plays the
                        // rows of its first child band together through PlayFiles. An empty band
                        // plays nothing.
                        if (!IsRowContainsCall(_row))
                        {

                            List<UltraGridRow> rows = new List<UltraGridRow>();
                            foreach (UltraGridRow childRow in _row.ChildBands[0].Rows)
                            {
                                rows.Add(childRow);
                            }
                            if (rows.Count > 0)
                            {
                                PlayFiles(rows, complexCall, offset);
                            }
                        }
                        else
                        {
                            var call = GetRowCall(_row);

                            // Missed calls return without playback, audit entry or message.
                            if (call.m_Missed)
                            {
                                return;
                            }

                            var privileges = ArManager.Instance.GetResourcePrivileges(call);
                            if (!privileges.CanSoundPlayback)
                            {
                                // A denied playback is audited, logged and shown as a warning, and
                                // nothing plays.
                                DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPlaybackDeny, call.CallID, call.m_CallLID);
                                Log.Instance.Debug("UCCallsTable.PlayFile(): Access denied, CallID: '{0}', CallLID: '{1}'", call.CallID, call.m_CallLID);
                                ErrorsHandling.Warnings.ShowWarning("AccessRestrictionNoRights", ParentForm);
                                return;
                            }

                            string fileName = GetFileNameOrUrl(call);
                            string videoFileName = GetVideoFileName(call);
                            // IsProcessed is captured before the handler runs, so that a change
                            // made while playback starts can be written back below.
                            bool wasProcessed = call.IsProcessed;

                            // Video calls need the OnPlaySoundWithVideoFile handler. Without it the call falls through
                            // to the sound handler OnPlaySoundFile, and with neither handler nothing plays.
                            if (videoFileName != null && OnPlaySoundWithVideoFile != null)
                            {
                                DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPlaybackStart, call.CallID, call.m_CallLID);

                                bool canUseLabels = true;
                                // The label lists are replaced with empty ones when the file
                                // access protocol is off and m_Duration is above 3600. For
                                // example, 4000 plays with no labels, while 3600 keeps them.
                                if (!RecordingAccess.Instance.IsFileAccessProtocol && call.m_Duration > 3600)
                                {
                                    canUseLabels = false;
                                }
                                // The display name falls back to CallLID when OperatorName is
                                // empty. The file offset is 0 because a single file starts the
                                // timeline.
                                var fileData = new PlayerGUI.FileData(call.CallID, call.StartTime, fileName, string.IsNullOrEmpty(call.OperatorName) ? call.CallLID : call.OperatorName,
                                    0, canUseLabels ? GetPlayerLabels(call) : new List<PlayerGUI.LabelData>(), canUseLabels ? GetEmoLabels(call) : new List<TextLabel>(),
                                    canUseLabels ? GetDesktopLoggerLabels(call) : new List<TextLabelDesktopEvent>());

                                var playerDataLoader = new PlayerGUI.PlayerDataLoader(fileData);

                                OnPlaySoundWithVideoFile(playerDataLoader, this, new Call[] { call }, offset);
                            }
                            else
                            {
                                if (OnPlaySoundFile != null)
                                {
                                    // The audio-only path writes the same audit entry and uses the
                                    // same label rules as the video path above it.
                                    DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPlaybackStart, call.CallID, call.m_CallLID);

                                    bool canUseLabels = true;
                                    if (!RecordingAccess.Instance.IsFileAccessProtocol && call.m_Duration > 3600)
                                    {
                                        canUseLabels = false;
                                    }
                                    var fileData = new PlayerGUI.FileData(call.CallID, call.StartTime, fileName, string.IsNullOrEmpty(call.OperatorName) ? call.CallLID : call.OperatorName,
                                        0, canUseLabels ? GetPlayerLabels(call) : new List<PlayerGUI.LabelData>(), canUseLabels ? GetEmoLabels(call) : new List<TextLabel>(),
                                        canUseLabels ? GetDesktopLoggerLabels(call) : new List<TextLabelDesktopEvent>());

                                    var playerDataLoader = new PlayerGUI.PlayerDataLoader(fileData);

                                    OnPlaySoundFile(playerDataLoader, this, new Call[] { call }, offset);
                                }
                            }
                            // The call is written only when its processed flag changed during
                            // playback start. A write failure is shown, but the row is still
                            // refreshed.
                            if (wasProcessed != call.IsProcessed)
                            {
                                try
                                {
                                    call.Write();
                                }
                                catch (Exception E)
                                {
                                    ErrorsHandling.Errors.LogAndShow(Errors.Modules.General, E);
                                }
                            }

                            RefreshRow(_row);
                        }
                    }
                    catch (Exception E)
                    {
                        // The failing row is included in the log, while the user sees only the
                        // exception message.
                        Log.Instance.Exception(E).Error("Exception occured, row data - {0}", _row);
                        Errors.Show(Errors.Modules.NetComponents, E.Message);
                    }
                }));
        }

        /// <summary>
        /// Plays several rows as one synchronized batch. The first pass filters the calls and
        /// checks their rights. The second pass builds a FileData for each call, offset from the
        /// earliest start time. Finally the batch is passed to the video-capable player, the
        /// processed flags are propagated, and the rows are refreshed.
        /// </summary>
        private void PlayFiles(List<UltraGridRow> _rows, ComplexCall complexCall = null, int offset = 0)
        {
            if (_rows == null)
            {
                throw new ArgumentNullException("_rows");
            }

            try
            {
                // Complex calls are loaded first so that GetRowCall can resolve each row's call.
                ComplexCallLoad(_rows);
                // A far-future starting value makes the first accepted call the earliest one. If
                // no call is accepted, mainCall stays null and the batch is empty.
                var minStartTime = new DateTime(9999, 1, 1);
                Call mainCall = null;
                var calls = new List<Call>();
                int i = 0;
                foreach (var row in _rows)
                {
                    // Only the first m_maxFilesCanPlay accepted calls are kept. For example, with
                    // a limit of 10, the eleventh playable row shows the warning and ends the
                    // loop, and 10 calls play. SMS and fake calls are skipped and do not count
                    // toward the limit.
                    if (i >= m_maxFilesCanPlay)
                    {
                        string message = string.Format(ResStringLoader.LoadString("PlayerFilesThresholdExceeded"), m_maxFilesCanPlay);
                        MessageBox.Show(message, ResStringLoader.LoadString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        break;
                    }
                    var call = GetRowCall(row);
                    if (call.m_IsSMS || call.m_IsFakeCall)
                    {
                        continue;
                    }

                    var privileges = ArManager.Instance.GetResourcePrivileges(call);
                    if (!privileges.CanSoundPlayback)
                    {
                        DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPlaybackDeny, call.CallID, call.m_CallLID);
                        Log.Instance.Debug("UCCallsTable.PlayFile(): Access denied, CallID: '{0}', CallLID: '{1}'", call.CallID, call.m_CallLID);
                        ErrorsHandling.Warnings.ShowWarning("AccessRestrictionNoRights", ParentForm);
                        // One call without playback rights cancels the whole batch before anything
                        // plays. Calls already checked are neither played nor audited.
                        return;
                    }
                    // The comparison is strict, so when two calls start at the same time, the
                    // earlier row stays the main call.
                    if (call.m_StartTime < minStartTime)
                    {
                        minStartTime = call.m_StartTime;
                        mainCall = call;
                    }
                    calls.Add(call);
                    i++;
                }
                string fileName;
                string callLID = "";
                var files = new PlayerGUI.FileData[calls.Count];
                int fileIndex = 0;

                foreach (var call in calls)
                {
                    fileName = GetFileNameOrUrl(call);

                    // Each file is placed on the timeline relative to the earliest call. For
                    // example, with the earliest call at 10:00:00.0 and this call at 10:00:02.5,
                    // offsetMs is 2500.
                    var offsetMs = (int)(call.m_StartTime - minStartTime).TotalMilliseconds;
                    var operatorName = string.IsNullOrEmpty(call.OperatorName) ? call.CallLID : call.OperatorName;

                    callLID += call.CallLID;
                    callLID += ' ';

                    files[fileIndex] = new PlayerGUI.FileData(call.CallID, call.StartTime, fileName, operatorName,
                        offsetMs, GetPlayerLabels(call), GetEmoLabels(call), GetDesktopLoggerLabels(call));

                    // One playback-start audit entry is written per call in the batch, before the
                    // player is invoked.
                    DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditPlaybackStart, call.CallID, call.m_CallLID);
                    fileIndex++;
                }

                // Batches go only to the OnPlaySoundWithVideoFile handler; if it is missing, nothing plays but the
                // processed flags below still apply.
                if (OnPlaySoundWithVideoFile != null)
                    OnPlaySoundWithVideoFile(new PlayerGUI.PlayerDataLoader(files), this, calls, offset);

                // If the earliest call is already processed, every call in the batch is marked
                // processed and written. A failed write is shown and the remaining calls are still
                // written. The complex call's flag is set in memory only.
                if (mainCall != null && mainCall.m_IsProcessed)
                {
                    foreach (var call in calls)
                    {
                        call.m_IsProcessed = true;
                        try
                        {
                            call.Write();
                        }
                        catch (System.Exception E)
                        {
                            Errors.LogAndShow(Errors.Modules.General, E);
                        }
                    }
                    if (complexCall != null)
                    {
                        complexCall.m_IsProcessed = true;
                    }
                }
                // Rows are refreshed whether or not the player handler was attached, so changed
                // flags show in the grid.
                RefreshRows(_rows);
            }
            catch (Exception E)
            {
                Log.Instance.Exception(E).Error("Exception occured, rows data:\r\n\t{0}", string.Join("\r\n\t", _rows.Where(x => x != null).Select(x => x.ListObject)));
                Errors.Show(Errors.Modules.NetComponents, E.Message);
            }
        }

        /// <summary>
        /// Raises OnShowStatisticsForCallRequest with the calls behind the given rows. A null list
        /// throws before the try block, and with no subscriber the method returns at once. A row
        /// with its own call adds that call, a complex-call row adds all of its child calls, and
        /// other rows add nothing, so the handler may receive an empty list.
        /// </summary>
        private void ShowStatistics(List<UltraGridRow> _rows)
        {
            if (_rows == null)
            {
                throw new ArgumentNullException("_rows");
            }
            // The handler is copied to a local variable, so the null check and the call use the
            // same delegate.
            var handler = OnShowStatisticsForCallRequest;
            if (handler == null)
            {
                return;
            }
            try
            {
                var containerObjects = new List<CallBase>(_rows.Count);
                foreach (var row in _rows)
                {
                    var call = GetRowCall(row);
                    if (call != null)
                    {
                        containerObjects.Add(call);
                    }
                    else
                    {
                        var complexCall = GetRowComplexCall(row);
                        if (complexCall != null && complexCall.m_Calls != null && complexCall.m_Calls.Count > 0)
                        {
                            containerObjects.AddRange(complexCall.Calls);
                        }
                    }
                }
                handler(this, new EventArgs<IEnumerable<CallBase>>(containerObjects));
            }
            catch (Exception E)
            {
                Log.Instance.Exception(E).Error("Exception occured, rows data:\r\n\t{0}", string.Join("\r\n\t", _rows.Where(x => x != null).Select(x => x.ListObject)));
                Errors.Show(Errors.Modules.NetComponents, E.Message);
            }
        }

        /// <summary>
        /// Binds the grid the first time a connection is made, and re-enables the control on every
        /// call. The flag is set before binding. If UpdateGridCalls throws, the error is rethrown
        /// and later connects do not try binding again.
        /// </summary>
        private void ProcessConnect()
        {
            Log.Instance.Debug("UCCallsTable.ProcessConnect()");
            bool ret = false;

            if (m_dataBindingCommited == false)
            {
                m_dataBindingCommited = true;
                Log.Instance.Information("UCCallsTable.ProcessConnect() - SetDataBinding for {0}", this.Name);
                Log.Instance.Information("Call ProcessConnect: SetDataBinding for " + this.Name);
                // The dummy is created before the grid update and closed after it, bracketing the
                // binding step.
                m_callsTable.CreateDummyOnConnect();
                try
                {
                    UpdateGridCalls();
                }
                catch (Exception ee)
                {
                    Log.Instance.Exception(ee).Error("gCalls.SetDataBinding");
                    throw;
                }
                m_callsTable.CloseDummyOnConnect();
                //Не используем сортировку из грида
                this.gCalls.DisplayLayout.Bands[0].SortedColumns.Clear();
            }
            Log.Instance.Debug("UCCallsTable.ProcessConnect() - OnRefresh returned {0}", ret);
            // The control is enabled again after every connect, which undoes ProcessDisconnect.
            this.Enabled = true;
            Log.Instance.Debug("UCCallsTable.ProcessConnect() - done");
        }
        /// <summary>
        /// Disables the whole control while disconnected; ProcessConnect enables it again.
        /// </summary>
        private void ProcessDisconnect()
        {
            this.Enabled = false;
        }

        /// <summary>
        /// Adds one tool per extension command to the given popup menu. Keys come from
        /// Product.CreateToolKey, the same way ProductExtrentions_Create builds them. AddTool
        /// refers to a tool already registered in the toolbars manager, so
        /// ProductExtrentions_Create must have run first. Products with no commands are skipped.
        /// </summary>
        void ProductExtentions_UpdatePopUpMenu(PopupMenuTool pmt)
        {
            if (MenuExtrentions != null)
            {
                foreach (Product prod in MenuExtrentions)
                {
                    if (prod.Commands != null && prod.Commands.Count > 0)
                    {
                        foreach (ProductCommand pc in prod.Commands)
                        {
                            var toolKey = string.Format(Product.CreateToolKey(prod.ProductID, pc.CommandID));
                            pmt.Tools.AddTool(toolKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the extension products from a fixed registry path and registers one enabled,
        /// visible button per command, captioned with the command's description, in the toolbars
        /// manager. These root tools are what ProductExtentions_UpdatePopUpMenu later places into
        /// popup menus. Nothing is registered when LoadProducts returns null.
        /// </summary>
        void ProductExtrentions_Create()
        {
            MenuExtrentions = Product.LoadProducts("SOFTWARE\\ValdeZo\\SmartLogger2\\Integrations");
            if (MenuExtrentions != null)
            {
                ButtonTool bt;
                foreach (Product prod in MenuExtrentions)
                {
                    foreach (ProductCommand pc in prod.Commands)
                    {
                        bt = new ButtonTool(Product.CreateToolKey(prod.ProductID, pc.CommandID));
                        bt.SharedProps.Caption = pc.CommandDescription;
                        bt.SharedProps.Enabled = true;
                        bt.SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools.Add(bt);
                    }
                }
            }
        }
    }
}

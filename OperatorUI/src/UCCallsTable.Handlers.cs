using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using Dalc.Score;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using NetUIResources;
using NetUtils;
using RALMEFEN.Utils;

namespace OperatorUI
{
    /// <summary>
    /// The handlers that the calls table's designer wires and its other pieces lack, the grid export, and the
    /// small helpers the pieces call.
    /// </summary>
    public partial class UCCallsTable
    {
        /// <summary>
        /// Stops the refresh that is still loading calls (NetUIForm, before the tab goes away).
        /// </summary>
        public void AbortRefresh()
        {
            if ((m_refreshWorker != null) && m_refreshWorker.IsBusy && m_refreshWorker.WorkerSupportsCancellation)
                m_refreshWorker.CancelAsync();
        }

        #region Grid event handlers

        private void ultraGridCalls_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            m_layout = e.Layout;
            // Positions, images and widths first, then the localized captions and descriptions.
            foreach (UltraGridBand band in e.Layout.Bands)
            {
                SetBandColumns(band);
                SetColumnNames(band);
                // The call's lists, its first part, label id and part count are what the table reads, not values to show.
                foreach (string key in new[] { "KeywordsList", "ExternalDictionariesSet", "FirstCall", "LabelID", "Count" })
                    if (band.Columns.Exists(key))
                        band.Columns[key].Hidden = true;
            }
        }

        private void GCallsInitializeRow(object sender, InitializeRowEventArgs e)
        {
            SetRowColorLabel(e.Row);
        }

        private void ultraGridCalls_AfterRowRegionSize(object sender, RowScrollRegionEventArgs e)
        {
            // Rows that come into view when the region grows are coloured as on a scroll.
            foreach (VisibleRow row in e.RowScrollRegion.VisibleRows)
                SetRowColorLabel(row.Row);
        }

        private void ultraGridCalls_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            TriggerCurrentCallChanged();
        }

        private void GCallsBeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            // The active call is found again after the rows are reordered.
            RememberActiveRow();
        }

        private void ultraGridCalls_AfterSortChange(object sender, BandEventArgs e)
        {
            // A sort the user picks in the grid is kept in the tab's filter; one the code applies is not.
            if (!isSortedByCode)
                SaveSorting();
            SetRowColorForVisibleRows();
        }

        private void ultraGridCalls_BeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
        {
            // Collecting the values of a long list takes a while: the progress window says so.
            m_UCShouldShowDialogBeforeDropDownFilter = gCalls.Rows.Count > (int)Constants.MaxRecordsCount2NotShowFilterDropDownDialog;
            if (m_UCShouldShowDialogBeforeDropDownFilter && m_FormUltraCallsGridFilterDropDownProgress != null)
            {
                m_FormUltraCallsGridFilterDropDownProgress.Show(this);
                m_FormUltraCallsGridFilterDropDownProgress.Refresh();
            }
        }

        private void ultraGridCalls_BeforeRowFilterDropDownPopulate(object sender, BeforeRowFilterDropDownPopulateEventArgs e)
        {
            if (m_UCShouldShowDialogBeforeDropDownFilter && m_FormUltraCallsGridFilterDropDownProgress != null)
                m_FormUltraCallsGridFilterDropDownProgress.Hide();
            m_UCShouldShowDialogBeforeDropDownFilter = false;
        }

        private void ultraGridCalls_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            m_MousePositionOverUltraGrid = new MousePositionOverUltraGrid(gCalls);
            UltraGridToolTips.OnMouseEnterGrid(gCalls, ultraToolTipManager1, "UCCallsTable");
        }

        private void ultraGridCalls_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            UltraGridToolTips.OnMouseLeaveGrid(gCalls, ultraToolTipManager1);
        }

        private void ultraGridCalls_DoubleClick(object sender, EventArgs e)
        {
            // A double click on a call row plays it; on a header or empty space it does nothing.
            if (IsMouseIsOverActiveRow())
                OnPlay();
        }

        private void ultraGridCalls_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    OnPlay();
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // Shift+Delete deletes for good, Delete moves to the bin (the dialog can change it).
                    if (IsDeletingAllowed())
                        OnDelete(e.Shift);
                    e.Handled = true;
                    break;
                case Keys.F2:
                    ShowRecordLabel();
                    e.Handled = true;
                    break;
            }
        }

        private void ultraGridCalls_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var position = new MousePositionOverUltraGrid(e.Location, gCalls);
            if (position.Row == null)
                return;
            // A right click on a row outside the selection selects that row alone.
            if (!position.Row.Selected)
            {
                gCalls.Selected.Rows.Clear();
                position.Row.Selected = true;
            }
            gCalls.ActiveRow = position.Row;
            ShowRowPopupMenu(e.Location);
        }

        #endregion

        #region Toolbar

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            string key = e.Tool.Key;
            try
            {
                // Quick filter items built from a cell carry their action; the changed filter is applied.
                if (key.StartsWith("ButtonTool_Filter", StringComparison.Ordinal))
                {
                    var action = e.Tool.Tag as Action;
                    if (action != null)
                    {
                        action();
                        ApplyFilter(m_options.Filter);
                    }
                    return;
                }
                // Colour label items are keyed by the label's id.
                Guid labelId;
                if (Guid.TryParse(key, out labelId) && m_callLabels != null && m_callLabels.Any(x => x.ID == labelId))
                {
                    OnChangeCallLabel(labelId, e.Tool.SharedProps.Caption);
                    return;
                }
                switch (key)
                {
                    case "Play":
                        OnPlay();
                        break;
                    case "PlaySelectedAtOnce":
                    case "BatchPlaySelected":
                        PlayFiles(SelectedRows);
                        break;
                    case "Edit":
                        ShowRecordLabel();
                        break;
                    case "Delete":
                    case "DeleteSelected":
                        OnDelete();
                        break;
                    case "CallLabelClear":
                        OnClearCallLabel();
                        break;
                    case "Export":
                    case "RecordsExport":
                        OnExport();
                        break;
                    case "GridExcelExport":
                        OnGridExport();
                        break;
                    case "PrintCalls":
                        OnPrintCalls();
                        break;
                    case "ViewFax":
                        OnViewFax();
                        break;
                    case "OpenInEditor":
                        OpenInEditor();
                        break;
                    case "SendToFTR":
                        SendToFTR(SelectedRows);
                        break;
                    case "ShowStatisticForCalls":
                        ShowStatistics(SelectedRows);
                        break;
                    case "IncludeTaskResult":
                        IncludeTaskResultForSelectedCalls();
                        break;
                    case "ExcludeTaskResult":
                        ExcludeTaskResultForSelectedCalls();
                        break;
                    case "CustomizeGrid":
                        ShowUltraGridCustomization();
                        break;
                    case "DecodeFaxMode1":
                        OnDecodeFax(1);
                        break;
                    case "DecodeFaxMode2":
                        OnDecodeFax(2);
                        break;
                    case "ShowSRResult":
                        ShowSRResult();
                        break;
                    case "ExportSRResult":
                        ExportSRResult();
                        break;
                    case "FilesDemand":
                        OnFilesDemand();
                        break;
                    case "ShowScoreCard":
                        ShowScoreCard(null);
                        break;
                    case "TaskEstimateCall":
                        // the card is filled for the supervisor's active task on the call's operator
                        var call = ActiveRowCall;
                        if (call != null)
                            ShowScoreCard(ScoreDalc.Instance.GetTasks(ArGui.ArManager.Instance.User.ID, call.m_OperatorID, true).FirstOrDefault());
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.UCCallsTable, ex);
            }
        }

        #endregion

        #region Grid export

        /// <summary>
        /// Grid export: the user picks the file, its format (by extension) and the columns in FormCallsExport;
        /// the listed rows are written with the chosen columns (and, when asked, the recordings with their names).
        /// </summary>
        private void OnGridExport()
        {
            var settings = CallsExportSettings.Deserialize(UserProfile.UserProfileConfig.Instance.Load("Calls_Grid_Export_Settings"));
            settings.ExportedColumns = GetExportColumns(settings.ExportedColumns);
            using (var form = new FormCallsExport())
            {
                form.CallsExportSettings = settings;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                settings = form.CallsExportSettings;
            }
            UserProfile.UserProfileConfig.Instance.Save("Calls_Grid_Export_Settings", CallsExportSettings.Serialize(settings));
            ExportGrid(settings);
        }

        /// <summary>
        /// The grid's columns as export columns (shown ones exported), keeping what saved settings chose
        /// </summary>
        private List<CallsExportSettings.ExportedColumn> GetExportColumns(List<CallsExportSettings.ExportedColumn> _saved)
        {
            var result = new List<CallsExportSettings.ExportedColumn>();
            foreach (UltraGridColumn column in gCalls.DisplayLayout.Bands[0].Columns)
            {
                if (m_blackColumnNotVisibledAndExport.Contains(column.Key))
                    continue;
                var transfers = CallExportHelper.GetLocalizationRules(column, new Dictionary<string, string>());
                // the caption the grid shows; a header that shows only an image: the column's name, as the sorting page names it
                string name = string.IsNullOrEmpty(column.Header.Caption) ? ResStringLoader.LoadString(column.Key) : column.Header.Caption;
                var exported = new CallsExportSettings.ExportedColumn(column.Key, name, !column.Hidden, column.Hidden ? -1 : column.Header.VisiblePosition, column.Width, transfers);
                var saved = _saved == null ? null : _saved.FirstOrDefault(x => x.Key == column.Key);
                if (saved != null)
                    exported.IsExported = saved.IsExported;
                result.Add(exported);
            }
            result.Sort(CallsExportSettings.ExportedColumn.SortByPosition);
            return result;
        }

        /// <summary>
        /// Writes the grid's rows (as filtered and sorted) with the settings' columns to the settings' file
        /// </summary>
        internal void ExportGrid(CallsExportSettings _settings)
        {
            var columns = _settings.ExportedColumns.Where(x => x.IsExported).ToList();
            ICallTableExport export = CallExportFactory.Create(_settings.FileName, columns);
            export.Init(_settings.FileName, columns, _settings.ExportFiles, m_callLabels ?? new CallLabel[0], IsMultiBand);
            FileExporter files = null;
            var fileNames = new Dictionary<Guid, List<string>>();
            if (_settings.ExportFiles)
                files = new FileExporter(m_FilenameManager, _settings, Path.GetDirectoryName(Path.GetFullPath(_settings.FileName)));
            try
            {
                foreach (UltraGridRow row in gCalls.Rows.Cast<UltraGridRow>().Where(x => !x.IsFilteredOut))
                {
                    var complexCall = GetRowComplexCall(row);
                    var children = new List<UltraGridRow>();
                    if (row.ChildBands != null && row.ChildBands.Count > 0 && complexCall != null && complexCall.Count > 1)
                        children.AddRange(row.ChildBands[0].Rows.Cast<UltraGridRow>());
                    if (files != null && complexCall != null)
                        files.Export(complexCall, children.Select(x => (CallBase)x.ListObject).ToList(), fileNames);
                    export.ExportRow(ExportRow(row, columns, fileNames), children.Select(x => ExportRow(x, columns, fileNames)).ToList());
                }
            }
            finally
            {
                export.Close();
            }
        }

        private static CallExportRow ExportRow(UltraGridRow _row, List<CallsExportSettings.ExportedColumn> _columns, Dictionary<Guid, List<string>> _fileNames)
        {
            var call = _row.ListObject as CallBase;
            var result = new CallExportRow();
            if (call != null)
            {
                result.LabelID = call.m_LabelID;
                List<string> files;
                if (_fileNames.TryGetValue(call.CallID, out files))
                    result.Files.AddRange(files);
            }
            foreach (var column in _columns)
            {
                if (!_row.Band.Columns.Exists(column.Key))
                    continue;
                UltraGridCell cell = _row.Cells[column.Key];
                string value = CallExportHelper.GetValue(cell.Value) ?? string.Empty;
                string text;
                if (column.Transfers == null || !column.Transfers.TryGetValue(value, out text))
                    text = cell.Text;
                result.RowCells.Add(new CallExportCell { Key = column.Key, Value = value, VisibleValue = text, Align = cell.Column.CellAppearance.TextHAlign });
            }
            return result;
        }

        #endregion

        #region Speech recognition, files on demand, score cards

        /// <summary>
        /// The words the speech recognition found in the active call, as a chat of its two sides
        /// </summary>
        private void ShowSRResult()
        {
            Call call = ActiveRowCall;
            if (call == null)
                return;
            if (m_srChatForm == null || m_srChatForm.IsDisposed)
                m_srChatForm = new FormSRChat();
            var users = FTRUtilities.RetrieveUserName(call);
            m_srChatForm.Participants[0] = users.User2;
            m_srChatForm.Participants[1] = users.User1;
            m_srChatForm.DialogStartTime = call.StartTime;
            m_srChatForm.Initialize(SRSvcShared.SRDalc.Instance.GetFTRResult(call.CallID, call.StartTime).Words);
            m_srChatForm.Show(this);
        }

        /// <summary>
        /// Writes the recognition results of the selected calls to a file the user picks: xml, else rtf
        /// </summary>
        private void ExportSRResult()
        {
            using (var dialog = new SaveFileDialog { Filter = "RTF (*.rtf)|*.rtf|XML (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                if (string.Equals(Path.GetExtension(dialog.FileName), ".xml", StringComparison.OrdinalIgnoreCase))
                    FTRUtilities.ExportInternal(SelectedCalls, dialog.FileName);
                else
                    FTRUtilities.ExportToRtf(SelectedCalls, true, dialog.FileName);
            }
        }

        /// <summary>
        /// Asks the stations again for the files of the selected calls they have not delivered
        /// </summary>
        private void OnFilesDemand()
        {
            foreach (var call in ConvertToFlatList(SelectedRows).Where(x => x.CallState != CallBase.CallStateValues.Delivered && !x.m_IsFakeCall))
            {
                CallDALC.Instance.MakePendingCall(call.CallID, call.m_StartTime);
                call.CallState = CallBase.CallStateValues.PreviousCallRequestPending;
            }
            RefreshRows(SelectedRows);
        }

        /// <summary>
        /// The score card of the active call (FormCard): the call's card, else a new one by the task's template or by the
        /// template in use for the operator's department (or for every department). OK saves the card, Abort deletes it.
        /// </summary>
        private void ShowScoreCard(Dalc.Score.Task _task)
        {
            Call call = ActiveRowCall;
            if (call == null)
                return;
            Card card = _task == null ? ScoreDalc.Instance.GetCardsByCall(call.CallID).Select(x => ScoreDalc.Instance.LoadCard(x.ID)).FirstOrDefault() : null;
            bool editMode = card != null;
            if (card == null)
            {
                CardTemplate template = _task != null ? _task.CardTemplate : null;
                if (template == null)
                {
                    var departament = ArDalc.Instance.GetDepartamentByOperator(call.m_OperatorID);
                    // the template in use: the newest active one (latest created, then latest version), the department's before the shared
                    template = (departament == null ? new List<CardTemplate>() : ScoreDalc.Instance.GetCardTemplates(departament.ID))
                        .Concat(ScoreDalc.Instance.GetCardTemplates(Guid.Empty)).Where(x => x.DateStop == DateTime.MinValue)
                        .OrderBy(x => x.Departament == null).ThenByDescending(x => x.DateCreate).ThenByDescending(x => x.Version).FirstOrDefault();
                }
                if (template == null)
                    return;
                card = new Card
                    {
                        ID = Guid.NewGuid(), CardTemplateID = template.ID, CallID = call.CallID, CallLID = call.m_CallLID,
                        StartTime = call.m_StartTime, DateCreate = DateTime.Now, Operator = new CTIOperator { ID = call.m_OperatorID },
                        User = (Dalc.AR.User)ArGui.ArManager.Instance.User, Task = _task != null ? _task.ID : Guid.Empty
                    };
            }
            using (var form = new ScoreCardUI.FormCard { Call = call, Card = card, EditMode = editMode })
            {
                switch (form.ShowDialog(this))
                {
                    case DialogResult.OK:
                        ScoreDalc.Instance.SetCard(form.Card);
                        break;
                    case DialogResult.Abort:
                        ScoreDalc.Instance.DeleteCard(card.ID);
                        break;
                    default:
                        return;
                }
            }
            OnRefresh();
        }

        #endregion

        #region Helpers the pieces call

        /// <summary>
        /// The calls of the rows: a complex call row gives its parts
        /// </summary>
        private List<CallBase> ConvertToFlatList(List<UltraGridRow> _rows)
        {
            var result = new List<CallBase>();
            foreach (UltraGridRow row in _rows)
            {
                var call = GetRowCall(row);
                if (call != null)
                {
                    result.Add(call);
                    continue;
                }
                var complexCall = GetRowComplexCall(row);
                if (complexCall != null)
                    result.AddRange(complexCall.Calls);
            }
            return result;
        }

        /// <summary>
        /// Reads once whether QM is installed and the user may see its tasks (the task viewer depends on it)
        /// </summary>
        private void ReadQMEnabled()
        {
            if (!QMEnabledNotRead)
                return;
            QMEnabled = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.IsQMInstalled() && ArGui.ArManager.Instance.CanViewQMTemplateTask;
            QMEnabledNotRead = false;
        }

        /// <summary>
        /// Tells that the recordings export is done
        /// </summary>
        private void ShowErrorDialog()
        {
            MessageBox.Show(this, ResStringLoader.LoadString("UCCallsTable_exportPhonogramsDone"), Localization.ProgressBarExportTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }

    /// <summary>
    /// Call direction values of the call model (CallBase.CallDirection, the filter's CallDirection state)
    /// </summary>
    internal static class DL_CallDirection
    {
        public const int Unknown = 0;
        public const int Incoming = 1;
        public const int Outgoing = 2;
    }
}

/*
 * Sets up the header texts of the calls grid and attaches call data to its rows. SetColumnNames
 * goes through a fixed list of column keys in a band. For each one it stores localized text in
 * Header.Tag and either shows that text as the caption or leaves the caption empty.
 * RefreshUserDefColumns can then replace captions with texts from a dictionary keyed by column
 * name, skipping keys the band lacks and blank texts. SetExternalDictionaries walks the rows of
 * gCalls and passes each row's bound CallBase to the two-argument overload. An error on one row is
 * logged and the walk goes on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Localization = NetUIResources.ResStringLoader;
using RALMEFEN.Utils;

namespace OperatorUI
{
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        #region [+][Private methods]

        /// <summary>
        /// Устанавливает заголовки для комлонок
        /// </summary>
        /// <param name="band"></param>
        private void SetColumnNames(UltraGridBand band)
        {
            // One variable is reused for every column. Every key named below must exist in the
            // band: there is no null check, so a missing key makes the lookup or the next Header
            // access fail and stops the method partway through.
            UltraGridColumn column;

            // The pattern for most columns is to put the localized name in Tag and leave Caption
            // empty. The name stays on the header object even when no caption text is shown.
            column = band.Columns["CallLID"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallLID");
            column.Header.Caption = string.Empty;
            column = band.Columns["CallID"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallID");
            column.Header.Caption = string.Empty;
            // Here the caption is shown. It reuses the string just stored in Tag instead of
            // loading the resource a second time; the as cast gives the same string when
            // LoadString returns one.
            column = band.Columns["CtiCallID"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCtiCallID");
            column.Header.Caption = column.Header.Tag as String;
            column = band.Columns["ChannelID"];
            column.Header.Tag = Localization.LoadString("UCCallsTableChannelID");
            column.Header.Caption = string.Empty;
            // Columns such as StartTime load the same resource twice, once for the visible caption
            // and once for Tag, so both hold the same text.
            column = band.Columns["StartTime"];
            column.Header.Caption = Localization.LoadString("UCCallsTableStartTime");
            column.Header.Tag = Localization.LoadString("UCCallsTableStartTime");
            column = band.Columns["Duration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableDuration");
            column.Header.Caption = string.Empty;
            column = band.Columns["CallDirection"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallDirection");
            column.Header.Caption = string.Empty;

            column = band.Columns["ObjectName"];
            column.Header.Caption = Localization.LoadString("UCCallsTableObjectName");
            column.Header.Tag = Localization.LoadString("UCCallsTableObjectName");
            column = band.Columns["RemotePhoneNumber"];
            column.Header.Caption = Localization.LoadString("UCCallsTableRemotePhoneNumber");
            column.Header.Tag = Localization.LoadString("UCCallsTableRemotePhoneNumber");
            // IsVIP takes its texts from two separate typed resource properties rather than
            // LoadString, so its caption and Tag can hold different strings.
            column = band.Columns["IsVIP"];
            column.Header.Caption = Localization.UCOperatorList_Grid_Caption_IsVIP;
            column.Header.Tag = Localization.UCOperatorList_Grid_Tip_IsVIP;

            column = band.Columns["IsProcessed"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsProcessed");
            column.Header.Caption = string.Empty;
            column = band.Columns["HasVideo"];
            column.Header.Tag = Localization.LoadString("UCCallsTableHasVideo");
            column.Header.Caption = string.Empty;
            // The resource key for this column is not built from the column name, unlike most
            // entries here.
            column = band.Columns["IsReCalled"];
            column.Header.Tag = Localization.LoadString("FilterIsCalledBack");
            column.Header.Caption = string.Empty;
            column = band.Columns["IsImportant"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsImportant");
            column.Header.Caption = string.Empty;
            column = band.Columns["IsArchived"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsArchived");
            column.Header.Caption = string.Empty;
            column = band.Columns["HasTextFile"];
            column.Header.Tag = Localization.LoadString("UCCallsTableHasTextFile");
            column.Header.Caption = string.Empty;
            column = band.Columns["IsTrash"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsTrash");
            column.Header.Caption = string.Empty;
            // PhonogramState is labelled with the UCCallsTableCompleted resource, not one named
            // after the column.
            column = band.Columns["PhonogramState"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCompleted");
            column.Header.Caption = string.Empty;
            column = band.Columns["VideoCompleted"];
            column.Header.Tag = Localization.LoadString("UCCallsTableVideoCompleted");
            column.Header.Caption = string.Empty;
            column = band.Columns["IsFax"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsFax");
            column.Header.Caption = string.Empty;
            // IsFaxDecoded is the only column in this method whose filter operand style is
            // changed.
            column = band.Columns["IsFaxDecoded"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsFaxDecoded");
            column.Header.Caption = string.Empty;
            // DropDownList makes the filter operand for this column a choice from a dropdown list
            // instead of free text. It applies only to the column held in column at this point.
            column.FilterOperandStyle = FilterOperandStyle.DropDownList;

            column = band.Columns["CallState"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallState");
            column.Header.Caption = string.Empty;
            column = band.Columns["StationName"];
            column.Header.Tag = Localization.LoadString("UCCallsTableStationName");
            column.Header.Caption = string.Empty;
            // The SourceName column is captioned with the channel-name resource.
            column = band.Columns["SourceName"];
            column.Header.Caption = Localization.LoadString("UCCallsTableChannelName");
            column.Header.Tag = Localization.LoadString("UCCallsTableChannelName");
            column = band.Columns["LastName1"];
            column.Header.Caption = Localization.LoadString("UCCallsTableLastName1");
            column.Header.Tag = Localization.LoadString("UCCallsTableLastName1");
            column = band.Columns["FirstName1"];
            column.Header.Caption = Localization.LoadString("UCCallsTableFirstName1");
            column.Header.Tag = Localization.LoadString("UCCallsTableFirstName1");
            column = band.Columns["MiddleName1"];
            column.Header.Caption = Localization.LoadString("UCCallsTableMiddleName1");
            column.Header.Tag = Localization.LoadString("UCCallsTableMiddleName1");
            column = band.Columns["LastName2"];
            column.Header.Caption = Localization.LoadString("UCCallsTableLastName2");
            column.Header.Tag = Localization.LoadString("UCCallsTableLastName2");
            column = band.Columns["FirstName2"];
            column.Header.Caption = Localization.LoadString("UCCallsTableFirstName2");
            column.Header.Tag = Localization.LoadString("UCCallsTableFirstName2");
            column = band.Columns["MiddleName2"];
            column.Header.Caption = Localization.LoadString("UCCallsTableMiddleName2");
            column.Header.Tag = Localization.LoadString("UCCallsTableMiddleName2");
            column = band.Columns["LabelName"];
            column.Header.Caption = Localization.LoadString("UCCallsTable_HeaderLabelName");
            column.Header.Tag = Localization.LoadString("UCCallsTable_HeaderLabelName");
            // OperatorName, GroupName and DepartamentName use resource keys with the
            // UCSbChannelsTable prefix, so their texts come from the same entries as those keys.
            column = band.Columns["OperatorName"];
            column.Header.Caption = Localization.LoadString("UCSbChannelsTableOperatorName");
            column.Header.Tag = Localization.LoadString("UCSbChannelsTableOperatorName");
            column = band.Columns["GroupName"];
            column.Header.Caption = Localization.LoadString("UCSbChannelsTableGroupName");
            column.Header.Tag = Localization.LoadString("UCSbChannelsTableGroupName");
            column = band.Columns["DepartamentName"];
            column.Header.Caption = Localization.LoadString("UCSbChannelsTableDepartamentName");
            column.Header.Tag = Localization.LoadString("UCSbChannelsTableDepartamentName");
            // RCID follows the Tag-only pattern: the caption is cleared and the name is kept only
            // in Tag.
            column = band.Columns["RCID"];
            column.Header.Caption = String.Empty;
            column.Header.Tag = Localization.LoadString("UCCallsTableRCID");

            column = band.Columns["CallsLastDay"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallsLastDay");
            column.Header.Caption = string.Empty;
            column = band.Columns["CallsLastWeek"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallsLastWeek");
            column.Header.Caption = string.Empty;
            column = band.Columns["CallsLastMonth"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCallsLastMonth");
            column.Header.Caption = string.Empty;
            column = band.Columns["TaskState"];
            column.Header.Tag = Localization.LoadString("UCCallsTableTaskState");
            column.Header.Caption = string.Empty;
            column = band.Columns["HasCard"];
            column.Header.Tag = Localization.LoadString("UCCallsTableHasCard");
            column.Header.Caption = string.Empty;
            // CardName and TotalScore show their names as captions, unlike the surrounding state
            // and counter columns.
            column = band.Columns["CardName"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCardName");
            column.Header.Caption = Localization.LoadString("UCCallsTableCardName");
            column = band.Columns["TotalScore"];
            column.Header.Tag = Localization.LoadString("UCCallsTableTotalScore");
            column.Header.Caption = Localization.LoadString("UCCallsTableTotalScore");

            #region Speech Analysis fields

            // Every speech-analysis column below gets its name only in Tag; all their captions are
            // left empty.
            column = band.Columns["IsSpeechGood"];
            column.Header.Tag = Localization.LoadString("UCCallsTableIsSpeechGood");
            column.Header.Caption = String.Empty;
            column = band.Columns["OperatorSpeechRatio"];
            column.Header.Tag = Localization.LoadString("UCCallsTableOperatorSpeechRatio");
            column.Header.Caption = String.Empty;
            column = band.Columns["ClientSpeechRatio"];
            column.Header.Tag = Localization.LoadString("UCCallsTableClientSpeechRatio");
            column.Header.Caption = String.Empty;
            column = band.Columns["OperatorToClientSpeechRatio"];
            column.Header.Tag = Localization.LoadString("UCCallsTableOperatorToClientSpeechRatio");
            column.Header.Caption = String.Empty;
            column = band.Columns["Silence"];
            column.Header.Tag = Localization.LoadString("UCCallsTableSilence");
            column.Header.Caption = String.Empty;
            column = band.Columns["TalkOver"];
            column.Header.Tag = Localization.LoadString("UCCallsTableTalkOver");
            column.Header.Caption = String.Empty;
            column = band.Columns["OperatorSpeechDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableOperatorSpeechDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["ClientSpeechDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableClientSpeechDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["SilenceDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableSilenceDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["MaxOperatorSpeechDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMaxOperatorSpeechDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["MaxClientSpeechDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMaxClientSpeechDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["MaxSilenceDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMaxSilenceDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["ClientInterrupted"];
            column.Header.Tag = Localization.LoadString("UCCallsTableClientInterrupted");
            column.Header.Caption = String.Empty;
            column = band.Columns["OperatorInterrupted"];
            column.Header.Tag = Localization.LoadString("UCCallsTableOperatorInterrupted");
            column.Header.Caption = String.Empty;

            #endregion

            #region ctiMetrics fields

            // NativeCtiCallId and TransferredTo show captions. The other CTI metric columns up to
            // ClientQueueDuration keep only Tag.
            column = band.Columns["NativeCtiCallId"];
            column.Header.Tag = Localization.LoadString("UCCallsTableNativeCtiCallId");
            column.Header.Caption = Localization.LoadString("UCCallsTableNativeCtiCallId");
            column = band.Columns["TransferredTo"];
            column.Header.Tag = Localization.LoadString("UCCallsTableTransferredTo");
            column.Header.Caption = Localization.LoadString("UCCallsTableTransferredTo");
            column = band.Columns["TimeToHookOff"];
            column.Header.Tag = Localization.LoadString("UCCallsTableTimeToHookOff");
            column.Header.Caption = String.Empty;
            column = band.Columns["HoldDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableHoldDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["MaxHoldDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMaxHoldDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["HoldNumber"];
            column.Header.Tag = Localization.LoadString("UCCallsTableHoldNumber");
            column.Header.Caption = String.Empty;
            column = band.Columns["MuteDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMuteDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["MaxMuteDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMaxMuteDuration");
            column.Header.Caption = String.Empty;
            column = band.Columns["MuteNumber"];
            column.Header.Tag = Localization.LoadString("UCCallsTableMuteNumber");
            column.Header.Caption = String.Empty;
            column = band.Columns["CtiCallTransfersNumber"];
            column.Header.Tag = Localization.LoadString("UCCallsTableCtiCallTransfersNumber");
            column.Header.Caption = String.Empty;
            column = band.Columns["BreakOnHold"];
            column.Header.Tag = Localization.LoadString("UCCallsTableBreakOnHold");
            column.Header.Caption = String.Empty;
            column = band.Columns["BreakInitiator"];
            column.Header.Tag = Localization.LoadString("UCCallsTableBreakInitiator");
            column.Header.Caption = String.Empty;
            column = band.Columns["ClientQueueDuration"];
            column.Header.Tag = Localization.LoadString("UCCallsTableClientQueueDuration");
            column.Header.Caption = String.Empty;
            // The caption is copied from Tag, as for CtiCallId, so CtiCompleted and InternalCall
            // show their loaded text as captions.
            column = band.Columns["CtiCompleted"];
            column.Header.Tag = Localization.LoadString("UCCallsTablCtiCompleted");
            column.Header.Caption = column.Header.Tag as String;
            column = band.Columns["InternalCall"];
            column.Header.Tag = Localization.LoadString("UCCallsTableInternalCall");
            column.Header.Caption = column.Header.Tag as String;

            #endregion

            #region Evaluation

            // The four evaluation result columns carry their names only in Tag.
            column = band.Columns["NumericalResult"];
            column.Header.Tag = Localization.LoadString("UCCallsTableNumericalResult");
            column.Header.Caption = String.Empty;
            column = band.Columns["SemanticResult"];
            column.Header.Tag = Localization.LoadString("UCCallsTableSemanticResult");
            column.Header.Caption = String.Empty;
            column = band.Columns["EmotionalResult"];
            column.Header.Tag = Localization.LoadString("UCCallsTableEmotionalResult");
            column.Header.Caption = String.Empty;
            column = band.Columns["TotalResult"];
            column.Header.Tag = Localization.LoadString("UCCallsTableTotalResult");
            column.Header.Caption = String.Empty;

            #endregion

            #region GroupedParamVals

            // Classification and Keywords show their names as captions as well as in Tag.
            column = band.Columns["Classification"];
            column.Header.Tag = Localization.LoadString("UCCallsTableClassification");
            column.Header.Caption = Localization.LoadString("UCCallsTableClassification");
            column = band.Columns["Keywords"];
            column.Header.Caption = Localization.LoadString("UCCallsTableKeywords");
            column.Header.Tag = Localization.LoadString("UCCallsTableKeywords");

            #endregion

             // The five UserDef columns use their own column key as the resource key. These
             // captions are defaults only: RefreshUserDefColumns replaces the caption of any of
             // them that has a non-blank entry in its dictionary, while Tag keeps the text set
             // here.
             column = band.Columns["UserDef1"];
             column.Header.Caption = Localization.LoadString("UserDef1");
             column.Header.Tag = Localization.LoadString("UserDef1");
             column = band.Columns["UserDef2"];
             column.Header.Caption = Localization.LoadString("UserDef2");
             column.Header.Tag = Localization.LoadString("UserDef2");
             column = band.Columns["UserDef3"];
             column.Header.Caption = Localization.LoadString("UserDef3");
             column.Header.Tag = Localization.LoadString("UserDef3");
             column = band.Columns["UserDef4"];
             column.Header.Caption = Localization.LoadString("UserDef4");
             column.Header.Tag = Localization.LoadString("UserDef4");
             column = band.Columns["UserDef5"];
             column.Header.Caption = Localization.LoadString("UserDef5");
             column.Header.Tag = Localization.LoadString("UserDef5");

            // FTRState takes its Tag text from a typed resource property and shows no caption.
            column = band.Columns["FTRState"];
            column.Header.Tag = Localization.UCCallsTable_FTRState;
            column.Header.Caption = String.Empty;

            #region CDR Event Subscription Fields

            // Theme and Comments load the same resource for both caption and Tag.
            column = band.Columns["Theme"];
            column.Header.Caption = Localization.LoadString("UCCallsTableTheme");
            column.Header.Tag = Localization.LoadString("UCCallsTableTheme");

            column = band.Columns["Comments"];
            column.Header.Caption = Localization.LoadString("UCCallsTableComments");
            column.Header.Tag = Localization.LoadString("UCCallsTableComments");

            #endregion

			#region Grid Injection

			// IsComplexCall is the last column in the list. It shows its name as a caption and
			// also keeps it in Tag.
			column = band.Columns["IsComplexCall"];
			column.Header.Caption = Localization.LoadString("UCCallsTableIsComplexCall");
			column.Header.Tag = Localization.LoadString("UCCallsTableIsComplexCall");

			#endregion
        }

        /// <summary>
        /// Overrides header captions with texts supplied by key, such as user-defined column names.
        /// Only Caption is changed; Tag and other header settings are left as they are. The
        /// dictionary is not limited to UserDef keys: any entry whose key matches a column of the
        /// band is applied.
        /// </summary>
        private void RefreshUserDefColumns(UltraGridBand _band, Dictionary<string, string> _columnNameValues)
        {
            // The dictionary is checked before the band, so if both are null the exception names
            // _columnNameValues.
            if (_columnNameValues == null)
                throw new ArgumentNullException("_columnNameValues");

            if (_band == null)
                throw new ArgumentNullException("_band");

            // Each entry is handled on its own, so an entry whose key is not in the band or whose
            // value is blank leaves the rest of the dictionary unaffected.
            foreach (var columnNameValue in _columnNameValues)
            {
                // Existence is tested by a linear scan of Columns.All that ignores case. For
                // example, an entry keyed userdef1 matches a column keyed UserDef1. The lookup
                // below then uses the key exactly as written in the dictionary.
                if (_band.Columns.All.Cast<UltraGridColumn>().Any(x => x.Key.Equals(columnNameValue.Key, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // A null, empty or whitespace-only value keeps the existing caption. For
                    // example, {UserDef1: "Region", UserDef2: "  ", UserDef9: "X"} on a band
                    // without UserDef9 sets only UserDef1's caption to Region; UserDef2 keeps its
                    // resource caption and UserDef9 is ignored.
                    if (!string.IsNullOrWhiteSpace(columnNameValue.Value))
                        _band.Columns[columnNameValue.Key].Header.Caption = columnNameValue.Value;
                }
            }
        }

        /// <summary>
        /// Добавляет в словарь, для каждой записи ссылку на запись в словаре списка моделей
        /// Если строка заменена, то метод, добавляющий запись в словарь, должен 
        /// быть вызван снова
        /// </summary>
        private void SetExternalDictionaries()
        {
            // Visits the rows in gCalls.Rows one at a time. Each row has its own error handling,
            // so a failure on one row is logged and the loop moves on to the next row.
            foreach (UltraGridRow row in gCalls.Rows)
            {
                SetExternalDictionaries(row);
            }
        }

        /// <summary>
        /// Добавляет в словарь, для каждой записи ссылку на запись в словаре списка моделей
        /// Если строка заменена, то метод, добавляющий запись в словарь, должен 
        /// быть вызван снова
        /// </summary>
        /// <param name="_row">Строка, для которой будет обновлен словарь</param>
        private void SetExternalDictionaries(UltraGridRow _row)
        {
            // Any exception from the cast or from the two-argument overload is caught here. It is
            // logged and not rethrown, so the caller gets no sign that the row was not handled.
            try
            {
                // Rows whose ListObject is null or is not a CallBase are skipped without logging,
                // and nothing is attached for them.
                var callBase = _row.ListObject as CallBase;
                if (callBase != null)
                {
                    // The row and its CallBase are passed together, so the two-argument overload
                    // receives both the grid row and the call it is bound to.
                    SetExternalDictionaries(_row, callBase);
                }
            }
            catch (Exception e)
            {
                // The log entry carries the exception and a fixed message naming this overload. It
                // does not identify which row failed.
                Log.Instance.Exception(e).Error("Error in SetExternalDictionaries(UltraGridRow)");
            }
        }

        #endregion

    }
}

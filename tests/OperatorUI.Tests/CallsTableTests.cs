using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Dalc.Score;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using NPOI.SS.UserModel;
using UserProfile;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The calls table of a calls tab (UltraTabCalls with its UCCallsTable), made as NetUIForm.AddNewCallsTab makes it,
    /// over calls of their own in February 2026 (see ResetCall).
    /// </summary>
    public class CallsTableTests : IDisposable
    {
        private readonly Form m_form;
        private readonly UltraTabCalls m_tab;
        private readonly List<Guid> m_deleted = new List<Guid>();
        private readonly FormRecordLabel m_recordLabel = new FormRecordLabel();

        public CallsTableTests()
        {
            AdminTestTools.LoginAdmin();
            ResetCall(s_call1, "3001", new DateTime(2026, 2, 10, 9, 0, 0));
            ResetCall(s_call2, "3002", new DateTime(2026, 2, 10, 10, 0, 0));
            var options = new OperatorTabOptions
                {
                    TabName = "CallsTableTests",
                    CustomDateTimeFrom = new DateTime(2026, 2, 1),
                    CustomDateTimeTo = new DateTime(2026, 2, 28, 23, 59, 59)
                };
            m_tab = new UltraTabCalls(options);
            // the main window hears of deleted calls (its player lets them go)
            m_tab.CallsTable.OnDeleteCalls += ids => m_deleted.AddRange(ids);
            m_tab.CallsTable.CallLabels = CallLabelDALC.Instance.GetLabels();
            m_tab.CallsTable.FilterPresetManager = new FilterPresetManager();
            m_tab.CallsTable.SetFormRecordLabel(m_recordLabel);
            m_tab.CallsTable.CheckQMFilterState(options.Filter);
            m_tab.CallsTable.InitializeFiltersForm();
            m_tab.CallsTable.SetTimeRange(options.CustomDateTimeFrom, options.CustomDateTimeTo);
            m_form = new Form { Width = 1000, Height = 700 };
            var tabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl { Dock = DockStyle.Fill };
            m_form.Controls.Add(tabs);
            tabs.Controls.Add(m_tab.TabPage);
            tabs.Tabs.Add(m_tab);
            // As in the main window: the page is connected before it is first shown (its Load refreshes the list).
            IntPtr handle = m_form.Handle;
            AdminTestTools.Call(m_tab.CallsTable, "Connection_OnConnect", true);
            Application.DoEvents();
            m_form.Show();
            Pump(() => ListedIds().Contains("3001"));
        }

        public void Dispose()
        {
            // a refresh the test started ends before the grid goes
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null);
            m_recordLabel.Close();
            m_form.Close();
            m_form.Dispose();
        }

        private UltraGrid Grid
        {
            get { return AdminTestTools.Field<UltraGrid>(m_tab.CallsTable, "gCalls"); }
        }

        private static void Pump(Func<bool> _done, int _timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(_timeoutMs);
            while (!_done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        private List<string> ListedIds()
        {
            return Grid.Rows.Select(r => ((CallBase)r.ListObject).CallLID).ToList();
        }

        private static readonly Guid s_call1 = new Guid("ca120000-0000-4000-8000-000000000001");
        private static readonly Guid s_call2 = new Guid("ca120000-0000-4000-8000-000000000002");
        private static readonly Guid s_yellow = new Guid("ca11abe1-0000-4000-8000-000000000002");

        /// <summary>
        /// A call of the tests' own (they label, bin and delete it), written anew on a source, operator and group of
        /// db/02_channels.sql, so that the calls of db/30_calls.sql stay as other tests read them.
        /// </summary>
        private static void ResetCall(Guid _callID, string _callLID, DateTime _start)
        {
            var command = new DataService.DataCommand
                {
                    CommandText = "DELETE FROM [dbo].[Calls] WHERE [CallID] = @id; " +
                                  "INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [SourceID], [OperatorID], [GroupID], [FolderID], [StartTime], [Duration], " +
                                  "[CallDirection], [ObjectName], [RemotePhoneNumber], [IsImportant], [ChannelID], [RCID]) " +
                                  "VALUES (@id, @lid, @source, @operator, @group, @folder, @start, 45, 1, '100', @lid, 0, 2, @lid); " +
                                  "DELETE FROM [dbo].[FTRWord] WHERE [CallID] = @id; DELETE FROM [SR].[Task] WHERE [CallID] = @id; " +
                                  "DELETE FROM [Score].[Comment] WHERE [CardID] IN (SELECT [CardID] FROM [Score].[Card] WHERE [CallID] = @id); " +
                                  "DELETE FROM [Score].[Card] WHERE [CallID] = @id"
                };
            command.Parameters.AddWithValue("@id", _callID);
            command.Parameters.AddWithValue("@lid", _callLID);
            command.Parameters.AddWithValue("@source", new Guid("5a1d0a9e-0000-4000-8000-000000000005"));
            command.Parameters.AddWithValue("@operator", new Guid("5a1d0a9e-0000-4000-8000-000000000008"));
            command.Parameters.AddWithValue("@group", new Guid("5a1d0a9e-0000-4000-8000-000000000007"));
            command.Parameters.AddWithValue("@folder", new Guid("5a1d0a9e-0000-4000-8000-000000000002"));
            command.Parameters.AddWithValue("@start", _start);
            DataClient.DataServiceClient.Create().ExecuteNonQuery(command);
        }

        private static Call Stored(Guid _callID)
        {
            return BasicDalc<CallDALC>.Instance.GetCallsByIDs(_callID.ToString()).Single();
        }

        private void Select(Guid _callID)
        {
            // as a click on the row leaves the grid's selection
            AdminTestTools.Call(Grid.Selected.Rows, "Set", (object)new[] { Grid.Rows.Single(r => ((CallBase)r.ListObject).CallID == _callID) });
        }

        /// <summary>A click on a tool of the table's menus, as the toolbars manager raises it.</summary>
        private void ClickTool(string _key)
        {
            var manager = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(m_tab.CallsTable, "ultraToolbarsManager1");
            AdminTestTools.Call(manager.Tools[_key], "OnItemClick");
        }

        // Job: a calls tab lists the calls db/ holds for its dates.
        [Fact]
        public void CallsTab_ListsTheCallsOfItsDates()
        {
            var ids = ListedIds();

            Assert.Contains("3001", ids);
            Assert.Contains("3002", ids);
            Assert.DoesNotContain("1001", ids);
        }

        // Job: a colour label chosen in the row menu is stored with the call.
        [Fact]
        public void ColourLabel_ChosenInTheMenu_IsStored()
        {
            Select(s_call1);

            ClickTool(s_yellow.ToString());

            Assert.Equal(s_yellow, Stored(s_call1).m_LabelID);
            Assert.Equal(Guid.Empty, Stored(s_call2).m_LabelID);
        }

        // Job: a call deleted to the bin stays in the database, marked as in the bin.
        [Fact]
        public void Delete_ToTheBin_MarksTheCall()
        {
            Select(s_call2);

            int dialogs = AdminTestTools.CloseDialogs<FormDeleteCallsConditions>(() => ClickTool("Delete"), DialogResult.OK,
                f => f.DeleteImmediately = false);

            Assert.Equal(1, dialogs);
            Assert.True(Stored(s_call2).m_IsTrash);
            Assert.False(Stored(s_call1).m_IsTrash);
        }

        // Job: a call deleted for good leaves the database; the others stay.
        [Fact]
        public void Delete_ForGood_RemovesTheCall()
        {
            Select(s_call2);

            int dialogs = AdminTestTools.CloseDialogs<FormDeleteCallsConditions>(() => ClickTool("Delete"), DialogResult.OK,
                f => f.DeleteImmediately = true);

            Assert.Equal(1, dialogs);
            Assert.Equal(new[] { s_call2 }, m_deleted);
            Assert.Empty(BasicDalc<CallDALC>.Instance.GetCallsByIDs(s_call2.ToString()));
            Assert.NotNull(Stored(s_call1));
        }

        // Job: closing the progress window during a deletion stops it as "Cancel" does; the program goes on.
        [Fact]
        public void Delete_ProgressWindowClosed_StopsAndKeepsTheRest()
        {
            var both = new[] { s_call1, s_call2 };
            AdminTestTools.Call(Grid.Selected.Rows, "Set", (object)Grid.Rows.Where(r => both.Contains(((CallBase)r.ListObject).CallID)).ToArray());
            System.Threading.Thread deletion = null;
            // raised on the deletion thread before any call is removed: the window closed as its close box does
            m_tab.CallsTable.OnDeleteCalls += ids =>
                {
                    deletion = System.Threading.Thread.CurrentThread;
                    var progress = AdminTestTools.Field<FormCallsErasingProgress>(m_tab.CallsTable, "m_erasingProgress");
                    progress.Invoke(new MethodInvoker(progress.Close));
                };

            AdminTestTools.CloseDialogs<FormDeleteCallsConditions>(() => ClickTool("Delete"), DialogResult.OK,
                f => f.DeleteImmediately = true);
            // the deletion thread ends and the program goes on
            Pump(() => !deletion.IsAlive);

            Assert.False(deletion.IsAlive);
            bool firstKept = BasicDalc<CallDALC>.Instance.GetCallsByIDs(s_call1.ToString()).Any();
            bool secondKept = BasicDalc<CallDALC>.Instance.GetCallsByIDs(s_call2.ToString()).Any();
            Assert.NotEqual(firstKept, secondKept);
            string kept = firstKept ? "3001" : "3002", gone = firstKept ? "3002" : "3001";
            Pump(() => !ListedIds().Contains(gone));
            Assert.Contains(kept, ListedIds());
            Assert.DoesNotContain(gone, ListedIds());
        }

        // Job: a right click on a row inside a selection of several calls keeps them selected and opens the menu
        // for several calls.
        [Fact]
        public void RightClick_InsideASelection_KeepsItAndOpensTheMenuForSeveralCalls()
        {
            var both = new[] { s_call1, s_call2 };
            AdminTestTools.Call(Grid.Selected.Rows, "Set", (object)Grid.Rows.Where(r => both.Contains(((CallBase)r.ListObject).CallID)).ToArray());
            var manager = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(m_tab.CallsTable, "ultraToolbarsManager1");
            var menu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)manager.Tools["UCCallsTableGroupSelectedMenu"];
            menu.Tools.Clear();
            var view = Grid.Controls.OfType<DataGridView>().Single();
            int index = Grid.Rows.ToList().FindIndex(r => ((CallBase)r.ListObject).CallID == s_call2);
            var cell = view.GetCellDisplayRectangle(view.Columns.Cast<DataGridViewColumn>().First(x => x.Visible).Index, index, false);

            AdminTestTools.Call(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, cell.X + 3, cell.Y + 3, 0));

            Assert.Equal(2, Grid.Selected.Rows.Count);
            Assert.Contains(menu.Tools.Cast<Infragistics.Win.UltraWinToolbars.ToolBase>(), x => x.Key == "DeleteSelected");
        }

        // Rule: the menu for more than a hundred selected calls offers a user what his rights on them allow, as for fewer:
        // with the playback right alone, playing and not deleting, printing or export.
        [Fact]
        public void GroupMenu_MoreThanAHundredCalls_OffersOnlyTheUsersRights()
        {
            var source = new Guid("5a1d0a9e-0000-4000-8000-000000000005");
            var user = new Dalc.AR.User { UserName = "calls" + Guid.NewGuid().ToString("N"), Password = "pw", Privileges = EnumDescriptors.GlobalPrivileges.GP_ViewBwUnprocessed };
            Dalc.AR.ArDalc.Instance.SetUser(user);
            Dalc.AR.ArDalc.Instance.SetAssignment(new Dalc.AR.Assignment { UserID = user.ID, Type = Dalc.AR.Assignment.ResourceType.Source,
                Privileges = EnumDescriptors.ResourcePrivileges.RP_SoundPlayback, Sources = SourceDALC.Instance.GetSources().Where(x => x.SourceID == source).ToList() });
            Execute("INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [SourceID], [StartTime], [Duration]) VALUES " + string.Join(", ", Enumerable.Range(0, 101)
                .Select(i => "('ca120100-0000-4000-8000-" + i.ToString("D12") + "', " + (3100 + i) + ", '" + source + "', '2026-02-11 09:00:00', 45)")));
            try
            {
                m_tab.CallsTable.OnRefresh();
                Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null && ListedIds().Contains("3200"));
                AdminTestTools.Call(Grid.Selected.Rows, "Set", (object)Grid.Rows.Where(r => ((CallBase)r.ListObject).m_SourceID == source).ToArray());
                Assert.True(Grid.Selected.Rows.Count > 100);
                Assert.True(ArGui.ArManager.Instance.Login(user.UserName, "pw"));

                AdminTestTools.Call(m_tab.CallsTable, "ShowRowPopupMenu", new Point(5, 5));

                var manager = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(m_tab.CallsTable, "ultraToolbarsManager1");
                var keys = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)manager.Tools["UCCallsTableGroupSelectedMenu"]).Tools
                    .Cast<Infragistics.Win.UltraWinToolbars.ToolBase>().Select(x => x.Key).ToList();
                Assert.Contains("BatchPlaySelected", keys);
                Assert.DoesNotContain("DeleteSelected", keys);
                Assert.DoesNotContain("PrintCalls", keys);
                Assert.DoesNotContain("Export", keys);
            }
            finally
            {
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
                Execute("DELETE FROM [dbo].[Calls] WHERE [CallID] LIKE 'ca120100-%'");
                Dalc.AR.ArDalc.Instance.DeleteUser(user.ID);
            }
        }

        // Job: a click on a column header of a tab with a filter sorts the list, and the filter keeps the column and
        // its direction for its next refresh.
        [Fact]
        public void HeaderClick_InAFilteredTab_SortsAndKeepsTheSortInTheFilter()
        {
            var filter = new CallsFilterState();
            m_tab.CallsTable.ApplyFilter(filter);
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null && ListedIds().Count > 0);
            var view = Grid.Controls.OfType<DataGridView>().Single();
            int duration = view.Columns.Cast<DataGridViewColumn>().Single(c => ((UltraGridColumn)c.Tag).Key == "Duration").Index;
            var click = new DataGridViewCellMouseEventArgs(duration, -1, 3, 3, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));

            AdminTestTools.Call(view, "OnColumnHeaderMouseClick", click);
            Assert.Equal("Duration", filter.SortingOrderList.Single().Key);
            Assert.True(filter.SortingOrderList.Single().Asc);

            AdminTestTools.Call(view, "OnColumnHeaderMouseClick", click);
            Assert.False(filter.SortingOrderList.Single().Asc);
            var durations = Grid.Rows.Select(r => ((CallBase)r.ListObject).m_Duration).ToList();
            Assert.Equal(durations.OrderByDescending(d => d), durations);

            // the tab's next refresh with its filter sorts by the kept column
            m_tab.CallsTable.ApplyFilter(filter);
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null);
            Assert.Equal(SortIndicator.Descending, Grid.DisplayLayout.Bands[0].Columns["Duration"].SortIndicator);
        }

        // Job: the row menu of a cell filters the list by the cell's value (here the remote number of call 3001).
        [Fact]
        public void QuickFilter_FromACell_NarrowsTheList()
        {
            Select(s_call1);
            var manager = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(m_tab.CallsTable, "ultraToolbarsManager1");
            var menu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)manager.Tools["UCCallsTableMenu"];
            menu.Tools.Clear();
            AdminTestTools.Call(m_tab.CallsTable, "AddFilterMenuItem", "RemotePhoneNumber", Stored(s_call1), menu);

            AdminTestTools.Call(menu.Tools["ButtonTool_FilterAddRemove"], "OnItemClick");
            Pump(() => !ListedIds().Contains("3002"), 10000);

            Assert.Equal(new[] { "3001" }, ListedIds());
        }

        // Job: the record label of the active call, edited and saved, is stored with the call.
        [Fact]
        public void RecordLabel_EditedAndSaved_IsStored()
        {
            Grid.ActiveRow = Grid.Rows.Single(r => ((CallBase)r.ListObject).CallID == s_call1);
            ClickTool("Edit");
            UCRecordLabel label = m_recordLabel.UCRecordLabel;
            Assert.Equal(s_call1, label.CallID);
            // each field's label says what it holds
            Assert.Equal(new[] { "Call ID", "Start time", "Duration", "Channel", "Station", "Object", "Subscriber", "Number", "Direction", "Keywords", "Comment" },
                         new[] { "ultraLabel7", "ultraLabel11", "ultraLabel8", "ultraLabel9", "ultraLabel10", "ultraLabel3", "ultraLabel2", "ultraLabel4", "ultraLabel1", "ultraLabel13", "ultraLabel6" }
                             .Select(x => AdminTestTools.Field<Control>(label, x).Text));
            Assert.Equal("Incoming", AdminTestTools.Field<Control>(label, "ultraComboEditorDirection").Text);

            label.Comment = "Asked for a refund";
            AdminTestTools.Call(label, "ultraButtonSave_Click", label, EventArgs.Empty);

            Assert.Equal("Asked for a refund", Stored(s_call1).m_Comments);
            Assert.True(string.IsNullOrEmpty(Stored(s_call2).m_Comments));
        }
    
        private static void Execute(string _sql)
        {
            var command = new DataService.DataCommand { CommandText = _sql };
            command.Parameters.AddWithValue("@a", s_call1);
            command.Parameters.AddWithValue("@b", s_call2);
            DataClient.DataServiceClient.Create().ExecuteNonQuery(command);
        }

        /// <summary>The cells of a workbook's sheet "Calls", as text.</summary>
        private static List<string> Cells(string _file)
        {
            using (var stream = File.OpenRead(_file))
            {
                ISheet sheet = WorkbookFactory.Create(stream).GetSheet("Calls");
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                    .SelectMany(r => r.Cells.Select(c => c.ToString())).ToList();
            }
        }

        // Job: the grid export (row tool GridExcelExport, FormCallsExport, the grid only) writes the listed calls to a
        // csv, xls or xlsx file or to the clipboard, by the file name's extension, under the grid's column captions. (xml and html read their page from
        // the program's folder, Application.StartupPath, which under the test host is the SDK's.)
        [Fact]
        public void GridExport_WritesTheListedCallsToEachFormat()
        {
            string dir = Path.Combine(Path.GetTempPath(), "CallsTableTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string extension in new[] { ".csv", ".xls", ".xlsx", ".clip" })
            {
                string file = Path.Combine(dir, "calls" + extension);
                int dialogs = AdminTestTools.CloseDialogs<FormCallsExport>(() => ClickTool("GridExcelExport"), DialogResult.OK, f =>
                    {
                        AdminTestTools.Field<Control>(f, "te_FileName").Text = file;
                        AdminTestTools.Field<SafeUltraComboEditor>(f, "cb_Mode").SelectedIndex = 0;
                    });

                Assert.Equal(1, dialogs);
                var text = extension == ".clip" ? Clipboard.GetText() : extension == ".csv" ? File.ReadAllText(file) : string.Join(";", Cells(file));
                Assert.Contains("3001", text);
                Assert.Contains("3002", text);
                Assert.DoesNotContain("5551234", text);
                Assert.Contains("Start time", text);
                // each column named by its header caption (an image header: the column's name), not by the header's tooltip or format (VIP, FTR state)
                Assert.DoesNotContain(Localization.UCOperatorList_Grid_Tip_IsVIP, text);
                Assert.DoesNotContain(Localization.UCCallsTable_FTRState, text);
                Assert.Contains("FTR state", text);
            }
        }

        /// <summary>The grid exported (the grid only) to _file as the user exports it.</summary>
        private void GridExport(string _file)
        {
            AdminTestTools.CloseDialogs<FormCallsExport>(() => ClickTool("GridExcelExport"), DialogResult.OK, f =>
                {
                    AdminTestTools.Field<Control>(f, "te_FileName").Text = _file;
                    AdminTestTools.Field<SafeUltraComboEditor>(f, "cb_Mode").SelectedIndex = 0;
                });
        }

        // Job: the grid export to csv keeps a value with a quote in its own cell, as a csv reader reads it back.
        [Fact]
        public void GridExport_Csv_AQuoteStaysInItsCell()
        {
            Execute("UPDATE [dbo].[Calls] SET [ObjectName] = 'Desk \"A\"' WHERE [CallID] = @a");
            m_tab.CallsTable.OnRefresh();
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null);
            string file = Path.Combine(Path.GetTempPath(), "CallsTableTests", Guid.NewGuid().ToString("N") + ".csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            GridExport(file);

            var csv = new RALMEFEN.Utils.CsvFile(file, ';');
            string[] invalids;
            csv.Load(out invalids);
            Assert.Null(invalids);
            var call = csv.Records.Single(r => csv.Columns.Any(c => r[c] == "3001"));
            Assert.Contains(csv.Columns, c => call[c] == "Desk \"A\"");
        }

        // Job: the grid export to xlsx fills the row of a call with a colour label in the label's colour, its text in the
        // label's text colour.
        [Fact]
        public void GridExport_Xlsx_ALabelledCallHasTheLabelsColours()
        {
            Execute("UPDATE [dbo].[Calls] SET [LabelID] = '" + s_yellow + "' WHERE [CallID] = @a");
            m_tab.CallsTable.OnRefresh();
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null);
            string file = Path.Combine(Path.GetTempPath(), "CallsTableTests", Guid.NewGuid().ToString("N") + ".xlsx");
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            GridExport(file);

            using (var stream = File.OpenRead(file))
            {
                ISheet sheet = WorkbookFactory.Create(stream).GetSheet("Calls");
                ICell cell = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Where(x => x != null)
                    .SelectMany(x => x.Cells).First(x => x.ToString() == "3001");
                var style = (NPOI.XSSF.UserModel.XSSFCellStyle)cell.CellStyle;
                Assert.Equal(new byte[] { 255, 255, 0 }, ((NPOI.XSSF.UserModel.XSSFColor)style.FillForegroundColorColor).RGB);
                Assert.Equal(new byte[] { 0, 0, 0 }, style.GetFont().GetXSSFColor().RGB);
            }
        }

        // Job: the recordings' format the user picks in the grid export stays picked when the other media options change.
        [Fact]
        public void GridExport_FormatPicked_StaysWhenTheOptionsChange()
        {
            string chosen = null;
            AdminTestTools.CloseDialogs<FormCallsExport>(() => ClickTool("GridExcelExport"), DialogResult.Cancel, f =>
                {
                    AdminTestTools.Field<SafeUltraComboEditor>(f, "cb_Mode").SelectedIndex = 1;
                    AdminTestTools.Field<CheckBox>(f, "cb_Audio").Checked = true;
                    var format = AdminTestTools.Field<SafeUltraComboEditor>(f, "cb_Format");
                    format.SelectedIndex = format.Items.Count - 1;
                    AdminTestTools.Field<CheckBox>(f, "cb_JoinCalls").Checked = !AdminTestTools.Field<CheckBox>(f, "cb_JoinCalls").Checked;
                    chosen = f.CallsExportSettings.CompressionInfo.ToString();
                });

            Assert.Equal("PCM 256 kbit/s, stereo", chosen);
        }

        // Job: the QM task selector's "only task calls" lists the calls in the task's results (not those it rejected).
        [Fact]
        public void QMTaskSelector_OnlyTaskCalls_ListsTheTasksCalls()
        {
            var task = new Dalc.QM.Task { Name = "Task " + Guid.NewGuid().ToString("N"), TemplateID = new Guid("7e0a0000-0000-4000-8000-000000000100"),
                                          FromTime = new DateTime(2026, 2, 1), ToTime = new DateTime(2026, 2, 28), Direction = Dalc.QM.CallDirection.Inbound };
            Dalc.QM.QMDalc.Instance.TaskStore(task);
            Dalc.QM.QMDalc.Instance.ToogleTaskResults(task.ID, Dalc.QM.TaskResultState.Correct, new[] { Stored(s_call1) });
            var selector = AdminTestTools.Field<QMUI.UCQMTaskViewer>(m_tab.CallsTable, "ucQMTaskSelector");
            selector.Reinitialize();
            selector.TrySetSelectedTask(task.ID);
            selector.ShowOnlyTaskCalls = true;
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null);

            AdminTestTools.Click(AdminTestTools.Field<Control>(selector, "btnApply"));
            Pump(() => !ListedIds().Contains("3002"), 10000);

            Assert.Equal(new[] { "3001" }, ListedIds());
        }

        // Job: the row tools that ask the stations for undelivered files (FilesDemand) and show the speech
        // recognition's words of a call (ShowSRResult) act on the selected call.
        [Fact]
        public void RowTools_FilesDemandAndShowSRResult()
        {
            Execute("UPDATE [dbo].[Calls] SET [CallState] = 8 WHERE [CallID] = @a; " +
                    "INSERT INTO [dbo].[FTRWord] ([CallID], [Channel], [StartMs], [DurationMs], [Word]) VALUES (@a, 0, 0, 500, 'hello'), (@a, 1, 900, 400, 'refund')");
            m_tab.CallsTable.OnRefresh();
            Pump(() => AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker") == null);
            Select(s_call1);
            Grid.ActiveRow = Grid.Selected.Rows[0];

            ClickTool("FilesDemand");
            ClickTool("ShowSRResult");

            Assert.Equal(CallBase.CallStateValues.PreviousCallRequestPending, Stored(s_call1).CallState);
            Assert.Equal(CallBase.CallStateValues.Complete, Stored(s_call2).CallState);
            var chat = Application.OpenForms.OfType<FormSRChat>().Single();
            var lines = AdminTestTools.Field<Control>(chat, "ucChat").Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                .Select(x => x.SubItems[1].Text + ": " + x.SubItems[2].Text).ToList();
            chat.Close();
            Assert.Equal(new[] { "3001: hello", "Operator 1: refund" }, lines);
        }

        // Job: the recognition results of the selected calls exported to xml (ExportSRResult, to the file the user
        // picks) read back as an XML document.
        [Fact]
        public void ExportSRResult_Xml_ReadsBackAsXml()
        {
            Execute("UPDATE [dbo].[Calls] SET [FTRState] = 5 WHERE [CallID] = @a; " +
                    "INSERT INTO [dbo].[FTRWord] ([CallID], [Channel], [StartMs], [DurationMs], [Word]) VALUES (@a, 0, 0, 500, 'hello')");
            string file = Path.Combine(Path.GetTempPath(), "CallsTableTests", Guid.NewGuid().ToString("N") + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            typeof(UCCallsTable).Assembly.GetType("OperatorUI.FTRUtilities").GetMethod("ExportInternal", new[] { typeof(IEnumerable<CallBase>), typeof(string) })
                .Invoke(null, new object[] { new CallBase[] { Stored(s_call1) }, file });

            var xml = new System.Xml.XmlDocument();
            xml.Load(file);
            Assert.Equal("3001", xml.SelectSingleNode("/RecognitionResults/Call/@CallLID").Value);
        }

        // Job: speech recognition is installed (db/ has its database): the row menu offers it, and SendToFTR queues
        // the call with its start time and phonogram state.
        [Fact]
        public void SpeechRecognition_OfferedAndSendToFTRQueuesTheCall()
        {
            Select(s_call1);
            Grid.ActiveRow = Grid.Selected.Rows[0];
            AdminTestTools.Call(m_tab.CallsTable, "ShowRowPopupMenu", new Point(5, 5));
            var menu = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(m_tab.CallsTable, "ultraToolbarsManager1").Tools["UCCallsTableMenu"];
            Assert.Contains(((Infragistics.Win.UltraWinToolbars.PopupMenuTool)menu).Tools.Cast<Infragistics.Win.UltraWinToolbars.ToolBase>(), x => x.Key == "PopupMenuTextRecognition");

            ClickTool("SendToFTR");

            var queued = DataClient.DataServiceClient.Create().ExecuteQuery(new DataService.DataCommand
                { CommandText = "SELECT [StartTime], [PhonogramState] FROM [SR].[Task] WHERE [CallID] = '" + s_call1 + "'" }).Tables[0];
            Assert.Equal(new DateTime(2026, 2, 10, 9, 0, 0), (DateTime)queued.Rows.Cast<System.Data.DataRow>().Single()["StartTime"]);
            Assert.Equal((int)CallBase.CallPhonogramState.Ready, Convert.ToInt32(queued.Rows[0]["PhonogramState"]));
            Assert.Equal(CallBase.DBFTRState.InRecognition, Stored(s_call1).FTRState);
        }

        private static void Answer(ScoreCardUI.FormCard _form, string _scoreType)
        {
            var questions = AdminTestTools.Field<TableLayoutPanel>(_form, "m_PanelBlocks").Controls.Cast<Control>()
                .SelectMany(b => AdminTestTools.Field<TableLayoutPanel>(b, "m_PanelParameters").Controls.Cast<Control>());
            foreach (var question in questions)
            {
                var combo = AdminTestTools.Field<SafeUltraComboEditor>(question, "cbParamValues");
                combo.SelectedItem = combo.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => ((BlockParameterValue)i.DataValue).ScoreType.Name == _scoreType);
            }
            var reasons = AdminTestTools.Field<SafeUltraComboEditor>(AdminTestTools.Field<TableLayoutPanel>(_form, "m_PanelParameters").Controls[0], "cbParamValues");
            reasons.SelectedIndex = 0;
        }

        // Job: ShowScoreCard (row menu) opens the active call's score card: a new one by the template in use, saved
        // with its answers and comment on OK; opened again it is the call's card, and Abort deletes it.
        [Fact]
        public void ScoreCard_FilledSavedReopenedAndDeleted()
        {
            Select(s_call1);
            Grid.ActiveRow = Grid.Selected.Rows[0];
            AdminTestTools.Call(m_tab.CallsTable, "ShowRowPopupMenu", new Point(5, 5));
            var manager = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(m_tab.CallsTable, "ultraToolbarsManager1");
            Assert.Contains(((Infragistics.Win.UltraWinToolbars.PopupMenuTool)manager.Tools["PopupMenuEstimateCall"]).Tools.Cast<Infragistics.Win.UltraWinToolbars.ToolBase>(), x => x.Key == "ShowScoreCard");
            int dialogs = AdminTestTools.CloseDialogs<ScoreCardUI.FormCard>(() => ClickTool("ShowScoreCard"), DialogResult.OK, form =>
                {
                    Answer(form, "Yes");
                    var comments = AdminTestTools.Field<Control>(form, "m_UiComments");
                    AdminTestTools.Field<Control>(comments, "tbMessage").Text = "Well done";
                    AdminTestTools.Call(comments, "btnSave_Click", null, EventArgs.Empty);
                    AdminTestTools.Call(form, "btnSave_Click", null, EventArgs.Empty);
                });

            Assert.Equal(1, dialogs);
            Card card = ScoreDalc.Instance.LoadCard(ScoreDalc.Instance.GetCardsByCall(s_call1).Single().ID);
            Assert.Equal(100f, card.TotalScore);
            Assert.Equal(3, card.BlockParameterValues.Count);
            Assert.Equal("Well done", card.Comments.Single().Text);
            Assert.Contains("|Well done", card.History);
            Assert.Empty(ScoreDalc.Instance.GetCardsByCall(s_call2));

            Card shown = null;
            Grid.ActiveRow = Grid.Rows.Single(r => ((CallBase)r.ListObject).CallID == s_call1);
            AdminTestTools.CloseDialogs<ScoreCardUI.FormCard>(() => ClickTool("ShowScoreCard"), DialogResult.Abort, form => shown = form.Card);
            Assert.Equal(card.ID, shown.ID);
            Assert.Empty(ScoreDalc.Instance.GetCardsByCall(s_call1));
        }

        // Job: the grid's object columns (the call's keyword list, its external guide entries, a call's first part, its
        // label's id and part count) are hidden, as the designer's other hidden columns are; the shown ones have names.
        [Fact]
        public void Grid_HidesTheObjectColumns()
        {
            var band = Grid.DisplayLayout.Bands[0];

            Assert.All(new[] { "KeywordsList", "ExternalDictionariesSet", "FirstCall", "LabelID", "Count" }.Where(band.Columns.Exists), x => Assert.True(band.Columns[x].Hidden, x));
            Assert.False(band.Columns["StartTime"].Hidden);
            Assert.Equal(new[] { "Start time", "Object name", "Remote phone number", "Department" },
                         new[] { "StartTime", "ObjectName", "RemotePhoneNumber", "DepartamentName" }.Select(x => band.Columns[x].Header.Caption));
        }
    }
}

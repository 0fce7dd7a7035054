using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Infragistics.Win.UltraWinGrid;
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
            m_tab.CallsTable.CallLabels = CallLabelDALC.Instance.GetLabels();
            m_tab.CallsTable.FilterPresetManager = new FilterPresetManager();
            m_tab.CallsTable.SetFormRecordLabel(new FormRecordLabel());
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
                                  "VALUES (@id, @lid, @source, @operator, @group, @folder, @start, 45, 1, '100', @lid, 0, 2, @lid)"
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
    }
}

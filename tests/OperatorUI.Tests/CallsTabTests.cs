using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CallsFilterLib;
using Dalc;
using Infragistics.Win.UltraWinGrid;
using OperatorUI;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The calls tab's data side through OperatorUI's own classes: the table of calls that a tab binds (CallsTable over
    /// db/30_calls.sql, January 2026), a filter that narrows it, filter presets.
    /// </summary>
    public class CallsTabTests
    {
        private static readonly DateTime s_from = new DateTime(2026, 1, 1);
        private static readonly DateTime s_to = new DateTime(2026, 1, 31, 23, 59, 59);

        public CallsTabTests()
        {
            // As Program.Main after a granted login: the restricted console shows calls to the signed-in user.
            if (ArGui.ArManager.Instance.User == null)
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
        }

        private static List<ComplexCall> LoadCalls(CallsFilterState _state)
        {
            var table = new CallsTable();
            var parameters = new CallsRefreshParams(new FilterCommandData(s_from, s_to, _state), 1000);
            table.Create(parameters, null, false, "CallsTabTests");
            Assert.True(parameters.Result, Convert.ToString(parameters.ResultException));
            return ((IEnumerable<ComplexCall>)table.DataSource).ToList();
        }

        // Job: a calls tab lists the calls db/ holds; the two parts of call 1005 make one row.
        [Fact]
        public void CallsTable_Create_ListsTheSeededCallsWithPartsJoined()
        {
            var calls = LoadCalls(CallsFilterState.CreateDefaultFilter());

            var ids = calls.Select(x => x.CallLID).ToList();
            Assert.Subset(new HashSet<string>(ids), new HashSet<string> { "1001", "1002", "1003", "1004", "1005" });
            Assert.Single(ids, "1005");
            Assert.Equal(2, calls.Single(x => x.CallLID == "1005").Count);
        }

        // Job: a filter narrows the list (duration from 100 s: calls 1002 and 1004 only).
        [Fact]
        public void CallsTable_Create_DurationFilterNarrowsTheList()
        {
            var state = CallsFilterState.CreateDefaultFilter();
            state.Duration = new FilterText { Enabled = true, MinValue = 100 };

            var ids = LoadCalls(state).Select(x => x.CallLID).ToList();

            Assert.Contains("1002", ids);
            Assert.Contains("1004", ids);
            Assert.DoesNotContain("1001", ids);
            Assert.DoesNotContain("1005", ids);
        }

        // Job: a preset is saved (as the signed-in user's data), read back by another manager and applied.
        [Fact]
        public void FilterPreset_SavedReadBackAndApplied()
        {
            var state = CallsFilterState.CreateDefaultFilter();
            state.Comments = new FilterText { Enabled = true, Text = "Complaint" };
            var preset = new FilterPreset { Name = "Complaints " + Guid.NewGuid().ToString("N"), CallsFilterState = state };
            new FilterPresetManager().SaveFilterPreset(preset);

            var manager = new FilterPresetManager();
            manager.UpdateList(true);
            var loaded = manager.GetFilterPresets().Single(x => x.ID == preset.ID);
            CallsFilterState applied = null;
            manager.OnFilterSelectionChanged += x => applied = x;
            manager.UseFilterPreset(loaded);

            Assert.True(manager.FilterPresetNameExists(preset.Name.ToUpperInvariant()));
            Assert.NotNull(applied);
            Assert.True(applied.IsFilterActive);
            Assert.Equal(new[] { "1002" }, LoadCalls(applied).Select(x => x.CallLID).ToArray());
        }

        // Job: the main window closes while two calls tabs each have a selected row (two tabs of Go to recordings,
        // CreateFilteredCallsTable, each with the handed call selected and active).
        [Fact]
        public void MainWindow_ClosesWithTwoCallsTabsEachWithASelectedRow()
        {
            var op = new Guid("5a1d0a9e-0000-4000-8000-000000000008");
            MainWindowTools.Run(form =>
            {
                var tabs = AdminTestTools.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControlCalls");
                foreach (var call in new[] { new Guid("ca110000-0000-4000-8000-000000000001"), new Guid("ca110000-0000-4000-8000-000000000002") })
                {
                    AdminTestTools.Call(form, "CreateFilteredCallsTable", op, "Operator", s_from, s_to, call);
                    Assert.True(MainWindowTools.Pump(() => tabs.SelectedTab is UltraTabCalls tab
                        && AdminTestTools.Field<UltraGrid>(tab.CallsTable, "gCalls").Selected.Rows.Any(r => ((CallBase)r.ListObject).CallID == call)));
                }

                form.Close();
                MainWindowTools.Idle();

                Assert.True(form.IsDisposed);
            });
        }
    }
}

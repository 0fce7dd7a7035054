using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChannelManager;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using OperatorUI.OperatorList;
using QMCommon.BasicControls;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The operators tab (UCOperatorList over the channel source, as the main window sets it) and the stations tab.
    /// Operators of db/: Operator 1 on Phone 100 (in a call), Operator 2 with a phone no channel carries (ready),
    /// Operator 3 without a phone (logged off).
    /// </summary>
    [Collection("Floor station")]
    public class FloorOperatorsAndStationsTests
    {
        readonly FloorStationFixture m_station;

        public FloorOperatorsAndStationsTests(FloorStationFixture _station) { m_station = _station; }

        static T Find<T>(Control _parent, string _name) where T : Control { return (T)_parent.Controls.Find(_name, true).Single(); }

        static string[] Names(UltraGrid _grid)
        {
            return _grid.Rows.Select(x => (string)x.Cells["OperatorName"].Value).OrderBy(x => x).ToArray();
        }

        /// <summary>A user's click on a state button of the filter's menu.</summary>
        static void ClickState(UCOperatorFilter _filter, string _key)
        {
            var manager = (UltraToolbarsManager)typeof(UCOperatorFilter).GetField("ultraToolbarsManager1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_filter);
            typeof(ToolBase).GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager.Tools[_key], null);
        }

        // Job: the operators list shows every operator with the channel they work on, filters by state and searches.
        [Fact]
        public void OperatorsList_FiltersByStateAndSearches()
        {
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var list = new UCOperatorList())
            {
                list.DataSource = source;
                source.RefreshModel();
                var grid = Find<UltraGrid>(list, "ultraGrid1");
                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return grid.Rows.Any(x => (string)x.Cells["FarName"].Value == "5550100"); }));
                Assert.Equal(new[] { "Operator 1", "Operator 2", "Operator 3" }, Names(grid));
                UltraGridRow first = grid.Rows.Single(x => (string)x.Cells["OperatorName"].Value == "Operator 1");
                Assert.Equal("100", first.Cells["Extension"].Value);

                var filter = Find<UCOperatorFilter>(list, "ucOperatorFilter");
                ClickState(filter, "LoggedOut");
                Assert.False(filter.ShowLoggedOff);
                Assert.Equal(new[] { "Operator 1", "Operator 2" }, Names(grid));
                Assert.Equal(1, filter.LoggedOffCount);
                Assert.Equal(1, filter.ReadyCount);

                var search = Find<UCGridFilterBox>(list, "ucGridFilterBox1");
                search.SearchString = "5550100";
                Assert.Equal(new[] { "Operator 1" }, Names(grid));
                Assert.Equal("1/2", search.SearchResultsDetails);

                // a state change clears the search
                ClickState(filter, "LoggedOut");
                Assert.Equal("", search.SearchString);
                Assert.Equal(new[] { "Operator 1", "Operator 2", "Operator 3" }, Names(grid));
            }
        }

        // Job: an operator deleted in the operators screen leaves the operators list at its next refresh.
        [Fact]
        public void OperatorsList_DeletedOperatorLeavesOnRefresh()
        {
            Guid id = Guid.NewGuid();
            string name = "Floor operator " + id.ToString("N").Substring(0, 8);
            using (var list = new UCOperatorList())
            {
                Dalc.CTIDALC.Instance.UpdateOperator(id, Guid.Empty, null, name, null, null, false, null, null, DateTime.MinValue);
                try
                {
                    list.OnRefresh();
                    var grid = Find<UltraGrid>(list, "ultraGrid1");
                    Assert.Contains(name, Names(grid));

                    Dalc.CTIDALC.Instance.DeleteOperator(id);
                    list.OnRefresh();
                    Assert.DoesNotContain(name, Names(grid));
                }
                finally { Dalc.CTIDALC.Instance.DeleteOperator(id); }
            }
        }

        // Job: the stations tab lists each station of db/ with the modules installed on it.
        [Fact]
        public void StationsTab_ShowsEachStationsModules()
        {
            using (var stations = new UCStations())
            {
                stations.RefreshList();
                var grid = Find<UltraGrid>(stations, "gStations");
                UltraGridRow row = Assert.Single(grid.Rows);
                Assert.Equal("localhost", row.Cells["Name"].Value);
                Assert.Equal(true, row.Cells["IsGatewayInstalled"].Value);
                Assert.Equal(false, row.Cells["IsArchiverInstalled"].Value);
                Assert.Equal(false, row.Cells["IsVideoRecorderInstalled"].Value);
            }
        }
    }
}

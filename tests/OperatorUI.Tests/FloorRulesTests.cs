using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChannelManager;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using OperatorUI.ChanneList;
using OperatorUI.OperatorList;
using QMCommon.BasicControls;
using UserProfile;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The rules the live floor rests on: the user's grouping of the channels pane and the operators filter are kept
    /// between sessions, the operators search ignores case.
    /// </summary>
    [Collection("Floor station")]
    public class FloorRulesTests
    {
        public FloorRulesTests(FloorStationFixture _station) { }

        static T Find<T>(Control _parent, string _name) where T : Control { return (T)_parent.Controls.Find(_name, true).Single(); }

        // The grouping chosen in one session is what the channels pane of the next session starts with.
        [Fact]
        public void ChannelsTree_GroupingSaved_IsRestoredWhenTheNextTreeLoads()
        {
            try
            {
                using (var tree = new ChannelsTree())
                {
                    tree.GroupByStation = true;
                    tree.SaveLayout();
                }
                using (var manager = new Manager())
                using (var source = FloorStationFixture.Start(manager))
                using (var tree = new ChannelsTree())
                {
                    tree.DataSource = source;
                    source.RefreshModel();
                    Assert.True(tree.GroupByStation);
                    Assert.Equal("localhost", tree.GetNodeText(Assert.Single(tree.Root.Children)));
                }
            }
            finally
            {
                UserProfileConfig.Instance.SaveBoolean("ChannelsTree.GroupByStation", false);
            }
        }

        // The states hidden in the operators filter stay hidden in the next session (saved when the window closes);
        // the search finds an operator whatever the case typed.
        [Fact]
        public void OperatorsList_FilterKeptBetweenSessions_SearchIgnoresCase()
        {
            try
            {
                using (var form = new Form())
                {
                    var list = new UCOperatorList { Dock = DockStyle.Fill };
                    form.Controls.Add(list);
                    form.Show();
                    var filter = Find<UCOperatorFilter>(list, "ucOperatorFilter");
                    var manager = (UltraToolbarsManager)typeof(UCOperatorFilter).GetField("ultraToolbarsManager1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(filter);
                    typeof(ToolBase).GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager.Tools["RecOff"], null);
                    Assert.False(filter.ShowRecOff);
                    form.Close();
                }

                using (var manager = new Manager())
                using (var source = FloorStationFixture.Start(manager))
                using (var list = new UCOperatorList())
                {
                    Assert.False(Find<UCOperatorFilter>(list, "ucOperatorFilter").ShowRecOff);
                    Assert.True(Find<UCOperatorFilter>(list, "ucOperatorFilter").ShowLoggedOff);

                    list.DataSource = source;
                    source.RefreshModel();
                    var grid = Find<UltraGrid>(list, "ultraGrid1");
                    Find<UCGridFilterBox>(list, "ucGridFilterBox1").SearchString = "OPERATOR 2";
                    Assert.Equal("Operator 2", Assert.Single(grid.Rows).Cells["OperatorName"].Value);
                }
            }
            finally
            {
                UserProfileConfig.Instance.SaveBoolean("UCOperatorList_Filter_HideRecOff", false);
            }
        }
    }
}

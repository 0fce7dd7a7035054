using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CallsFilterLib;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The tab pages of the calls filter dialog (FormCallsFilterTabbed) as the user opens it and clicks its tabs.
    /// </summary>
    public class TabPagesTests
    {
        public TabPagesTests()
        {
            if (ArGui.ArManager.Instance.User == null)
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
        }

        /// <summary>The keys of the tabs whose pages are shown.</summary>
        static string[] Shown(UltraTabControl _tabs)
        {
            MainWindowTools.Idle();
            return _tabs.Tabs.Where(t => t.TabPage.Visible).Select(t => t.Key).ToArray();
        }

        // Job: the dialog opens with its selected tab's page shown, and each tab clicked shows its own page alone, the first time too.
        [Fact]
        public void FilterDialog_EachTabShowsItsOwnPage()
        {
            using (var form = new FormCallsFilterTabbed { FilterPresetManager = new FilterPresetManager(), ShowInTaskbar = false })
            {
                form.Show();
                var tabs = (UltraTabControl)form.Controls.Find("ultraTabControl1", true).Single();
                Assert.Equal("Result", tabs.SelectedTab?.Key);
                Assert.Equal(new[] { "Result" }, Shown(tabs));
                foreach (string key in new[] { "Channels", "CallID" })
                {
                    // the user's click on the tab's header
                    var header = tabs.GetTabRect(tabs.TabPages.IndexOf(tabs.Tabs[key].TabPage));
                    var click = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tabs, new object[] { click });
                    Assert.Equal(new[] { key }, Shown(tabs));
                }
            }
        }
    }
}

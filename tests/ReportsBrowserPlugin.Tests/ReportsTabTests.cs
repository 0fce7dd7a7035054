/*
 * Tests the reports tab's browser against the report list kept by its data provider, logged in as
 * admin. Each test builds a tab and reaches its tree browser and handler through a private field.
 * The list and group-tree tests read the stored list; the save tests change it and always save the
 * original list back. The Activator test opens reports by name and checks the address and
 * parameters of the documents the handler records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ReportsBrowser;
using Xunit;

namespace ReportsBrowserPlugin.Tests
{
    /// <summary>
    /// The reports tab as OperatorUI adds it (ShowReports) and opens reports through its Activator (users' rights reports),
    /// on the reports db/50_qm_reports.sql seeds.
    /// </summary>
    public class ReportsTabTests
    {
        public ReportsTabTests()
        {
            // ArManager.Instance is shared by every test, so login runs only while no user is
            // signed in; a refused login fails the test here.
            if (ArGui.ArManager.Instance.User == null)
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
        }

        private static UCReportsTreeBrowser Browser(UltraTabReportsBrowser _tab)
        {
            // Reads the private field m_reportsBrowser; if it is renamed, GetField returns null
            // and every test throws.
            return (UCReportsTreeBrowser)typeof(UltraTabReportsBrowser).GetField("m_reportsBrowser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_tab);
        }

        [Fact]
        public void ReportsTab_ListsTheReportsOfDbByGroup()
        {
            var tab = new UltraTabReportsBrowser();
            UCReportsTreeBrowser browser = Browser(tab);
            // Handler.Reports is read after this refresh, so the asserts below see the list as
            // loaded now.
            browser.Handler.RefreshReports();

            List<ReportConfig> reports = browser.Handler.Reports.ToList();
            Assert.Contains(reports, r => r.ReportName == "UserRights" && r.Group == EnumDescriptors.ReportGroup.Rights
                                          && r.ServerName == "localhost" && r.ServerPort == 8080 && r.ProjectName == "Rights");
            // The handler lists exactly as many reports as ReportsCount gives.
            Assert.Equal(UltraTabReportsBrowser.ReportsCount(), reports.Count);

            // Group nodes are keyed by the enum member's name, which is what this indexer looks
            // up.
            TreeNode rights = browser.Tree.Nodes[EnumDescriptors.ReportGroup.Rights.ToString()];
            // The four texts are in alphabetical order and the group's children are compared in
            // that order.
            Assert.Equal(new[] { "Changes of rights on resources", "Changes of users' rights", "Rights of users", "Rights on resources" },
                         rights.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains(EnumDescriptors.ReportGroup.ScoreCards.ToString(), browser.Tree.Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        [Fact]
        public void SavedReport_IsListedInItsGroup()
        {
            UCReportsHandler handler = Browser(new UltraTabReportsBrowser()).Handler;
            // This loaded list is the baseline the finally block writes back.
            List<ReportConfig> reports = handler.DataProvider.LoadReports().ToList();
            var added = new ReportConfig { Id = Guid.NewGuid(), Group = EnumDescriptors.ReportGroup.Calls, ServerName = "localhost", ServerPort = 8080,
                                           ProjectName = "Calls", ReportName = "CallsByHour", Name = "Calls by hour", UserName = "reports", UserPassword = "" };
            try
            {
                // SaveReports takes the whole list, so the new report is appended to all existing
                // ones.
                handler.DataProvider.SaveReports(reports.Concat(new[] { added }).ToList());
                handler.RefreshReports();
                Assert.Contains(handler.Reports, r => r.Id == added.Id && r.Group == EnumDescriptors.ReportGroup.Calls && r.ReportName == "CallsByHour");
            }
            finally
            {
                // Saving the baseline drops the added report and leaves the stored list as it was.
                handler.DataProvider.SaveReports(reports);
            }
        }

        [Fact]
        public void SavedReport_MovedToAnotherGroup_IsListedInTheNewGroup()
        {
            UCReportsHandler handler = Browser(new UltraTabReportsBrowser()).Handler;
            List<ReportConfig> reports = handler.DataProvider.LoadReports().ToList();
            var added = new ReportConfig { Id = Guid.NewGuid(), Group = EnumDescriptors.ReportGroup.Calls, ServerName = "localhost", ServerPort = 8080,
                                           ProjectName = "Calls", ReportName = "CallsByDay", Name = "Calls by day", UserName = "reports", UserPassword = "" };
            try
            {
                handler.DataProvider.SaveReports(reports.Concat(new[] { added }).ToList());
                added.Group = EnumDescriptors.ReportGroup.QM;
                // Same Id saved again with only Group changed; Single below also proves it was
                // replaced, not duplicated.
                handler.DataProvider.SaveReports(reports.Concat(new[] { added }).ToList());
                Assert.Equal(EnumDescriptors.ReportGroup.QM, handler.DataProvider.LoadReports().Single(r => r.Id == added.Id).Group);
            }
            finally
            {
                handler.DataProvider.SaveReports(reports);
            }
        }

        [Fact]
        public void Activator_OpensTheNamedReportOnItsServerWithTheCallersParameters()
        {
            var tab = new UltraTabReportsBrowser();
            UCReportsHandler handler = Browser(tab).Handler;
            Guid[] users = { Guid.NewGuid(), Guid.NewGuid() };

            // the list is read on the first activation
            Assert.True(tab.Activator.ShowUserRights(users));

            ReportServer.ReportDocument document = handler.OpenedReports.Single();
            Assert.Equal("http://localhost:8080/Rights/UserRights", document.Address);
            // Ids are joined with "|", so two users give "id1|id2".
            Assert.Equal(string.Join("|", users), document.Parameters["agUserId"]);
            Assert.Equal(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, document.Parameters["Language"]);

            // the same report again reuses its tab; an unknown report opens nothing
            Assert.True(tab.Activator.ShowUserRights(users.Take(1)));
            // Still exactly one document, now holding only the first user's id.
            Assert.Equal(users[0].ToString(), handler.OpenedReports.Single().Parameters["agUserId"]);
            // An unknown report name returns false and adds nothing, so one document remains.
            Assert.False(ReportActivator.Activate(handler, "NoSuchReport", new Dictionary<string, string>()));
            Assert.Single(handler.OpenedReports);
        }
    }
}

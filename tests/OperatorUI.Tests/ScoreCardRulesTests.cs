/*
 * Checks which template version ShowScoreCard takes for a call that has no card yet. The test
 * makes a department of its own with one operator and inserts a call for that operator. It saves a
 * copy of the s_service template under the department's name, saves a copy of that copy, and then
 * resaves the first with an earlier creation date and no stop date, so that both are active and
 * the second is newer. It then builds a calls tab by hand, waits for the call's row, opens the
 * score card dialog and compares its template ID with the second version's. The finally block
 * removes the call, stops every template with the department's name and deletes the department.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using Dalc.Score;
using Infragistics.Win.UltraWinGrid;
using UserProfile;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;
using static OperatorUI.Tests.DesktopLoggerRows;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The score card a calls tab's ShowScoreCard opens for a call that has none: the template it takes.
    /// </summary>
    public class ScoreCardRulesTests
    {
        /// <summary>
        /// ID of the template that the first version is copied from.
        /// </summary>
        private static readonly Guid s_service = new Guid("5c0e0000-0000-4000-8000-000000000100");

        // Rule: with two active versions of a template in the operator's department, a new card takes the newest.
        [Fact]
        public void NewCard_TakesTheNewestActiveTemplate()
        {
            LoginAdmin();
            // a call on 2026-04-10 of an operator of a department of the test's own
            var departament = new Departament { Name = "Score rules " + Guid.NewGuid().ToString("N"), Operators = new List<CTIOperator> { new CTIOperator { ID = Guid.NewGuid() } } };
            ArDalc.Instance.SetDepartament(departament);
            ArDalc.Instance.SetDepartamentOperators(departament);
            Guid callId = Guid.NewGuid();
            // A random CallLID from 4000000 to 4999999, used below to find the call's row in the
            // grid.
            long callLid = 4000000 + new Random().Next(1000000);
            // (on the source, group and folder of db/02_channels.sql)
            Execute("INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [SourceID], [OperatorID], [GroupID], [FolderID], [StartTime], [Duration], [CallDirection], [IsImportant]) " +
                    "VALUES (@p0, @p1, '5a1d0a9e-0000-4000-8000-000000000005', @p2, '5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', " +
                    "'2026-04-10 09:00:00', 45, 1, 0)", callId, callLid, departament.Operators[0].ID);
            try
            {
                // the department's version 1 (made from Service), its copy version 2, and version 1 open again as a copy left it before
                CardTemplate v1 = ScoreDalc.Instance.GetCardTemplate(s_service);
                ScoreDalc.Instance.LoadCardTemplate(v1, true);
                v1.Name = departament.Name;
                v1.Departament = departament;
                v1.Version = 0;
                ScoreDalc.Instance.SetCardTemplateFull(v1);
                // v2 is read back by v1's ID after that save, so it starts from what was just
                // stored for the department.
                CardTemplate v2 = ScoreDalc.Instance.GetCardTemplate(v1.ID);
                ScoreDalc.Instance.LoadCardTemplate(v2, true);
                v2.Version = 0;
                ScoreDalc.Instance.SetCardTemplateFull(v2);
                // Resaving v1 one day older and with DateStop at MinValue keeps both versions
                // active, with v2 the newer; the final assert expects v2's ID on the card.
                v1.DateCreate = v1.DateCreate.AddDays(-1);
                v1.DateStop = DateTime.MinValue;
                ScoreDalc.Instance.SetCardTemplateFull(v1);

                // the calls tab of that day, made as NetUIForm.AddNewCallsTab makes it
                var options = new OperatorTabOptions { TabName = "ScoreCardRulesTests", CustomDateTimeFrom = new DateTime(2026, 4, 10),
                                                       CustomDateTimeTo = new DateTime(2026, 4, 10, 23, 59, 59) };
                var tab = new UltraTabCalls(options);
                using (var recordLabel = new FormRecordLabel())
                using (var form = new Form { Width = 1000, Height = 700 })
                {
                    tab.CallsTable.CallLabels = CallLabelDALC.Instance.GetLabels();
                    tab.CallsTable.FilterPresetManager = new FilterPresetManager();
                    tab.CallsTable.SetFormRecordLabel(recordLabel);
                    tab.CallsTable.CheckQMFilterState(options.Filter);
                    tab.CallsTable.InitializeFiltersForm();
                    tab.CallsTable.SetTimeRange(options.CustomDateTimeFrom, options.CustomDateTimeTo);
                    var tabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl { Dock = DockStyle.Fill };
                    form.Controls.Add(tabs);
                    tabs.Controls.Add(tab.TabPage);
                    tabs.Tabs.Add(tab);
                    // Reading Handle forces the form's window to be created before
                    // Connection_OnConnect is invoked on the table.
                    IntPtr handle = form.Handle;
                    Call(tab.CallsTable, "Connection_OnConnect", true);
                    Application.DoEvents();
                    form.Show();
                    var grid = Field<UltraGrid>(tab.CallsTable, "gCalls");
                    // Finds the test's call by CallLID, compared as a string because that is how
                    // CallBase exposes it.
                    Func<UltraGridRow> row = () => grid.Rows.SingleOrDefault(r => ((CallBase)r.ListObject).CallLID == callLid.ToString());
                    // Pumps messages in 20 ms steps for up to 20 s until the call's row has
                    // loaded; if it never loads, ActiveRow is set to null.
                    for (DateTime end = DateTime.Now.AddSeconds(20); row() == null && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                        Application.DoEvents();
                    grid.ActiveRow = row();

                    Card card = null;
                    var manager = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(tab.CallsTable, "ultraToolbarsManager1");
                    // Exactly one FormCard must open; it is closed with Cancel after its Card has
                    // been captured for the template check.
                    Assert.Equal(1, CloseDialogs<ScoreCardUI.FormCard>(() => Call(manager.Tools["ShowScoreCard"], "OnItemClick"), DialogResult.Cancel, x => card = x.Card));
                    Assert.Equal(v2.ID, card.CardTemplateID);
                }
            }
            finally
            {
                // Every template with the department's name, which is unique per run, is stopped
                // rather than deleted, which retires both versions.
                Execute("DELETE FROM [dbo].[Calls] WHERE [CallID] = @p0; UPDATE [Score].[CardTemplate] SET [DateStop] = CURRENT_TIMESTAMP WHERE [Name] = @p1",
                        callId, departament.Name);
                ArDalc.Instance.DeleteDepartament(departament.ID);
            }
        }
    }
}

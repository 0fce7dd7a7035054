/*
 * Exercises the score statistics feature through its forms. One test drives the wizard page by
 * page on one operator's seeded cards and checks the chart window that Finish opens. Two tests
 * build the chart blocks or the chart window directly from the same cards. The rest check single
 * rules: per-day averaging, preset time ranges and CSV export. The wizard tests reach private
 * fields and methods by name through the shared form helpers, so renaming a control or field in
 * the forms breaks them. The constructor logs in as admin, and xUnit runs it before every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc.Score;
using NetUtils;
using ScoreStatistics.Classes;
using ScoreStatistics.Controls;
using Xunit;
using static Tests.Shared.FormTestTools;

namespace ScoreStatistics.Tests
{
    /// <summary>
    /// The statistics wizard as OperatorUI opens it (tool Statistics) and the chart window it ends in, on the three cards
    /// db/51_qm_score.sql seeds for Operator 1 (2026-03-02: totals 100 and 46.875; 2026-03-04: 53.125).
    /// </summary>
    public class StatisticsTests
    {
        /// <summary>
        /// Card template and operator ids found in the seeded data; the tests use them to pick the
        /// template's cards and the operator's grid row.
        /// </summary>
        private static readonly Guid ServiceId = new Guid("5c0e0000-0000-4000-8000-000000000100");
        private static readonly Guid Operator1 = new Guid("5a1d0a9e-0000-4000-8000-000000000008");

        public StatisticsTests()
        {
            LoginAdmin();
        }

        /// <summary>
        /// Walks the control tree depth first and yields every descendant of type T, each parent
        /// before its children; the starting control itself is never yielded. The tests use it to
        /// find blocks and charts nested inside panels and tab pages.
        /// </summary>
        private static IEnumerable<T> All<T>(Control _parent) where T : Control
        {
            foreach (Control child in _parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        private static void Select(SafeUltraComboEditor _combo, Func<object, bool> _which)
        {
            // Picks the first item whose bound object, or its data value when there is none,
            // matches the predicate; First throws if nothing matches, so a missing choice fails
            // the test at this step.
            _combo.SelectedItem = _combo.Items.Cast<Infragistics.Win.ValueListItem>().First(i => _which(i.ListObject ?? i.DataValue));
        }

        [Fact]
        public void Wizard_OnAnOperatorsCards_ShowsTheTemplatesTotalsByDay()
        {
            using (var wizard = new FormStatisticsWizard())
            {
                wizard.Show();
                // These are the wizard's pages in the order MoveNext walks them; the indexes used
                // below (0 time, 1 resources, 2 parameters, 3 groups) rely on this order.
                List<PageInterface> pages = Field<List<PageInterface>>(wizard, "m_Pages");
                Assert.Equal(new[] { typeof(UCTimeRanges), typeof(UCResources), typeof(UCParameters), typeof(UCGroups) }, pages.Select(p => p.GetType()));

                // each page shows texts: its header, and the names of the items its combos list
                Assert.All(pages.Take(3), p => Assert.NotEmpty(Field<NetUtils.UCBottomBorderedBar>(p, "ucBottomBorderedBar1").BarText));
                Assert.Equal(new[] { "Previous day", "Previous week", "Previous month", "Previous quarter" },
                             Field<SafeUltraComboEditor>(pages[0], "cmbTimeRange").Items.Cast<Infragistics.Win.ValueListItem>().Select(i => i.DisplayText));
                Assert.Equal(new[] { "Parameter", "Block", "Score card" },
                             Field<SafeUltraComboEditor>(pages[2], "cmbParameterTypes").Items.Cast<Infragistics.Win.ValueListItem>().Select(i => i.DisplayText));
                Assert.Equal("No averaging", Field<SafeUltraComboEditor>(pages[2], "cmbAverageCalculationMethod").Text);

                // A custom range is used so the interval covers the seeded cards whatever today
                // is; the end is the last second of the final day, so that day's cards fall
                // inside.
                Field<RadioButton>(pages[0], "rbCustomTimeRange").Checked = true;
                Field<Infragistics.Win.UltraWinEditors.UltraDateTimeEditor>(pages[0], "dteStartFrom").DateTime = new DateTime(2026, 3, 1);
                Field<Infragistics.Win.UltraWinEditors.UltraDateTimeEditor>(pages[0], "dteStartTo").DateTime = new DateTime(2026, 3, 5, 23, 59, 59);
                Call(wizard, "MoveNext");

                var operators = Field<UCSelectionGrid>(pages[1], "ucOperators");
                // FindIndex returns -1 if the operator is not listed, and the Rows indexer then
                // throws. Setting the row's first cell to true is how this test marks the operator
                // as chosen.
                int index = operators.AllEntities.FindIndex(x => x.ID == Operator1);
                Field<DataGridView>(operators, "m_Grid").Rows[index].Cells[0].Value = true;
                Call(wizard, "MoveNext");

                // The score-card type is chosen first, because the names combo then lists card
                // templates, which is what the cast in the next selector expects.
                Select(Field<SafeUltraComboEditor>(pages[2], "cmbParameterTypes"), x => ((ParameterType)x).StatisticsParameter == StatisticsParameter.ScoreCard);
                Select(Field<SafeUltraComboEditor>(pages[2], "cmbParameterNames"), x => ((CardTemplate)x).ID == ServiceId);
                Field<CheckBox>(pages[2], "chkFullInterval").Checked = true;
                Call(wizard, "MoveNext");
                Assert.True(((Control)pages[3]).Visible);

                // the last page opens the chart window with what the pages chose
                FormStatistics statistics = ((UCGroups)pages[3]).CreateStatistics();
                // The window CreateStatistics returns carries the pages' choices: a single
                // template and its three cards. The call ids are sorted before comparing, because
                // the list order is not part of what is checked.
                var cards = Field<Dictionary<CardTemplate, List<Card>>>(statistics, "m_cardsAndCardTemplates");
                Assert.Equal(ServiceId, cards.Keys.Single().ID);
                Assert.Equal(new long[] { 1001, 1002, 1003 }, cards.Values.Single().Select(c => c.CallLID).OrderBy(x => x));
                Assert.Equal(StatisticsParameter.ScoreCard, Field<StatisticsParameter>(statistics, "m_parameterType"));
                Assert.True(Field<bool>(statistics, "m_BuildByDays"));
                Assert.Equal(new DateTime(2026, 3, 1), Field<TimeInterval>(statistics, "m_TimeInterval").From);

                // Finish opens it: a tab for the operator, its chart of the template's totals by day, drawn, and the pie of
                // the call reasons
                List<string> tabs = null;
                List<float> totals = null;
                System.Data.DataTable charted = null, reasons = null;
                // CloseDialogs runs Finish, hands each FormStatistics that opens to the callback
                // and closes it with Cancel; the test expects it to report exactly one window. The
                // lists are filled inside the callback while the form is still open, and they are
                // checked only after it has closed.
                Assert.Equal(1, CloseDialogs<FormStatistics>(() => Call(wizard, "Finish"), DialogResult.Cancel, form =>
                    {
                        var strip = Field<Infragistics.Win.UltraWinTabControl.UltraTabStripControl>(form, "ultraTabStripControl1");
                        tabs = strip.Tabs.Cast<Infragistics.Win.UltraWinTabControl.UltraTab>().Select(t => t.Text).ToList();
                        // Single throws if the template's block appears zero times or more than
                        // once anywhere in the window.
                        UCBlock service = All<UCBlock>(form).Single(b => b.ID == ServiceId);
                        totals = service.DateValues.Select(v => v.Value).ToList();
                        charted = (System.Data.DataTable)service.Chart.DataSource;
                        reasons = (System.Data.DataTable)All<UCGlobalParameter>(form).Single(p => p.Title == "Call reason").Chart.DataSource;
                    }));
                Assert.Equal(new[] { "Operator 1" }, tabs);
                // Only the value of the day with a single card is checked here; the next test
                // checks every day.
                Assert.Contains(53.125f, totals);
                // The chart's table must hold the block's values in the same order, so what is
                // drawn matches what was computed.
                Assert.Equal(totals, charted.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToSingle(r["Value"])));
                // There are two rows because the seeded cards give two distinct call reasons.
                Assert.Equal(2, reasons.Rows.Count);
            }
        }

        [Fact]
        public void ChartWindow_AnOperatorsCardsByDay_GiveTheTemplatesWeightedTotals()
        {
            // Builds the blocks straight from the data layer without the wizard. The template is
            // loaded with its blocks before any card is read. Each card returned for the date
            // range and this template is then reloaded by its id.
            CardTemplate template = ScoreDalc.Instance.GetCardTemplate(ServiceId);
            ScoreDalc.Instance.LoadCardTemplate(template, false);
            List<Card> cards = ScoreDalc.Instance.GetCards(new DateTime(2026, 3, 1), new DateTime(2026, 3, 6))
                .Where(c => c.CardTemplateID == ServiceId).Select(c => ScoreDalc.Instance.LoadCard(c.ID)).ToList();
            var interval = new TimeInterval { From = new DateTime(2026, 3, 1), To = new DateTime(2026, 3, 5, 23, 59, 59) };
            // cards[0].Operator needs at least one card for the template in that range; an empty
            // list throws here.
            var blocks = new StatisticsBlocks(template, cards, cards[0].Operator, ServiceId, interval, null, null, true,
                new List<Infragistics.UltraChart.Resources.Appearance.PaintElement>(), new List<Infragistics.UltraChart.Resources.Appearance.PaintElement>(),
                new StatisticsPerson(EnumStatisticsPersonType.Operator, Operator1), false);

            using (var form = new Form())
            {
                var panel = new Panel();
                form.Controls.Add(panel);
                form.Show();
                // Only the ids in this list are shown, which is why the template's first block,
                // left out of the list, is checked to be hidden.
                blocks.Build(panel, new List<Guid> { ServiceId, template.Blocks[1].ID });

                UCBlock card = All<UCBlock>(panel).Single(b => b.ID == ServiceId);
                Assert.True(card.Visible);
                // There is one value per day of the interval, and days without cards are included.
                Assert.Equal(Enumerable.Range(1, 5).Select(d => new DateTime(2026, 3, d)), card.DateValues.Select(v => v.Date));
                // 2 March: totals 100 and 46.875; 4 March: 53.125
                Assert.Equal(new[] { 0f, (100f + 46.875f) / 2, 0f, 53.125f, 0f }, card.DateValues.Select(v => v.Value));
                // Conversation: (help + 3 * solves) / 4 - 100 and 62.5 on 2 March, 37.5 on 4 March
                UCBlock conversation = All<UCBlock>(panel).Single(b => b.ID == template.Blocks[1].ID);
                // Worked: the day with two cards averages 100 and 62.5 to 81.25, and days without
                // cards show 0 rather than a gap.
                Assert.Equal(new[] { 0f, (100f + 62.5f) / 2, 0f, 37.5f, 0f }, conversation.DateValues.Select(v => v.Value));
                Assert.False(All<UCBlock>(panel).Single(b => b.ID == template.Blocks[0].ID).Visible);

                UCGlobalParameter reason = All<UCGlobalParameter>(panel).Single(p => p.Title == "Call reason");
                // Counts are totalled per answer across all three cards: two questions and one
                // complaint.
                Assert.Equal(2, reason.ParameterValues["Question"]);
                Assert.Equal(1, reason.ParameterValues["Complaint"]);
            }
        }

        [Fact]
        public void ChartWindow_SavedPicture_ReachesTheBottomChart()
        {
            CardTemplate template = ScoreDalc.Instance.GetCardTemplate(ServiceId);
            ScoreDalc.Instance.LoadCardTemplate(template, false);
            List<Card> cards = ScoreDalc.Instance.GetCards(new DateTime(2026, 3, 1), new DateTime(2026, 3, 6))
                .Where(c => c.CardTemplateID == ServiceId).Select(c => ScoreDalc.Instance.LoadCard(c.ID)).ToList();
            var interval = new TimeInterval { From = new DateTime(2026, 3, 1), To = new DateTime(2026, 3, 5, 23, 59, 59) };
            // A unique temp name keeps repeated or parallel runs from reading an older picture.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            int bottom;
            using (var form = new FormStatistics(new Dictionary<CardTemplate, List<Card>> { { template, cards } }, StatisticsParameter.ScoreCard, template, interval, true,
                new Dictionary<Guid, StatisticsPerson> { { Operator1, new StatisticsPerson(EnumStatisticsPersonType.Operator, Operator1) } }, AverageType.None,
                new Dictionary<Guid, ArGui.CTIGroupWrapper>()))
            {
                form.Show();
                var panel = Field<Panel>(form, "pnlMain");
                // Every block is made visible so the panel's full height, down to the bottom
                // chart, is laid out before it is measured.
                foreach (UCBlock block in panel.Controls.OfType<UCBlock>())
                    block.Visible = true;
                // the bottom chart is the panel's first control
                bottom = panel.Controls[0].Bottom - panel.DisplayRectangle.Y;

                var tools = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(form, "ultraToolbarsManager1");
                // Calls the toolbar handler as if Save were clicked. The save dialog that opens
                // gets the file name in its editable combo and is confirmed with its Save button;
                // the ampersand is stripped because the button text may carry a mnemonic.
                CloseDialogs<Form>(() => Call(form, "ultraToolbarsManager1_ToolClick", tools, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(tools.Tools["Save"])),
                    DialogResult.None, dialog =>
                    {
                        All<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        All<Button>(dialog).Single(b => b.Text.Replace("&", "") == "Save").PerformClick();
                    });
            }
            // The picture is read after the form is disposed; a height equal to the bottom chart's
            // edge shows the saved image reaches the last chart.
            using (var picture = new System.Drawing.Bitmap(file))
                Assert.Equal(bottom, picture.Height);
            System.IO.File.Delete(file);
        }

        #region rules
        [Fact]
        public void ByDays_EveryDayOfTheIntervalGetsTheAverageOfItsValues()
        {
            // Worked: the first day's 4 and 2 average to 3, the second day has no value and gets
            // 0, and the third day keeps 5. The value after the interval's end is dropped.
            var block = new UCBlock();
            block.DateValues.Add(new DateValue(4, new DateTime(2026, 3, 1, 9, 0, 0)));
            block.DateValues.Add(new DateValue(2, new DateTime(2026, 3, 1, 17, 0, 0)));
            block.DateValues.Add(new DateValue(5, new DateTime(2026, 3, 3, 12, 0, 0)));
            // a value outside the interval is not shown
            block.DateValues.Add(new DateValue(9, new DateTime(2026, 3, 7)));

            block.RecalculateDateValue(new TimeInterval { From = new DateTime(2026, 3, 1, 8, 0, 0), To = new DateTime(2026, 3, 3, 23, 59, 59) });

            Assert.Equal(new[] { 3f, 0f, 5f }, block.DateValues.Select(v => v.Value));
            Assert.Equal(new[] { 1, 2, 3 }, block.DateValues.Select(v => v.Date.Day));
        }

        [Fact]
        public void TimeRanges_PreviousDayAndMonthEndAtTheLastSecondBeforeTheirEnd()
        {
            // Previous day runs from yesterday's midnight to one second before today's midnight.
            // Previous month runs from the first of last month to one second before the first of
            // this month.
            var day = new TimeInterval(TimeIntervalType.PreviousDay);
            Assert.Equal(DateTime.Today.AddDays(-1), day.From);
            Assert.Equal(DateTime.Today.AddSeconds(-1), day.To);

            var month = new TimeInterval(TimeIntervalType.PreviousMonth);
            var firstOfThisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Assert.Equal(firstOfThisMonth.AddMonths(-1), month.From);
            Assert.Equal(firstOfThisMonth.AddSeconds(-1), month.To);
        }

        [Fact]
        public void CsvExport_QuotesWhatTheSeparatorWouldSplit_AndAppendsTablesAfterABlankLine()
        {
            // The separator comes from the current culture, so the expected text is built with it
            // rather than a fixed comma.
            string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            var table = new CSVTools.CSVConverter();
            table.AddHeader("Date", "Total");
            table.Add("01.03.2026", "a" + sep + "b");
            var pie = new CSVTools.CSVConverter();
            pie.AddHeader("Call reason", "Count");
            pie.Add("Say \"hi\"", "2");
            // Adding the second table appends its header and rows after a blank line.
            table += pie;

            // Worked: a cell containing the separator is wrapped in quotes, and a cell containing
            // quotes is wrapped with each inner quote doubled. Plain cells stay bare, and every
            // line ends with CRLF.
            Assert.Equal("Date" + sep + "Total\r\n01.03.2026" + sep + "\"a" + sep + "b\"\r\n\r\nCall reason" + sep + "Count\r\n\"Say \"\"hi\"\"\"" + sep + "2\r\n",
                         table.ToString());
        }
        #endregion
    }
}

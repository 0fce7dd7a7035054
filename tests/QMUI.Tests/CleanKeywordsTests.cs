/*
 * Checks that the keyword-cleaning wizard, opened on one day's calls, takes one chosen word off
 * those calls and leaves the other words alone. The test first puts the seeded word back on both
 * calls, then walks the four wizard pages through their private members. It then pumps the message
 * loop until the background cleaning finishes and checks the word counts in the database before
 * and after. The constructor logs in as admin, and every database read or write below needs that
 * login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using Xunit;
using static Tests.Shared.FormTestTools;

namespace QMUI.Tests
{
    /// <summary>
    /// Keyword cleaning as OperatorUI opens it (tool CleanKeywords: FormClearKeywords with the active table's filter and
    /// period), on the keywords db/52_qm_keywords.sql puts in two calls of 2026-01-15.
    /// </summary>
    public class CleanKeywordsTests
    {
        public CleanKeywordsTests()
        {
            LoginAdmin();
        }

        /// <summary>
        /// Counts how many call-to-word links exist for words whose text equals _word, by joining
        /// CallWord to Word. A word that is missing gives 0, not an error.
        /// </summary>
        private static int CallWords(string _word)
        {
            var table = new DataService.DataCommand
            {
                CommandText = "SELECT COUNT(*) FROM [QM].[CallWord] CW INNER JOIN [QM].[Word] W ON W.[WordID] = CW.[WordID] WHERE W.[Text] = @w"
            };
            table.Parameters.AddWithValue("@w", _word);
            using (var client = DataClient.DataServiceClient.Create())
                return Convert.ToInt32(client.ExecuteQuery(table).Tables[0].Rows[0][0]);
        }

        [Fact]
        public void CleanKeywords_RemovesTheChosenWordFromTheCallsOfThePeriod()
        {
            // "refund" in the two calls of 2026-01-15, as db/ seeds it (again, if an earlier run cleaned it)
            foreach (string isAdd in new[] { "0", "1" })
                Dalc.QM.QMDalc.Instance.UpdateCallKeywords("<Calls>"
                    + "<Call id=\"ca110000-0000-4000-8000-000000000001\" startTime=\"2026-01-15T09:00:00\" word=\"refund\" isAdd=\"" + isAdd + "\"/>"
                    + "<Call id=\"ca110000-0000-4000-8000-000000000002\" startTime=\"2026-01-15T10:30:00\" word=\"refund\" isAdd=\"" + isAdd + "\"/></Calls>");
            // The loop passes isAdd 0 and then 1, so "refund" is first taken off both calls and
            // then put back. The count is therefore 2 whatever state an earlier run left behind.
            Assert.Equal(2, CallWords("refund"));
            // The period runs from midnight on the 15th to midnight on the 16th, which covers both
            // seeded calls (09:00 and 10:30). An empty filter and an empty preset list leave the
            // period as the only restriction.
            using (var form = new FormClearKeywords
            {
                CurrentCallFilter = new CallsFilterState(),
                DateFrom = new DateTime(2026, 1, 15),
                DateTo = new DateTime(2026, 1, 16),
                FilterPresets = new List<FilterPreset>()
            })
            {
                form.Show();
                // The wizard's page list is private, so it is read by reflection. Its order is the
                // order that MoveNext walks.
                List<PageInterface> pages = Field<List<PageInterface>>(form, "m_Pages");
                Assert.Equal(new[] { typeof(UCClearKeywordsFilter), typeof(UCClearKeywordsSelection), typeof(UCCleanKeywordsWarning), typeof(UCCleanKeywordsProgress) },
                             pages.Select(p => p.GetType()));
                // Moves from the filter page to the selection page, which is expected to list the
                // words found in the period.
                Call(form, "MoveNext");

                var words = Field<UltraGrid>(pages[1], "ugSelectedKeywords");
                // Single fails the test if "refund" is missing from the grid or appears twice.
                // Setting the Selected cell is the same as the user ticking the word.
                words.Rows.Cast<UltraGridRow>().Single(r => (string)r.Cells["Text"].Value == "refund").Cells["Selected"].Value = true;
                Call(form, "MoveNext");
                Assert.Contains("refund", Field<Control>(pages[2], "tbWarningMessage").Text);
                // Leaving the warning page starts the cleaning on another thread, so the database
                // is not yet changed when this call returns.
                Call(form, "MoveNext");

                // the cleaning runs on its own thread; the wizard is busy until it ends
                DateTime until = DateTime.Now.AddSeconds(60);
                // Application.DoEvents lets the form handle what the worker posts back to it. The
                // loop stops when the wizard is no longer busy and is marked completed, or after
                // 60 seconds.
                do
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                } while ((Field<bool>(form, "m_Busy") || !Field<bool>(form, "m_Completed")) && DateTime.Now < until);
                Assert.True(Field<bool>(form, "m_Completed"));
                // The progress page's message box is expected to stay hidden when the cleaning
                // succeeds. Its text is passed as the failure message so that any error shows up
                // in the test output.
                Assert.False(Field<Control>(pages[3], "tbMessage").Visible, Field<Control>(pages[3], "tbMessage").Text);
            }
            // All links to "refund" are gone, while the seeded "manager" link (count 1) is
            // untouched. This shows that only the selected word was cleaned.
            Assert.Equal(0, CallWords("refund"));
            Assert.Equal(1, CallWords("manager"));
        }
    }
}

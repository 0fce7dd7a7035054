/*
 * Drives a calls tab's PrintCalls tool end to end and reads back what the default printer
 * produced. The test first records which files the PDF folder already holds. Inside
 * MainWindowTools.Run it opens a filtered calls tab and waits for its grid to show three rows. It
 * then clicks the tool and, in the preview dialog that opens, presses the toolbar's Print button
 * before the preview is cancelled. After Run returns, it polls the folder for new PDFs and
 * extracts their text with Text until both expected names appear.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// Printing on this machine's printer (print/up.sh: CUPS's PDF printer, the default one, which writes each job as a
    /// PDF under the user's ~/PDF).
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// Runs pdftotext with "-" as the output, so the text comes back on standard output; the
        /// path is quoted so that spaces in it survive.
        /// </summary>
        private static string Text(string _pdf)
        {
            using (var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + _pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Reading the whole stream before WaitForExit keeps the child from blocking on a
                // full output pipe.
                string text = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                return text;
            }
        }

        // Job: Print of a calls tab's row menu previews the tab's calls, and Print in the preview prints them.
        [Fact]
        public void PrintCalls_PrintsTheTabsRows()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Files present before the job, so only PDFs this test causes are read later; a folder
            // that does not exist yet counts as empty.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            MainWindowTools.Run(form =>
            {
                var tabs = AdminTestTools.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControlCalls");
                AdminTestTools.Call(form, "CreateFilteredCallsTable", new Guid("5a1d0a9e-0000-4000-8000-000000000008"), "Operator",
                    new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), new Guid("ca110000-0000-4000-8000-000000000001"));
                // Waits until the selected tab is a calls tab whose grid holds the three filtered
                // calls; only then is the print tool taken from that tab's table.
                Assert.True(MainWindowTools.Pump(() => tabs.SelectedTab is UltraTabCalls tab && AdminTestTools.Field<UltraGrid>(tab.CallsTable, "gCalls").Rows.Count == 3));
                var table = ((UltraTabCalls)tabs.SelectedTab).CallsTable;
                var print = AdminTestTools.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(table, "ultraToolbarsManager1").Tools["PrintCalls"];

                // CloseDialogs answers the PrintPreviewDialog that the click opens with Cancel;
                // its callback presses the preview's Print button through the toolbar's
                // OnButtonClick, found by its tooltip, since the toolbar is the dialog's only
                // ToolBar.
                AdminTestTools.CloseDialogs<PrintPreviewDialog>(() => AdminTestTools.Call(print, "OnItemClick"), DialogResult.Cancel, dialog =>
                {
                    var bar = dialog.Controls.OfType<ToolBar>().Single();
                    AdminTestTools.Call(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons.Cast<ToolBarButton>().Single(b => b.ToolTipText == "Print")));
                });
            });

            // the printer writes the job a moment later
            string printed = "";
            // Polls every half second, at most 60 times (about 30 s), rereading every new PDF each
            // round until both names show; if they never do, the asserts below fail on the missing
            // name.
            for (int i = 0; i < 60 && !(printed.Contains("Ivan") && printed.Contains("Anna")); i++)
            {
                System.Threading.Thread.Sleep(500);
                if (Directory.Exists(folder))
                    printed = string.Join("\n", Directory.GetFiles(folder, "*.pdf").Except(before).Select(Text));
            }
            Assert.Contains("Ivan", printed);
            Assert.Contains("Anna", printed);
        }
    }
}

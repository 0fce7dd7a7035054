/*
 * Builds a small logs tree in the temp folder, with two files written now and one dated three days
 * back. The test points the gatherer dialog at this tree and presses gather. The target lies
 * beside the logs folder, and finally removes both folders whether or not the asserts pass.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RALMEFEN.LogsGatherer;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The logs gatherer the main window and the start page open.
    /// </summary>
    public class AdminLogsGathererTests
    {
        // Job: the logs written in the last hours are gathered into the folder given; older ones are left.
        [Fact]
        public void Gather_CopiesTheLogsOfTheWindowIntoTheFolder()
        {
            string logs = Path.Combine(Path.GetTempPath(), "admin-logs-" + Guid.NewGuid().ToString("N"));
            string target = logs + "-gathered";
            Directory.CreateDirectory(Path.Combine(logs, "sub"));
            File.WriteAllText(Path.Combine(logs, "operator.log"), "now");
            File.WriteAllText(Path.Combine(logs, "sub", "gateway.log"), "now");
            File.WriteAllText(Path.Combine(logs, "old.log"), "old");
            // A last-write time three days back puts the file outside the window that is gathered.
            File.SetLastWriteTime(Path.Combine(logs, "old.log"), DateTime.Now.AddDays(-3));
            try
            {
                using (var form = new FormLogsGatherer())
                {
                    var gatherer = Field<UCLogsGatherer>(form, "ucLogsGatherer");
                    gatherer.LogsFolder = logs;
                    Field<TextBox>(gatherer, "m_TargetBox").Text = target;
                    // The asserts run after the dialog is disposed, so gathering must finish
                    // within this click.
                    Click(Field<Button>(gatherer, "m_GatherButton"));
                }

                Assert.Equal("now", File.ReadAllText(Path.Combine(target, "operator.log")));
                // Files in subfolders are gathered under the same relative paths.
                Assert.True(File.Exists(Path.Combine(target, "sub", "gateway.log")));
                Assert.False(File.Exists(Path.Combine(target, "old.log")));
            }
            finally
            {
                Directory.Delete(logs, true);
                if (Directory.Exists(target))
                    Directory.Delete(target, true);
            }
        }
    }
}

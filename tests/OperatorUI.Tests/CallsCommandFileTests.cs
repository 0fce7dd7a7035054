using System;
using System.Linq;
using Dalc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using RALMEFEN.Utils;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;
using static OperatorUI.Tests.MainWindowTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The call selection of the command file a first copy of the console starts with (read by Program into its
    /// CmdMessage), run by the main window as a second copy's command (WM_COPYDATA) is run.
    /// </summary>
    public class CallsCommandFileTests
    {
        // Job: the window selects the command's call once its calls tab has loaded its calls (the call is loaded by
        // its number when the tab does not list it).
        [Fact]
        public void CommandFile_CallSelection_RunsOnceTheCallsTabHasLoaded()
        {
            var call = Guid.NewGuid();
            DesktopLoggerRows.Execute("INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [StartTime], [Duration], [CallDirection], [ObjectName], [RemotePhoneNumber]) " +
                                      "VALUES (@p0, 9016, @p1, 30, 1, '100', '9016')", call.ToString(), DateTime.Now.AddMinutes(-1));
            var program = typeof(NetUIForm).Assembly.GetType("OperatorUI.Program").GetField("CmdMessage");
            program.SetValue(null, new WindowMessenger.Message { id = 1, message = "001\n" + call + ";9016\n" });
            try
            {
                Run(form =>
                {
                    var tabs = Field<UltraTabControl>(form, "ultraTabControlCalls");
                    Func<UltraGrid> grid = () => Field<UltraGrid>(((UltraTabCalls)tabs.SelectedTab).CallsTable, "gCalls");

                    Assert.True(Pump(() => tabs.SelectedTab is UltraTabCalls && grid().Selected.Rows.Count > 0));
                    Assert.Equal(call, ((CallBase)grid().Selected.Rows.Single().ListObject).CallID);
                    Assert.Equal(0, NetUIForm.CmdMessage.id);
                });
            }
            finally
            {
                program.SetValue(null, new WindowMessenger.Message());
                DesktopLoggerRows.Execute("DELETE FROM [dbo].[Calls] WHERE [CallID] = @p0", call.ToString());
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OperatorUI;
using RALMEFEN.Utils;
using Xunit;

namespace Sl2Loader.Tests
{
    /// <summary>
    /// The console's start as a user runs it, through Program.Main: the DataService stand-in refuses the licence.
    /// </summary>
    public class StartLicenceTests
    {
        // Job: the start asks the DataService for a licensed session, is refused (AccessDenied), shows the licence
        // message over the splash and ends with exit code 0, no main window made. A command file on its command
        // line (NZBD, as Product writes one) is read into the command for a running copy and deleted; no running
        // copy found (under Mono none is: FindWindow is Windows' own), the start goes on by itself.
        [Fact]
        public void Start_EndsAtLicenceMessage()
        {
            MethodInfo main = typeof(NetUIForm).Assembly.GetType("OperatorUI.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var shown = new List<string>();
            int exitCode;
            var commandFile = Path.GetTempFileName();
            File.WriteAllText(commandFile, "NZBD\n2\ncall 1\n");
            // The message box would wait for the user: it is read and closed as it comes up.
            using (new System.Threading.Timer(_ =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    lock (shown)
                        shown.Add((string)text.GetValue(box));
                    box.BeginInvoke(new Action(box.Close));
                }
            }, null, 200, 200))
            {
                exitCode = (int)main.Invoke(null, new object[] { new[] { commandFile } });
            }
            // Main leaves its handlers on the DataService client: off again, for the tests that follow.
            foreach (string name in new[] { "AccessDenied", "ConnectionLost" })
                typeof(DataClient.DataServiceClient).GetEvent(name).RemoveEventHandler(null,
                    Delegate.CreateDelegate(typeof(EventHandler), main.DeclaringType.GetMethod("DataService_" + name, BindingFlags.NonPublic | BindingFlags.Static)));

            Assert.Equal(0, exitCode);
            var command = (WindowMessenger.Message)main.DeclaringType.GetField("CmdMessage").GetValue(null);
            Assert.Equal(1, command.id);
            Assert.Equal("2\ncall 1\n", command.message);
            Assert.False(File.Exists(commandFile));
            Assert.Equal(new[] { Localization.txt_haspError_notFound_Lite }, shown.Distinct().ToArray());
            Assert.Empty(Application.OpenForms.OfType<NetUIForm>());
        }
    }
}

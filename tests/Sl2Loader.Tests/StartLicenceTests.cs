using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The console's start as a user runs it, through Program.Main: the DataService stand-in refuses the licence.
    /// </summary>
    public class StartLicenceTests
    {
        // Job: the start asks the DataService for a licensed session, is refused (AccessDenied), shows the licence
        // message over the splash and ends with exit code 0, no main window made.
        [Fact]
        public void Start_EndsAtLicenceMessage()
        {
            MethodInfo main = typeof(NetUIForm).Assembly.GetType("OperatorUI.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var shown = new List<string>();
            int exitCode;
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
                exitCode = (int)main.Invoke(null, new object[] { new string[0] });
            }
            // Main leaves its handlers on the DataService client: off again, for the tests that follow.
            foreach (string name in new[] { "AccessDenied", "ConnectionLost" })
                typeof(DataClient.DataServiceClient).GetEvent(name).RemoveEventHandler(null,
                    Delegate.CreateDelegate(typeof(EventHandler), main.DeclaringType.GetMethod("DataService_" + name, BindingFlags.NonPublic | BindingFlags.Static)));

            Assert.Equal(0, exitCode);
            Assert.Equal(new[] { Localization.txt_haspError_notFound_Lite }, shown.Distinct().ToArray());
            Assert.Empty(Application.OpenForms.OfType<NetUIForm>());
        }
    }
}

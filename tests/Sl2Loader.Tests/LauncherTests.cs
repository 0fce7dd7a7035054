using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OperatorUI;
using Xunit;

// The launcher's and the console's starts show their dialogs on the test threads: one at a time, as Mono's
// Windows Forms takes them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sl2Loader.Tests
{
    /// <summary>
    /// The launcher's hand-off to the console: Program.ExecuteSmartLogger starts the executable its
    /// settings name with Program.Parameters and turns the exit code into a ProcessResult. The
    /// console is played by a script in its place that records its arguments and exits with the
    /// code the test asks for.
    /// </summary>
    public class LauncherTests : IDisposable
    {
        private static readonly Type s_program = typeof(ProcessResult).Assembly.GetType("Sl2Loader.Program");
        private readonly string m_argsFile = Path.GetTempFileName();
        private readonly object[] m_saved;
        private static readonly string[] s_remembered = { "RegistryLastUserName", "RegistryUseWindowsAuthentication", "RegistryUseLdapAuthentication", "IsAccessRestrictionOff", "RegistryLastSmartLoggerUserName" };

        public LauncherTests()
        {
            m_saved = Array.ConvertAll(s_remembered, Member);
            var exe = (string)Member("SmartloggerExecutable");
            File.WriteAllText(exe, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$SL2_TEST_ARGS\"\nexit $SL2_TEST_EXIT\n");
            Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("SL2_TEST_ARGS", m_argsFile);
        }

        public void Dispose()
        {
            for (int i = 0; i < s_remembered.Length; i++)
                s_program.GetProperty(s_remembered[i]).SetValue(null, m_saved[i]);
            File.Delete(m_argsFile);
        }

        private static object Member(string _name)
        {
            return s_program.GetProperty(_name).GetValue(null);
        }

        private static ProcessResult Execute(int _exitCode)
        {
            Environment.SetEnvironmentVariable("SL2_TEST_EXIT", _exitCode.ToString());
            return (ProcessResult)s_program.GetMethod("ExecuteSmartLogger", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        // Job: with access restriction off the launcher starts the console at once, on the default
        // DataService profile, and ends with it.
        [Fact]
        public void Main_AccessRestrictionOffStartsConsoleOnDefaultProfile()
        {
            s_program.GetProperty("IsAccessRestrictionOff").SetValue(null, true);
            Environment.SetEnvironmentVariable("SL2_TEST_EXIT", "0");

            s_program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });

            var passed = ProgramParameters.Parse(File.ReadAllLines(m_argsFile));
            Assert.Equal(DataService.DBServiceConnection.LoadAll().First(x => x.IsDefault).Name, passed.ConnectionName);
            Assert.False(passed.IsFullVersion);
        }

        // Job: with access restriction on the launcher asks for the login in its dialog, starts the console
        // with what the user gives there and, after a successful run, remembers the name for the method used
        // and ends. A console that ends abnormally (Fatal) ends the launcher too: the dialog does not come again.
        [Fact]
        public void Main_LoginDialogStartsConsoleWithUsersLogin()
        {
            s_program.GetProperty("IsAccessRestrictionOff").SetValue(null, false);
            var parameters = (ProgramParameters)Member("Parameters");
            parameters.UseWindowsAuthentification = parameters.UseLdapAuthentification = false;
            var profiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DataService", "Connections.txt");
            var savedProfiles = File.Exists(profiles) ? File.ReadAllText(profiles) : null;
            var main = s_program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var shown = 0;
            var answered = new HashSet<Form>();
            // The user, as the dialog comes up: types a name and a password and presses OK; a dialog that
            // comes again is cancelled.
            using (new System.Threading.Timer(_ =>
            {
                foreach (var form in Application.OpenForms.OfType<FormUserLogin>().ToList())
                    form.Invoke(new Action(() =>
                    {
                        if (!form.Visible || !answered.Add(form))
                            return;
                        form.VisibleChanged += (s, e) => answered.Remove(form);
                        if (++shown > 2)
                        {
                            form.DialogResult = DialogResult.Cancel;
                            return;
                        }
                        form.UserName = "operator";
                        form.Controls.OfType<TextBox>().Single(x => x.UseSystemPasswordChar).Text = "secret";
                        form.AcceptButton.PerformClick();
                    }));
            }, null, 200, 200))
            try
            {
                Environment.SetEnvironmentVariable("SL2_TEST_EXIT", "0");
                main.Invoke(null, new object[] { new string[0] });

                var passed = ProgramParameters.Parse(File.ReadAllLines(m_argsFile));
                Assert.Equal("operator", passed.User);
                Assert.Equal("secret", passed.Password);
                Assert.True(passed.IsUserEncrypted && passed.IsPasswordEncrypted);
                Assert.Equal("operator", Member("RegistryLastSmartLoggerUserName"));
                Assert.Equal(1, shown);

                Environment.SetEnvironmentVariable("SL2_TEST_EXIT", "7");
                main.Invoke(null, new object[] { new string[0] });
                Assert.Equal(2, shown);
            }
            finally
            {
                // Main leaves its dialogs undisposed (the process ends after it).
                foreach (var form in Application.OpenForms.OfType<FormUserLogin>().ToList())
                    form.Dispose();
                if (savedProfiles == null)
                    File.Delete(profiles);
                else
                    File.WriteAllText(profiles, savedProfiles);
            }
        }

        // Job: the console gets the login dialog's values on its command line, the user name and the
        // password encrypted, and parses them back; a successful run remembers the user.
        [Fact]
        public void ExecuteSmartLogger_PassesParametersAndRemembersUserOnSuccess()
        {
            var parameters = (ProgramParameters)Member("Parameters");
            parameters.ConnectionName = "host one";
            parameters.User = @"DOMAIN\operator";
            parameters.Password = "pa ss\"word\\";
            parameters.IsUserEncrypted = true;
            parameters.IsPasswordEncrypted = true;
            parameters.UseLdapAuthentification = true;

            Assert.Equal(ProcessResult.Success, Execute(0));

            var args = File.ReadAllLines(m_argsFile);
            Assert.DoesNotContain(args, x => x.Contains("DOMAIN") || x.Contains("pa ss"));
            var passed = ProgramParameters.Parse(args);
            Assert.Equal("host one", passed.ConnectionName);
            Assert.Equal(@"DOMAIN\operator", passed.User);
            Assert.Equal("pa ss\"word\\", passed.Password);
            Assert.True(passed.UseLdapAuthentification);
            Assert.False(passed.UseWindowsAuthentification);
            Assert.Equal(@"DOMAIN\operator", Member("RegistryLastUserName"));
        }

        // An exit the launcher does not know ends it (Fatal) and remembers no one. The console's
        // own failure codes (ResultCode, 1024-1028) cannot be played here: a Unix exit status
        // keeps only the low 8 bits, so they arrive as 0-4.
        [Fact]
        public void ExecuteSmartLogger_UnknownExitIsFatal()
        {
            var parameters = (ProgramParameters)Member("Parameters");
            parameters.User = "not remembered";

            Assert.Equal(ProcessResult.Fatal, Execute(7));
            Assert.NotEqual("not remembered", Member("RegistryLastUserName"));
        }

        // A console that cannot be started ends the launcher (Fatal), as an unknown exit does.
        [Fact]
        public void ExecuteSmartLogger_MissingExecutableIsFatal()
        {
            File.Delete((string)Member("SmartloggerExecutable"));

            Assert.Equal(ProcessResult.Fatal, Execute(0));
        }
    }
}

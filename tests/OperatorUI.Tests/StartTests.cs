using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalc;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The console's start side that runs before the licence: its command line, the splash, the
    /// one-copy-per-user mutex and the recording access read from the database.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The command line as a started process receives it: printf gets the same argument
        /// string and prints each argument on its own line.
        /// </summary>
        private static string[] PassThroughProcess(string _arguments)
        {
            var info = new ProcessStartInfo("printf", "\"%s\\n\" " + _arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        // Job: what the launcher writes (ToString) the console reads back (Parse), through a real
        // process start, with the credentials encrypted on the way.
        [Fact]
        public void ProgramParameters_RoundTripThroughCommandLine()
        {
            var sent = new ProgramParameters
            {
                ConnectionName = "data host",
                User = @"DOMAIN\o'perator",
                Password = "p \"w\\",
                IsUserEncrypted = true,
                IsPasswordEncrypted = true,
                UseWindowsAuthentification = true,
                UseLdapAuthentification = true,
                IsFullVersion = true,
                CommandFile = @"/tmp/a dir/cmd\file.nzbd"
            };

            var args = PassThroughProcess(sent.ToString());
            var received = ProgramParameters.Parse(args);

            Assert.DoesNotContain(args, x => x.Contains("perator") || x.Contains("p \""));
            Assert.Equal(sent.ConnectionName, received.ConnectionName);
            Assert.Equal(sent.User, received.User);
            Assert.Equal(sent.Password, received.Password);
            Assert.True(received.IsUserEncrypted && received.IsPasswordEncrypted);
            Assert.True(received.UseWindowsAuthentification && received.UseLdapAuthentification && received.IsFullVersion);
            Assert.Equal(sent.CommandFile, received.CommandFile);

            var plain = ProgramParameters.Parse(PassThroughProcess(new ProgramParameters { User = @"DOMAIN\op", Password = "" }.ToString()));
            Assert.Equal(@"DOMAIN\op", plain.User);
            Assert.Equal("", plain.Password);
            Assert.False(plain.IsFullVersion || plain.UseLdapAuthentification);
            Assert.Equal(string.Empty, plain.ConnectionName);
        }

        // Program logs a command line it cannot read and starts with the defaults.
        [Fact]
        public void ProgramParameters_ParseRefusesUnknownSwitch()
        {
            Assert.Throws<ArgumentException>(() => ProgramParameters.Parse(new[] { "-user:op", "-admin" }));
        }

        // Job: one running console per user - a second start sees the first, and after the first
        // ends a new start goes ahead.
        [Fact]
        public void MutexWrapper_SecondStartSeesFirst()
        {
            var name = "OperatorUI.Tests_" + Guid.NewGuid();
            Func<bool> otherStart = () => Task.Run(() =>
            {
                using (var other = new MutexWrapper(name))
                    return other.IsAlreadyStarted();
            }).Result;

            using (var first = new MutexWrapper(name))
            {
                Assert.False(first.IsAlreadyStarted());
                Assert.True(otherStart());
            }

            Assert.False(otherStart());
        }

        // Job: the start's database-version check: the version Program reads from [dbo].[Constants] is the
        // one db/ holds and the one this build's create script makes (DBToolsNew). A schema "3" is told
        // apart by the columns of Calls (dbo.syscolumns): CtiCallID without StationID is "3c".
        [Fact]
        public void GetDatabaseVersion_IsTheCreateDatabaseVersion()
        {
            var getVersion = typeof(NetUIForm).Assembly.GetType("OperatorUI.Program").GetMethod("GetDatabaseVersion");
            Func<string> version = () => (string)getVersion.Invoke(null, new object[] { "" });

            Assert.Equal(ConstantsDalc.GetConstant("SchemaVersion"), version());
            Assert.Equal(DBToolsNew.DALC.Instance.GetVersionFromCreateDatabase(), version());

            var saved = ConstantsDalc.GetConstant("SchemaVersion");
            try
            {
                ConstantsDalc.SetConstant("SchemaVersion", "3");
                Assert.Equal("3c", version());
            }
            finally
            {
                ConstantsDalc.SetConstant("SchemaVersion", saved);
            }
        }

        // Job: the start reads how recordings are reached: a RecordingAccess host in the database
        // means access by the host, none means files; SSL only when RecordingAccessSsl is 1.
        [Fact]
        public void RecordingAccess_UpdateReadsDatabaseConstants()
        {
            var savedHost = ConstantsDalc.GetConstant("RecordingAccess");
            var savedSsl = ConstantsDalc.GetConstant("RecordingAccessSsl");
            try
            {
                ConstantsDalc.SetConstant("RecordingAccess", "recordings.local");
                ConstantsDalc.SetConstant("RecordingAccessSsl", "0");
                RecordingAccess.Instance.Update();
                Assert.True(RecordingAccess.Instance.IsHttpAccessProtocol);
                Assert.Equal("recordings.local", RecordingAccess.Instance.RecordingAccessHost);
                Assert.False(RecordingAccess.Instance.RecordingAccessBySsl);

                ConstantsDalc.SetConstant("RecordingAccess", "");
                ConstantsDalc.SetConstant("RecordingAccessSsl", "1");
                RecordingAccess.Instance.Update();
                Assert.True(RecordingAccess.Instance.IsFileAccessProtocol);
                Assert.Equal(string.Empty, RecordingAccess.Instance.RecordingAccessHost);
                Assert.True(RecordingAccess.Instance.RecordingAccessBySsl);
            }
            finally
            {
                ConstantsDalc.SetConstant("RecordingAccess", savedHost ?? "");
                ConstantsDalc.SetConstant("RecordingAccessSsl", savedSsl ?? "");
            }
        }
    }
}

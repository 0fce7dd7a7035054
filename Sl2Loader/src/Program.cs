/*
 * Starts the SmartLogger executable as a child process, optionally after a login dialog. Main sets
 * up logging and localization, holds a MutexWrapper built from a per-user name, and loads
 * connection profiles. It then either starts the child once when access restriction is off, or
 * loops a FormUserLogin dialog until the child succeeds, a fatal outcome occurs or the dialog is
 * cancelled. The shared state is the static ProgramParameters object: the static constructor seeds
 * it from the registry, the dialog overwrites it, and ExecuteSmartLogger turns it into the command
 * line and writes parts of it back on success.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DataService;
using OperatorUI;
using RALMEFEN.Utils;

namespace Sl2Loader
{
    static class Program
    {
        /// <summary>
        /// This single shared instance is what the child receives, because its ToString() output
        /// becomes the command line, so every field set before ExecuteSmartLogger reaches the
        /// child.
        /// </summary>
        private static ProgramParameters m_parameters = new ProgramParameters();
        /// <summary>
        /// Caches MutexName; it is volatile so the unlocked first null check in the double-checked
        /// lock sees a fully published string.
        /// </summary>
        private static volatile string m_mutexName = null;

        /// <summary>
        /// Only a stored value of exactly 1 turns the restriction off, while the two authentication
        /// flags below treat any nonzero value as on; the value read is cast to int, so it has to
        /// be stored as an integer.
        /// </summary>
        public static bool IsAccessRestrictionOff
        {
            get
            {
                var value = RegistryHelper.UserReadRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyIsAccessRestrictionOff, 0);
                return (int)value == 1;
            }
            set
            {
                RegistryHelper.UserSaveRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyIsAccessRestrictionOff, value ? 1 : 0);
            }
        }
            
        public static bool RegistryUseWindowsAuthentication
        {
            get
            {
                var value = RegistryHelper.UserReadRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyUseWindowsAuthentication, 0);
                return (int)value != 0;
            }
            set
            {
                RegistryHelper.UserSaveRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyUseWindowsAuthentication, value ? 1 : 0);
            }
        }

        public static bool RegistryUseLdapAuthentication
        {
            get
            {
                var value = RegistryHelper.UserReadRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyUseLdapAuthentication, 0);
                return (int)value != 0;
            }
            set
            {
                RegistryHelper.UserSaveRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyUseLdapAuthentication, value ? 1 : 0);
            }
        }

        /// <summary>
        /// The setter stores an empty string in place of null, so a null assignment is persisted as
        /// an empty string.
        /// </summary>
        public static string RegistryLastUserName
        {
            get 
            {
                var value = (string)RegistryHelper.UserReadRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyLastUserName, null);
                return value; 
            }
            set
            {
                RegistryHelper.UserSaveRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyLastUserName, value ?? string.Empty);
            }
        }
        
        public static string RegistryLastSmartLoggerUserName
        {
            get
            {
                var value = (string)RegistryHelper.UserReadRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyLastSmartloggerUserName, null);
                return value;
            }
            set
            {
                RegistryHelper.UserSaveRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyLastSmartloggerUserName, value ?? string.Empty);
            }
        }

        public static string RegistryLastLdapUserName
        {
            get
            {
                var value = (string)RegistryHelper.UserReadRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyLastLdapUserName, null);
                return value;
            }
            set
            {
                RegistryHelper.UserSaveRegistryValue(Sl2Loader.Properties.Settings.Default.SmartloggerName, Sl2Loader.Properties.Settings.Default.KeyLastLdapUserName, value ?? string.Empty);
            }
        }

        /// <summary>
        /// Resolved against the loader's own base directory, so a setting of app.exe becomes
        /// &lt;base directory&gt;\app.exe; an absolute path in the setting is returned unchanged by
        /// Path.Combine.
        /// </summary>
        public static string SmartloggerExecutable
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Sl2Loader.Properties.Settings.Default.SmartloggerExecutable);
            }
        }

        public static ProgramParameters Parameters
        {
            get { return m_parameters; }
        }

        /// <summary>
        /// Runs before Main, so the login dialog starts prefilled with the user name and
        /// authentication choices that ExecuteSmartLogger last stored after a successful run.
        /// </summary>
        static Program()
        {
            m_parameters.User = RegistryLastUserName;
            m_parameters.UseWindowsAuthentification = RegistryUseWindowsAuthentication;
            m_parameters.UseLdapAuthentification = RegistryUseLdapAuthentication;
        }
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] _args)
        {
            try
            {
                // Logging is configured first so that everything after it, including the failure
                // logged in the catch at the end of Main, goes to the logger named in settings.
                Log.Instance.ConfigureFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Sl2Loader.Properties.Settings.Default.LoggerConfig), Sl2Loader.Properties.Settings.Default.LoggerName);
                Localizer.Initialize();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Log.Instance.Debug("Mutex - {0}", MutexName);
                // The mutex name embeds the Windows user name, so the wrapper is scoped per user;
                // everything up to the closing log line runs inside it.
                using (new MutexWrapper(MutexName))
                {
                    var connectionProfiles = DBServiceConnection.LoadAll();
                    // With no saved profiles, a single placeholder with an empty name and true as
                    // its second argument is used, so the First() below never runs on an empty
                    // list.
                    if (connectionProfiles == null || connectionProfiles.Count == 0)
                    {
                        Log.Instance.Information(Sl2Loader.Properties.Resources.NoConnectionString);
                        connectionProfiles = new List<ConnectionItem>();
                        connectionProfiles.Add(new ConnectionItem("", true));
                    }

                    // A profile marked IsDefault is preferred, otherwise the first one: profiles A
                    // and B with B marked gives B, and neither marked gives A.
                    var defaultProfile = connectionProfiles.FirstOrDefault(x => x.IsDefault) ?? connectionProfiles.First();
                    Log.Instance.Information("AccessRestrictionSystem.Enabled = {0}", !IsAccessRestrictionOff);
                    Parameters.ConnectionName = defaultProfile.Name;
                    // With the restriction off, no login dialog is shown; the child is started
                    // once with the registry-seeded parameters and its outcome is ignored.
                    if (IsAccessRestrictionOff)
                    {
                        Parameters.IsFullVersion = Sl2Loader.Properties.Settings.Default.IsFullVersion;
                        ExecuteSmartLogger();
                    }
                    else
                    {
                        var repeatLoop = true;
                        var loginWindow = new FormUserLogin()
                        {
                            UserName = Parameters.User,
                            ConnectionProfiles = connectionProfiles,
                            SelectedProfile = defaultProfile,
                            LastSmartLoggerUserName = RegistryLastSmartLoggerUserName,
                            LastLdapUserName = RegistryLastLdapUserName
                        };

                        loginWindow.SetAuthenticationMethod(Parameters.UseWindowsAuthentification, Parameters.UseLdapAuthentification);
                        // The profile choice is locked only when ForbidDataServiceChoice is set
                        // and the default profile has a name; an empty name, such as the
                        // placeholder above, keeps it editable.
                        loginWindow.SelectedProfileEnabled = !Sl2Loader.Properties.Settings.Default.ForbidDataServiceChoice || string.IsNullOrEmpty(defaultProfile.Name);
                        // The same dialog object is shown again after each unsuccessful attempt.
                        // The loop ends on Success, on Fatal, or when the dialog returns anything
                        // but OK, while Restart and the four credential errors come back here.
                        while (repeatLoop)
                        {
                            if (loginWindow.ShowDialog() == DialogResult.OK)
                            {
                                Parameters.ConnectionName = loginWindow.SelectedProfile.Name;
                                Parameters.UseWindowsAuthentification = loginWindow.UseWindowsAuthentication;
                                Parameters.UseLdapAuthentification = loginWindow.UseLdapAuthentication;
                                Parameters.User = loginWindow.UserName;
                                // Both encryption flags are set on every login pass, whereas the
                                // restriction-off path leaves them at whatever ProgramParameters
                                // starts with.
                                Parameters.IsUserEncrypted = true;
                                Parameters.Password = loginWindow.Password;
                                Parameters.IsPasswordEncrypted = true;
                                Parameters.IsFullVersion = Sl2Loader.Properties.Settings.Default.IsFullVersion;
                                // The chosen profile is saved as default before the child starts,
                                // so it persists even when the login then fails.
                                DBServiceConnection.UpdateDefault(new ConnectionItem(Parameters.ConnectionName, true));
                                switch (ExecuteSmartLogger())
                                {
                                    case ProcessResult.Success:
                                        repeatLoop = false;
                                        Log.Instance.Debug("Process completed successfully. Credentials saved.");
                                        // Only the user name is remembered here: non-LDAP logins
                                        // go to the SmartLogger slot, LDAP without Windows
                                        // authentication to the LDAP slot, and LDAP combined with
                                        // Windows authentication to neither.
                                        if (!loginWindow.UseLdapAuthentication)
                                            RegistryLastSmartLoggerUserName = loginWindow.UserName;
                                        else
                                        {
                                            if (!loginWindow.UseWindowsAuthentication)
                                                RegistryLastLdapUserName = loginWindow.UserName;
                                        }
                                        break;
                                    // Restart leaves repeatLoop true, so the dialog reappears with
                                    // no message and the child starts again after the next OK.
                                    case ProcessResult.Restart:
                                        Log.Instance.Debug("Restart system.");
                                        break;
                                    case ProcessResult.Failed:
                                        MessageBox.Show(Sl2Loader.Properties.Resources.WrongCredentials, Sl2Loader.Properties.Resources.WarningHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Log.Instance.Warning("Process terminated - wrong credentials or unsupported login method.");
                                        break;
                                    case ProcessResult.InvalidDomain:
                                        MessageBox.Show(Sl2Loader.Properties.Resources.WrongDomain, Sl2Loader.Properties.Resources.WarningHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Log.Instance.Warning("Process terminated - wrong domain.");
                                        break;
                                    case ProcessResult.UserNotFound:
                                        MessageBox.Show(Sl2Loader.Properties.Resources.InvalidUser, Sl2Loader.Properties.Resources.WarningHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Log.Instance.Warning("Process terminated - user doesn't exist in database.");
                                        break;
                                    case ProcessResult.UserHasNoRoles:
                                        MessageBox.Show(Sl2Loader.Properties.Resources.RightlessUser, Sl2Loader.Properties.Resources.WarningHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Log.Instance.Warning("Process terminated - user doesn't have any roles nor assignment nor priveligies.");
                                        break;
                                    // Fatal comes from any exception inside ExecuteSmartLogger,
                                    // including an exit code with no case; the loop ends with no
                                    // message box, and the details appear only in the log.
                                    case ProcessResult.Fatal:
                                        repeatLoop = false;
                                        break;
                                }
                            }
                            else
                            {
                                repeatLoop = false;
                                Log.Instance.Debug("User closed login window or didn't select profile");
                            }
                        }


                    }

                    Log.Instance.Debug("Program.Main: Sl2Loader is closing...");
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging, so it still ends the process.
                Log.Instance.Exception(ex).Error("Unhandled exception");
                throw;
            }
        }

        /// <summary>
        /// Starts the child with the current Parameters as arguments, blocks until it exits and
        /// maps its exit code to a ProcessResult. For example, ResultCode.InvalidDomain yields
        /// ProcessResult.InvalidDomain, while an exit code with no case throws and becomes Fatal
        /// through the catch below.
        /// </summary>
        private static ProcessResult ExecuteSmartLogger()
        {
            // This stays Success only for the ResultCode.Success exit code, because every other
            // handled path overwrites it.
            var result = ProcessResult.Success;

            var param = Parameters.ToString();
            using (var logBlock = LogBlock.Create("Program.StartProcess", "Executable: {0}", SmartloggerExecutable))
            {
                try
                {
                    using (var process = Process.Start(SmartloggerExecutable, param))
                    {
                        Log.Instance.Debug("Process started OK.");
                        // Waits with no timeout, so the loader's thread is held for the child's
                        // whole lifetime.
                        process.WaitForExit();
                        Log.Instance.Debug("Process exit code: {0}.", process.ExitCode);

                        switch (process.ExitCode)
                        {
                            case ResultCode.Success:
                                // Only a successful exit persists the user name and authentication
                                // flags, which the static constructor reads back on the next
                                // start.
                                RegistryLastUserName = Parameters.User;
                                RegistryUseWindowsAuthentication = Parameters.UseWindowsAuthentification;
                                RegistryUseLdapAuthentication = Parameters.UseLdapAuthentification;
                                break;
                            case ResultCode.RestartSystem:
                                result = ProcessResult.Restart;
                                break;
                            case ResultCode.AuthenticationFailed:
                                result = ProcessResult.Failed;
                                break;
                            case ResultCode.InvalidDomain:
                                result = ProcessResult.InvalidDomain;
                                break;
                            case ResultCode.UserHasNoRoles:
                                result = ProcessResult.UserHasNoRoles;
                                break;
                            case ResultCode.UserNotFound:
                                result = ProcessResult.UserNotFound;
                                break;
                            default:
                                throw new ApplicationException("Process terminated abnormally");
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Both a failing Process.Start and the exception thrown for an unmapped exit
                    // code end up here, so they reach the caller only as ProcessResult.Fatal.
                    logBlock.ReportException(ex);
                    result = ProcessResult.Fatal;
                }

                return result;
            }
        }

        /// <summary>
        /// Built once and cached; the lock on typeof(Program) with a second null check stops
        /// concurrent first callers from building it twice.
        /// </summary>
        public static string MutexName
        {
            get
            {
                if (m_mutexName == null)
                {
                    lock (typeof(Program))
                    {
                        if (m_mutexName == null)
                        {
                            // The executing assembly has to carry a GuidAttribute, because element
                            // 0 of the attribute array is read without a length check.
                            var guidAttribute = (GuidAttribute)(Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0));
                            var guid = guidAttribute.Value;
                            // The doubled braces produce literal braces, giving
                            // Sl2Loader_{<assembly guid>}_<Windows user name>.
                            m_mutexName = string.Format("{0}_{{{1}}}_{2}", "Sl2Loader", guid, Environment.UserName);
                        }
                    }
                }

                return m_mutexName;
            }
        }
    }
}

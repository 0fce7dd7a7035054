/*
 * Starts the operator desktop client. Main configures logging and locking from the settings, reads
 * the command-line parameters, and may hand a command file to an instance that is already running.
 * It then shows a splash screen, enforces one instance per user through a named mutex, logs in to
 * the data service and runs the database checks. After user authorization it sets up the bus
 * connection and runs the main window. The static handlers here react to data-service events and
 * unhandled UI exceptions, and they share the splash screen, the main form and the parsed
 * parameters with Main. Main's return value is the process exit code.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ArGui;
using ChannelManager;
using ConfigLib;
using ConnectionManagerShared;
using DataClient;
using DataService;
using Dalc;
using DBLoggerLib;
using DBToolsNew;
using ErrorsHandling;
using InfragisticsLocalization;
using MMiscLib;
using NetUIResources;
using SRSvcShared;
using RALMEFEN.Utils;
using BusLib;
using BusLib.Config;
using EnumDescriptors;

namespace OperatorUI
{
  internal static class Program
  {
    #region Const
    /// <summary>
    /// Display limit for the connection name on the splash screen: longer names are cut to 25
    /// characters plus "...", which is exactly 28 characters.
    /// </summary>
    private const int MaxConnectionNameLength = 28;
    #endregion

    #region Public vars
    /// <summary>
    /// The command read from a command file. Its id stays 0 unless the file was valid. It is handed
    /// to the main form before that form is constructed.
    /// </summary>
    public static WindowMessenger.Message CmdMessage;
    #endregion

    #region Private vars
    private static ManualResetEvent m_startEvent = new ManualResetEvent(false);
    /// <summary>
    /// Set when the splash screen closes. When no connection could be made, Main blocks on it, so
    /// the process lives until the user closes the splash.
    /// </summary>
    private static ManualResetEvent m_terminateEvent = new ManualResetEvent(false);

    /// <summary> Признак, разрешена ли работа с БД </summary>
    private static bool m_dbLoggerEnabled = true;

    private static NetUIForm MainForm;
    /// <summary>
    /// Set while a connection-lost message box is open, so further ConnectionLost events do not
    /// stack more boxes.
    /// </summary>
    private static bool m_dataServiceAchtungMessage = false;
    /// <summary>
    /// Built lazily by MutexName. It is volatile so the unlocked null check in the double-checked
    /// lock sees a fully published value.
    /// </summary>
    private static volatile string m_mutexName = null;
    #endregion

    #region Properties
    /// <summary>
    /// True only when the per-user registry value, named by the settings, equals 3; a missing value
    /// reads as 0. It chooses the "client.noHasp" session tag at login.
    /// </summary>
    public static bool IsNoHasp
    {
      get
      {
        var siValue = RegistryHelper.UserReadRegistryValue("SmartLogger2",
                                                           Properties.Settings.Default.NoHaspRegName, 0);
        return (int)siValue == 3;
      }
    }

    public static bool DBLoggerEnabled
    {
      get { return m_dbLoggerEnabled; }
      private set { m_dbLoggerEnabled = value; }
    }

    /// <summary>
    /// Read from the machine registry with a default of 20 when absent; it is only logged at
    /// startup here.
    /// </summary>
    public static int MaxMixerChannelsCount
    {
      get
      {
        var siValue = RegistryHelper.ReadRegistryValue("SmartLogger2", "MaxMixerChannelsCount", 20);
        return (int)siValue;
      }
    }

    /// <summary>
    /// Defaults to 1, so it is true when the value is absent. When true, a database schema version
    /// mismatch stops startup.
    /// </summary>
    public static bool RequirementDbVersion
    {
      get
      {
        var siValue = RegistryHelper.ReadRegistryValue("SmartLogger2", "ReqDBVer", 1);
        return (int)siValue == 1;
      }
    }

    /// <summary>
    /// Defaults to 0 (off). When off, a second instance for the same user shows FormAlreadyStarted
    /// and exits.
    /// </summary>
    public static bool MultipleOperator
    {
      get
      {
        var siValue = RegistryHelper.ReadRegistryValue("SmartLogger2", "MultipleOperator", 0);
        return (int) siValue == 1;
      }
    }

    /// <summary>
    /// The mutex name combines a fixed prefix, the assembly GUID in braces and the Windows user
    /// name, so each user gets a separate instance lock. The name is computed once under a Locker
    /// on the Program type.
    /// </summary>
    public static string MutexName
    {
      get
      {
        if (m_mutexName == null)
        {
          using (new Locker(typeof(Program)))
          {
            // Second check inside the lock: another thread may have built the name while this one
            // waited.
            if (m_mutexName == null)
            {
              // Takes the first GuidAttribute on the executing assembly. This assumes the assembly
              // declares one.
              var appGuidStr = ((System.Runtime.InteropServices.GuidAttribute)Assembly.GetExecutingAssembly().
                                GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false).
                                GetValue(0)).Value;
              m_mutexName = string.Format("{0}_{{{1}}}_{2}", "SmartLogger2", appGuidStr, Environment.UserName);
            }
          }
        }

        return m_mutexName;
      }
    }
    #endregion

    #region Exception handling
    /// <summary>
    /// Unhandled exceptions on the UI thread are written to the database log and shown, and then
    /// the process kills itself. No UI thread continues after such an error.
    /// </summary>
    static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      DBLogger.Instance.Write(EnumDescriptors.EventType.Error, e.Exception);
      Errors.LogAndShow(Errors.Modules.Net, e.Exception.ToString());

      Process proc = Process.GetCurrentProcess();
      proc.Kill();
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Looks for a running main window by either of its two captions and returns the handle as an
    /// int. It returns 0 when neither window exists.
    /// </summary>
    private static int FindMainWindow()
    {
      int hWnd = (int) (IntPtr) WindowMessenger.GetWindowId(null, "Smart Logger II");
      if (hWnd == 0)
      {
        hWnd = (int) (IntPtr) WindowMessenger.GetWindowId(null, "Незабудка II");
      }

      return hWnd;
    }

    /// <summary>
    /// SplashClosed handler. It releases the wait in Main's no-connection branch, and it is
    /// unsubscribed before the main form runs.
    /// </summary>
    private static void Instance_SplashClosed()
    {
      m_terminateEvent.Set();
    }

    /// <summary>
    /// Per-user registry flag, stored as 1 or 0. Main writes it after checking whether access
    /// restriction is enabled: false when enabled, true when disabled.
    /// </summary>
    public static bool IsAccessRestrictionOff
    {
      get
      {
        var siValue = RegistryHelper.UserReadRegistryValue("SmartLogger2", "IsAccessRestrictionOff", 0); 
        return (int)siValue == 1;            
      }
      set
      {
        RegistryHelper.UserSaveRegistryValue("SmartLogger2", "IsAccessRestrictionOff", value ? 1 : 0);
      }
    }

    /// <summary>
    /// Replaced by the parsed command line when arguments are given, and then overridden by the
    /// saved default connection.
    /// </summary>
    public static ProgramParameters Parameters { get; private set; }

    [STAThread]
    private static int Main(string[] _args)
    {
      // Exit code. It stays 0 unless login fails with a mapped error or the main form asks for a
      // restart.
      int returnValue = 0;
      try
      {
        try
        {
          // Logging is configured first, from a file beside the executable, so that every later
          // step, including argument errors, can be logged.
          Log.Instance.ConfigureFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Operator.log4net"), "operator");
          Localizer.Initialize();

          Log.Instance.Information("SmartLogger2 started");
          Log.Instance.Information("ThreadDumper.DumpPeriod {0}", ThreadDumper.Instance.DumpPeriod);
          Log.Instance.Information("Culture(UICulture): {0}({1})", Thread.CurrentThread.CurrentCulture,
                                   Thread.CurrentThread.CurrentUICulture);
          Log.Instance.Information("DisableMonitoring: {0}", Properties.Settings.Default.DisableMonitoring);
          Log.Instance.Information("MaxMixerChannelsCount: {0}", MaxMixerChannelsCount);

          // Global lock settings are applied before any Locker is used, including the one inside
          // MutexName.
          Locker.GlobalLockType = Locker.LockType.Monitor;
          Locker.LockTimeout = Properties.Settings.Default.GlobalLockTimeout;
          Log.Instance.Information("Locker.GlobalLockType: {0}", Locker.GlobalLockType);
          Log.Instance.Information("Locker.LockTimeout: {0}", Locker.LockTimeout);

          // The main thread is registered with the dumper; periodic dumping runs only when the
          // configured period is positive.
          ThreadDumper.Instance.RegisterNewThread();
          if (Properties.Settings.Default.ThreadDumperPeriod > TimeSpan.Zero)
          {
            ThreadDumper.Instance.DumpPeriod = Properties.Settings.Default.ThreadDumperPeriod;
            ThreadDumper.Instance.Start();
            Log.Instance.Debug("StartDumper");
          }

          // Both handlers are attached before any client is created, so failures during the login
          // below already raise them.
          DataClient.DataServiceClient.AccessDenied += DataService_AccessDenied;
          DataClient.DataServiceClient.ConnectionLost += DataService_ConnectionLost;

          DBLogger.ForceWrite = true; // Обязательно записывать сообщения лога работы столько, сколько установлено в реестре

          Parameters = new ProgramParameters();

          TimeProfiler.Enabled = Properties.Settings.Default.TimerProfilingEnabled;

          // Without arguments the default ProgramParameters instance created just above is kept.
          if (_args != null && _args.Length > 0)
          {
            Parameters = ProgramParameters.Parse(_args);
          }

          // A saved default connection replaces any connection name that came from the command
          // line.
          var conn = DBServiceConnection.LoadDefault();
          if (conn != null)
          {
            Parameters.ConnectionName = conn.Name;
          }

          Log.Instance.Debug("Version-type: {0}", Parameters.IsFullVersion ? "Full" : "Lite");
        }
        catch (Exception e)
        {
          // Parse errors are only logged. Parameters may then keep its defaults, or stay null if
          // the failure happened before it was first assigned.
          // The values of the user name and the password are left out of the log.
          Log.Instance.Exception(e).Error("Command line error. Wrong _args: '" + string.Join(" ", _args.Select(x => x.StartsWith("-user:") || x.StartsWith("-password:") ? x.Substring(0, x.IndexOf(':') + 1) + "***" : x)) + "'");
        }

        // Определим, не передано ли в командной строке имя файла, содержащего параметры запуска
        if (!string.IsNullOrEmpty(Parameters.CommandFile) && VerifyApplicationArguments(Parameters.CommandFile) &&
            CmdMessage.id != 0 && !String.IsNullOrWhiteSpace(CmdMessage.message))
        {
          // Ищем вторую копию приложения
          var iMainWnd = FindMainWindow();
          // Forwarding is attempted only if the command file existed, was read, and held a
          // non-blank message after its header line.
          if (iMainWnd != 0)
          {
            // Вторая копия есть, передадим ей команду и прекратим выполнение
            WindowMessenger.SendWindowsStringMessage(iMainWnd, CmdMessage.id, CmdMessage.message);
            return 0;
          }
          // Второй копии нет, запустим себя с передачей полученных параметров запуска
        }

        // Worked example: a 40-character connection name is longer than 28, so it becomes its
        // first 25 characters plus "...".
        var trimmedConnectionName = Parameters.ConnectionName;
        if (trimmedConnectionName.Length > MaxConnectionNameLength)
        {
          trimmedConnectionName = trimmedConnectionName.Substring(0, 25);
          trimmedConnectionName += "...";
        }

        // Profile marks the elapsed time for each startup stage under the "NetUIMain" profiler.
        using (var timeProfiler = new TimeProfiler("NetUIMain"))
        {
          try
          {
            timeProfiler.Profile("Log initialized");

            // The exception handler and visual styles must be set before any form is created,
            // including the splash.
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            timeProfiler.Profile("Styles|Language initialized");

            // Запускаем splash screen
            Splash splashScreen = Splash.Instance;
            splashScreen.SplashClosed += Instance_SplashClosed;

            // The version shows three parts with the revision passed separately to the localized
            // format string.
            var verInfo = Assembly.GetExecutingAssembly().GetName().Version;
            splashScreen.Version = string.Format(ResStringLoader.LoadString("SplashVersion"), verInfo.ToString(3),
                                                 verInfo.Revision);
            // Сообщение загрузки
            splashScreen.Message = ResStringLoader.LoadString("StartSplashMessage");
            timeProfiler.Profile("Splash initialized");

            Log.Instance.Debug("Mutex - {0}", MutexName);
            // The mutex is held for the whole session, because it is disposed only when this using
            // block ends. Returning at the next check leaves Main before the shutdown steps after
            // the outer catch.
            using (var mutexW = new MutexWrapper(MutexName))
            {
                // Если multipleOperator отключен и есть второй экземпляр Operator, выводим соответствующее сообщение.
                if (!MultipleOperator && mutexW.IsAlreadyStarted())
                {
                  new FormAlreadyStarted().ShowDialog();
                  return 0;
                }

              InfragisticsControlsResourceCustomizer.Initialize();

              // BUG: 49500 i18n - сообщение загрузки
              var connectingMessage = string.Format(ResStringLoader.LoadString("CONNECTING"), trimmedConnectionName);
              splashScreen.Message = connectingMessage;
              // An explicit connection name is pushed into the shared configuration; otherwise the
              // configured connection string becomes the name used below.
              if (!string.IsNullOrEmpty(Parameters.ConnectionName))
              {
                ConfigLib.Config.Instance.ConnectionString = Parameters.ConnectionName; 
              }
              else
              {
                Parameters.ConnectionName = ConfigLib.Config.Instance.ConnectionString;
              }

              Log.Instance.Debug("Program.Main(): initializing connection to DataService on host '{0}'",
                Parameters.ConnectionName);

              // The database logger helper and the SR data layer are bound to the same host before
              // the login test.
              DbLoggerAssistant.Initialize(Parameters.ConnectionName);
              SRSvcShared.SRDalc.InitializeHost(Parameters.ConnectionName);

              bool connectionSucceed = false;
              try
              {
                string SessionTag = null;

                // Session tag: "client.noHasp" when the registry flag is 3, otherwise
                // "client.admin" for the full version and "client.lite" for the lite version.
                if (IsNoHasp)
                  SessionTag = "client.noHasp";
                else
                  SessionTag = Parameters.IsFullVersion ? "client.admin" : "client.lite";

                // The identity is the fixed operator module with a fresh GUID per start, so each
                // run logs in as a separate session.
                var userInfo = new DataService.UserInfo
                  {
                    Name = SL2Module.Operator,
                    Password = "PLACEHOLDER_PASSWORD",
                    Tag = SessionTag,
                    Id = Guid.NewGuid()
                  };
                // The defaults are stored first, so every later DataServiceClient.Create in this
                // class, including the shutdown logout, uses this host and identity.
                DataServiceClient.InitializeDefaults(Parameters.ConnectionName, userInfo);
                using (var client = DataServiceClient.Create())
                {
                  // The client here only tests the login; any exception counts as failure and is
                  // logged by the catch below.
                  connectionSucceed = client.Login();
                }
              }
              catch (Exception e)
              {
                Log.Instance.Exception(e).Error("Could not perform login");
              }

              Log.Instance.Debug("Program.Main(): Test connection to '{0}': {1}", Parameters.ConnectionName,
                                 connectionSucceed ? "succeed" : "failed");

              timeProfiler.Profile(string.Format("Connection to '{0}': {1}", Parameters.ConnectionName, connectionSucceed ? "succeed" : "failed"));
              if (connectionSucceed)
              {
                Log.Instance.Information("Connection with DataService establised...");

                try
                {
                  #region CLR Check
                  // Only an explicit false result stops startup, with exit code 0. If the check
                  // throws, it is logged as a warning and startup continues.
                  var bIsCLREnabled = ConstantsDalc.IsCLREnabled();
                  if (!bIsCLREnabled)
                  {
                    if (splashScreen != null && splashScreen.SplashForm != null)
                    {
                      splashScreen.SplashForm.InvokeSafe(() => MessageBox.Show(splashScreen.SplashForm, string.Format(Localization.Program_txt_clrDisabled,  ConfigLib.Config.Instance.ConnectionString), ResStringLoader.LoadString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error));
                    }
                    return 0;
                  }
                  #endregion
                }
                catch (Exception ex)
                {
                  Log.Instance.Exception(ex).Warning("[MSSQL] Exception during MSSQL CLR check"); 
                }
                
                try
                {
                  #region Check DB Version
                  // The schema version read through the data service is compared as a string with
                  // the version held by the database tools. Both values are null if their queries
                  // fail.
                  string databaseVersion = GetDatabaseVersion("");
                  string validDatabaseVersion = DBToolsNew.DALC.Instance.GetVersionFromCreateDatabase();

                  bool valid = databaseVersion == validDatabaseVersion;
                  bool requirementDbVersion = RequirementDbVersion;
                  Log.Instance.Debug(string.Format("Current database version: {0}; Valid database version: {1}; RequirementDbVersion: {2}", databaseVersion, validDatabaseVersion, requirementDbVersion));
                  // A mismatch stops startup only when RequirementDbVersion is on; otherwise the
                  // versions are just logged. An exception in this block is logged and startup
                  // continues.
                  if (!valid && requirementDbVersion)
                  {
                      var message = string.Format(Localization.InvalidDBVersion, databaseVersion, validDatabaseVersion);
                    if (splashScreen != null && splashScreen.SplashForm != null)
                    {
                      splashScreen.SplashForm.InvokeSafe(() => MessageBox.Show(splashScreen.SplashForm, message, ResStringLoader.LoadString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error));
                    }
                    return 0;
                  }
                  #endregion
                }
                catch (Exception ex)
                {
                  Log.Instance.Exception(ex).Warning("[MSSQL] Exception during MSSQL check database version");
                }
     
                try
                {
                  #region DBLogger Check
                  // The database logger gets its connection string from the data service rather
                  // than from local configuration.
                  var sConnString = string.Empty;
                  using (var client = DataServiceClient.Create())
                    sConnString = client.GetConnectionString();

                  DBLogger.Instance.Create(SL2Module.Operator, sConnString);
                  DBLogger.Instance.Write(EnumDescriptors.EventType.Info, MessageID.ApplicationStarted);

                  SRDalc.Instance.ConnectionString = ConfigLib.Config.Instance.ConnectionString;
                  #endregion
                }
                catch (Exception ex)
                {
                  // On failure, DBLoggerEnabled is cleared and an error box is shown, but startup
                  // still goes on without the database log.
                  DBLoggerEnabled = false;
                  Log.Instance.Exception(ex).Warning("[DBLogger] Exception during initialiazation. Connection string - {0}");
                  if (splashScreen != null && splashScreen.SplashForm != null)
                  {
                    splashScreen.SplashForm.InvokeSafe(
                      () =>
                      MessageBox.Show(splashScreen.SplashForm, Localization.DBLogger_couldNotInitializeConnection,
                                      ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error));
                  }
                }
                
                // BUG: 49500 i18n - сообщение загрузки
                splashScreen.Message = string.Format(ResStringLoader.LoadString("CONNECTED"), trimmedConnectionName);

                timeProfiler.Profile("Connection initialized");

                // The recording access protocol is refreshed before the access-restriction
                // decision that depends on it.
                RecordingAccess.Instance.Update();
                Log.Instance.Information("RecordingAccessProtocol - {0}", RecordingAccess.Instance.RecordingAccessProtocol);

                // The HTTP recording access protocol needs access restriction, so restriction is
                // switched on when it is off.
                if (!ArManager.Instance.AccessRestrictionEnabled && RecordingAccess.Instance.IsHttpAccessProtocol)
                {
                  Log.Instance.Warning("Unsupported mode - disabled access restiction system + HTTP, enabling access restriction...");
                  ArManager.Instance.SetAccessRestrictionEnabled(true, splashScreen.SplashForm, true);
                }

                var loginFailed = false;
                // When restriction is enabled, the user must authenticate; a failed login skips
                // the main form but still runs the shutdown steps.
                if (ArManager.Instance.AccessRestrictionEnabled)
                {
                  IsAccessRestrictionOff = false;
                  Log.Instance.Information("[Authorization] Access restriction system is active");
                  Log.Instance.Information("[Authorization] Username - {0}", 'u');
                  // Windows authentication or an explicit user name logs in directly with the
                  // given credentials. Otherwise the other Login overload is used, and its failure
                  // always maps to InvalidLoginOrPassword.
                  if (Parameters.UseWindowsAuthentification || !string.IsNullOrEmpty(Parameters.User))
                  {
                    if (!ArManager.Instance.Login(Parameters.User, Parameters.Password, Parameters.UseLdapAuthentification))
                    {
                      Log.Instance.Information("User login failed.");

                      // Each login error type maps to its own exit code, while None keeps 0. Any
                      // unknown type throws, and the catch below logs and shows that exception.
                      switch (ArManager.Instance.ErrorType)
                      {
                        case ArManager.LoginErrorType.None:
                          returnValue = 0;
                          break;
                        case ArManager.LoginErrorType.InvalidLoginOrPassword:
                          returnValue = (int)EnumDescriptors.ExitCode.InvalidLoginOrPassword;
                          break;
                        case ArManager.LoginErrorType.UserDisabled:
                          returnValue = (int)EnumDescriptors.ExitCode.UserDisabled;
                          break;
                        case ArManager.LoginErrorType.PasswordExpired:
                          returnValue = (int)EnumDescriptors.ExitCode.PasswordExpired;
                          break;
                        case ArManager.LoginErrorType.PasswordAuthenticationFailure:
                          returnValue = (int)EnumDescriptors.ExitCode.PasswordAuthenticationFailure;
                          break;
                        default:
                          throw new ArgumentOutOfRangeException();
                      }
                      loginFailed = true;
                    }
                  }
                  else if (!ArManager.Instance.Login(true, null, null, Parameters.User, Parameters.Password))
                  {
                    Log.Instance.Information("User login failed.");
                    returnValue = (int) EnumDescriptors.ExitCode.InvalidLoginOrPassword;
                    loginFailed = true;
                  }

                  if (!loginFailed)
                  {
                    var user = ArManager.Instance.User ?? ArManager.Instance.WindowsAuthorizationUser;
                    Log.Instance.Information("[Authorization] User object - {0}", user != null ? user.ToString() : "Unknown");
                  }
                }
                else
                {
                  Log.Instance.Information("[Authorization] Access restriction is disabled");
                  IsAccessRestrictionOff = true;
                }

                if (!loginFailed)
                {
                  timeProfiler.Profile("User logged in");

                  // Placeholders UserDef1 to UserDef5 are registered before the main form is
                  // built, so its resource strings use the database values.
                  SetResourceReplaces();
                  timeProfiler.Profile("Resources set");

                  Log.Instance.Information("Initializing Bus connection...");

                  // The bus connection string stored in the database is used as is when it starts
                  // with the configured protocol prefix; otherwise it is decoded first. An empty
                  // or blank value falls back to the default initialization.
                  var cs = BusDalc.GetBusConnectionString();

                  if (!string.IsNullOrWhiteSpace(cs))
                  {
                    if (!cs.StartsWith(Properties.Settings.Default.BusConnectionProtocolNameStart))
                    {
                      cs = (ProtectedServerConnection.Decode(cs));
                    }

                    Log.Instance.Information("Initializing Bus connection from database...");

                    var busConfig = new BusConfig(cs);
                    BusConnectionFactory.Instance.Initialize(busConfig);
                  }
                  else
                  {
                    BusConnectionFactory.Instance.Initialize();
                  }

                  // The forwarded command is assigned before the main form is constructed.
                  NetUIForm.CmdMessage = CmdMessage;
                  MainForm = new NetUIForm();
                  timeProfiler.Profile("Main form created");
                  ArManager.Instance.SetMainForm(MainForm);
                  timeProfiler.Profile("ARG 1");
                  MainForm.ConnectionName = Parameters.ConnectionName;
                  MainForm.FullVersion = Parameters.IsFullVersion;
                    timeProfiler.Profile("ARG 2");

                  // Unsubscribing here keeps later splash closes from setting the terminate event
                  // once the main form runs.
                  splashScreen.SplashClosed -= Instance_SplashClosed;
                    timeProfiler.Profile("ARG 3");

                    timeProfiler.Profile("ARG 5");

                  // Blocks until the main window is closed and disposed; see RunMainForm.
                  RunMainForm(MainForm);

                  // A main form that asked for a system restart turns into the ApplicationUpdated
                  // exit code.
                  if (MainForm.RestartSystem)
                    returnValue = (int) EnumDescriptors.ExitCode.ApplicationUpdated;

                  Log.Instance.Information(ResStringLoader.LoadString("EvLogNetUIApplicationStopped"));
                }
              }
              else
              {
                Log.Instance.Information("Can'n establish connection with DataService...");

                if (splashScreen != null && splashScreen.SplashForm != null)
                {
                  // On the splash thread the splash is put in the taskbar and raised by toggling
                  // TopMost on and off, which brings it to the front without pinning it there.
                  // Then it shows the no-connection message.
                  splashScreen.SplashForm.InvokeSafe(() =>
                  {
                    splashScreen.SplashForm.ShowInTaskbar = true;
                    splashScreen.SplashForm.TopMost = true;

                    splashScreen.SplashForm.TopMost = false;

                    // BUG: 49500 i18n - сообщение загрузки
                    splashScreen.Message = string.Format(ResStringLoader.LoadString("NO_CONNECTION"), trimmedConnectionName);
                  });
                  // ждем закрытия окна сплеша
                  m_terminateEvent.WaitOne();
                }
              }
            }
          }
          catch (Exception e)
          {
            // Startup and run errors are logged and shown here, and then the shutdown steps below
            // still run.
            DBLogger.Instance.Write(EnumDescriptors.EventType.Error, e);
            Errors.LogAndShow(Errors.Modules.Net, e);
          }

          // The stop event is written before the logger is disposed; the logout follows, and its
          // errors are only logged.
          DBLogger.Instance.Write(EnumDescriptors.EventType.Info, MessageID.ApplicationStopped);
          DBLogger.Instance.Dispose();

          // Отключаемся от производительного хост-процесса.....
          try
          {
            using (var client = DataServiceClient.Create())
            {
              client.Logout();
            }
          }
          catch (Exception ex)
          {
            Log.Instance.Debug("Program.Application_ApplicationExit(): Exception occured {0}", ex);
          }
        }
      }
      catch (Exception e)
      {
        // Errors outside the inner handler, such as a null Parameters or connection name, are
        // logged and rethrown, which ends the process with an exception.
        Log.Instance.Exception(e).Error("Error occurred during startup");
        throw;
      }

      return returnValue;
    }

    /// <summary>
    /// Runs the main window until it is closed. Under Mono the window's controls call Application.DoEvents while they
    /// are disposed (SyncWrapper), which takes the quit message the closed window posted, and Run would wait for ever:
    /// so the context lets go of the window once it is closed, and the quit is posted when the window is gone.
    /// </summary>
    internal static void RunMainForm(Form _mainForm)
    {
      var context = new ApplicationContext(_mainForm);
      _mainForm.FormClosed += delegate { context.MainForm = null; };
      _mainForm.Disposed += delegate { Application.ExitThread(); };
      Application.Run(context);
    }

    /// <summary>
    /// May be raised off the UI thread. The box is marshalled to the main form, and the warning is
    /// logged even before the main form exists.
    /// </summary>
    private static void DataService_ConnectionLost(object sender, EventArgs e)
    {
      if (MainForm != null)
      {
        MainForm.InvokeSafe(() => {
          // The flag is checked and set on the UI thread, so a second event while a box is open
          // shows nothing.
          if (!m_dataServiceAchtungMessage)
          {
            m_dataServiceAchtungMessage = true;
            MessageBox.Show(Localization.DataService_ConnectionLost, ResStringLoader.LoadString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            m_dataServiceAchtungMessage = false;
          }
        });
      }

      Log.Instance.Warning("Program.DataService_ConnectionLost(): Failed to connect to DataService");
    }

    /// <summary>
    /// The message depends on whether the full or lite version is running. When the splash form
    /// exists, the box is owned by the splash and the splash is then closed, which also fires
    /// SplashClosed if Main is still subscribed.
    /// </summary>
    private static void DataService_AccessDenied(object sender, EventArgs e)
    {
      var splashScreen = Splash.Instance;
      var messageText = Parameters.IsFullVersion ? Localization.txt_haspError_notFound_Admin : Localization.txt_haspError_notFound_Lite;
        
      if (splashScreen != null && splashScreen.SplashForm != null)
        splashScreen.SplashForm.InvokeSafe(() =>
          {
            MessageBox.Show(splashScreen.SplashForm, messageText, ResStringLoader.LoadString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            splashScreen.SplashForm.Close();
          });
      else
        MessageBox.Show(messageText, ResStringLoader.LoadString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

      Log.Instance.Warning("Program.DataService_AccessDenied(): Failed to obtain license on DataService");
    }

    /// <summary>
    /// Returns the schema version from the Constants table through Versions.GetVersion, or null
    /// when any query fails. The connectionStr argument is not used.
    /// </summary>
    public static string GetDatabaseVersion(string connectionStr)
    {
      string connType = "db";

      Log.Instance.Information("Call GetDatabaseVersion [{0}]", connType);

      try
      {
        using(var client = DataServiceClient.Create())
        {
          var command = new DataCommand
          {
            CommandText =
              "SELECT @Version = Value FROM [dbo].[Constants] WHERE [Key] = 'SchemaVersion'",
              CommandType = CommandType.Text
          };

          // One output parameter is reused by both queries, so its value after the second query
          // holds the second query's result.
          DataCommandParameter prmUnique = DataCommandTools.Add(command.Parameters, "@Version", SqlDbType.NVarChar, 1000);
          prmUnique.Direction = ParameterDirection.Output;

          client.ExecuteNonQuery(command);
          // A missing or NULL SchemaVersion is passed to Versions.GetVersion as null.
          if(prmUnique.Value is DBNull)
          {
            Log.Instance.Debug("[{0}]: 1st query returned NULL", connType);

            return Versions.GetVersion(null);
          }

          string result = prmUnique.Value.ToString();
          Log.Instance.Debug("[{0}]: 1st query returned '{1}'", connType, result);

          // Any value other than "3" is final. Only "3" needs the second query to tell its
          // variants apart.
          if (result != "3")
          {
            return Versions.GetVersion(result);
          }

          // The Calls table columns decide the variant: a StationID column yields NULL, else a
          // CtiCallID column yields "3c", else "3a". Example: a database whose Calls table has
          // CtiCallID but no StationID gives "3c".
          command.CommandText = "IF EXISTS (SELECT * FROM dbo.syscolumns c INNER JOIN dbo.sysobjects o ON c.id = o.id " +
                                "WHERE o.name = N'Calls' AND c.name = N'StationID') " +
                                "SELECT @Version = NULL " +
                                "ELSE IF EXISTS (SELECT * FROM dbo.syscolumns c INNER JOIN dbo.sysobjects o ON c.id = o.id " +
                                "WHERE o.name = N'Calls' AND c.name = N'CtiCallID') SELECT @Version = N'3c' " +
                                "ELSE SELECT @Version = N'3a'";

          client.ExecuteNonQuery(command);

          // The "as string" cast turns a DBNull result into null, which the log and GetVersion
          // then receive.
          result = prmUnique.Value as string;
          if (result == null)
          {
            Log.Instance.Debug("[{0}]: 2nd query returned NULL", connType);
          }
          else
          {
            Log.Instance.Debug("[{0}]: 2nd query returned '{1}'", connType, result);
          }

          Log.Instance.Debug("GetDatabaseVersion [{0}] - done", connType);

          return Versions.GetVersion(result);
        }
      }
      catch(Exception ex)
      {
        Log.Instance.Error("DALC: GetDatabaseVersion [{0}]:  {1}", connType, ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Replaces the placeholders UserDef1 to UserDef5 with the database constants of the same
    /// names. A null or empty constant leaves its placeholder untouched.
    /// </summary>
    private static void SetResourceReplaces()
    {
      var siValue = ConstantsDalc.GetConstant("UserDef1");
      if (!string.IsNullOrEmpty(siValue))
      {
        ResStringLoader.AddReplace("UserDef1", siValue);
      }

      siValue = ConstantsDalc.GetConstant("UserDef2");
      if (!string.IsNullOrEmpty(siValue))
      {
        ResStringLoader.AddReplace("UserDef2", siValue);
      }

      siValue = ConstantsDalc.GetConstant("UserDef3");
      if (!string.IsNullOrEmpty(siValue))
      {
        ResStringLoader.AddReplace("UserDef3", siValue);
      }

      siValue = ConstantsDalc.GetConstant("UserDef4");
      if (!string.IsNullOrEmpty(siValue))
      {
        ResStringLoader.AddReplace("UserDef4", siValue);
      }

      siValue = ConstantsDalc.GetConstant("UserDef5");
      if (!string.IsNullOrEmpty(siValue))
      {
        ResStringLoader.AddReplace("UserDef5", siValue);
      }
    }

    /// <summary>
    /// Fills CmdMessage from a command file and returns true whenever the file existed and was read
    /// without error, even if its header did not match. A match alone sets CmdMessage.
    /// </summary>
    private static bool VerifyApplicationArguments(string fileName)
    {
      var isReaded = false;
      try
      {
        // CmdMessage is reset first, so a missing, unreadable or non-matching file leaves id 0 and
        // Main does not forward anything.
        CmdMessage.id = 0;
        CmdMessage.message = String.Empty;

        if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
        {
          string sHeader;
          using (var f = new StreamReader(fileName, Encoding.UTF8))
          {
            // The first line must equal a fixed marker, compared case-insensitively. The rest of
            // the file, read as UTF-8, becomes the message with id 1 when it is not blank.
            sHeader = f.ReadLine();
            if (0 == String.Compare(sHeader, "NZBD", true))
            {
              WindowMessenger.Message msg;
              msg.id = 1;
              msg.message = f.ReadToEnd();
              if (!String.IsNullOrWhiteSpace(msg.message))
                CmdMessage = msg;
            }
          }

          isReaded = true;

          // The file is consumed by deleting it, except in debug builds; delete errors are
          // ignored, and the result is still true.
          if (!Product.DebugEnable)
          {
            try
            {
              File.Delete(fileName);
            }
            catch
            {
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any read error clears the message and returns false.
        isReaded = false;
        CmdMessage.id = 0;
        CmdMessage.message = String.Empty;
        Log.Instance.Debug("NetUIForm::VerifyApplicationArguments exception {0}", ex);
      }

      return isReaded;
    }
    #endregion

    #region Интерфейсные методы

    /// <summary>
    /// Отобразить окно 'О программе'
    /// </summary>
    /// <param name="_owner">Родительское окно</param>
    public static void DisplayAboutWindow(IWin32Window _owner)
    {
      // The About box reuses the splash form, showing the full four-part version and a link. It is
      // shown modally over the owner with a seven-second inactivity timer.
      var splashForm = new SplashForm();

      splashForm.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
      splashForm.Message = ResStringLoader.LoadString("HomeSite");
      splashForm.Link = true;
      splashForm.StartPosition = FormStartPosition.CenterScreen;

      splashForm.EnableInactivityTimer(TimeSpan.FromSeconds(7));
      splashForm.ShowDialog(_owner);
    }

    /// <summary>
    /// Opens the first PDF manual that matches the current search mask, using the shell's file
    /// association. It tries three folders in turn and stops with a warning if none exists or no
    /// file matches.
    /// </summary>
    public static void DisplayManual()
    {
      // First choice: the shared Manuals folder one level above the executable. Russian UI
      // cultures take any navigator PDF; all other cultures take the English one, whose name ends
      // in "en.pdf".
      var helpFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\Manuals\");
      var mask = "ManualsNavigator*.pdf";
      if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName != "ru")
      {
        mask = "ManualsNavigator*en.pdf";
      }

      if (!Directory.Exists(helpFolder))
      {
        Log.Instance.Warning("ManualsNavigator directory does not exist - {0}", helpFolder);
        Log.Instance.Warning("Try to find local manuals");
        // Second choice: the local Manuals folder for the UI language, for example Manuals\de\
        // under a German UI, then Manuals\en\ as the last fallback, both with the guide mask.
        helpFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
          string.Format("Manuals\\{0}\\", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
        mask = "SmartLoggerII*G_*.pdf";
        if (!Directory.Exists(helpFolder))
        {
          Log.Instance.Warning("Manuals directory does not exist - {0}", helpFolder);
          helpFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manuals\\en\\");
          mask = "SmartLoggerII*G_*.pdf";
          if (!Directory.Exists(helpFolder))
          {
            Log.Instance.Warning("Manuals directory does not exist - {0}", helpFolder);
            return;
          }
        }
      }

      // GetFiles gives no sort order, so when several files match, whichever comes first is
      // opened.
      var fname = Directory.GetFiles(helpFolder, mask).FirstOrDefault();

      if (String.IsNullOrWhiteSpace(fname))
      {
        Log.Instance.Warning("Could not find Manuals('{1}') in dir {0}", helpFolder, fname);
        return;
      }
      try
      {
        Log.Instance.Debug("Loading Manuals - {0}", fname);
        // Failures to start the viewer are logged and shown as a warning naming the file.
        Process.Start(fname);
      }
      catch (Exception e)
      {
        Log.Instance.Exception(e).Error("");
        Warnings.ShowWarningAndInfo("CannotOpenHelpFile", fname);
      }
    }

    #endregion
  }
}

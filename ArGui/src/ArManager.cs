/*
 * Holds the logged-in user of the GUI and answers every permission question the rest of the
 * program asks. A single, lazily created instance caches the user, the OR of their own and their
 * roles' global privileges, their department, and a map from operators to the groups the user has
 * assignments on. Login, SwitchUser and LoadUserPrivileges fill this cache under lock(this), and
 * the privilege getters and Get*Privileges methods read it. When access restriction is off, those
 * getters and methods grant full rights. SetMainForm starts a worker that polls the database,
 * reloads the user when their rights, department or blocking change, and posts
 * RightsWasChangedOutside to the UI thread, which may force a new login or close the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.DirectoryServices;

using Dalc.AR;
using DBLoggerLib;

using EnumDescriptors;
using NetUtils;
using Dalc;
using NetUIResources;
using RALMEFEN.Utils;
using RALMEFEN.SmartLogger2.LDAP_Provider;
using ErrorsHandling;
using ArGui.LdapImportUtils;

using System.Security.Principal;
using System.Drawing;
using System.ComponentModel;

namespace ArGui
{
    public partial class ArManager
    {
        #region Types

        /// <summary>
        /// Handler signature for OnRightsChanged; it carries no arguments, so listeners re-read the
        /// getters of Instance after it fires.
        /// </summary>
        public delegate void ArManagerDelegate();

        /// <summary>
        /// Reason the last login check failed, stored in ErrorType; None means the last check found
        /// a usable user.
        /// </summary>
        public enum LoginErrorType
        {
            None = 0,
            /// <summary>
            /// CheckUserFromDb sets this first, before its search, so a failed database lookup
            /// leaves it in place; CheckUserFromLdap sets it when the directory rejects the
            /// credentials.
            /// </summary>
            InvalidUserNameOrPassword = 1,
            /// <summary>
            /// Set only by CheckUserFromLdap, when the domain part of the name matches no LDAP
            /// domain record in the database.
            /// </summary>
            InvalidDomain = 2,
            /// <summary>
            /// Used in two cases: the LDAP-checked name has no actual database user, and a found
            /// user is blocked.
            /// </summary>
            UserNotFound = 3,
            /// <summary>
            /// Set by CheckUserFromLdap when the database user has no assignments, no roles and
            /// zero global privileges.
            /// </summary>
            UserHasNoRoles = 4,
            // The names the console's start gives these codes (each goes out as its EnumDescriptors.ExitCode)
            InvalidLoginOrPassword = InvalidUserNameOrPassword, PasswordExpired = InvalidDomain, UserDisabled = UserNotFound, PasswordAuthenticationFailure = UserHasNoRoles,
        }

        #endregion

        #region Fields

        #region Events

        /// <summary>
        /// Raised by the string Login right after it clears the cache, by the dialog Login when an
        /// accepted dialog yields no usable user, by SwitchUser on success, by
        /// SetAccessRestrictionEnabled, and by RightsWasChangedOutside on the UI thread.
        /// </summary>
        public event ArManagerDelegate OnRightsChanged;

        #endregion

        #region Singleton

        static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
        /// <summary>
        /// Guards only the creation of m_Instance; the per-user cache uses lock(this) instead.
        /// </summary>
        private static Object m_Lock = new Object();
        private static ArManager m_Instance;

        /// <summary>
        /// Creates the single ArManager on first access. Because the lock is taken on every read,
        /// two threads cannot build two instances. The constructor reads the database restriction
        /// flag at that moment.
        /// </summary>
        public static ArManager Instance
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new ArManager();
                    }
                    return m_Instance;
                }
            }
        }
        #endregion

        #region Dictionary of groups
        /// <summary>
        /// <para>Map of operators ids to groups ids.</para>
        /// </summary>
        private Dictionary<Guid, HashSet<Guid>> m_OperatorsGroups = new Dictionary<Guid, HashSet<Guid>>();
        #endregion

        #region Cached data 

        /// <summary>
        /// Cached copy of the database restriction flag. It is volatile because the worker thread
        /// writes it without lock(this) while UI code reads it from the privilege getters.
        /// </summary>
        private volatile bool m_AccessRestrictionEnabled;

        /// <summary>
        /// OR of the user's own GlobalPrivileges and those of all their roles. Login resets it to
        /// zero, so every flag test fails until a user is loaded.
        /// </summary>
        private GlobalPrivileges m_GlobalPrivileges;
        /// <summary>
        /// Null while nobody is logged in; the privilege methods then return MinValue, unless
        /// IsAdministrator has already granted everything.
        /// </summary>
        private User m_User;
        /// <summary>
        /// Department of the cached user. It is never null after construction, because every path
        /// falls back to m_DummyDepartament.
        /// </summary>
        private Departament m_Departament;
        /// <summary>
        /// Placeholder with a Guid.Empty id and a localized name, so that m_Departament.ID can be
        /// compared without a null check.
        /// </summary>
        private Departament m_DummyDepartament;
        #endregion

        #region Thread

        /// <summary>
        /// Worker created and started in SetMainForm; it runs ThreadFunc until the main form
        /// closes.
        /// </summary>
        private ThreadClass m_Thread;

        #endregion

        #region Main form

        /// <summary>
        /// Hidden by Lock, closed when a forced re-login fails, and used to marshal the worker's
        /// results to the UI thread with BeginInvoke.
        /// </summary>
        private Form m_MainForm;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so Instance is the only way to obtain the object. The restriction flag is read
        /// from the database once here, and the worker keeps it in step afterwards.
        /// </summary>
        private ArManager() // used for singleton
        {
            m_AccessRestrictionEnabled = DbAccessRestrictionEnabled;
            m_DummyDepartament = new Departament();
            m_DummyDepartament.ID = Guid.Empty;
            m_DummyDepartament.Name = ResStringLoader.LoadString("DummyDepartamentName");
            m_Departament = m_DummyDepartament;
        }

        #endregion

        #region Request version number of data from server (Thread-safe)

        /// <summary>
        /// Separate lock for Version, so that reading it never waits on lock(this), which the user
        /// cache holds during comparisons.
        /// </summary>
        private Object m_lockVersion = new Object();
        private int m_Version;

        /// <summary>
        /// Each read and each write goes through m_lockVersion.
        /// </summary>
        public int Version
        {
            get
            {
                lock (m_lockVersion)
                {
                    return m_Version;
                }
            }
            set
            {
                lock (m_lockVersion)
                {
                    m_Version = value;
                }
            }
        }

        #endregion

        #region Cached state (Thread-safe copy)

        /// <summary>
        /// Returns logged user (Thread-safe).
        /// Returns null if no user is logged.
        /// </summary>
        public User User
        {
            // The lock orders only the read of the field; the getter returns the cached object
            // itself.
            get
            {
                lock (this)
                {
                    return m_User;
                }
            }
        }

        /// <summary>
        /// Returns departament of the logged user (Thread-safe).
        /// </summary>
        public Departament Departament
        {
            // Never null, because the cache falls back to the dummy department.
            get
            {
                lock (this)
                {
                    return m_Departament;
                }
            }
        }

        #endregion

        #region Connnection data

        /// <summary>
        /// Must run once before Lock, UpdateCurrentUser or any worker refresh, because it sets
        /// m_MainForm and creates and starts m_Thread. The Closing handler stops that thread when
        /// the main form closes.
        /// </summary>
        public void SetMainForm(Form form)
        {
            m_MainForm = form;
            m_MainForm.Closing += new System.ComponentModel.CancelEventHandler(OnMainFormClosing);
            m_Thread = new ThreadClass(new ThreadClass.TreadFuncDelegate(ThreadFunc));
            m_Thread.Start();
        }

        /// <summary>
        /// Only signals the worker with Awake; the actual reload and comparison happen in
        /// ThreadFunc on the worker thread.
        /// </summary>
        private void UpdateCurrentUser()
        {
            m_Thread.Awake();
        }

        #endregion

        #region IsAdministrator operation

        /// <summary>
        /// Returns the cached flag, not a fresh database read, so it can lag the database until the
        /// worker's next poll.
        /// </summary>
        public bool AccessRestrictionEnabled
        {
            get 
            {
                return m_AccessRestrictionEnabled;
            }
        }

        /// <summary>
        /// Reads the user's roles, resource assignments and department, then swaps all four cached
        /// values in one lock(this), so readers never see values from two different users. The swap
        /// happens only if the user is actual and not blocked. It returns whether the rights
        /// changed compared with the previous cache, and with no previous user it returns true. The
        /// database reads and LoadOperatorsGroups run before the lock, which keeps the lock short.
        /// </summary>
        private bool LoadUserPrivileges(User user)
        {
            bool stateChanged = false;
            // Starts from the user's own flags and ORs in each role. For example, own flags A with
            // roles B and A|C gives A|B|C.
            GlobalPrivileges globalPrivileges =  user.Privileges;
            user.Roles = ArDalc.Instance.GetUserRoles(user.ID);
            foreach (Role role in user.Roles)
            {
                globalPrivileges = globalPrivileges | role.Privileges;
            }
            // Called for its effect on user; the resource maps of this same object are compared
            // and cached below.
            ArDalc.Instance.GetUserResourcePrivileges(user);

            // A user without a department gets the dummy, so the ID comparison below always has an
            // object to read.
            Departament departament = ArDalc.Instance.GetDepartamentByUser(user.ID) ?? m_DummyDepartament;

            if (user != null && user.IsActual == true && user.IsBlocked == false)
            {
                // Stays empty when the user has no group assignments, which skips the operator
                // query entirely.
                var operatorsGroups = new Dictionary<Guid, HashSet<Guid>>();

                if (user.GroupPriveleges.Count > 0)
                {
                    operatorsGroups = LoadOperatorsGroups(user.GroupPriveleges.Keys);
                }

                // The comparison and the swap share one lock, so stateChanged describes exactly
                // the state that was replaced.
                lock (this)
                {
                    if (m_User == null)
                        stateChanged = true;
                    else
                        stateChanged =
                            user.IsActual == false && m_User.IsActual == true ||
                            m_GlobalPrivileges != globalPrivileges ||
                            m_Departament.ID != departament.ID ||
                            !(IsEqualResourcePrivileges(m_User, user));

                    // The cache is replaced even when stateChanged is false, so it always holds
                    // the newly loaded objects.
                    m_User = user;
                    m_GlobalPrivileges = globalPrivileges;
                    m_Departament = departament;
                    m_OperatorsGroups = operatorsGroups;
                }
            }
            return stateChanged;
        }
        
        /// <summary>
        /// Maps each operator id to the ids of its groups, keeping only the groups listed in
        /// groupIds. For example, with groupIds {G1} and rows O1/G1, O1/G2, O2/G1, and O3 with no
        /// group, the result is {O1:{G1}, O2:{G1}}. The dictionary is fully built before callers
        /// store it in m_OperatorsGroups.
        /// </summary>
        private Dictionary<Guid, HashSet<Guid>> LoadOperatorsGroups(IEnumerable<Guid> groupIds)
        {
            var groupSet = new HashSet<Guid>(groupIds);
            var result = new Dictionary<Guid, HashSet<Guid>>();

            HashSet<Guid> list;
            // Operators whose Group is null are skipped by the check below.
            foreach (var o in CTIDALC.Instance.GetOperatorsByGroups(true))
            {
                if (o.Group != null && groupSet.Contains(o.Group.ID))
                {
                    list = null;
                    if (result.ContainsKey(o.ID))
                    {
                        list = result[o.ID];
                    }
                    else
                    {
                        list = new HashSet<Guid>();
                        result.Add(o.ID, list);
                    }

                    if (!list.Contains(o.Group.ID))
                    {
                        list.Add(o.Group.ID);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lazy iterator over the cached map; it yields nothing for an operator that is not in it.
        /// Callers that enumerate it inside lock(this) see the map loaded together with m_User.
        /// </summary>
        private IEnumerable<Guid> GetOperatorGroups(Guid operatorId)
        {
            if (m_OperatorsGroups.ContainsKey(operatorId))
            {
                foreach (var g in m_OperatorsGroups[operatorId])
                {
                    yield return g;
                }
            }
        }

        /// <param name="enabled">Switch to enabled access restriction</param>
        public bool SetAccessRestrictionEnabled(bool enabled, Form owner)
        {
            // The non-silent form: the caller must either confirm as administrator or log in
            // through the dialog.
            return SetAccessRestrictionEnabled(enabled, owner, false);
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the check passes in three cases: silent mode;
        /// a cached user who is administrator and passes UserValidate; or no cached user and a
        /// successful dialog Login. Turning restriction on also requires the resulting user to be
        /// an administrator. It returns true only when the flag was written.
        /// </summary>
        public bool SetAccessRestrictionEnabled(bool enabled, Form owner, bool _silentMode)
        {
            if (_silentMode || (m_User != null) && IsAdmin && UserValidate(false, owner) ||
                m_User == null && Login(false, owner))
            {
                if (enabled && !IsAdmin)
                {
                    // Silent mode suppresses the warning but still refuses, clears the user and
                    // returns false.
                    if (!_silentMode) Warnings.ShowWarning("NetUIFormUserShouldBeAdministrator", owner);
                    // Drops the user who just logged in, so the next attempt must log in again.
                    m_User = null;
                    if (OnRightsChanged != null) OnRightsChanged();
                    return false;
                }

                // The setter writes the database constant only when it differs. Setting the cached
                // flag in the same step means the worker's next comparison sees the two equal and
                // posts no change.
                DbAccessRestrictionEnabled = m_AccessRestrictionEnabled = enabled;
                if (m_AccessRestrictionEnabled == true)
                {
                    // turn on logging events
                    Log.Information("Access Restriction system was turned on");
                    // User?.UserName is null when no user is cached, for example in silent mode.
                    DBLoggerLib.DBLogger.Instance.Write(User?.UserName, EventType.Info, MessageID.NetUIAdminIsEnabledAccessRestriction);
                }
                else
                {
                    // turn off logging events
                    Log.Information("Access Restriction system was turned off");
                    DBLoggerLib.DBLogger.Instance.Write(User?.UserName, EventType.Info, MessageID.NetUIAdminIsDisabledAccessRestriction);
                    // With restriction off no user is kept, since IsAdministrator is true for
                    // everyone anyway.
                    m_User = null;
                }
                if (OnRightsChanged != null) OnRightsChanged();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dialog login. The cache is cleared first, so while the dialog is open every check fails
        /// unless restriction is off. On OK the user is re-read from the database by the id the
        /// form returns, and only an actual, unblocked user is accepted. userName and passoword are
        /// passed straight to the form.
        /// </summary>
        public bool Login(bool topmost, Form owner, Color? backColor = null, string userName = null, string passoword = null)
        {
            lock (this)
            {
                m_User = null;
                m_GlobalPrivileges = 0;
                m_Departament = m_DummyDepartament;
            }
            FormUserLogin form = new FormUserLogin(userName, passoword);
            if (topmost)
                form.TopMost = true;
            if (form.ShowDialog(owner) == DialogResult.OK)
            {
                Guid userId = form.User.ID;
                // Re-reading by id means the cached object comes from the database, not from the
                // form.
                User user = ArDalc.Instance.GetUser(userId);
                if (user != null && user.IsActual == true && user.IsBlocked == false)
                {
                    // The return value is not used, and OnRightsChanged is not raised on this
                    // success path.
                    LoadUserPrivileges(user);
                    // Checked after the load, so the log entry reflects the new privileges; it is
                    // also true when restriction is off.
                    if (IsAdministrator)
                        DBLoggerLib.DBLogger.Instance.Write(user.UserName, EventType.Info, MessageID.NetUIUserAdminLogon, m_User.ID);
                    else
                        DBLoggerLib.DBLogger.Instance.Write(user.UserName, EventType.Info, MessageID.NetUIUserLogon, m_User.ID);
                    CreateAndBreakSession(user);
                    return true;
                }

                if (user != null && user.IsBlocked)
                {
                    // A blocked user gets UserNotFound. A user that is merely not actual leaves
                    // ErrorType unchanged.
                    ErrorType = LoginErrorType.UserNotFound;
                }
                DBLoggerLib.DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, userName);
                if (OnRightsChanged != null) OnRightsChanged();
            }
            return false;
        }

        /// <summary>
        /// Loads the rights for _userId with no dialog or credential check and, if the user is
        /// actual and unblocked, replaces the cache in one lock and raises OnRightsChanged. Unlike
        /// LoadUserPrivileges, it reports true on every success, not only when the rights changed.
        /// </summary>
        public bool SwitchUser(Guid _userId)
        {
            bool stateChanged = false;
            User user = ArDalc.Instance.GetUser(_userId);
            GlobalPrivileges globalPrivileges = user.Privileges;
            user.Roles = ArDalc.Instance.GetUserRoles(_userId);
            foreach (Role role in user.Roles)
            {
                globalPrivileges = globalPrivileges | role.Privileges;
            }
            ArDalc.Instance.GetUserResourcePrivileges(user);

            Departament departament = ArDalc.Instance.GetDepartamentByUser(_userId) ?? m_DummyDepartament;
            // Operator groups are loaded before the validity check, outside the lock.
            var operatorsGroups = user.GroupPriveleges.Count > 0 ? LoadOperatorsGroups(user.GroupPriveleges.Keys) : new Dictionary<Guid, HashSet<Guid>>();

            if (user != null && user.IsActual == true && user.IsBlocked == false)
            {
                lock (this)
                {
                    m_User = user;
                    m_GlobalPrivileges = globalPrivileges;
                    m_Departament = departament;
                    m_OperatorsGroups = operatorsGroups;
                }
                stateChanged = true;
                if (OnRightsChanged != null) OnRightsChanged(); // user is logged
            }
            return stateChanged;
        }

        /// <summary>
        /// Read after a false return to learn why the login failed. The dialog Login only ever sets
        /// it to UserNotFound, so after a dialog failure it may still hold a value from an earlier
        /// attempt.
        /// </summary>
        public LoginErrorType ErrorType { get; private set; }

        /// <summary>
        /// Non-interactive login. An empty userName or useLdapAuthentification routes to LDAP;
        /// otherwise the name and password are checked against the database. For example, Login()
        /// checks the current Windows account with no password, Login("DOMAIN\\name", "pw", true)
        /// checks the directory, and Login("name", "pw") checks the database. The cache is cleared
        /// and OnRightsChanged raised before the check, so listeners first see a logged-out state.
        /// </summary>
        public bool Login(string userName = null, string password = null, bool useLdapAuthentification = false)
        {
            lock(this)
            {
                m_User = null;
                m_GlobalPrivileges = 0;
                m_Departament = m_DummyDepartament;
            }
            if (OnRightsChanged != null) OnRightsChanged();

            User user = null;

            if(string.IsNullOrEmpty(userName) || useLdapAuthentification)
            {
                user = CheckUserFromLdap(userName, password);
            }
            else
            {
                user = CheckUserFromDb(userName, password);
            }

            // Both checkers require IsActual but not an unblocked user, so blocking is rejected
            // here.
            if (user == null || user.IsBlocked)
            {
                if (user != null && user.IsBlocked)
                {
                    ErrorType = LoginErrorType.UserNotFound;
                }
                DBLoggerLib.DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, userName);
                return false;
            }

            // At this point the user is actual and not blocked, so LoadUserPrivileges always
            // stores it.
            LoadUserPrivileges(user);
            if (IsAdministrator)
                DBLoggerLib.DBLogger.Instance.Write(user.UserName, EventType.Info, MessageID.NetUIUserAdminLogon, user.ID);
            else
                DBLoggerLib.DBLogger.Instance.Write(user.UserName, EventType.Info, MessageID.NetUIUserLogon, user.ID);
            CreateAndBreakSession(user);
            return true;
        }

        /// <summary>
        /// Opens a server session for the user under SL2Module.Undefined and at once schedules its
        /// logout with LogoutDelayed on the returned id, so no session id is kept in this class.
        /// </summary>
        private void CreateAndBreakSession(User user)
        {
            var uid = ArDalc.Instance.Login(user.ID, SL2Module.Undefined);
            ArDalc.Instance.LogoutDelayed(uid);
        }

        /// <summary>
        /// Returns the first user whose name matches ignoring case, whose Password equals password
        /// with an ordinal comparison, and who is actual. Blocked users can be returned and are
        /// rejected by Login.
        /// </summary>
        internal User CheckUserFromDb(string userName, string password)
        {
            ErrorType = LoginErrorType.InvalidUserNameOrPassword;
            // Loads all users and filters them in memory.
            User user = ArDalc.Instance.GetUsers().Where(u => u.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                                                  .FirstOrDefault(u => u.Password.Equals(password) && u.IsActual == true);
            if (user != null)
                ErrorType = LoginErrorType.None;
            return user;
        }

        /// <summary>
        /// Resolves a user through the directory. It finds the LDAP domain for the name, validates
        /// the credentials, syncs the user's directory groups into database roles, then accepts
        /// only an actual database user that has at least one assignment, role or global privilege.
        /// Every failure returns null and sets ErrorType, except an exception, which leaves
        /// ErrorType as it was.
        /// </summary>
        internal User CheckUserFromLdap(string userName, string password)
        {
            // The Windows identity name has the DOMAIN\name form, which the split below relies on.
            string currentWindowsUserName = WindowsIdentity.GetCurrent().Name;
            if (string.IsNullOrEmpty(userName))
            {
                userName = currentWindowsUserName;
            }
            // Used below to allow a passwordless login only for the account running the process.
            bool isCurrentWindowsUser = userName.Equals(currentWindowsUserName, StringComparison.InvariantCultureIgnoreCase);

            // For example, "DOMAIN\name" gives domainName "DOMAIN" and user "name". A name with no
            // backslash gives the same string for both, so the whole name must then match an LDAP
            // domain.
            string domainName = userName.Split('\\').First();
            string user = userName.Split('\\').Last();

            Log.Information("CheckUserFromLdap: checking user: {0}", userName);

            // Domains are matched by name, ignoring case, against the list stored in the database.
            LdapDomain domain = ArDalc.Instance.GetLdapDomainList()
                                   .FirstOrDefault(dom => dom.Name.Equals(domainName, StringComparison.InvariantCultureIgnoreCase));
            if(domain == null)
            {
                Log.Information("CheckUserFromLdap: domain wasn't found in database");
                DBLoggerLib.DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, domainName);
                ErrorType = LoginErrorType.InvalidDomain;
                return null;
            }

            try
            {
                // The provider is built from the settings stored with the matched domain.
                var dsProviderFactory = new DirectoryServiceProviderFactory();
                var provider = dsProviderFactory.CreateProvider(domain.Settings);

                bool result = false;
                if (String.IsNullOrEmpty(password))
                {
                    // With an empty password, a login succeeds only for the current Windows
                    // account and only if the directory knows it; any other name with an empty
                    // password fails.
                    result = isCurrentWindowsUser && provider.IsUserExisting(user);
                } else
                {
                    result = provider.ValidateCredentials(user, password);
                }

                if (!result)
                {
                    Log.Information("CheckUserFromLdap: invalid login or password.");
                    DBLoggerLib.DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, userName);
                    ErrorType = LoginErrorType.InvalidUserNameOrPassword;
                    return null;
                }

                var userGroups = provider.GetUserGroups(user);

                // Group names are prefixed with the domain, so "Users" becomes "DOMAIN\Users", the
                // form passed to SyncLdapUserRole.
                var adUserGroups = userGroups.Select(s => String.Format("{0}\\{1}", domainName, s)).ToArray();

                Log.Debug("CheckUserFromLdap: SyncLdapUserRole userGroups: {0} ", string.Join(",", adUserGroups)  );

                // Do not use current user, use argument userName
                ArDalc.Instance.SyncLdapUserRole(userName, adUserGroups);

                // Users are read after the sync and matched on the full DOMAIN\name string,
                // ignoring case, among actual users only.
                var users = ArDalc.Instance.GetUsers();
                User curUser = users.FirstOrDefault(u => u.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase) && u.IsActual == true);

                if (curUser != null)
                {
                    // Any one of the three is enough: for example, a user with one role, no
                    // assignments and zero privileges is accepted.
                    bool isAnyAssignments = ArDalc.Instance.GetUserAssignments(curUser.ID).Any();
                    bool isAnyRole = ArDalc.Instance.GetUserRoles(curUser.ID).Any();
                    bool isAnyPriveligies = curUser.Privileges != 0;

                    Log.Debug("CheckUserFromLdap: isAnyAssignments:{0}; isAnyRole:{1}; isAnyPriveligies:{2};",isAnyAssignments, isAnyRole, isAnyPriveligies  );

                    if (isAnyAssignments == true || isAnyPriveligies == true || isAnyRole == true)
                    {
                        ErrorType = LoginErrorType.None;
                        return curUser;
                    }
                    else
                    {
                        DBLoggerLib.DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, "No roles");
                        ErrorType = LoginErrorType.UserHasNoRoles;
                    }
                } else
                {
                    Log.Information("CheckUserFromLdap: User wasn't found in database");
                    ErrorType = LoginErrorType.UserNotFound;
                    DBLoggerLib.DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, "User not found");
                }

                // Reached only from the no-roles and not-found branches, both of which have
                // already set ErrorType.
                return null;
            } catch (Exception e)
            {
                // Any exception from the provider or the database is logged and turned into a null
                // result.
                Log.Exception(e);
                return null;
            }


        }

        

        /// <summary>
        /// Looks for a database user whose name equals the current Windows name, ignoring case
        /// through ToLower, and whose stored Password equals UserHelper.MakePassword of the account
        /// SID. It returns the first match or null, and loads all users on every read.
        /// </summary>
        public User WindowsAuthorizationUser
        {
            get
            {
                String name = WindowsIdentity.GetCurrent().Name.ToLower();
                String sid = WindowsIdentity.GetCurrent().User.ToString();
                List<User> users = ArDalc.Instance.GetUsers();
                foreach (User user in users)
                {
                    if (name == user.UserName.ToLower() && 
                        UserHelper.MakePassword(sid) == user.Password)
                    {
                        return user;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Other 

        /// <summary>
        /// Load users from the DB 
        /// </summary>
        public List<UserWrapper> GetUsers()
        {
            // Roles are queried once per user, so the cost grows with the user count; an empty
            // user table gives an empty list.
            var userWrappers = new List<UserWrapper>();
            var userList = ArDalc.Instance.GetUsers();
            UserWrapper uw = null;
            foreach (var user in userList)
            {
                user.Roles = ArDalc.Instance.GetUserRoles(user.ID);
                uw = new UserWrapper { User = user };
                userWrappers.Add(uw);
            }

            return userWrappers;
        }

        /// <summary>
        /// Shows the login form to validate the current user.
        /// You must use this methos only for Access Restiriction need.
        /// </summary>
        public bool UserValidate(bool topmost, Form owner)
        {
            // Shows the dialog prefilled with the cached user and returns true only on OK; it does
            // not change the cache.
            FormUserLogin form = new FormUserLogin(true);
            lock (this)
            {
                form.User = m_User;
            }
            if (topmost)
                form.TopMost = true;

            bool ret = form.ShowDialog(owner) == DialogResult.OK;
            return ret;
        }

        /// <summary>
        /// Hides the main window before the dialog opens in the LockUser role, with a taskbar entry
        /// and a minimize box. The main window is shown again only on OK, so a dialog closed any
        /// other way leaves it hidden. The cache is not changed, and SetMainForm must already have
        /// run.
        /// </summary>
        public bool Lock(bool topmost, Form owner)
        {
            FormUserLogin form = new FormUserLogin();
            lock (this)
            {
                form.User = m_User;
            }
            m_MainForm.Hide();
            form.MinimizeBox = true;
            form.ShowInTaskbar = true;
            form.WindowsFormRole = FormUserLogin.FormRoles.LockUser;
            bool result = form.ShowDialog(owner) == DialogResult.OK;
            if (result)
                m_MainForm.Show();
            return result;
        }
        
        /// <summary>
        /// Tests the raw flag and ignores the restriction switch. SetAccessRestrictionEnabled
        /// relies on this to see the user's real role even while restriction is off.
        /// </summary>
        private bool IsAdmin // unsafe()
        {
            get { return (m_GlobalPrivileges & GlobalPrivileges.GP_Administrator) != 0; }
        }

        /// <summary>
        /// With restriction off, everyone counts as administrator, which makes each Get*Privileges
        /// method return MaxValue.
        /// </summary>
        public bool IsAdministrator // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || (m_GlobalPrivileges & GlobalPrivileges.GP_Administrator) != 0; }
        }
        /// <summary>
        /// Same three-way test as the getters below: restriction off, then administrator, then the
        /// one specific flag.
        /// </summary>
        public bool MaySeeUnverifiedByBWListRecs // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ViewBwUnprocessed) != 0; }
        }

        public bool CanScoreCardTemplateCreate // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ScoreCardTemplateCreate) != 0; }
        }
        public bool CanScoreCardTemplateDelete // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ScoreCardTemplateDelete) != 0; }
        }
        public bool CanScoreCardCreate // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ScoreCardCreate) != 0; }
        }
        public bool CanScoreCardView // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ScoreCardView) != 0; }
        }
        public bool CanScoreCardEdit // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ScoreCardEdit) != 0; }
        }
        public bool CanScoreCardDelete // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ScoreCardDelete) != 0; }
        }
        public bool CanTaskEditDeleteCancel // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_TaskEditDeleteCancel) != 0; }
        }
        public bool CanManageArchiverTask // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ManageArchiverTask) != 0; }
        }
        public bool CanViewDeletedParamters
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ViewDeletedParameters) != 0; }
        }
        public bool CanPublishQMTemplate
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMPublishTemplate) != 0; }
        }
        public bool CanBrowseQMReports // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMBrowseReports) != 0; }
        }
        public bool CanBrowseCallsReports // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ReportGroupCallsShow) != 0; }
        }
        public bool CanBrowseRightsReports // Thread-safe()
        {
            // Unlike most getters, the security administrator flag also grants this.
            get { return m_AccessRestrictionEnabled == false || IsAdmin || IsSecurityAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ReportGroupRightsShow) != 0; }
        }
        public bool CanBrowseScoreCardsReports // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ReportGroupScoreCardsShow) != 0; }
        }
        public bool CanBrowseUsersReports // Thread-safe()
        {
            // Like CanBrowseRightsReports, this also accepts a security administrator.
            get { return m_AccessRestrictionEnabled == false || IsAdmin || IsSecurityAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ReportGroupUsersShow) != 0; }
        }
        public bool CanBrowseReports // Thread-safe()
        {
            get
            {
                // True if any one report group is allowed, and therefore always true when
                // restriction is off.
                return
                    CanBrowseQMReports ||
                    CanBrowseCallsReports ||
                    CanBrowseRightsReports ||
                    CanBrowseScoreCardsReports ||
                    CanBrowseUsersReports;
            }
        }
        public bool CanDeleteQMTemplate // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMDeleteTemplate) != 0; }
        }
        public bool CanViewQMTemplateTask // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMTemplateTaskView) != 0; }
        }
        public bool CanEditQMTemplateTask // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMTemplateTaskEdit) != 0; }
        }
        public bool CanCreateQMTask // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMTaskCreate) != 0; }
        }
        public bool CanDeleteQMTask // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMTaskDelete) != 0; }
        }
        public bool CanViewQMStatistic // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_QMStatisticView) != 0; }
        }
        public bool CanIncludeExcludeTaskResults
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_IncludeExcludeTaskResults) != 0; }
        }
        public bool CanCleanKeywords
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_CleanKeywords) != 0; }
        }
        public bool CanWorkWithVipList
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_WorkWithVipList) != 0; }
        }
        public bool CanWorkWithOperatorsVideo // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_WorkWithOperatorsVideo) != 0; }
        }
        public bool CanOperatorsEdit // Thread-safe()
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_OperatorsEdit) != 0; }
        }
        public bool CanViewVipDetails
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ViewVipDetails) != 0; }
        }
        public bool CanShowEventLog
        {
            get { return m_AccessRestrictionEnabled == false || IsAdmin || (m_GlobalPrivileges & GlobalPrivileges.GP_ShowEventLog) != 0; }
        }
        /// <summary>
        /// Raw flag, ignoring the restriction switch; used by the two report getters above.
        /// </summary>
        private bool IsSecurityAdmin // Unsafe()
        {
            get { return (m_GlobalPrivileges & GlobalPrivileges.GP_SecurityAdministrator) != 0; }
        }
        public bool IsSecurityAdministrator // Thread-safe()
        {
            // Restriction off makes this true even for users without the flag.
            get { return m_AccessRestrictionEnabled == false || (m_GlobalPrivileges & GlobalPrivileges.GP_SecurityAdministrator) != 0; }
        }
        /// <summary>
        /// Tries the call's source, its operator, its group, and then each group of the operator
        /// from m_OperatorsGroups. It returns true at the first assignment list that passes
        /// TestResourceAssignmentPrivileges. The whole test runs under lock(this), so m_User and
        /// the group map come from the same load.
        /// </summary>
        public bool CanShow(Call call)
        {
            if (IsAdministrator)
                return true;
            lock (this)
            {
                if (m_User == null)
                    return false;
                if (m_User.SourcePriveleges.ContainsKey(call.m_SourceID) && TestResourceAssignmentPrivileges(m_User.SourcePriveleges[call.m_SourceID], call))
                    return true;
                if (m_User.OperatorPriveleges.ContainsKey(call.m_OperatorID) && TestResourceAssignmentPrivileges(m_User.OperatorPriveleges[call.m_OperatorID], call))
                    return true;
                if (m_User.GroupPriveleges.ContainsKey(call.m_GroupID) && TestResourceAssignmentPrivileges(m_User.GroupPriveleges[call.m_GroupID], call))
                    return true;
                // Covers a call recorded under one group while the operator also belongs to
                // another group the user has assignments on.
                foreach (var g in GetOperatorGroups(call.m_OperatorID))
                {
                    if (m_User.GroupPriveleges.ContainsKey(g) && TestResourceAssignmentPrivileges(m_User.GroupPriveleges[g], call))
                        return true;
                }
                return false;
            }
        }

        /// <returns>WARNING - returned ResourcePrivilegesWrapper may NOT mean call is visible!!!! Use "CanShow" for this control</returns>
        public ResourcePrivilegesWrapper GetResourcePrivileges(Call call)
        {
            // Unlike CanShow, this does not stop early: it ORs every matching source, operator and
            // group list into ret. The second wrapper argument is true when the call passed the
            // list check or the user may see unverified records.
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;
                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.SourcePriveleges.ContainsKey(call.m_SourceID))
                    ApplyResourceAssignmentPrivileges(ref ret, m_User.SourcePriveleges[call.m_SourceID], call);
                if (m_User.OperatorPriveleges.ContainsKey(call.m_OperatorID))
                    ApplyResourceAssignmentPrivileges(ref ret, m_User.OperatorPriveleges[call.m_OperatorID], call);
                if (m_User.GroupPriveleges.ContainsKey(call.m_GroupID))
                    ApplyResourceAssignmentPrivileges(ref ret, m_User.GroupPriveleges[call.m_GroupID], call);
                foreach (var g in GetOperatorGroups(call.m_OperatorID))
                {
                    if (m_User.GroupPriveleges.ContainsKey(g))
                        ApplyResourceAssignmentPrivileges(ref ret, m_User.GroupPriveleges[g], call);
                }
                return new ResourcePrivilegesWrapper(ret, call.m_isBWListProcessed || MaySeeUnverifiedByBWListRecs);
            }
        }

        /// <summary>
        /// Evaluates the operator's assignments and those of the given groups at startTime instead
        /// of the current time. Source assignments and m_OperatorsGroups are not consulted, and
        /// null groupIds is allowed. Interval bounds are inclusive, and the wrapper flag is always
        /// true.
        /// </summary>
        public ResourcePrivilegesWrapper GetResourcePrivileges(Guid operatorId, List<Guid> groupIds, DateTime startTime)
        {
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;

                // Day and time of day are computed once, at the first DaysOfWeek assignment, and
                // shared by the operator and group loops.
                bool start_time_init = false;
                DayOfWeek dayOfWeek = DayOfWeek.Monday;
                int timeOfDay = 0;

                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.OperatorPriveleges.ContainsKey(operatorId))
                {
                    foreach (ResourceAssignment ra in m_User.OperatorPriveleges[operatorId])
                    {
                        switch (ra.m_Type)
                        {
                            case ResourceAssignment.Type.All:
                                {
                                    ret |= ra.m_Privileges;
                                }
                                break;
                            case ResourceAssignment.Type.Interval:
                                {
                                    // Both ends are inclusive and compared as full DateTime
                                    // values.
                                    if (ra.m_FromDate <= startTime && ra.m_ToDate >= startTime)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;                            
                            case ResourceAssignment.Type.DaysOfWeek:
                                {
                                    if (start_time_init == false)
                                    {
                                        start_time_init = true;

                                        dayOfWeek = startTime.DayOfWeek;
                                        // For example, a startTime of a Tuesday at 14:30:15 gives
                                        // Tuesday and 52215 seconds since midnight. A Tuesday
                                        // assignment with FromTime 28800 and ToTime 64800 then
                                        // matches, with inclusive bounds.
                                        timeOfDay = (int) Math.Floor((startTime - startTime.Date).TotalSeconds);
                                    }


                                    if (ra.m_DayOfWeek == dayOfWeek && ra.m_FromTime <= timeOfDay && ra.m_ToTime >= timeOfDay)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                        }
                    }
                }
                if (groupIds != null)
                {
                    foreach (Guid groupId in groupIds)
                    {
                        if (m_User.GroupPriveleges.ContainsKey(groupId))
                        {
                            foreach (ResourceAssignment ra in m_User.GroupPriveleges[groupId])
                            {
                                switch (ra.m_Type)
                                {
                                    case ResourceAssignment.Type.All:
                                        {
                                            ret |= ra.m_Privileges;
                                        }
                                        break;
                                    case ResourceAssignment.Type.Interval:
                                        {
                                            if (ra.m_FromDate <= startTime && ra.m_ToDate >= startTime)
                                            {
                                                ret |= ra.m_Privileges;
                                            }
                                        }
                                        break;                                        
                                    case ResourceAssignment.Type.DaysOfWeek:
                                        {
                                            if (start_time_init == false)
                                            {
                                                start_time_init = true;

                                                dayOfWeek = startTime.DayOfWeek;
                                                timeOfDay = (int)Math.Floor((startTime - startTime.Date).TotalSeconds);
                                            }

                                            if (ra.m_DayOfWeek == dayOfWeek && ra.m_FromTime <= timeOfDay && ra.m_ToTime >= timeOfDay)
                                            {
                                                ret |= ra.m_Privileges;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                return new ResourcePrivilegesWrapper(ret, true);
            }
        }

        /// <summary>
        /// Same evaluation for the source's assignments, but at the current local time. The time is
        /// computed only when the user has assignments for the source.
        /// </summary>
        public ResourcePrivilegesWrapper GetSourcePrivileges(Guid sourceId)
        {
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;
                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.SourcePriveleges.ContainsKey(sourceId))
                {
                    DateTime now = DateTime.Now;
                    DayOfWeek currentDayOfWeek = now.DayOfWeek;
                    // Seconds since midnight, rounded down; for example, 00:01:05.9 gives 65.
                    int currentTimeOfDay = (int)Math.Floor((now - now.Date).TotalSeconds);
                    foreach (ResourceAssignment ra in m_User.SourcePriveleges[sourceId])
                    {
                        switch (ra.m_Type)
                        {
                            case ResourceAssignment.Type.All:
                                {
                                    ret |= ra.m_Privileges;
                                }
                                break;
                            case ResourceAssignment.Type.Interval:
                                {
                                    if (ra.m_FromDate <= now && ra.m_ToDate >= now)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                            case ResourceAssignment.Type.DaysOfWeek:
                                {
                                    if (ra.m_DayOfWeek == currentDayOfWeek &&
                                        ra.m_FromTime <= currentTimeOfDay &&
                                        ra.m_ToTime >= currentTimeOfDay)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                        }
                    }
                }
                return new ResourcePrivilegesWrapper(ret);
            }
        }

        /// <summary>
        /// Visible if the time-filtered privileges of the operator itself are not MinValue, or if
        /// any of the operator's groups from m_OperatorsGroups is visible through CanShowGroup.
        /// </summary>
        public bool CanShowOperator(Guid operatorId)
        {
            if (ResourcePrivilegesWrapper.MinValue.Equals(GetOperatorPrivileges(operatorId)) == false)
                return true;

            foreach (var g in GetOperatorGroups(operatorId))
            {
                if (CanShowGroup(g))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Uses AnyOperatorPrivileges, which ignores time restrictions and includes the operator's
        /// groups.
        /// </summary>
        public bool CanPlaybackOperatorRecords(Guid operatorId)
        {
            return AnyOperatorPrivileges(operatorId).CanPlaybackAnyFile;
        }

        /// <summary>
        /// Ignores time restrictions, for this group only.
        /// </summary>
        public bool CanPlaybackGroupRecords(Guid groupId)
        {
            return AnyGroupPrivileges(groupId).CanPlaybackAnyFile;
        }

        /// <summary>
        /// Time-filtered, so a group whose assignments all fall outside the current window is
        /// hidden.
        /// </summary>
        public bool CanShowGroup(Guid groupId)
        {
            return ResourcePrivilegesWrapper.MinValue.Equals(GetGroupPrivileges(groupId)) == false;
        }

        public bool CanShowDepartament(Guid departamenId)
        {
            // Only the cached department is visible; with the dummy department, only Guid.Empty
            // matches.
            if (IsAdministrator)
                return true;
            lock (this)
            {
                return m_Departament != null && m_Departament.ID == departamenId;
            }
        }

        /// <summary>
        /// Returns union of all assignment privileges, regardless of their
        /// time restrictions, for the given operator and for all groups the
        /// operator is member of.
        /// </summary>
        private ResourcePrivilegesWrapper AnyOperatorPrivileges(Guid operatorId)
        {
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;
                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.OperatorPriveleges.ContainsKey(operatorId))
                {
                    foreach (ResourceAssignment ra in m_User.OperatorPriveleges[operatorId])
                    {
                        ret |= ra.m_Privileges;
                    }
                }
                // Groups come from m_OperatorsGroups, which was built from the keys of the user's
                // GroupPriveleges.
                foreach (Guid g in GetOperatorGroups(operatorId))
                {
                    if (m_User.GroupPriveleges.ContainsKey(g))
                    {
                        foreach (ResourceAssignment ra in m_User.GroupPriveleges[g])
                        {
                            ret |= ra.m_Privileges;
                        }
                    }
                }
                return new ResourcePrivilegesWrapper(ret);
            }
        }

        /// <summary>
        /// Current-time privileges from the operator's own assignments only; unlike
        /// AnyOperatorPrivileges it adds nothing from the operator's groups, and CanShowOperator
        /// adds those separately.
        /// </summary>
        public ResourcePrivilegesWrapper GetOperatorPrivileges(Guid operatorId)
        {
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;
                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.OperatorPriveleges.ContainsKey(operatorId))
                {
                    DateTime now = DateTime.Now;
                    DayOfWeek currentDayOfWeek = now.DayOfWeek;
                    int currentTimeOfDay = (int)Math.Floor((now - now.Date).TotalSeconds);
                    foreach (ResourceAssignment ra in m_User.OperatorPriveleges[operatorId])
                    {
                        switch (ra.m_Type)
                        {
                            case ResourceAssignment.Type.All:
                                {
                                    ret |= ra.m_Privileges;
                                }
                                break;
                            case ResourceAssignment.Type.Interval:
                                {
                                    if (ra.m_FromDate <= now && ra.m_ToDate >= now)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                            case ResourceAssignment.Type.DaysOfWeek:
                                {
                                    if (ra.m_DayOfWeek == currentDayOfWeek &&
                                        ra.m_FromTime <= currentTimeOfDay &&
                                        ra.m_ToTime >= currentTimeOfDay)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                        }
                    }
                }
                return new ResourcePrivilegesWrapper(ret);
            }
        }

        /// <summary>
        /// Union of the group's assignments, ignoring their Interval and DaysOfWeek limits.
        /// </summary>
        private ResourcePrivilegesWrapper AnyGroupPrivileges(Guid groupId)
        {
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;
                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.GroupPriveleges.ContainsKey(groupId))
                {
                    foreach (ResourceAssignment ra in m_User.GroupPriveleges[groupId])
                    {
                        ret |= ra.m_Privileges;
                    }
                }
                return new ResourcePrivilegesWrapper(ret);
            }
        }

        /// <summary>
        /// The group's privileges at the current local time, using the same rules as
        /// GetOperatorPrivileges.
        /// </summary>
        public ResourcePrivilegesWrapper GetGroupPrivileges(Guid groupId)
        {
            if (IsAdministrator)
                return ResourcePrivilegesWrapper.MaxValue;
            lock (this)
            {
                if (m_User == null)
                    return ResourcePrivilegesWrapper.MinValue;
                ResourcePrivileges ret = new ResourcePrivileges();
                if (m_User.GroupPriveleges.ContainsKey(groupId))
                {
                    DateTime now = DateTime.Now;
                    DayOfWeek currentDayOfWeek = now.DayOfWeek;
                    int currentTimeOfDay = (int)Math.Floor((now - now.Date).TotalSeconds);
                    foreach (ResourceAssignment ra in m_User.GroupPriveleges[groupId])
                    {
                        switch (ra.m_Type)
                        {
                            case ResourceAssignment.Type.All:
                                {
                                    ret |= ra.m_Privileges;
                                }
                                break;
                            case ResourceAssignment.Type.Interval:
                                {
                                    if (ra.m_FromDate <= now && ra.m_ToDate >= now)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                            case ResourceAssignment.Type.DaysOfWeek:
                                {
                                    if (ra.m_DayOfWeek == currentDayOfWeek && ra.m_FromTime <= currentTimeOfDay && ra.m_ToTime >= currentTimeOfDay)
                                    {
                                        ret |= ra.m_Privileges;
                                    }
                                }
                                break;
                        }
                    }
                }
                return new ResourcePrivilegesWrapper(ret);
            }
        }

        /// <summary>
        /// Passes both callbacks to the form. Like the editors below, an OK result wakes the worker
        /// so the cached rights are compared with the database.
        /// </summary>
        public void ShowUsers(Action<IEnumerable<UserWrapper>> showUserRightsAction, Action<IEnumerable<UserWrapper>> showUserRightChangedAction)
        {
            FormUsersRoles form = new FormUsersRoles();
            form.ShowUserRightsAction = showUserRightsAction;
            form.ShowUserRightChangedAction = showUserRightChangedAction;
            if (form.ShowDialog() == DialogResult.OK)
                UpdateCurrentUser();
        }

        public void ShowRoles()
        {
            Form form = new FormRoles();
            if (form.ShowDialog() == DialogResult.OK)
                UpdateCurrentUser();
        }

        public void ShowDepartaments()
        {
            Form form = new FormDepartament();
            if (form.ShowDialog() == DialogResult.OK)
                UpdateCurrentUser();
        }

        public void ShowLdapImport()
        {
            Form form = new FormImportCredentials();
            if (form.ShowDialog() == DialogResult.OK)
                UpdateCurrentUser();
        }


        /// <summary>
        /// Unlike the other editors, closing this form never wakes the worker.
        /// </summary>
        public void ShowLdapMatchingGroups() 
        {
            FormLdapMatchingGroups form = new FormLdapMatchingGroups();
            form.ShowDialog();
        }
        

        /// <summary>
        /// A missing constant means restriction is on. Otherwise restriction is off only when the
        /// text parses as hexadecimal to exactly 0xaabb3268, so "00000001" or "xyz" both mean on.
        /// The setter writes only on a change, using "00000001" for on and "aabb3268" for off,
        /// which the getter reads back the same way.
        /// </summary>
        private bool DbAccessRestrictionEnabled
        {
            get
            {
                string result = ConstantsDalc.GetConstant("AccessRestrictionMode");
                if (result == null)
                    return true;
                uint s = 0;
                return uint.TryParse(result, System.Globalization.NumberStyles.HexNumber, null, out s) == false || s != 0xaabb3268;
            }
            set
            {
                if (DbAccessRestrictionEnabled != value)
                    ConstantsDalc.SetConstant("AccessRestrictionMode", value ? (string)"00000001" : (string)"aabb3268");
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Stops the worker as the main form closes, so it does not post to a form that is gone.
        /// </summary>
        private void OnMainFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_Thread.Stop();
        }

        /// <summary>
        /// Compares the three assignment maps. The key counts must match, and every assignment in
        /// each u1 list must be found, through List.Contains and so ResourceAssignment.Equals, in
        /// u2's list under the same key.
        /// </summary>
        private bool IsEqualResourcePrivileges(User u1, User u2)
        {
            if (u1.SourcePriveleges.Count != u2.SourcePriveleges.Count ||
                u1.OperatorPriveleges.Count != u2.OperatorPriveleges.Count ||
                u1.GroupPriveleges.Count != u2.GroupPriveleges.Count)
                return false;
            foreach (KeyValuePair<Guid, List<ResourceAssignment>> kvp in u1.SourcePriveleges)
            {
                if (!u2.SourcePriveleges.ContainsKey(kvp.Key))
                    return false;
                foreach (ResourceAssignment ra in kvp.Value)
                    if (!u2.SourcePriveleges[kvp.Key].Contains(ra))
                        return false;
            }
            foreach (KeyValuePair<Guid, List<ResourceAssignment>> kvp in u1.OperatorPriveleges)
            {
                if (!u2.OperatorPriveleges.ContainsKey(kvp.Key))
                    return false;
                foreach (ResourceAssignment ra in kvp.Value)
                    if (!u2.OperatorPriveleges[kvp.Key].Contains(ra))
                        return false;
            }
            foreach (KeyValuePair<Guid, List<ResourceAssignment>> kvp in u1.GroupPriveleges)
            {
                if (!u2.GroupPriveleges.ContainsKey(kvp.Key))
                    return false;
                foreach (ResourceAssignment ra in kvp.Value)
                    if (!u2.GroupPriveleges[kvp.Key].Contains(ra))
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. If restriction is on and no usable user is
        /// cached, it shows the login dialog; a failed or cancelled login closes the main form.
        /// Otherwise it raises OnRightsChanged. The flag and the user are read together under the
        /// lock.
        /// </summary>
        private void RightsWasChangedOutside() // Main thread
        {
            bool needToLogin;
            lock (this)
            {
                needToLogin = m_AccessRestrictionEnabled && (m_User == null || m_User.IsActual == false || m_User.IsBlocked);
            }
            if (needToLogin)
            {
                // The dialog has no owner, because this call is posted from the worker rather than
                // started from a form.
                if (Login(false, null) == false)
                {
                    m_MainForm.Close();
                    return;
                }
            }
            if (OnRightsChanged != null) OnRightsChanged();
        }

        /// <summary>
        /// Waits 60000 first, then repeats until NeedWork turns false after Stop. A changed
        /// database flag clears the user and posts to the UI. Otherwise, with restriction on and a
        /// user logged in, it reloads that user outside the lock and compares under it; a
        /// difference replaces the cache, logs the event and posts. Each pass pauses 30000, and an
        /// exception pauses 300000.
        /// </summary>
        private void ThreadFunc()
        {
            m_Thread.Sleep(60000);
            while (m_Thread.NeedWork)
            {
                try
                {
                    bool enabled = DbAccessRestrictionEnabled;
                    if (enabled != m_AccessRestrictionEnabled)
                    {
                        lock (this)
                        {
                            // The user is cleared first, so RightsWasChangedOutside forces a login
                            // when the flag has just turned on.
                            m_User = null;
                        }
                        m_AccessRestrictionEnabled = enabled;
                        m_MainForm.BeginInvoke(new MethodInvoker(RightsWasChangedOutside));
                    }
                    else if (m_AccessRestrictionEnabled == true)
                    {
                        Guid userId;
                        lock (this)
                        {
                            // The id is captured under the lock, and the database work below runs
                            // without it, so UI readers are not blocked.
                            userId = m_User == null ? Guid.Empty : m_User.ID;
                        }
                        if (userId != Guid.Empty)
                        {
                            User user = ArDalc.Instance.GetUser(userId);
                            GlobalPrivileges globalPrivileges = user.Privileges;
                            user.Roles = ArDalc.Instance.GetUserRoles(userId); // fill user roles
                            foreach (Role role in user.Roles)
                            {
                                globalPrivileges = globalPrivileges | role.Privileges;
                            }
                            ArDalc.Instance.GetUserResourcePrivileges(user);
                            Departament departament = ArDalc.Instance.GetDepartamentByUser(userId) ?? m_DummyDepartament;
                            var operatorsGroups = user.GroupPriveleges.Count > 0 ? LoadOperatorsGroups(user.GroupPriveleges.Keys) : new Dictionary<Guid, HashSet<Guid>>();
                            lock (this)
                            {
                                // Unlike LoadUserPrivileges, a change in blocking also counts.
                                // RightsWasChangedOutside then sees IsBlocked and forces a new
                                // login.
                                if (
                                    (user.IsActual == false && m_User.IsActual == true) ||
                                    m_GlobalPrivileges != globalPrivileges ||
                                    m_Departament.ID != departament.ID ||
                                    !IsEqualResourcePrivileges(m_User, user) ||
                                    user.IsBlocked != m_User.IsBlocked)
                                {
                                    m_User = user;
                                    m_GlobalPrivileges = globalPrivileges;
                                    m_Departament =
                                        departament != null ?
                                        departament :
                                        m_DummyDepartament;
                                    m_OperatorsGroups = operatorsGroups;
                                    DBLoggerLib.DBLogger.Instance.Write(m_User.UserName, EventType.Info, MessageID.NetUIUserRightsWasChanged);
                                    // BeginInvoke returns without waiting for the UI thread, so
                                    // posting while holding the lock does not block on
                                    // RightsWasChangedOutside.
                                    m_MainForm.BeginInvoke(new MethodInvoker(RightsWasChangedOutside));
                                }
                            }
                        }
                    }
                    m_Thread.Sleep(30000);
                }
                catch (Exception exc)
                {
                    // Any failure during a pass is logged, and the longer pause gives the database
                    // time before the next retry.
                    Log.Exception(exc).Debug("ArManager.ThreadFunc:");
                    m_Thread.Sleep(300000);
                }
            }
        }

        #endregion
    }
}

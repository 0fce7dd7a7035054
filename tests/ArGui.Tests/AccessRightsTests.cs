/*
 * Tests of the access-rights manager (ArManager, one per process) against the database (ArDalc,
 * one per machine). Each test makes users, roles, departaments and assignments under fresh random
 * names and then checks what ArManager.Instance reports: sign-in results, error types and the
 * rights of the signed-in user. ArManager's session carries over from one test to the next, so
 * most tests first sign in a new administrator with restriction on. Tests that switch restriction
 * off switch it back on in a finally block. The Watching and RightsChecked tests show a main
 * window and pump its messages so that ArManager's rechecking of rights can act while they wait.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using EnumDescriptors;
using Xunit;

namespace ArGui.Tests
{
    public class AccessRightsTests
    {
        // Job: sign in with a database user (OperatorUI Program's start with a user name).
        [Fact]
        public void Login_DatabaseUser_SignsInWithRolesAndDepartament()
        {
            // Starts from a known session: a fresh administrator signed in with restriction on,
            // whatever the previous test left behind.
            AccessRights.SignInAdministrator();
            Role role = AccessRights.NewRole(GlobalPrivileges.GP_ScoreCardView);
            User user = AccessRights.NewUser();
            user.Roles = new List<Role> { role };
            // The role list is put on the user object before SetUserRole is called with it; the
            // departament gets its users the same way at 576–577.
            ArDalc.Instance.SetUserRole(user);
            var departament = new Departament { Name = "dep" + Guid.NewGuid().ToString("N") };
            ArDalc.Instance.SetDepartament(departament);
            departament.Users = new List<User> { user };
            ArDalc.Instance.SetDepartamentUsers(departament);

            // The generated name is "u" plus lowercase hex, so upper-casing it, e.g. "u0a1b…" to
            // "U0A1B…", checks that sign-in matches the name in any case.
            Assert.True(ArManager.Instance.Login(user.UserName.ToUpperInvariant(), "secret"));

            Assert.Equal(ArManager.LoginErrorType.None, ArManager.Instance.ErrorType);
            Assert.Equal(user.ID, ArManager.Instance.User.ID);
            Assert.True(ArManager.Instance.CanShowDepartament(departament.ID));
            // The role grants only GP_ScoreCardView, and the user was made with no privileges of
            // its own, so delete and administrator rights stay off.
            Assert.True(ArManager.Instance.CanScoreCardView);
            Assert.False(ArManager.Instance.CanScoreCardDelete);
            Assert.False(ArManager.Instance.IsAdministrator);
        }

        // Job: a wrong password, a blocked user and an unknown user are refused, each with its error.
        [Fact]
        public void Login_WrongPasswordBlockedOrUnknownUser_Refused()
        {
            // No sign-in first: a refused login has to give its error whatever session came
            // before.
            User user = AccessRights.NewUser();

            Assert.False(ArManager.Instance.Login(user.UserName, "wrong"));
            Assert.Equal(ArManager.LoginErrorType.InvalidUserNameOrPassword, ArManager.Instance.ErrorType);
            // A failed sign-in leaves no user signed in.
            Assert.Null(ArManager.Instance.User);

            // Blocking is saved with SetUser again. A blocked user with the right password is
            // reported as UserNotFound, while an unknown name is reported as a password error.
            user.IsBlocked = true;
            ArDalc.Instance.SetUser(user);
            Assert.False(ArManager.Instance.Login(user.UserName, "secret"));
            Assert.Equal(ArManager.LoginErrorType.UserNotFound, ArManager.Instance.ErrorType);

            Assert.False(ArManager.Instance.Login("nobody" + Guid.NewGuid().ToString("N"), "secret"));
            Assert.Equal(ArManager.LoginErrorType.InvalidUserNameOrPassword, ArManager.Instance.ErrorType);
        }

        // A session ends and the next sign-in fails: nothing of the last user's rights is left.
        [Fact]
        public void Login_FailedAfterAnAdministrator_LeavesNoRights()
        {
            AccessRights.SignInAdministrator();
            // A second administrator who also belongs to a departament, so every check below would
            // pass while he is signed in.
            User admin = AccessRights.NewUser(GlobalPrivileges.GP_Administrator);
            var departament = new Departament { Name = "dep" + Guid.NewGuid().ToString("N") };
            ArDalc.Instance.SetDepartament(departament);
            departament.Users = new List<User> { admin };
            ArDalc.Instance.SetDepartamentUsers(departament);
            Assert.True(ArManager.Instance.Login(admin.UserName, admin.Password));

            // The wrong password is the only change, so each false below shows the failed sign-in
            // dropped the earlier rights.
            Assert.False(ArManager.Instance.Login(admin.UserName, "wrong"));

            Assert.Null(ArManager.Instance.User);
            Assert.False(ArManager.Instance.IsAdministrator);
            Assert.False(ArManager.Instance.CanShowEventLog);
            // A random ID names no operator, which only an administrator or an unrestricted
            // session can see.
            Assert.False(ArManager.Instance.CanShowOperator(Guid.NewGuid()));
            Assert.False(ArManager.Instance.CanShowDepartament(departament.ID));
        }

        // Job: the sign-in dialog (also Lock and SwitchUser) accepts the user's password and refuses another.
        [Fact]
        public void FormUserLogin_AcceptsPasswordRefusesWrongOne()
        {
            User user = AccessRights.NewUser();
            // The dialog opens with the name and a wrong password filled in, so the first OK must
            // leave it without an OK result and name the user in its message.
            using (var form = new FormUserLogin(user.UserName, "wrong"))
            {
                form.Show();
                var ok = (Button)form.Controls.Find("btnOK", true)[0];
                ok.PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Contains(user.UserName, form.Controls.Find("lblMessage", true)[0].Text);

                form.Controls.Find("txtPassword", true)[0].Text = "secret";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(user.ID, form.User.ID);
                // The returned user carries the password typed into the dialog.
                Assert.Equal("secret", form.User.Password);
            }

            // Locked: only the locked user's password opens it.
            User other = AccessRights.NewUser();
            // In the LockUser role the user is fixed in advance and the name box is read-only. The
            // other user exists only to show the dialog does not pick someone else.
            using (var form = new FormUserLogin())
            {
                form.User = user;
                form.WindowsFormRole = FormUserLogin.FormRoles.LockUser;
                form.Show();
                var name = (TextBox)form.Controls.Find("txtUserName", true)[0];
                Assert.True(name.ReadOnly);
                form.Controls.Find("txtPassword", true)[0].Text = "secret";
                ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.NotEqual(other.ID, form.User.ID);
            }
        }

        // Job: access restriction off and on, kept in the constant AccessRestrictionMode.
        [Fact]
        public void SetAccessRestrictionEnabled_SwitchesTheConstant()
        {
            // The administrator is kept so the finally block can sign in again.
            User admin = AccessRights.SignInAdministrator();
            try
            {
                // The same arguments as the fixture's call, with only the first one changed to
                // switch restriction off.
                Assert.True(ArManager.Instance.SetAccessRestrictionEnabled(false, null, true));
                Assert.False(ArManager.Instance.AccessRestrictionEnabled);
                // The stored constant's value for restriction off, compared with "00000001" for on
                // at 686.
                Assert.Equal("aabb3268", ConstantsDalc.GetConstant("AccessRestrictionMode"));
                // Without restriction everybody may do everything.
                Assert.True(ArManager.Instance.IsAdministrator);
                // A random operator ID passes too, showing the check is not made at all.
                Assert.True(ArManager.Instance.CanShowOperator(Guid.NewGuid()));
            }
            finally
            {
                // Switching on asks for an administrator's sign-in.
                Assert.True(ArManager.Instance.Login(admin.UserName, admin.Password));
                // Done in finally so that a failing assertion does not leave the shared database
                // with restriction off for later tests.
                ArManager.Instance.SetAccessRestrictionEnabled(true, null, true);
            }
            Assert.True(ArManager.Instance.AccessRestrictionEnabled);
            Assert.Equal("00000001", ConstantsDalc.GetConstant("AccessRestrictionMode"));
        }

        // A user that is no administrator cannot switch restriction on.
        [Fact]
        public void SetAccessRestrictionEnabled_OnlyByAnAdministrator()
        {
            AccessRights.SignInAdministrator();
            User user = AccessRights.NewUser(GlobalPrivileges.GP_ShowEventLog);
            Assert.True(ArManager.Instance.Login(user.UserName, user.Password));

            // The refusal also signs the non-administrator out.
            Assert.False(ArManager.Instance.SetAccessRestrictionEnabled(true, null, true));
            Assert.Null(ArManager.Instance.User);
        }

        // Silent switching off while nobody is signed in (as at the console's start) switches it off.
        [Fact]
        public void SetAccessRestrictionEnabled_SilentWhileNobodySignedIn()
        {
            User admin = AccessRights.SignInAdministrator();
            // The failed sign-in leaves nobody signed in, the state this test needs.
            Assert.False(ArManager.Instance.Login(admin.UserName, "wrong"));
            try
            {
                Assert.True(ArManager.Instance.SetAccessRestrictionEnabled(false, null, true));
                Assert.False(ArManager.Instance.AccessRestrictionEnabled);
                Assert.Equal("aabb3268", ConstantsDalc.GetConstant("AccessRestrictionMode"));
            }
            finally
            {
                // Switching back on needs an administrator signed in again.
                Assert.True(ArManager.Instance.Login(admin.UserName, admin.Password));
                ArManager.Instance.SetAccessRestrictionEnabled(true, null, true);
            }
        }

        // A signed-in user blocked while the console runs is asked to sign in again; signed in by nobody, the console closes.
        [Fact]
        public void UserBlockedWhileSignedIn_IsAskedToSignInAgain()
        {
            AccessRights.SignInAdministrator();
            User user = AccessRights.NewUser(GlobalPrivileges.GP_ShowEventLog);
            Assert.True(ArManager.Instance.Login(user.UserName, user.Password));
            AccessRights.Watching(main =>
            {
                // The block is written to the database after sign-in; ArManager sees it only when
                // it checks the user's rights.
                user.IsBlocked = true;
                ArDalc.Instance.SetUser(user);
                bool asked = false;
                // Every 50 ms the timer looks for a visible sign-in dialog and cancels it. Its
                // ticks run while messages are pumped, in RightsChecked's loop or in the dialog's
                // own loop.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        FormUserLogin login = Application.OpenForms.OfType<FormUserLogin>().FirstOrDefault(f => f.Visible);
                        if (login == null)
                            return;
                        asked = true;
                        login.DialogResult = DialogResult.Cancel;
                    };
                    timer.Start();
                    // RightsChecked rechecks rights and pumps messages until the main window is
                    // disposed, at most 200 × 50 ms = 10 s. Cancelling the sign-in is expected to
                    // close that window.
                    Assert.True(AccessRights.RightsChecked(() => main.IsDisposed));
                }
                Assert.True(asked);
                Assert.Null(ArManager.Instance.User);
            });
        }

        // The operators of a group are shown by the group's right: after switching to a user with that right, and
        // when the signed-in user gets that right while the console runs.
        [Fact]
        public void SwitchUser_ShowsTheOperatorsOfTheOtherUsersGroups()
        {
            AccessRights.SignInAdministrator();
            // Takes the first operator found through the groups, so the database must hold at
            // least one.
            CTIOperator op = CTIDALC.Instance.GetOperatorsByGroups(true).First();
            User first = AccessRights.NewUser();
            User other = AccessRights.NewUser();
            // Only the other user gets state monitoring of the operator's group; the first has no
            // assignment.
            ArDalc.Instance.SetAssignment(new Assignment { UserID = other.ID, Type = Assignment.ResourceType.Group, Privileges = ResourcePrivileges.RP_StateMonitoring, Groups = new List<CTIGroup> { op.Group } });
            Assert.True(ArManager.Instance.Login(first.UserName, first.Password));
            Assert.False(ArManager.Instance.CanShowOperator(op.ID));

            // The switch is made by ID, with no password.
            Assert.True(ArManager.Instance.SwitchUser(other.ID));

            Assert.True(ArManager.Instance.CanShowOperator(op.ID));
        }

        // A blocked user is not switched to; the signed-in user stays.
        [Fact]
        public void SwitchUser_ToABlockedUser_Refused()
        {
            AccessRights.SignInAdministrator();
            User first = AccessRights.NewUser();
            // The blocked user holds GP_ShowEventLog, so the false at 782 shows the rights are
            // still the first user's and not the blocked user's.
            User blocked = AccessRights.NewUser(GlobalPrivileges.GP_ShowEventLog);
            blocked.IsBlocked = true;
            ArDalc.Instance.SetUser(blocked);
            Assert.True(ArManager.Instance.Login(first.UserName, first.Password));

            Assert.False(ArManager.Instance.SwitchUser(blocked.ID));

            Assert.Equal(first.ID, ArManager.Instance.User.ID);
            Assert.False(ArManager.Instance.CanShowEventLog);
        }

        /// <summary>
        /// Job: a group assignment saved while the user is signed in shows the group's operators
        /// once rights are rechecked, without a new sign-in.
        /// </summary>
        [Fact]
        public void GroupAssignedWhileSignedIn_ShowsItsOperators()
        {
            AccessRights.SignInAdministrator();
            CTIOperator op = CTIDALC.Instance.GetOperatorsByGroups(true).First();
            User user = AccessRights.NewUser();
            Assert.True(ArManager.Instance.Login(user.UserName, user.Password));
            AccessRights.Watching(main =>
            {
                // The assignment is written after the main window is watched, so only the recheck
                // can bring it in.
                ArDalc.Instance.SetAssignment(new Assignment { UserID = user.ID, Type = Assignment.ResourceType.Group, Privileges = ResourcePrivileges.RP_StateMonitoring, Groups = new List<CTIGroup> { op.Group } });
                // Waits until the group becomes visible, at most 10 s; the operator check after it
                // follows from the group's right.
                Assert.True(AccessRights.RightsChecked(() => ArManager.Instance.CanShowGroup(op.Group.ID)));
                Assert.True(ArManager.Instance.CanShowOperator(op.ID));
            });
        }
    }
}

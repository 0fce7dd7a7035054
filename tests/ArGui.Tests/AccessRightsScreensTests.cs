/*
 * Drives the access-rights screens (the users screen, the user-rights dialog, the roles screen and
 * the department forms) much as a person would, then checks the outcome twice: once in the
 * database through ArDalc, and once through an ArManager sign-in. The screens' private controls
 * and handlers are reached by name through the AccessRights helpers. Field fetches a control, and
 * Call invokes a handler with the arguments a real event would pass. Driving runs a trigger and
 * works the dialog that opens, while Answering supplies the reply to any confirmation and returns
 * what was shown. Each test first signs in an administrator and then creates its own users and
 * roles under random names, so repeated runs do not collide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using EnumDescriptors;
using Xunit;

namespace ArGui.Tests
{
    public class AccessRightsScreensTests
    {
        /// <summary>
        /// Finds the users grid's row wrapper for one user, which is the object the grid's context
        /// menu passes to the form. Single fails the test if that user is missing from the grid or
        /// appears twice.
        /// </summary>
        private static UserWrapper Row(FormUsersRoles _form, Guid _userId)
        {
            return AccessRights.Field<UCUserGrid>(_form, "ucUserRole1").Users.Single(x => x.Id == _userId);
        }

        // Job: block, unblock and delete a user in the users screen.
        [Fact]
        public void FormUsersRoles_BlockUnblockDeleteUser()
        {
            // Every test begins as an administrator, because ArManager checks the rights of
            // whoever is signed in.
            AccessRights.SignInAdministrator();
            User user = AccessRights.NewUser();
            using (var form = new FormUsersRoles())
            {
                form.Show();
                // Calls the grid's context-menu handler directly, with the action and the selected
                // rows, exactly as the menu would.
                AccessRights.Call(form, "ucUserRole1_ActionsWithUsers", UserContextMenuAction.Blocked, new List<UserWrapper> { Row(form, user.ID) });
                Assert.True(ArDalc.Instance.GetUser(user.ID).IsBlocked);

                AccessRights.Call(form, "ucUserRole1_ActionsWithUsers", UserContextMenuAction.Unblocked, new List<UserWrapper> { Row(form, user.ID) });
                // Unblocking is confirmed in two ways: the stored IsActual flag, and a successful
                // sign-in. That sign-in replaces the current user, so the administrator must sign
                // back in before the delete, which needs administrator rights.
                Assert.True(ArDalc.Instance.GetUser(user.ID).IsActual);
                Assert.True(ArManager.Instance.Login(user.UserName, user.Password));
                AccessRights.SignInAdministrator();

                // Remove asks for confirmation first, and Yes lets it go ahead.
                AccessRights.Answering(DialogResult.Yes, () =>
                    AccessRights.Call(form, "ucUserRole1_ActionsWithUsers", UserContextMenuAction.Remove, new List<UserWrapper> { Row(form, user.ID) }));
                Assert.DoesNotContain(ArDalc.Instance.GetUsers(), x => x.ID == user.ID);
                // Once the user is deleted, the same name and password no longer sign in.
                Assert.False(ArManager.Instance.Login(user.UserName, user.Password));
            }
        }

        // Job: a new user made in the users screen (its account page and roles), then able to sign in.
        [Fact]
        public void FormUsersRoles_NewUser()
        {
            AccessRights.SignInAdministrator();
            // The name is "u" followed by the first 10 hex digits of a new GUID, which makes 11
            // characters. It is unique per run, so the Single lookup below finds exactly one user.
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var form = new FormUsersRoles();
            form.Show();
            // The second lambda clicks New User, and the first fills in the FormUserRights dialog
            // that this click opens. The three text boxes hold the name, the password and the
            // repeated password, and the two passwords must match.
            AccessRights.Driving<FormUserRights>(rights =>
                {
                    // the side bar shows its groups' and items' texts, not their keys
                    Assert.Equal(new[] { "User", "User rights", "Roles", "Resources", "Channels", "Operators", "Groups", "Departments" },
                                 AccessRights.Field<Control>(rights, "ultraListBar1").Controls.Cast<Control>().Select(c => c.Text));
                    var edit = AccessRights.Field<UCEditUser>(rights, "ucEditUser1");
                    AccessRights.Field<TextBox>(edit, "txtUserName").Text = name;
                    AccessRights.Field<TextBox>(edit, "txtUserPassword").Text = "pw-" + name;
                    AccessRights.Field<TextBox>(edit, "txtUserRetypedPassword").Text = "pw-" + name;
                }, () => AccessRights.Call(form, "btnNewUser_Click", form, EventArgs.Empty));
            // The form is hidden but stays alive, so that its grid can still be read after the
            // dialog closes.
            form.Hide();

            User user = ArDalc.Instance.GetUsers().Single(x => x.UserName == name);
            // The grid shows the new user without being reopened, which proves the form refreshes
            // itself after saving.
            Assert.Contains(AccessRights.Field<UCUserGrid>(form, "ucUserRole1").Users, x => x.Id == user.ID);
            Assert.True(ArManager.Instance.Login(name, "pw-" + name));
        }

        // Job: a user's privileges changed in the users screen are saved (its audit of each changed privilege reads the
        // privilege texts in the user's language).
        [Fact]
        public void FormUsersRoles_EditedPrivileges_AreSaved()
        {
            AccessRights.SignInAdministrator();
            User user = AccessRights.NewUser();
            using (var form = new FormUsersRoles())
            {
                form.Show();
                // EditUser opens the rights dialog for the selected row. Any message is answered
                // with OK, and the result collects what was shown.
                var shown = AccessRights.Answering(DialogResult.OK, () => AccessRights.Driving<FormUserRights>(rights =>
                    {
                        var list = AccessRights.Field<UCActions>(AccessRights.Field<UCEditUser>(rights, "ucEditUser1"), "ucGlobalPriveleges")
                            .Controls.OfType<CheckedListBox>().Single();
                        // Each item of the checked list box has a public Bit field holding the
                        // privilege's value. Reading it by reflection and casting to long finds
                        // the index of the event-log privilege.
                        int item = list.Items.Cast<object>().ToList().FindIndex(x =>
                            (long)x.GetType().GetField("Bit").GetValue(x) == (long)GlobalPrivileges.GP_ShowEventLog);
                        list.SetItemChecked(item, true);
                    }, () => AccessRights.Call(form, "EditUser", Row(form, user.ID), false)));
                // An empty list means the save raised no message.
                Assert.Empty(shown);
                // Because the stored set must equal the event-log privilege exactly, this checks
                // that the saved privileges hold that one bit and nothing else.
                Assert.Equal(GlobalPrivileges.GP_ShowEventLog, ArDalc.Instance.GetUser(user.ID).Privileges);
            }
        }

        // The last administrators are not deleted: removing every administrator of the list is refused.
        [Fact]
        public void FormUsersRoles_RemovingAllAdministratorsRefused()
        {
            AccessRights.SignInAdministrator();
            using (var form = new FormUsersRoles())
            {
                form.Show();
                // Takes every active administrator the grid shows; blocked administrators are left
                // out of the selection.
                var admins = AccessRights.Field<UCUserGrid>(form, "ucUserRole1").Users.Where(x => x.IsAdmin && !x.IsBlocked).ToList();
                var shown = AccessRights.Answering(DialogResult.OK, () =>
                    AccessRights.Call(form, "ucUserRole1_ActionsWithUsers", UserContextMenuAction.Remove, admins));
                // The removal is refused with a single message, and every selected administrator
                // is still in the database.
                Assert.Single(shown);
                Assert.All(admins, a => Assert.Contains(ArDalc.Instance.GetUsers(), x => x.ID == a.Id));
            }
        }

        // Every active administrator and a blocked one selected together are refused too: the blocked one is not
        // counted. The list holds only this test's administrators, so that the database's others stay out of reach.
        [Fact]
        public void FormUsersRoles_RemovingAllAdministratorsAndABlockedOneRefused()
        {
            User admin = AccessRights.SignInAdministrator();
            // Creates a second administrator and stores it as blocked. The refusal then has to
            // ignore it when it counts how many administrators would remain.
            User blocked = AccessRights.NewUser(GlobalPrivileges.GP_Administrator);
            blocked.IsBlocked = true;
            ArDalc.Instance.SetUser(blocked);
            using (var form = new FormUsersRoles())
            {
                form.Show();
                var grid = AccessRights.Field<UCUserGrid>(form, "ucUserRole1");
                // Both rows are fetched from the original grid before its list is replaced. After
                // the replacement, the grid and the selection hold only these two users.
                grid.Users = new BindingList<UserWrapper> { Row(form, admin.ID), Row(form, blocked.ID) };
                var shown = AccessRights.Answering(DialogResult.Yes, () =>
                    AccessRights.Call(form, "ucUserRole1_ActionsWithUsers", UserContextMenuAction.Remove, grid.Users.ToList()));
                // Exactly one message is shown and neither user is deleted, so the blocked
                // administrator did not count as one that would remain.
                Assert.Single(shown);
                Assert.Contains(ArDalc.Instance.GetUsers(), x => x.ID == admin.ID);
                Assert.Contains(ArDalc.Instance.GetUsers(), x => x.ID == blocked.ID);
            }
        }

        // Job: a user's account, roles and rights saved as the users screen saves them (one batch run with the logger).
        [Fact]
        public void SavingUserRights_AsOneBatch_TakesEffectAtSignIn()
        {
            AccessRights.SignInAdministrator();
            Role role = AccessRights.NewRole(GlobalPrivileges.GP_QMTaskCreate);
            // The user and its role link exist only in memory at this point; the batch below is
            // what saves them.
            var user = new User { UserName = "u" + Guid.NewGuid().ToString("N").Substring(0, 10), Password = "p1", Roles = new List<Role> { role } };
            CTIOperator op = CTIDALC.Instance.GetOperators(true).First();
            var assignment = new Assignment
            {
                Name = "Operator 1",
                Type = Assignment.ResourceType.Operator,
                Privileges = ResourcePrivileges.RP_SoundPlayback,
                Operators = new List<CTIOperator> { op }
            };

            var batch = new StringBuilder();
            // The command texts are joined in order: the user, then its roles, then the
            // assignment. Each later row refers to the user written by an earlier one.
            batch.AppendLine(ArDalc.Instance.GetSetUserSqlCommandText(user));
            batch.AppendLine(ArDalc.Instance.GetSetUserRoleSqlCommandText(user));
            // The assignment takes its UserID from user.ID only after the user's command text has
            // been built.
            assignment.UserID = user.ID;
            batch.AppendLine(ArDalc.Instance.GetSetAssignmentSqlCommandText(assignment));
            // Runs the whole batch in a single call, logged under the signed-in administrator's
            // name and the target user's ID.
            ArDalc.Instance.ExecuteWithLogger(SL2Module.SecurityManager, ArManager.Instance.User.UserName, userId: user.ID, parameters: batch.ToString());

            Assert.True(ArManager.Instance.Login(user.UserName, "p1"));
            Assert.True(ArManager.Instance.CanCreateQMTask);
            // The operator assignment grants both sight of the operator and playback of its
            // records.
            Assert.True(ArManager.Instance.CanShowOperator(op.ID));
            Assert.True(ArManager.Instance.CanPlaybackOperatorRecords(op.ID));
            // A random operator ID matches no assignment, so it stays hidden, which shows the
            // rights are limited to the listed operators.
            Assert.False(ArManager.Instance.CanShowOperator(Guid.NewGuid()));

            // An assignment with no resources left is deleted by the next save.
            ArDalc.Instance.ExecuteWithLogger(SL2Module.SecurityManager, user.UserName, userId: user.ID,
                                              parameters: ArDalc.Instance.GetDeleteAssignmentSqlCommandText(assignment.ID));
            Assert.Empty(ArDalc.Instance.GetUserAssignments(user.ID));
        }

        // Job: a role's rights, saved and deleted in the roles screen, reach its users.
        [Fact]
        public void FormRoles_SaveAndDeleteRole()
        {
            AccessRights.SignInAdministrator();
            User user = AccessRights.NewUser();
            CTIGroup group = CTIDALC.Instance.GetGroups().First();
            using (var form = new FormRoles())
            {
                // The role name is "r" followed by 8 hex digits, unique for each run. The role
                // carries only the event-log privilege.
                var role = new RoleWrapper("r" + Guid.NewGuid().ToString("N").Substring(0, 8)) { Priveleges = GlobalPrivileges.GP_ShowEventLog };
                var assignment = new Assignment { Name = "Group", Type = Assignment.ResourceType.Group, Privileges = ResourcePrivileges.RP_StateMonitoring, Groups = new List<CTIGroup> { group } };
                // Saves the role together with one group assignment, and it then appears in the
                // form's Roles list.
                form.SaveRole(role, new List<Assignment> { assignment }, true);
                Assert.Contains(role, form.Roles);

                user.Roles = new List<Role> { role.Role };
                // Links the user to the role; the rights are resolved at sign-in, which is why the
                // sign-in below is needed.
                ArDalc.Instance.SetUserRole(user);
                Assert.True(ArManager.Instance.Login(user.UserName, user.Password));
                Assert.True(ArManager.Instance.CanShowEventLog);
                // Both the role's global privilege and its group assignment reach the user through
                // the role.
                Assert.True(ArManager.Instance.CanShowGroup(group.ID));

                // Signs the administrator back in, because DeleteRole runs as the current user.
                AccessRights.SignInAdministrator();
                Assert.True(form.DeleteRole(role));
                Assert.DoesNotContain(ArDalc.Instance.GetRoles(), r => r.ID == role.Id);
                // Deleting the role also removes it from the users that held it.
                Assert.Empty(ArDalc.Instance.GetUserRoles(user.ID));
            }
        }

        // Job: a department with its users and operators; a right on the department is a right on its operators.
        [Fact]
        public void Departament_UsersOperatorsAndItsRights()
        {
            AccessRights.SignInAdministrator();
            User member = AccessRights.NewUser();
            CTIOperator op = CTIDALC.Instance.GetOperators(true).First();
            // The name is "dep" followed by 8 hex digits. The edit form gets an empty list of
            // existing departments and null as its second argument.
            var departament = new DepartamentWrapper("dep" + Guid.NewGuid().ToString("N").Substring(0, 8));
            using (var edit = new FormEditDepartament(new BindingList<DepartamentWrapper>(), null))
            {
                edit.DepartamentName = departament.Name;
                edit.Show();
                // Clicking the accept button ends the dialog with OK. The department the form
                // built is then read from returnDepartament.
                edit.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, edit.DialogResult);
                departament = edit.returnDepartament;
            }
            // The department must be stored first, because its user and operator links are saved
            // afterwards by their own calls.
            ArDalc.Instance.SetDepartament(departament.Departament);
            departament.Departament.Users = new List<User> { member };
            departament.Departament.Operators = new List<CTIOperator> { op };
            ArDalc.Instance.SetDepartamentUsers(departament.Departament);
            ArDalc.Instance.SetDepartamentOperators(departament.Departament);

            var usersForm = new FormDepartamentUsers(departament.Departament);
            usersForm.Show();
            // The department-users form shows exactly the one member that was saved.
            Assert.Equal(new[] { member.ID }, usersForm.SelectedDepartament.Users.Select(x => x.ID));
            usersForm.Close(); usersForm.Dispose();
            var operatorsForm = new FormDepartamentOperators(departament.Departament);
            operatorsForm.Show();
            Assert.Contains(operatorsForm.SelectedDepartament.Operators, x => x.ID == op.ID);
            operatorsForm.Close(); operatorsForm.Dispose();
            // Called with Guid.Empty, the listing leaves out the operator that now belongs to this
            // department.
            Assert.DoesNotContain(ArDalc.Instance.GetDepartamentOperators(Guid.Empty, false), x => x.ID == op.ID);

            User supervisor = AccessRights.NewUser();
            // The supervisor's right is on the department as a whole, not on any single operator.
            ArDalc.Instance.SetAssignment(new Assignment
            {
                UserID = supervisor.ID,
                Type = Assignment.ResourceType.Departament,
                Privileges = ResourcePrivileges.RP_StateMonitoring,
                Departaments = new List<Departament> { departament.Departament }
            });
            Assert.True(ArManager.Instance.Login(supervisor.UserName, supervisor.Password));
            // The operator becomes visible only through its department, which shows that a right
            // on the department applies to its operators.
            Assert.True(ArManager.Instance.CanShowOperator(op.ID));
            Assert.Equal(departament.ID, ArDalc.Instance.GetDepartamentByOperator(op.ID).ID);
            // Looking up by a member returns the users of that member's department, which here is
            // the member alone.
            Assert.Equal(new[] { member.ID }, ArDalc.Instance.GetDepartamentUsersByUser(member.ID).Select(x => x.ID));
        }

        // The schedule of an assignment: days of the week with hours, and a span of dates.
        [Fact]
        public void ResourcePrivileges_FollowTheAssignmentSchedule()
        {
            AccessRights.SignInAdministrator();
            User user = AccessRights.NewUser();
            CTIOperator op = CTIDALC.Instance.GetOperators(true).First();
            Source source = SourceDALC.Instance.GetSources().First();
            // Times are seconds after midnight: 9 * 3600 = 32400 is 09:00, and 18 * 3600 = 64800
            // is 18:00. Playback is allowed only on Mondays within those hours.
            ArDalc.Instance.SetAssignment(new Assignment
            {
                UserID = user.ID,
                Type = Assignment.ResourceType.Operator,
                Privileges = ResourcePrivileges.RP_SoundPlayback,
                Operators = new List<CTIOperator> { op },
                SheduleDays = new List<ScheduleDay> { new ScheduleDay { DayOfWeek = DayOfWeek.Monday, FromTime = 9 * 3600, ToTime = 18 * 3600 } }
            });
            // The export right holds only for calls whose start time falls within the given span
            // of dates.
            ArDalc.Instance.SetAssignment(new Assignment
            {
                UserID = user.ID,
                Type = Assignment.ResourceType.Source,
                Privileges = ResourcePrivileges.RP_RecordsExport,
                Sources = new List<Source> { source },
                ScheduleInterval = new ScheduleInterval { FromDate = new DateTime(2026, 1, 1), ToDate = new DateTime(2026, 1, 31) }
            });
            Assert.True(ArManager.Instance.Login(user.UserName, user.Password));

            // Both times fall on a Monday. At 10:00 the time is inside the 09:00 to 18:00 window;
            // at 20:00 it is past the end.
            DateTime mondayMorning = new DateTime(2026, 1, 5, 10, 0, 0), mondayNight = new DateTime(2026, 1, 5, 20, 0, 0);
            Assert.True(ArManager.Instance.GetResourcePrivileges(op.ID, null, mondayMorning).CanPlaybackAnyFile);
            Assert.False(ArManager.Instance.GetResourcePrivileges(op.ID, null, mondayNight).CanPlaybackAnyFile);
            // AddDays(1) moves to Tuesday, which has no schedule entry, so playback is refused
            // even at 10:00.
            Assert.False(ArManager.Instance.GetResourcePrivileges(op.ID, null, mondayMorning.AddDays(1)).CanPlaybackAnyFile);

            // The operator ID is random, so no operator assignment matches and only the source
            // assignment can grant access. The start time lies inside its span of dates.
            var call = new Call { m_SourceID = source.SourceID, m_OperatorID = Guid.NewGuid(), m_StartTime = new DateTime(2026, 1, 20, 12, 0, 0), m_isBWListProcessed = true };
            Assert.True(ArManager.Instance.CanShow(call));
            Assert.True(ArManager.Instance.GetResourcePrivileges(call).CanRecordsExport);
            // Moving the start time past the end of the span takes away both the sight of the call
            // and the export right.
            call.m_StartTime = new DateTime(2026, 2, 1, 12, 0, 0);
            Assert.False(ArManager.Instance.CanShow(call));
            Assert.False(ArManager.Instance.GetResourcePrivileges(call).CanRecordsExport);
        }
    }
}

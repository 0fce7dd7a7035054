using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc.AR;
using EnumDescriptors;
using Xunit;

namespace ArGui.Tests
{
    public class AccessRightsLdapTests
    {
        // Job: a directory user signs in as DOMAIN\name with the roles matched to his directory groups.
        [Fact]
        public void Login_DirectoryUser_GetsTheRolesOfHisGroups()
        {
            AccessRights.SignInAdministrator();
            LdapDomain domain = AccessRights.NewDomain(
                "<directory><group name='Supervisors'/><group name='Others'/>" +
                "<user name='ivanov' password='pw1'><member group='Supervisors'/></user>" +
                "<user name='petrov' password='pw2'><member group='Others'/></user></directory>");
            Role role = AccessRights.NewRole(GlobalPrivileges.GP_ScoreCardCreate);

            var form = new FormLdapMatchingGroups();
            form.Show();
            // The form opens on the first domain by name, which need not be this one; the box shows the domains' names.
            var domains = form.Controls.OfType<ComboBox>().Single();
            domains.SelectedItem = ((List<LdapDomain>)domains.DataSource).Single(d => d.Id == domain.Id);
            Assert.Equal(domain.Name, domains.Text);
            var grid = (DataGridView)form.Controls.Find("gridGroups", true)[0];
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Group"].Value == domain.Name + "\\Supervisors");
            row.Cells["Role"].Value = role.RoleName;
            form.Save();
            form.Hide();

            Assert.True(ArManager.Instance.Login(domain.Name + "\\ivanov", "pw1", true));
            Assert.True(ArManager.Instance.CanScoreCardCreate);
            Assert.Equal(new[] { role.ID }, ArDalc.Instance.GetUserRoles(ArManager.Instance.User.ID).Select(r => r.ID));

            // A wrong password, a group without a role and an unknown domain are refused, each with its error.
            Assert.False(ArManager.Instance.Login(domain.Name + "\\ivanov", "bad", true));
            Assert.Equal(ArManager.LoginErrorType.InvalidUserNameOrPassword, ArManager.Instance.ErrorType);
            Assert.False(ArManager.Instance.Login(domain.Name + "\\petrov", "pw2", true));
            Assert.Equal(ArManager.LoginErrorType.UserNotFound, ArManager.Instance.ErrorType);
            Assert.False(ArManager.Instance.Login("NODOMAIN\\ivanov", "pw1", true));
            Assert.Equal(ArManager.LoginErrorType.InvalidDomain, ArManager.Instance.ErrorType);

            AccessRights.DropDomain(domain);
        }

        // Job: the directory import form opens on the user's last search (its text, directory and users or groups), as
        // it was when the form was closed. No directory answers at this address: the search's error is answered.
        [Fact]
        public void FormImportCredentials_OpensOnTheLastSearch()
        {
            AccessRights.SignInAdministrator();
            string text = "n" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AccessRights.Answering(DialogResult.OK, () =>
            {
                var form = new FormImportCredentials();
                form.Show();
                WaitIdle(form);
                AccessRights.Field<TextBox>(form, "tbLdapUrl").Text = "LDAP://localhost:1/DC=example,DC=com";
                AccessRights.Field<TextBox>(form, "tbFilter").Text = text;
                AccessRights.Field<RadioButton>(form, "rbGroups").Checked = true;
                AccessRights.Field<Button>(form, "btnSearch").PerformClick();
                WaitIdle(form);
                form.Close();
            });

            using (var form = new FormImportCredentials())
            {
                Assert.Equal(text, AccessRights.Field<TextBox>(form, "tbFilter").Text);
                Assert.True(AccessRights.Field<RadioButton>(form, "rbGroups").Checked);
            }
        }

        // Job: the import wizard's directory page takes the domain that the imported users' names get from the
        // directory's address, written in small letters as well.
        [Fact]
        public void LdapImportSettingsPage_TakesTheDomainFromALowerCaseAddress()
        {
            using (var page = new UCLdapSettings { ValuesTable = new System.Collections.Hashtable() })
            {
                AccessRights.Field<Control>(page, "utxteditLdapUrl").Text = "LDAP://localhost/dc=example,dc=com";
                page.Apply();
                Assert.Equal("example", ((LdapImportSettings)page.ValuesTable["settings"]).Domain);
            }
        }

        private static void WaitIdle(FormImportCredentials _form)
        {
            var worker = AccessRights.Field<System.ComponentModel.BackgroundWorker>(_form, "bgWorker");
            for (int i = 0; i < 600 && worker.IsBusy; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.False(worker.IsBusy);
        }
    }
}

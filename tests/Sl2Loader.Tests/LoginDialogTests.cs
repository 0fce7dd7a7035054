using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataService;
using Xunit;

namespace Sl2Loader.Tests
{
    /// <summary>
    /// The launcher's login dialog as Program.Main fills and reads it.
    /// </summary>
    public class LoginDialogTests
    {
        // Job: the dialog opens on the last choices, offers the name last used with the method the
        // user switches to, and hands back the profile typed or chosen; a Windows login leaves the
        // account to the console (no name, no password).
        [Fact]
        public void FormUserLogin_GivesBackTheUsersChoices()
        {
            var profiles = new List<ConnectionItem> { new ConnectionItem("host-a", false), new ConnectionItem("host-b", true) };
            using (var form = new FormUserLogin
            {
                UserName = "last",
                ConnectionProfiles = profiles,
                SelectedProfile = profiles[1],
                LastSmartLoggerUserName = "operator",
                LastLdapUserName = @"DOMAIN\ldapuser"
            })
            {
                form.SetAuthenticationMethod(false, false);
                form.Show();
                Assert.Equal("last", form.UserName);
                Assert.Same(profiles[1], form.SelectedProfile);

                var radios = form.Controls.OfType<RadioButton>().ToList();
                radios[2].Checked = true;
                Assert.Equal(@"DOMAIN\ldapuser", form.UserName);
                Assert.True(form.UseLdapAuthentication && !form.UseWindowsAuthentication);

                radios[1].Checked = true;
                Assert.Equal(string.Empty, form.UserName);
                Assert.True(form.UseWindowsAuthentication && form.UseLdapAuthentication);
                Assert.Equal(string.Empty, form.Password);

                form.Controls.OfType<Infragistics.Win.UltraWinEditors.UltraComboEditor>().Single().Text = "host-c";
                Assert.Equal("host-c", form.SelectedProfile.Name);
                Assert.DoesNotContain(form.SelectedProfile, profiles);
            }
        }
    }
}

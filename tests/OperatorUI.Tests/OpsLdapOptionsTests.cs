/*
 * Adds a directory server through the LDAP page of the options dialog and checks that pressing OK
 * stores exactly one more domain under the new name. The name gets a random suffix so it matches
 * no existing domain, and the domain is removed through ArDalc afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dalc.AR;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The options dialog's directory (LDAP) servers page: a server added there is kept in [Rights].[LdapDomain] on OK.
    /// </summary>
    public class OpsLdapOptionsTests
    {
        [Fact]
        public void LdapPage_AddedServerIsKept()
        {
            LoginAdmin();
            string name = "OPS" + Guid.NewGuid().ToString("N").Substring(0, 6);
            int before = ArDalc.Instance.GetLdapDomainList().Count();
            using (var form = new FormOptions())
            {
                form.Show();
                // The LDAP page is looked up across all tab pages, and Single fails if it is
                // missing or appears twice.
                var ldap = Field<TabControl>(form, "m_Tabs").TabPages.Cast<TabPage>().SelectMany(t => t.Controls.OfType<UCOptionsLdap>()).Single();
                Click(Field<Button>(ldap, "btnAdd"));
                var grid = Field<PropertyGrid>(ldap, "propertyGridSettings");
                var settings = (RALMEFEN.SmartLogger2.LDAP_Provider.DirectoryServiceSettings)((PropertyGridUtils.PropDispNameWrapper)grid.SelectedObject).Unwrap;
                settings.DomainName = name;
                settings.ServerName = "localhost";
                // CloseDialogs answers any form that pressing OK raises, so the save can complete
                // without user input.
                CloseDialogs<Form>(() => Click(Field<Button>(form, "m_BtnOk")));
            }
            Assert.Equal(before + 1, ArDalc.Instance.GetLdapDomainList().Count());
            LdapDomain added = ArDalc.Instance.GetLdapDomainList().Single(d => d.Name == name);
            ArDalc.Instance.DeleteLdapDomain(added.Id);
        }
    }
}

namespace OperatorUI
{
    /// <summary>
    /// The directory (LDAP) servers page: loaded with the dialog, saved on OK
    /// </summary>
    public partial class FormOptions
    {
        private UCOptionsLdapController m_LdapController;

        private void AddLdapPage()
        {
            var page = new UCOptionsLdap();
            m_LdapController = new UCOptionsLdapController(new UCOptionsLdapModel()) { View = page };
            AddPage("LDAP", page);
            m_LdapController.Load();
        }
    }
}

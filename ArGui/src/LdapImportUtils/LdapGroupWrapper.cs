/*
 * Pairs an LDAP group name with the users found in it. ImportResultCommiter turns each such group
 * into a Role and links its users to that role.
 */
using System;
using System.ComponentModel;

namespace ArGui.LdapImportUtils
{
    [Serializable]
    public class LdapGroupWrapper
    {
        private string groupName;

        public string GroupName
        {
            get
            {
                return groupName;
            }

            set
            {
                groupName = value;
            }
        }

        BindingList<LdapUserWrapper> users = new BindingList<LdapUserWrapper>();

        public BindingList<LdapUserWrapper> Users
        {
            get
            {
                return users;
            }

            set
            {
                users = value;
            }
        }
    }
}

/*
 * Carries the user and role lists from makeUserAndRoles to Commit. The constructor replaces the
 * initial empty lists with the given ones, so null arguments leave null fields.
 */
using System.Collections.Generic;

namespace ArGui.LdapImportUtils
{
    public class UsersAndRoles
    {
        public List<Dalc.AR.User> users = new List<Dalc.AR.User>();
        public List<Dalc.AR.Role> roles = new List<Dalc.AR.Role>();
        public UsersAndRoles(List<Dalc.AR.User> users, List<Dalc.AR.Role> roles)
        {
            this.users = users;
            this.roles = roles;
        }
    }
}

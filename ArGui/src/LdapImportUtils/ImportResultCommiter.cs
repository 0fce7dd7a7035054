/*
 * Writes the result of an LDAP import to the data layer. makeUserAndRoles gathers each user once,
 * prefixes each user's name with the domain, and creates one Role per group linked to that group's
 * users. Commit then stores the roles whose name is not yet present, and afterwards the users
 * whose name is not yet present, together with their role links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace ArGui.LdapImportUtils
{
    class ImportResultCommiter
    {
        private static UsersAndRoles makeUserAndRoles(BindingList<LdapUserWrapper> users, BindingList<LdapGroupWrapper> groups, string domain)
        {
            List<Dalc.AR.User> users_ = new List<Dalc.AR.User>();
            List<Dalc.AR.Role> roles_ = new List<Dalc.AR.Role>();
            foreach (LdapUserWrapper wrap in users)
            {
                // Contains uses the User type's equality. Because the name is rewritten only when
                // a user is first added, a user listed both directly and in groups gets one
                // prefix.
                if (!users_.Contains(wrap.User))
                {
                    users_.Add(wrap.User);
                    // Sets the name to the domain, a backslash, then the user's string form;
                    // UserHelper.IsLdapUser later recognizes names with exactly one backslash.
                    wrap.User.UserName = domain + "\\" + wrap.User;
                }
            }

            foreach (LdapGroupWrapper groupWrap in groups)
            {
                // A new Role is made for every group, even when its name is already stored; Commit
                // decides which of them are written.
                Dalc.AR.Role role = new Dalc.AR.Role();
                role.RoleName = groupWrap.GroupName;
                roles_.Add(role);

                foreach (LdapUserWrapper wrap in groupWrap.Users)
                {
                    if (!users_.Contains(wrap.User))
                    {
                        users_.Add(wrap.User);
                        wrap.User.UserName = domain + "\\" + wrap.User;
                    }

                    // Users made by LdapUserWrapper already have a role list, but a User supplied
                    // through its setter may not.
                    if (wrap.User.Roles == null)
                    {
                        wrap.User.Roles = new List<Dalc.AR.Role>();
                    }
                    // Prevents a second link when the same group lists a user twice.
                    if (!wrap.User.Roles.Contains(role))
                    {
                        wrap.User.Roles.Add(role);
                    }
                }
            }

            return new UsersAndRoles(users_, roles_);
        }

        public static void Commit(BindingList<LdapUserWrapper> users, BindingList<LdapGroupWrapper> groups, string domain)
        {
            UsersAndRoles usersAndRoles = makeUserAndRoles(users, groups, domain);

            // All roles go to SetRole before any SetUserRole call below.
            List<Dalc.AR.Role> existedRoles = Dalc.AR.ArDalc.Instance.GetRoles();

            foreach(Dalc.AR.Role role in usersAndRoles.roles)
            {
                // Matching is by exact, case-sensitive RoleName; a role whose name is already
                // present is not written again.
                if (existedRoles.Find(delegate(Dalc.AR.Role dbRole)
                                { 
                                    if (dbRole.RoleName == role.RoleName)
                                    {
                                        return true;
                                    }
                                    return false;
                                }) == null)
                {
                    Dalc.AR.ArDalc.Instance.SetRole(role);
                }
            }

            List<Dalc.AR.User> existedUsers = Dalc.AR.ArDalc.Instance.GetUsers();
            
            foreach (Dalc.AR.User usr in usersAndRoles.users)
            {
                // A user whose name is already present is skipped entirely, so new group links for
                // that user are not stored.
                if (existedUsers.Find(delegate(Dalc.AR.User dbUsr)
                                { 
                                    if (dbUsr.UserName == usr.UserName)
                                    {
                                        return true;
                                    }
                                    return false;
                                }) == null)
                {
                    Dalc.AR.ArDalc.Instance.SetUser(usr);
                    Dalc.AR.ArDalc.Instance.SetUserRole(usr);
                }
            }
        }
    }
}

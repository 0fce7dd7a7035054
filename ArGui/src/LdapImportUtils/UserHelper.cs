/*
 * Helpers for LDAP-imported users: one builds a password string from a fixed GUID prefix and the
 * account SID, the other tests whether a user is such an imported user.
 */
using System;
using System.Security.Principal;

namespace ArGui.LdapImportUtils
{
    class UserHelper
    {
        static string m_PwdGuid = new Guid(0x00000000U, 0x0000, 0x0000, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00).ToString();
        public static string MakePassword(string sid)
        {
            return m_PwdGuid + "_" + sid;
        }

        public static bool IsLdapUser(Dalc.AR.User user)
        {
            if (user == null || user.Password == null)
                return false;

            // Requires a non-null Password and a name with exactly one backslash, as the domain
            // prefix in ImportResultCommiter produces; a name with two backslashes splits into
            // three parts and fails.
            return user.UserName.Split('\\').Length == 2;
        }
    }
}

/*
 * Wraps a User built for import, starting with an empty role list, and describes it by name and,
 * when present, e-mail.
 */
using System;
using System.Collections.Generic;
using Dalc;
using Dalc.AR;
using System.ComponentModel;

namespace ArGui.LdapImportUtils
{
    [Serializable]
    public class ImportUser
    {
        private Dalc.AR.User m_user = new Dalc.AR.User();
        public ImportUser()
        {
            m_user.Roles = new List<Dalc.AR.Role>();
        }

        [Browsable(false)]
        public Dalc.AR.User User
        {
            get
            {
                return m_user;
            }

            set
            {
                m_user = value;
            }
        }

        public string GetDesciption()
        {
            // An e-mail that is empty or only spaces counts as absent, giving just the user name.
            if (!string.IsNullOrWhiteSpace(m_user.Email))
                return String.Format("{0} (e-mail: {1})", m_user.UserName, m_user.Email);

            return m_user.UserName;
        }

        public string Name
        {
            get
            {
                return m_user.UserName;
            }
        }
    }
}

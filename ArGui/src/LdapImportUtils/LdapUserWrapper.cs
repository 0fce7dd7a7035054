using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ArGui.LdapImportUtils
{
    [Serializable]
    public class LdapUserWrapper
    {
        private Dalc.AR.User m_user = new Dalc.AR.User();
        /// <summary>
        /// The empty role list lets ImportResultCommiter add group roles without first creating
        /// one.
        /// </summary>
        public LdapUserWrapper()
        {
            m_user.Roles = new List<Dalc.AR.Role>();
        }

        public string Name
        {
            get
            {
                return m_user.UserName;
            }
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
    }
}

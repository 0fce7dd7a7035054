/*
 * Holds an imported group's name and its users in a BindingList, which notifies bound controls
 * when users are added or removed.
 */
using System;
using System.ComponentModel;

namespace ArGui.LdapImportUtils
{
    [Serializable]
    public class ImportGroup
    {
        private string m_GroupName = "";

        public ImportGroup()
        {
        }

        /// <summary>
        /// Read-only to binding: the name changes only through SetGroupName, and GetDesciption
        /// returns the same string.
        /// </summary>
        public string GroupName
        {
            get
            {
                return m_GroupName;
            }
        }

        public void SetGroupName(string name)
        {
            m_GroupName = name;
        }

        public string GetDesciption()
        {
            return m_GroupName;
        }

        private BindingList<ImportUser> m_Users = new BindingList<ImportUser>();

        public virtual BindingList<ImportUser> Users
        {
            get
            {
                return m_Users;
            }

            set
            {
                m_Users = value;
            }
        }
        
    }
}

/*
 * Adapts a data-layer User for a property grid and for text filtering. The User keeps name,
 * password, email, privileges and status, while roles live in a separate list of RoleWrapper
 * objects that is rebuilt from the User on assignment and copied back into it whenever the User
 * getter is read. Contains matches a filter against a lazily built lowercase text of the user's
 * fields, and the Name, EmailAddress, Priveleges and User setters clear that text so the next call
 * rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Dalc.AR;
using EnumDescriptors;
using ArGui.Properties;

namespace ArGui
{
    /// <summary>
    /// Wrapped class of User. Sets the relevant properties that need
    /// to be seen on the Property Grid.
    /// </summary>
    [Serializable]
    public class UserWrapper
    {
        private User m_User = new User();
        private List<RoleWrapper> roles = new List<RoleWrapper>();
        /// <summary>
        /// Lowercase searchable text for Contains; null means it must be rebuilt on the next call.
        /// </summary>
        private string m_SearchCache;

        public UserWrapper()
        {
        }

        /// <summary>
        /// User Name, embedded in the PropertyGrid.
        /// </summary>
        public string Name
        {
            get { return m_User.UserName; }

            set { 
                ResetSearchPattern();
                m_User.UserName = value; 
            }
        }

        [Browsable(false)]
        public string Password
        {
            get { return m_User.Password; }

            set { m_User.Password = value; }
        }

        [Browsable(false)]
        public Guid Id
        {
            get { return m_User.ID; }
            set { m_User.ID = value; }
        }

        [Browsable(false)]
        public GlobalPrivileges Priveleges
        {
            get { return m_User.Privileges; }
            set { ResetSearchPattern();
                m_User.Privileges = value; }
        }

        [Browsable(false)]
        public string EmailAddress
        {
            get { return m_User.Email; }
            set { 
                ResetSearchPattern();
                m_User.Email = value; }
        }

        public bool IsOnline
        {
            get { return m_User.IsOnline; }
            set { m_User.IsOnline = value; }
        }

        public bool IsBlocked
        {
            get { return m_User.IsBlocked; }
            set { m_User.IsBlocked = value; }
        }

        [Browsable(false)]
        public bool IsAdmin
        {
            // Tests one flag bit: any Privileges value with GP_Administrator set yields true; the
            // setter ORs the bit in or ANDs it out, leaving every other privilege bit as it was.
            get { return (m_User.Privileges & GlobalPrivileges.GP_Administrator) > 0; }
            set
            {
                if (value)
                {
                    m_User.Privileges = m_User.Privileges | GlobalPrivileges.GP_Administrator;
                }
                else
                {
                    m_User.Privileges = m_User.Privileges & (~GlobalPrivileges.GP_Administrator);
                }
            }
        }

        [Browsable(false)]
        public bool IsBWPriveleges
        {
            // Same single-bit scheme as IsAdmin, applied to GP_ViewBwUnprocessed.
            get { return (m_User.Privileges & GlobalPrivileges.GP_ViewBwUnprocessed) > 0; }
            set
            {
                if (value)
                {
                    m_User.Privileges = m_User.Privileges | GlobalPrivileges.GP_ViewBwUnprocessed;
                }
                else
                {
                    m_User.Privileges = m_User.Privileges & (~GlobalPrivileges.GP_ViewBwUnprocessed);
                }
            }
        }

        [Browsable(false)]
        public string LastLoginInformation
        {
            get
            {
                // Builds a multi-line block: the header resource, then the last host or the
                // not-logged-in text, then the date only when it is not DateTime.MinValue, which
                // the code treats as no recorded login.
                String information = Resources.LastLoginUserInfo;
                if (!String.IsNullOrWhiteSpace(User.LastLoginHostName))
                {
                    information += String.Format("\n{0}", User.LastLoginHostName);
                }
                else
                {
                    information += String.Format("\n{0}", Resources.NotLoginUserInfo);
                }
                if (User.LastLoginDate != DateTime.MinValue)
                {
                    information += String.Format("\n{0}", User.LastLoginDate.ToString());
                }

                return information;
            }
        }

        [Browsable(false)]
        public User User
        {
            get
            {
                // Each read replaces m_User.Roles with a new list built from the wrapped roles, so
                // the RoleWrapper list is what counts and edits made directly to the returned
                // User's Roles are overwritten on the next read.
                m_User.Roles = new List<Role>();
                foreach (RoleWrapper role in roles)
                {
                    m_User.Roles.Add(role.Role);
                }
                return m_User;
            }

            set {
                ResetSearchPattern();
                m_User = value;
                // Rewraps every Role of the new User; a User whose Roles is null leaves the list
                // empty rather than null.
                roles = new List<RoleWrapper>();
                if (m_User.Roles != null)
                {
                    RoleWrapper newRole;
                    foreach (Role role in m_User.Roles)
                    {
                        newRole = new RoleWrapper();
                        newRole.Role = role;
                        roles.Add(newRole);
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether the filter pattern caontains in the user properties.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        public bool Contains(String pattern)
        {
            // A null or empty pattern matches every user. The pattern is not lowercased, so a
            // pattern with capitals finds nothing among the lowercased fields; e.g. a user Ann
            // with only the role Admin gives "ann|admin", which "admin" matches and "Admin" does
            // not.
            if (!String.IsNullOrEmpty(pattern))
            {
                // Text is built once and reused until a setter resets it; role changes do not
                // reset it, so the cached text can lag behind them.
                if (m_SearchCache == null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Name.ToLower());
                    if (!String.IsNullOrEmpty(EmailAddress))
                    {
                        sb.AppendFormat("|{0}", EmailAddress.ToLower());
                    }
                    if (!String.IsNullOrEmpty(User.LastLoginHostName))
                    {
                        sb.AppendFormat("|{0}", User.LastLoginHostName.ToLower());
                    }
                    if (!String.IsNullOrEmpty(RolesNames))
                    {
                        sb.AppendFormat("|{0}", RolesNames.ToLower());
                    }
                    if (User.LastLoginDate != DateTime.MinValue)
                    {
                        sb.AppendFormat("|{0}", User.LastLoginDate.ToString().ToLower());
                    }
                    m_SearchCache = sb.ToString();
                }
                return m_SearchCache.Contains(pattern);
            }
            return true;
        }

        private void ResetSearchPattern()
        {
            m_SearchCache = null;
        }

        public List<RoleWrapper> Roles
        {
            get { return roles; }
            set { roles = value; }
        }

        public UserWrapper(String _Name)
        {
            m_User.UserName = _Name;
        }

        public UserWrapper(User _User)
        {
            // Goes through the User setter so the roles are wrapped and the search text is reset.
            this.User = _User;
        }

        public override string ToString()
        {
            return m_User.UserName;
        }

        /// <summary>
        /// Comma-separated names of the user's roles.
        /// </summary>
        public string RolesNames
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Joins names with ", " between them and none after the last; roles A and B give
                // "A, B", and no roles give an empty string, which Contains then skips.
                for (int i = 0; i < Roles.Count; i++)
                {
                    sb.Append(Roles[i].Name);
                    if (i < Roles.Count - 1)
                    {
                        sb.Append(", ");
                    }
                }

                return sb.ToString();
            }
        }
    }
}

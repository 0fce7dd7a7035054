/*
 * Presents a Role to the UI by name, with hidden boolean properties that each read or toggle one
 * GlobalPrivileges flag on the role's Privileges. It also gives raw access to the privileges, the
 * role object and its ID.
 */
using System;
using Dalc;
using Dalc.AR;
using System.ComponentModel;
using EnumDescriptors;

namespace ArGui
{
    [Serializable]
    public class RoleWrapper
  {
    private Dalc.AR.Role m_Role = new Role();

    public RoleWrapper()
    {
    }

    public RoleWrapper( string name )
    {
        m_Role.RoleName = name;
    }

    public string Name
    {
      get
      {
        return m_Role.RoleName;
      }
      set
      {
        m_Role.RoleName = value;
      }
    }

    [Browsable(false)]
    public bool IsAdmin
    {
      get
      {
        // True when any bit of GP_Administrator is set in Privileges.
        return (m_Role.Privileges & GlobalPrivileges.GP_Administrator) > 0;
      }
      set
      {
        // Setting adds the flag with OR and clearing removes it with AND NOT, leaving other flags
        // alone: with both admin and GP_ViewBwUnprocessed set, assigning false here leaves
        // GP_ViewBwUnprocessed set.
        if (value)
            m_Role.Privileges |= GlobalPrivileges.GP_Administrator;
        else
            m_Role.Privileges &= ~GlobalPrivileges.GP_Administrator;
      }
    }

    [Browsable( false ) ]
    public bool IsBWPriveleges
    {
      get
      {
        // Same test and toggle as IsAdmin, applied to GP_ViewBwUnprocessed.
        return (m_Role.Privileges & GlobalPrivileges.GP_ViewBwUnprocessed) > 0;
      }
      set
      {
        if (value)
            m_Role.Privileges |= GlobalPrivileges.GP_ViewBwUnprocessed;
        else
            m_Role.Privileges &= ~GlobalPrivileges.GP_ViewBwUnprocessed;
      }
    }

    [Browsable( false )]
    public bool IsAdvancedSupervisor
    {
      get
      {
        // Reads and toggles the AdvancedTrainingService flag with the same OR and AND NOT steps as
        // IsAdmin.
        return (m_Role.Privileges & GlobalPrivileges.AdvancedTrainingService) > 0;
      }
      set
      {
        if (value)
            m_Role.Privileges |= GlobalPrivileges.AdvancedTrainingService;
        else
            m_Role.Privileges &= ~GlobalPrivileges.AdvancedTrainingService;
      }
    }

    [Browsable( false )]
    public GlobalPrivileges Priveleges
    {
      get
      {
        return m_Role.Privileges;
      }
      // Replaces all flags at once, and the three boolean properties read their values from the
      // new value.
      set
      {
        m_Role.Privileges = value;
      }
    }

    [Browsable( false )]
    public Role Role
    {
      get
      {
        return m_Role;
      }
      set
      {
        m_Role = value;
      }
    }

    [Browsable( false )]
    public Guid Id
    {
      get
      {
        return m_Role.ID;
      }
      set
      {
        m_Role.ID = value;
      }
    }
  }
}

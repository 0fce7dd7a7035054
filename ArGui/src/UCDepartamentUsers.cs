/*
 * Edits which users belong to one department through two UCUserRole controls: the left one holds
 * users fetched with Guid.Empty as the department id, and the right one holds the department's
 * users. Setting Departament fills both controls' Users collections and attaches each user's
 * roles. Reading Departament rebuilds its Users from the right-hand control, so the setter must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EnumDescriptors;
using Dalc.AR;

namespace ArGui
{
  public partial class UCDepartamentUsers : UserControl
  {
    private Departament m_Departament = null;

    public UCDepartamentUsers()
    {
      InitializeComponent();
      // Multi-select is enabled on both sides so several rows can be selected before a move.
      ucUserRoleAll.AllowMultiSelect = true;
      ucUserRoleDepartament.AllowMultiSelect = true;
    }

    private void InitUsersWithoutDepartament()
    {
      try
      {
          List<User> lstUsers = ArDalc.Instance.GetDepartamentUsers(Guid.Empty);
          ucUserRoleAll.Users.Clear();
          List<Role> roles;
          UserWrapper wrapper;

          foreach(User user in lstUsers)
          {
              // Roles are loaded separately for each user and stored on the User object, so a list
              // of 5 users costs 6 ArDalc calls.
              roles = ArDalc.Instance.GetUserRoles(user.ID);
              user.Roles = roles;
              wrapper = new UserWrapper();
              wrapper.User = user;
              ucUserRoleAll.Users.Add(wrapper);
          }

          if(ucUserRoleAll.Users.Count > 0)
          {
              // Position 0 selects the first user; when the list is empty, the designer's value of
              // -1 is left as it is.
              ucUserRoleAll.SelectedItemPosition = 0;
          }
      }
      catch (Exception)
      {
        throw;
      }
    }

    private void InitDepartamentUsers()
    {
      try
      {
          List<User> lstUsers = ArDalc.Instance.GetDepartamentUsers(m_Departament.ID);
          ucUserRoleDepartament.Users.Clear();
          List<Role> roles;
          UserWrapper wrapper;

          foreach (User user in lstUsers)
          {
              roles = ArDalc.Instance.GetUserRoles(user.ID);
              user.Roles = roles;
              wrapper = new UserWrapper();
              wrapper.User = user;
              ucUserRoleDepartament.Users.Add(wrapper);
          }
          if (ucUserRoleDepartament.Users.Count > 0)
          {
              ucUserRoleDepartament.SelectedItemPosition = 0;
          }
      }
      catch (Exception)
      {
        throw;
      }
    }

    [System.ComponentModel.Browsable(false),
    System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Departament Departament
    {
      get 
      {
          // Rebuilt on every read from the department control's current Users, replacing whatever
          // list the department held.
          m_Departament.Users = new List<User>();
          foreach (UserWrapper wrapper in ucUserRoleDepartament.Users)
          {
              m_Departament.Users.Add(wrapper.User);
          }
          return m_Departament;
      }
      set
      {
        // A null value is ignored and the previous department is kept; no DataSource is assigned
        // because users are added straight into each control's Users collection.
        if (value != null)
        {
          m_Departament = value;
          InitUsersWithoutDepartament();
          InitDepartamentUsers();
        }
      }
    }    

    private void btnAddToDepartament_Click(object sender, EventArgs e)
    {
        // Works on the inner UltraGrid of each UCUserRole; the delete handler passes the same
        // grids in reverse order.
        NetUtils.UltraGridUtils.MoveRows(ucUserRoleAll.UltraGrid, ucUserRoleDepartament.UltraGrid);
    }

    private void btnDeleteFromDepartament_Click(object sender, EventArgs e)
    {
        NetUtils.UltraGridUtils.MoveRows(ucUserRoleDepartament.UltraGrid, ucUserRoleAll.UltraGrid);
    }
  }
}

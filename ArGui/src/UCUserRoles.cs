/*
 * Edits one user's roles with two list boxes. The first column of the layout lists the roles the
 * user lacks, the third lists the roles the user has, and two click handlers move the selected
 * role between them. Setting SelectedUser copies the user's roles into a working BindingList and
 * loads every role through ArDalc. It then drops from the full list each role whose Id the user
 * already has, and disables the control for LDAP users. Edits stay in the working lists until
 * SelectedUser is read, which writes them back into the user's Roles.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Dalc.AR;

namespace ArGui
{
	public class UCUserRoles : UserControl
	{
        /// <summary>
        /// Структура, содержащая информацию по выбранному пользователю
        /// </summary>
        private UserWrapper m_SelectedUser;

        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button btnAddUserRole;
        private Button btnDeleteUserRole;
        private ListBox lstAllRoles;
        /// <summary>
        /// Working copy of the selected user's roles, bound to lstUserRoles and written back into
        /// the user only when SelectedUser is read.
        /// </summary>
        private BindingList<RoleWrapper> m_UserRoles = new BindingList<RoleWrapper>();
        /// <summary>
        /// Roles the user does not have, bound to lstAllRoles, and refilled from ArDalc each time a
        /// user is set.
        /// </summary>
        private BindingList<RoleWrapper> m_AllRoles = new BindingList<RoleWrapper>();
        private ListBox lstUserRoles;
        private Infragistics.Win.Misc.UltraLabel lblAllRoles;
        private Infragistics.Win.Misc.UltraLabel lblCurrentRoles;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;

        /// <summary>
        /// Конструктор
        /// </summary>
        public UCUserRoles()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Инициализация контрола
        /// </summary>
        private void InitControlData()
        {
            // A new list is built, so adding and removing roles here changes only this copy and
            // leaves the user's own Roles list unchanged until the getter writes it back.
            m_UserRoles = new BindingList<RoleWrapper>();
            
            foreach (RoleWrapper role in m_SelectedUser.Roles)
            {
                m_UserRoles.Add(role);
            }
            lstUserRoles.DisplayMember = "Name";
            lstUserRoles.DataSource = m_UserRoles;
            

           // Ids are compared instead of references because GetAllRolesFromDALC wraps each role in
           // a new RoleWrapper, so no object here is the same as one in the user's list.
           m_AllRoles = GetAllRolesFromDALC();
            {
                // Matches are collected first and removed after the loops, so neither list changes
                // while it is being walked. For all roles with Ids 1, 2, 3 and a user holding 2,
                // the list shows 1 and 3.
                List<RoleWrapper> toRemove = new List<RoleWrapper>();
                for (int i = m_AllRoles.Count - 1; i >= 0; i--)
                {
                    foreach (RoleWrapper userRole in m_UserRoles)
                    {
                        if (userRole.Id == m_AllRoles[i].Id)
                        {
                            toRemove.Add(m_AllRoles[i]);
                        }
                    }
                }
                foreach (RoleWrapper rw in toRemove)
                {
                    m_AllRoles.Remove(rw);
                }

                lstAllRoles.DisplayMember = "Name";
                lstAllRoles.DataSource = m_AllRoles;
            }
        }

        /// <summary>
        /// Возвращает/устанавливает выбранного пользователя
        /// При установвке пользователя обновляет его роли
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserWrapper SelectedUser
        {
            get
            {
                if (m_SelectedUser != null)
                {
                    // Reading the property has a side effect: it replaces the user's Roles with
                    // the current working list, so every read commits the edits made in the list
                    // boxes.
                    m_SelectedUser.Roles.Clear();
                    m_SelectedUser.Roles.AddRange(m_UserRoles);
                }
                return m_SelectedUser;
            }
            set
			{
				m_SelectedUser = value;
                // A null user is stored as is, while both lists keep the roles of the previous
                // user.
                if (m_SelectedUser != null)
				{
					// LDAP users still get their lists filled, but the whole control is disabled,
					// so their roles cannot be moved.
					this.Enabled = !LdapImportUtils.UserHelper.IsLdapUser(value.User);
					InitControlData();	
				}
            }
        }

        /// <summary>
        /// Обработчик кнопки удаления роли для пользователя
        /// Роль удаляется из списка ролей пользововтеля и переносится
        /// в общий список жобален ролей
        /// </summary>
        /// <param name="sender">объект, в котором возникло событие</param>
        /// <param name="e">параметры события</param>
        private void btnDeleteUserRole_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when no role is selected, and nothing then changes.
            RoleWrapper role = (RoleWrapper)lstUserRoles.SelectedItem;
            if (role != null)
            {
                // Moves the selected role out of the user's roles and back into the list of roles
                // the user lacks.
                m_AllRoles.Add(role);
                m_UserRoles.Remove(role);
                // Both lists raise a reset notification after the move, so both bound list boxes
                // reload their items.
                m_AllRoles.ResetBindings();
                m_UserRoles.ResetBindings();
            }
        }

        /// <summary>
        /// Обработчик кнопки добалвения роли для пользователя
        /// </summary>
        /// <param name="sender">объект, в котором возникло события</param>
        /// <param name="e">параметры события</param>
        private void btnAddUserRole_Click(object sender, EventArgs e)
        {
            // Moves the selected role from the list of roles the user lacks into the user's roles,
            // and does nothing when no role is selected.
            RoleWrapper role = (RoleWrapper)lstAllRoles.SelectedItem;
            if (role != null)
            {
                m_UserRoles.Add(role);
                m_AllRoles.Remove(role);
                m_AllRoles.ResetBindings();
                m_UserRoles.ResetBindings();
            }
        }
		private void btnOk_Click(object sender, EventArgs e)
		{
			
		}

        /// <summary>
        /// Получение просписка всех ролей из DALC
        /// </summary>
        /// <returns>Список содеращий в себе все роли</returns>
        private BindingList<RoleWrapper> GetAllRolesFromDALC()
        {
            // Each call to this method queries ArDalc again and builds new wrappers, so an earlier
            // result is never reused.
            List<Role> roles = ArDalc.Instance.GetRoles();
            BindingList<RoleWrapper> allRoles = new BindingList<RoleWrapper>();
            RoleWrapper rw;
            foreach (Role r in roles)
            {
                rw = new RoleWrapper();
                rw.Role = r;
                allRoles.Add(rw);
            }
            return allRoles;
        }

		/// <summary>
		/// Очистка ресурсов.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Код, автоматически созданный конструктором компонентов

		/// <summary>
		/// Это метод поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCUserRoles));
            this.btnAddUserRole = new System.Windows.Forms.Button();
            this.btnDeleteUserRole = new System.Windows.Forms.Button();
            this.lstAllRoles = new System.Windows.Forms.ListBox();
            this.lstUserRoles = new System.Windows.Forms.ListBox();
            this.lblAllRoles = new Infragistics.Win.Misc.UltraLabel();
            this.lblCurrentRoles = new Infragistics.Win.Misc.UltraLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddUserRole
            // 
            resources.ApplyResources(this.btnAddUserRole, "btnAddUserRole");
            this.btnAddUserRole.Name = "btnAddUserRole";
            this.btnAddUserRole.UseVisualStyleBackColor = true;
            this.btnAddUserRole.Click += new System.EventHandler(this.btnDeleteUserRole_Click);
            // 
            // btnDeleteUserRole
            // 
            resources.ApplyResources(this.btnDeleteUserRole, "btnDeleteUserRole");
            this.btnDeleteUserRole.Name = "btnDeleteUserRole";
            this.btnDeleteUserRole.UseVisualStyleBackColor = true;
            this.btnDeleteUserRole.Click += new System.EventHandler(this.btnAddUserRole_Click);
            // 
            // lstAllRoles
            // 
            this.lstAllRoles.AllowDrop = true;
            resources.ApplyResources(this.lstAllRoles, "lstAllRoles");
            this.lstAllRoles.FormattingEnabled = true;
            this.lstAllRoles.Name = "lstAllRoles";
            this.lstAllRoles.Sorted = true;
            // 
            // lstUserRoles
            // 
            this.lstUserRoles.AllowDrop = true;
            resources.ApplyResources(this.lstUserRoles, "lstUserRoles");
            this.lstUserRoles.FormattingEnabled = true;
            this.lstUserRoles.Name = "lstUserRoles";
            this.lstUserRoles.Sorted = true;
            // 
            // lblAllRoles
            // 
            resources.ApplyResources(this.lblAllRoles, "lblAllRoles");
            this.lblAllRoles.Name = "lblAllRoles";
            // 
            // lblCurrentRoles
            // 
            resources.ApplyResources(this.lblCurrentRoles, "lblCurrentRoles");
            this.lblCurrentRoles.Name = "lblCurrentRoles";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lstAllRoles);
            this.panel1.Controls.Add(this.lblAllRoles);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDeleteUserRole);
            this.panel2.Controls.Add(this.btnAddUserRole);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lstUserRoles);
            this.panel3.Controls.Add(this.lblCurrentRoles);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // UCUserRoles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(259, 97);
            this.Name = "UCUserRoles";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}

/*
 * Edits which role each directory group of a domain is matched to. The constructor loads all roles
 * and the stored group-to-role map, then builds a grid with a read-only group column and a role
 * combo column. Binding the domain list selects a domain, which fills the grid through ShowGroups.
 * Switching domains first folds the grid's choices into the shared map, so choices for several
 * domains are kept together. OK runs Save, which writes the whole map; nothing is stored before
 * that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArGui.Properties;
using Dalc.AR;
using ErrorsHandling;
using NetUIResources;
using RALMEFEN.SmartLogger2.LDAP_Provider;

namespace ArGui
{
    /// <summary>
    /// The directory groups of a domain matched to roles: a directory user signing in gets the roles of his
    /// groups (ArDalc.SyncLdapUserRole).
    /// </summary>
    public class FormLdapMatchingGroups : Form
    {
        private readonly ComboBox cmbDomain = new ComboBox();
        private readonly DataGridView gridGroups = new DataGridView();
        private readonly Label lblStatus = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private readonly List<Role> m_Roles;
        /// <summary>
        /// Keys are "domain\group" strings and values are role IDs. A group without a role has no
        /// key at all.
        /// </summary>
        private readonly Dictionary<string, Guid> m_GroupRoles;

        public FormLdapMatchingGroups()
        {
            Text = ResStringLoader.LoadString("FormLdapMatchingGroups");
            MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 420);
            cmbDomain.Dock = DockStyle.Top;
            cmbDomain.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDomain.DisplayMember = "Name";
            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Name = "lblStatus";
            gridGroups.Dock = DockStyle.Fill;
            gridGroups.Name = "gridGroups";
            gridGroups.AllowUserToAddRows = gridGroups.AllowUserToDeleteRows = false;
            gridGroups.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            btnOK.Text = ResStringLoader.LoadString("OK");
            btnCancel.Text = ResStringLoader.LoadString("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; Close(); };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(gridGroups);
            Controls.Add(cmbDomain);
            Controls.Add(lblStatus);
            Controls.Add(buttons);
            CancelButton = btnCancel;

            m_Roles = ArDalc.Instance.GetRoles();
            m_GroupRoles = ArDalc.Instance.GetLdapGroupRoles();
            gridGroups.Columns.Add(new DataGridViewTextBoxColumn { Name = "Group", ReadOnly = true });
            var roleColumn = new DataGridViewComboBoxColumn { Name = "Role" };
            roleColumn.Items.Add(Resources.FormLdapMatchingGroups_WithoutRole);
            // Index 0 is the no-role text, followed by every role name. A cell holds one of these
            // strings, and KeepMatching maps it back to a role by name.
            roleColumn.Items.AddRange(m_Roles.Select(r => (object)r.RoleName).ToArray());
            gridGroups.Columns.Add(roleColumn);

            cmbDomain.SelectedIndexChanged += (s, e) => ShowGroups();
            // This is set last, after the handler and the columns exist, so the selection raised
            // by binding finds them ready.
            cmbDomain.DataSource = ArDalc.Instance.GetLdapDomainList();
        }

        /// <summary>
        /// Reads the groups of the chosen domain, each with the role it is matched to
        /// </summary>
        private void ShowGroups()
        {
            // The current grid is folded into the map before the rows are cleared; otherwise the
            // choices made for the previous domain would be lost.
            KeepMatching();
            gridGroups.Rows.Clear();
            var domain = cmbDomain.SelectedItem as LdapDomain;
            if (domain == null)
                return;
            try
            {
                var provider = new DirectoryServiceProviderFactory().CreateProvider(domain.Settings);
                foreach (string group in provider.GetGroups())
                {
                    // For example, group "Sales" in domain "DOM" gets the key "DOM\Sales", the
                    // same form the stored map uses.
                    string key = string.Format("{0}\\{1}", domain.Name, group);
                    Guid roleId;
                    // A stored role ID that matches no current role is shown as no role.
                    Role role = m_GroupRoles.TryGetValue(key, out roleId) ? m_Roles.FirstOrDefault(r => r.ID == roleId) : null;
                    int rowIndex = gridGroups.Rows.Add(key, role != null ? role.RoleName : Resources.FormLdapMatchingGroups_WithoutRole);
                    // The key is kept in the row's Tag, so KeepMatching can map the row back
                    // without parsing the displayed text.
                    gridGroups.Rows[rowIndex].Tag = key;
                }
                lblStatus.Text = string.Format(Resources.FormLdapMatchingGroups_Searching_TextLabel, gridGroups.Rows.Count);
            }
            catch (Exception ex)
            {
                // Any failure while creating the provider or reading the groups leaves the grid
                // empty. The domain's error text is shown and also logged.
                lblStatus.Text = string.Format(Resources.FormUserLogin_InvalidDomainName, domain.Name);
                Errors.LogError(lblStatus.Text, ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the roles chosen in the grid into the matching
        /// </summary>
        private void KeepMatching()
        {
            foreach (DataGridViewRow row in gridGroups.Rows)
            {
                string key = (string)row.Tag;
                // The first role with that name is taken. The no-role text matches no role, so the
                // group's key is removed.
                Role role = m_Roles.FirstOrDefault(r => r.RoleName == (string)row.Cells["Role"].Value);
                if (role == null)
                    m_GroupRoles.Remove(key);
                else
                    m_GroupRoles[key] = role.ID;
            }
        }

        public void Save()
        {
            KeepMatching();
            ArDalc.Instance.SetLdapGroupRoles(m_GroupRoles);
        }
    }
}

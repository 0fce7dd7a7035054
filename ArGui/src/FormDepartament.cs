/*
 * Shows the departments returned by ArDalc in a grid bound to a BindingList of DepartamentWrapper,
 * and lets the user add, edit and delete them and change their users and operators through modal
 * dialogs. Each action first writes to ArDalc and only then changes the bound list, so a failed
 * save leaves the grid as it was. Adding, renaming and deleting also write an audit entry to
 * DBLogger. The row-dependent buttons are re-evaluated by RefreshUI whenever the list changes, a
 * row is activated or the selection changes. The window's user profile is loaded on Load and saved
 * on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DBLoggerLib;
using ErrorsHandling;
using Infragistics.Win.UltraWinGrid;
using NetUIResources;
using NetUtils;

namespace ArGui
{
    public partial class FormDepartament : Form
    {
        /// <summary>
        /// Stays null until Load runs; its ListChanged event drives RefreshUI, so every Add,
        /// RemoveAt and ResetItem below also updates the buttons.
        /// </summary>
        private BindingList<DepartamentWrapper> m_Departaments;

        public FormDepartament()
        {
            InitializeComponent();
        }

        private void FormDepartament_Load(object sender, EventArgs e)
        {
            try
            {
                m_Departaments = new BindingList<DepartamentWrapper>();
                // The handler is attached before the list is filled, so RefreshUI runs on each
                // Add; the buttons stay disabled then because the grid is not yet bound and has no
                // active row.
                m_Departaments.ListChanged += MDepartamentsOnListChanged;
                List<Dalc.AR.Departament> departaments = Dalc.AR.ArDalc.Instance.GetDepartaments();
                foreach (var departament in departaments)
                {
                    var newDep = new DepartamentWrapper();
                    newDep.Departament = departament;
                    m_Departaments.Add(newDep);
                }

                ultraGridDepartaments.DataSource = m_Departaments;

                // Runs again after binding, because binding can give the grid an active row
                // without raising ListChanged.
                RefreshUI();
            }
            catch (Exception exc)
            {
                // On a data error the grid may stay unbound or show a partial list, and the
                // profile load below still runs.
                Errors.LogAndShow("DataAccessError", exc);
            }

            // Kept outside the try so the saved window layout is applied even when loading the
            // departments fails.
            UserProfile.UserProfileConfig.Instance.Load(this);
        }

        private void MDepartamentsOnListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            RefreshUI();
        }

        /// <summary>
        /// Delete, Edit, Operators and Users share one rule: enabled only with a non-empty list and
        /// an active grid row. For example, three departments but no active row disable all four
        /// buttons.
        /// </summary>
        private void RefreshUI()
        {
            // button enable

            bool buttonsEnabled = m_Departaments != null && m_Departaments.Count > 0 && ultraGridDepartaments.ActiveRow != null;

            // Each property is compared before assignment, so unchanged buttons are not written on
            // every list or selection event.
            if (btnDeleteRole.Enabled != buttonsEnabled)
            {
                btnDeleteRole.Enabled = buttonsEnabled;
            }
            if (btnEditRole.Enabled != buttonsEnabled)
            {
                btnEditRole.Enabled = buttonsEnabled;
            }
            if (btnOperators.Enabled != buttonsEnabled)
            {
                btnOperators.Enabled = buttonsEnabled;
            }
            if (btnUsers.Enabled != buttonsEnabled)
            {
                btnUsers.Enabled = buttonsEnabled;
            }
        }


        private void ultraGridDepartaments_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Skipped when the band has no columns yet, because the indexer lookup of "Name" would
            // then fail.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                int i = 0;
                UltraGridColumn column;
                column = e.Layout.Bands[0].Columns["Name"];
                column.Header.Caption = ResStringLoader.LoadString("FormDepartament_Departament");
                // The header Tag keeps a copy of the localized caption.
                column.Header.Tag = column.Header.Caption;
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                column.Header.Column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
                // i starts at 0, so Name becomes the first visible column.
                column.Header.VisiblePosition = i++;
                column.Hidden = false;
                column.Width = 100;
                column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;

                UltraGridUtils.SetCommonLayoutActive(e.Layout);
                // Set after the common layout call so this value is the one left in effect.
                e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;

                UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[] { "Name" }, false);
            }
        }

        /// <summary>
        /// Opens an empty edit dialog that is given the current list; only an OK result is saved.
        /// </summary>
        private void btnNewRole_Click(object sender, EventArgs e)
        {
            var formEditDepartament = new FormEditDepartament(m_Departaments);
            formEditDepartament.ShowDialog(this);

            if (formEditDepartament.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Saved before the list is touched: if SetDepartament throws, the Add and the
                    // audit entry are skipped and the grid keeps its rows.
                    Dalc.AR.ArDalc.Instance.SetDepartament(formEditDepartament.returnDepartament.Departament);
                    m_Departaments.Add(formEditDepartament.returnDepartament);
                    DBLogger.Instance.Write(ArManager.Instance.User.UserName, EnumDescriptors.EventType.Info,
                                            EnumDescriptors.MessageID.NetUIAdminCreateDepartment,
                                            new string[1] { formEditDepartament.returnDepartament.Departament.Name });
                }
                catch (Exception exception)
                {
                    Errors.LogAndShow("FormDepartament_AddDepartamentError", exception);
                }
            }
        }

        private void btnEditRole_Click(object sender, EventArgs e)
        {
            EditDepartament();
        }

        /// <summary>
        /// Shared by the Edit button and a row double-click; edits the active row's department or
        /// asks the user to select a row first.
        /// </summary>
        private void EditDepartament()
        {
            if (ultraGridDepartaments.ActiveRow != null)
            {
                var departament = (DepartamentWrapper)ultraGridDepartaments.ActiveRow.ListObject;
                // The shallow clone keeps the name from before the dialog, for comparison and for
                // the audit text after the edit.
                var oldDep = Cloning.ShallowCloneThroughMemberwiseClone(departament.Departament);
                // The list index is read before the dialog opens so the same row is reset
                // afterwards.
                int index = ultraGridDepartaments.ActiveRow.ListIndex;

                var formEditDepartament = new FormEditDepartament(m_Departaments, departament);
                formEditDepartament.ShowDialog(this);

                if (formEditDepartament.DialogResult == DialogResult.OK)
                {
                    departament = formEditDepartament.returnDepartament;

                    try
                    {
                        Dalc.AR.ArDalc.Instance.SetDepartament(departament.Departament);
                        // ResetItem raises ListChanged so the grid redraws that row and RefreshUI
                        // runs.
                        m_Departaments.ResetItem(index);
                        // Only a rename is audited, e.g. old "Sales" and new "Support" log 'Sales'
                        // => 'Support'; other edits write no entry.
                        if (!oldDep.Name.Equals(departament.Departament.Name))
                        {
                            DBLogger.Instance.Write(ArManager.Instance.User.UserName, EnumDescriptors.EventType.Info,
                                                    EnumDescriptors.MessageID.NetUIAdminChangeDepartment,
                                                    new string[1] { String.Format("'{0}' => '{1}'", oldDep.Name, departament.Departament.Name) });
                        }
                    }
                    catch (Exception exception)
                    {
                        Errors.LogAndShow("FormDepartament_UpdateDepartamentError", exception);
                    }
                }
            }
            else
            {
                Warnings.ShowInformation("SelectRowFirst");
            }
        }

        /// <summary>
        /// Asks for confirmation with the department's name; a No answer changes nothing.
        /// </summary>
        private void btnDeleteRole_Click(object sender, EventArgs e)
        {
            if (ultraGridDepartaments.ActiveRow != null)
            {
                var departament = (DepartamentWrapper)ultraGridDepartaments.ActiveRow.ListObject;
                int index = ultraGridDepartaments.ActiveRow.ListIndex;

                if (MessageBox.Show(String.Format(ResStringLoader.LoadString("FormDepartament_DeleteDepartamentQuestion"), departament.Name),
                            ResStringLoader.LoadString("DeleteAssignmentQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The store deletes by ID before the row is removed; RemoveAt then raises
                        // ListChanged, which updates the buttons for the new active row or an
                        // empty list.
                        Dalc.AR.ArDalc.Instance.DeleteDepartament(departament.ID);
                        m_Departaments.RemoveAt(index);
                        DBLogger.Instance.Write(ArManager.Instance.User.UserName, EnumDescriptors.EventType.Info,
                                                EnumDescriptors.MessageID.NetUIAdminDeleteDepartment, new string[1] { departament.Name });
                    }
                    catch (Exception exception)
                    {
                        Errors.LogAndShow("FormDepartament_DeleteDepartamentError", exception);
                    }
                }
            }
            else
            {
                Warnings.ShowInformation("SelectRowFirst");
            }
        }

        /// <summary>
        /// Opens the users dialog for the inner Departament of the active row; on OK the dialog's
        /// SelectedDepartament is saved and the row is redrawn. No audit entry is written here.
        /// </summary>
        private void btnUsers_Click(object sender, EventArgs e)
        {
            if (ultraGridDepartaments.ActiveRow != null)
            {
                var departament = (DepartamentWrapper)ultraGridDepartaments.ActiveRow.ListObject;
                int index = ultraGridDepartaments.ActiveRow.ListIndex;
                var formDepartamentUsers = new FormDepartamentUsers(departament.Departament);
                formDepartamentUsers.ShowDialog(this);
                if (formDepartamentUsers.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        Dalc.AR.ArDalc.Instance.SetDepartamentUsers(formDepartamentUsers.SelectedDepartament);
                        // Uses the index captured before the dialog, so the same list position is
                        // refreshed.
                        m_Departaments.ResetItem(index);
                    }
                    catch (Exception exception)
                    {
                        Errors.LogAndShow("FormDepartament_UpdateDepartamentError", exception);
                    }
                }
            }
            else
            {
                Warnings.ShowInformation("SelectRowFirst");
            }
        }

        /// <summary>
        /// Follows the same steps as btnUsers_Click, but saves the department's operators through
        /// SetDepartamentOperators.
        /// </summary>
        private void btnOperators_Click(object sender, EventArgs e)
        {
            if (ultraGridDepartaments.ActiveRow != null)
            {
                var departament = (DepartamentWrapper)ultraGridDepartaments.ActiveRow.ListObject;
                int index = ultraGridDepartaments.ActiveRow.ListIndex;

                var formDepartamentOperators = new FormDepartamentOperators(departament.Departament);
                formDepartamentOperators.ShowDialog(this);
                if (formDepartamentOperators.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        Dalc.AR.ArDalc.Instance.SetDepartamentOperators(formDepartamentOperators.SelectedDepartament);
                        // Reached only after SetDepartamentOperators succeeds; a failure leaves
                        // the row as it was.
                        m_Departaments.ResetItem(index);
                    }
                    catch (Exception exception)
                    {
                        Errors.LogAndShow("FormDepartament_UpdateDepartamentError", exception);
                    }
                }
            }
            else
            {
                Warnings.ShowInformation("SelectRowFirst");
            }
        }

        /// <summary>
        /// A double-click follows the same path as the Edit button, including the select-row
        /// prompt.
        /// </summary>
        private void ultraGridDepartaments_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            EditDepartament();
        }

        private void FormDepartament_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the profile load at the end of FormDepartament_Load, so layout changes
            // made in this session are restored next time.
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        private void ultraGridDepartaments_AfterRowActivate(object sender, EventArgs e)
        {
            // Row activation can change without a list change, so the buttons are re-evaluated
            // here as well.
            RefreshUI();
        }

        private void ultraGridDepartaments_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Also re-evaluates on selection changes, which can leave the active row unset.
            RefreshUI();
        }
    }
}

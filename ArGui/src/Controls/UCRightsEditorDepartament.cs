/*
 * Shows the operators of the department a user belongs to in a read-only grid and keeps one
 * department assignment whose rights a button opens for editing. Setting User looks up the
 * department, binds wrapped operators to the grid, and deletes a stored assignment that points at
 * a different department before building a new one. Because the User setter reads m_Assignment,
 * Assignments must be set before User for an existing assignment to be reused or replaced; setting
 * it afterwards overwrites what User built. The grid's layout handler sets captions, column order,
 * widths and picture value lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using MMiscLib;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using NetUtils;
using NetUIResources;
using EnumDescriptors;

namespace ArGui.Controls
{
    public partial class UCRightsEditorDepartament : UserControl
    {
        #region Attributes
        private User m_User;
        private Departament m_Departament;
        /// <summary>
        /// Operators wrapped for grid binding; a new list is built and bound each time User
        /// resolves a department.
        /// </summary>
        private BindingList<CTIOperatorWrapper> m_Operators;
        /// <summary>
        /// The single assignment being edited; it comes from the Assignments setter or is created
        /// by the User setter.
        /// </summary>
        private Assignment m_Assignment;
        #endregion

        #region Constructors
        public UCRightsEditorDepartament()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Dalc.AR.User User
        {
            get
            {
                return m_User;
            }
            set
            {
                // The value is stored even when null, but a null user leaves the department, grid
                // and assignment as they were.
                m_User = value;
                if (m_User != null)
                {
                    m_Departament = ArDalc.Instance.GetDepartamentByUser(m_User.ID);
                    if (m_Departament != null)
                    {
                        List<Dalc.CTIOperator> operatorList = ArDalc.Instance.GetDepartamentOperators(m_Departament.ID, false);
                        m_Operators = new BindingList<CTIOperatorWrapper>();
                        foreach (Dalc.CTIOperator o in operatorList)
                        {
                            m_Operators.Add(new CTIOperatorWrapper(o));
                        }
                        ultraGridDepartamentOperators.DataSource = m_Operators;
                        if (m_Assignment != null)
                        {
                            // A stored assignment is deleted through ArDalc and dropped only when
                            // its first department differs from the user's; for example, an
                            // assignment for department 5 with the user now in department 7 is
                            // deleted and a new one for 7 is made. An assignment with a null or
                            // empty department list is kept.
                            if ((m_Assignment.Departaments != null) && (m_Assignment.Departaments.Count > 0) && (m_Assignment.Departaments[0].ID != m_Departament.ID))
                            {
                                ArDalc.Instance.DeleteAssignment(m_Assignment.ID);
                                m_Assignment = null;
                            }
                        }
                        // The new assignment covers only this department and is built in memory;
                        // nothing in this method saves it.
                        if (m_Assignment == null)
                        {
                            m_Assignment = new Assignment();
                            m_Assignment.Type = Assignment.ResourceType.Departaments;
                            m_Assignment.Departaments = new List<Departament>();
                            m_Assignment.Departaments.Add(m_Departament);
                        }
                    }
                    else
                    {
                        // Without a department there is nothing to assign rights to, so the button
                        // is disabled.
                        btnPriveleges.Enabled = false;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Departament Departament
        {
            get
            {
                return m_Departament;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<Dalc.AR.Assignment> Assignments
        {
            get
            {
                // Always returns a one-element list, which holds null when no assignment is
                // stored.
                return new List<Assignment>(new Assignment[]{m_Assignment});
            }
            set
            {
                // Only the first assignment of a non-empty list is kept; a null or empty list
                // clears it.
                if ((value != null) && (value.Count > 0))
                {
                    m_Assignment = value[0];
                }
                else
                {
                    m_Assignment = null;
                }
            }
        }
        #endregion

        #region Events
        private void btnPriveleges_Click(object sender, EventArgs e)
        {
            // Record enabling and settings changing are combined into one flag mask, cast to long
            // for the dialog, which is shown modally over the current assignment.
            ResourcePrivileges privileges = ResourcePrivileges.RP_RecordEnabling;
            privileges |= ResourcePrivileges.RP_SettingsChanging;
            FormAssignmentRights formRights = new FormAssignmentRights(m_Assignment, (long)privileges, string.Empty);
            formRights.ShowDialog();
        }

        private void ultraGridDepartamentOperators_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (sender is UltraGrid)
            {
                UltraGrid grid = (UltraGrid)sender;
                UltraGridColumn column;

                // Incremented after each column so the columns take visible positions 0, 1 and 2
                // in this order.
                int indexVisPos = 0;

                UltraGridUtils.SetCommonLayoutSelected(e.Layout);
                e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                //Name
                column = e.Layout.Bands[0].Columns["OperatorNameEx"];
                column.Header.Caption = ResStringLoader.LoadString("UCOperatorsOperatorsName");
                column.Header.Appearance.Image = ResStringLoader.LoadImage("cti_operator.png");
                column.Header.VisiblePosition = indexVisPos++;
                column.Width = 60;
                //isSupervisor
                column = e.Layout.Bands[0].Columns["IsSupervisor"];
                column.Header.Caption = ResStringLoader.LoadString("UCOperatorsOperatorsIsSupervisor");

                column.Header.VisiblePosition = indexVisPos++;
                column.Width = 20;
                // The value list is created once per layout and found by name afterwards. True
                // shows the centered image and false shows nothing, so only supervisors get a
                // picture in the cell.
                if (grid.DisplayLayout.ValueLists.IndexOf("IsSupervisor") < 0)
                {
                    Infragistics.Win.ValueList list = grid.DisplayLayout.ValueLists.Add("IsSupervisor");
                    list.ValueListItems.Add((Boolean)true, "");
                    list.ValueListItems.Add((Boolean)false, "");
                    list.ValueListItems[0].Appearance.Image = ResStringLoader.LoadImage("stationok.png");
                    list.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    list.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
                    column.ValueList = grid.DisplayLayout.ValueLists["IsSupervisor"];
                }

                //IsActual
                column = e.Layout.Bands[0].Columns["IsActual"];
                column.Header.Caption = ResStringLoader.LoadString("UCOperatorsOperatorsIsActual");
                column.Header.VisiblePosition = indexVisPos++;
                column.Width = 20;
                if (grid.DisplayLayout.ValueLists.IndexOf("IsActual") < 0)
                {
                    Infragistics.Win.ValueList list = grid.DisplayLayout.ValueLists.Add("IsActual");
                    list.ValueListItems.Add((Boolean)true, "");
                    list.ValueListItems.Add((Boolean)false, "");
                    list.ValueListItems[0].Appearance.Image = ResStringLoader.LoadImage("stationok.png");
                    list.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    list.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
                    column.ValueList = grid.DisplayLayout.ValueLists["IsActual"];
                }
                // Ordenar
                column = e.Layout.Bands[0].Columns["OperatorNameEx"];
                // Marks the name column as sorted ascending when the layout is first set up.
                column.Header.Column.SortIndicator = SortIndicator.Ascending;
            }
        }
        #endregion
    }
}

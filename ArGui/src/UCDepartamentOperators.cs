/*
 * Edits which CTI operators belong to one department using two grids: one lists operators fetched
 * with Guid.Empty as the department id, the other lists operators of the assigned department.
 * Setting Departament fills both BindingLists from ArDalc and then binds them to the grids.
 * Reading Departament rebuilds its Operators list from the department-side list, so the setter
 * must run before the getter. The two buttons move selected rows between the grids through a
 * shared helper, and one InitializeLayout handler formats both grids the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnumDescriptors;
using Dalc;
using Dalc.AR;
using System.ComponentModel;

namespace ArGui
{
  public partial class UCDepartamentOperators : UserControl
  {
    /// <summary>
    /// Null until the Departament setter receives a non-null value; the getter dereferences it
    /// without a check, so reading the property earlier throws NullReferenceException.
    /// </summary>
    private Departament m_Departament = null;

    /// <summary>
    /// Both lists are created once and are only cleared and refilled afterwards, so each grid stays
    /// bound to the same object across repeated Departament assignments.
    /// </summary>
    private BindingList<CTIOperatorWrapper> m_OperatorsWithoutDepartament = new BindingList<CTIOperatorWrapper>();
    private BindingList<CTIOperatorWrapper> m_OperatorsDepartament = new BindingList<CTIOperatorWrapper>();

    public UCDepartamentOperators()
    {
      InitializeComponent();
    }

    private void InitOperatorsWithoutDepartament()
    {
      try
      {
        // Guid.Empty is passed in place of a department id.
        List<CTIOperator> lstOperators = ArDalc.Instance.GetDepartamentOperators(Guid.Empty, false);
        m_OperatorsWithoutDepartament.Clear();
        CTIOperatorWrapper op = null;

        foreach (CTIOperator operatorRow in lstOperators)
        {
          op = new CTIOperatorWrapper();
          op.CTIOperator = operatorRow;
          m_OperatorsWithoutDepartament.Add(op);
        }
        // On the first Departament assignment the grid has no DataSource yet, because it is bound
        // only after both Init calls, so Rows is empty and nothing is selected; on later
        // assignments the grid is already bound to this list and its first row gets selected.
        if (ultraGridAllOperators.Rows.Count > 0)
        {
          ultraGridAllOperators.Selected.Rows.Add(ultraGridAllOperators.Rows[0]);
        }
      }
      catch (Exception)
      {
        // An exception from GetDepartamentOperators propagates before Clear runs, so the list
        // keeps its previous contents.
        throw;
      }
    }

    private void InitDepartamentOperators()
    {
      try
      {
        // Same fetch as above but keyed by the current department's ID; the setter assigns
        // m_Departament before calling this.
        List<CTIOperator> lstOperators = ArDalc.Instance.GetDepartamentOperators(m_Departament.ID,false);
        m_OperatorsDepartament.Clear();
        CTIOperatorWrapper op = null;

        foreach (CTIOperator operatorRow in lstOperators)
        {
          op = new CTIOperatorWrapper();
          op.CTIOperator = operatorRow;
          m_OperatorsDepartament.Add(op);
        }
        if (ultraGridDepartamentOperators.Rows.Count > 0)
        {
          ultraGridDepartamentOperators.Selected.Rows.Add(ultraGridDepartamentOperators.Rows[0]);
        }
      }
      catch (Exception)
      {
        throw;
      }
    }    

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
    System.ComponentModel.Browsable(false)]
    public Departament Departament
    {
      get 
      {         
          // A fresh list replaces any existing Operators on every read, so the returned department
          // reflects the current contents of the department grid's list rather than what was
          // passed in.
          m_Departament.Operators = new List<CTIOperator>();
          foreach (CTIOperatorWrapper wrapper in m_OperatorsDepartament)
          {
              m_Departament.Operators.Add(wrapper.CTIOperator);
          }
          return m_Departament; 
      }
      set
      {
        // A null value is ignored, and the previous department and grid contents stay.
        if (value != null)
        {
          m_Departament = value;
          // Both lists are filled before DataSource is assigned, so the grids bind to already
          // populated lists.
          InitOperatorsWithoutDepartament();
          InitDepartamentOperators();

          ultraGridAllOperators.DataSource = m_OperatorsWithoutDepartament;
          ultraGridDepartamentOperators.DataSource = m_OperatorsDepartament;
        }
      }
    }    

    private void btnAddToDepartament_Click(object sender, EventArgs e)
    {
        // Passes the all-operators grid first and the department grid second to MoveRows; the
        // delete handler below passes them in the opposite order.
        NetUtils.UltraGridUtils.MoveRows(ultraGridAllOperators, ultraGridDepartamentOperators);
    }

    private void btnDeleteFromDepartament_Click(object sender, EventArgs e)
    {
        NetUtils.UltraGridUtils.MoveRows(ultraGridDepartamentOperators, ultraGridAllOperators);
    }

    /// <summary>
    /// The designer wires this to the InitializeLayout event of both grids, so each grid gets
    /// identical columns, captions and value lists; nothing is configured if sender is not an
    /// UltraGrid.
    /// </summary>
    private void ultraGridAllOperators_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {
        if (sender is Infragistics.Win.UltraWinGrid.UltraGrid)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid grid = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
            Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn = null;
            int i = 0;

            NetUtils.UltraGridUtils.SetCommonLayout(e.Layout);
            // Set after SetCommonLayout so this value takes precedence over any it applies.
            e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;

            gridColumn = e.Layout.Bands[0].Columns["OperatorNameEx"];
            gridColumn.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsName");
            gridColumn.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_operator.png");
            // The post-increment gives the three configured columns visible positions 0, 1 and 2,
            // in the order they appear here.
            gridColumn.Header.VisiblePosition = i++;
            // The designer sets AutoFitStyle.ResizeAllColumns, so widths 60, 20 and 20 are scaled
            // to fill the grid rather than kept as fixed pixels.
            gridColumn.Width = 60;

            gridColumn = e.Layout.Bands[0].Columns["IsSupervisor"];
            gridColumn.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsIsSupervisor");
            gridColumn.Header.VisiblePosition = i++;
            gridColumn.Width = 20;

            // Value lists are stored per grid layout; this check skips adding a second list with
            // the same key when the event fires again for the same grid.
            if (grid.DisplayLayout.ValueLists.IndexOf("IsSupervisor") < 0)
            {
                Infragistics.Win.ValueList valueList = grid.DisplayLayout.ValueLists.Add("IsSupervisor");

                // True maps to an image with empty text and false to empty text with no image, so
                // a cell shows the picture only for true values.
                valueList.ValueListItems.Add(true, "");
                valueList.ValueListItems.Add(false, "");
                valueList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("stationok.png");
                valueList.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;

                gridColumn.ValueList = grid.DisplayLayout.ValueLists["IsSupervisor"];
            }

            gridColumn = e.Layout.Bands[0].Columns["IsActual"];
            gridColumn.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsIsActual");
            gridColumn.Header.VisiblePosition = i++;
            gridColumn.Width = 20;

            if (grid.DisplayLayout.ValueLists.IndexOf("IsActual") < 0)
            {
                Infragistics.Win.ValueList valueList = grid.DisplayLayout.ValueLists.Add("IsActual");

                valueList.ValueListItems.Add(true, "");
                valueList.ValueListItems.Add(false, "");
                valueList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("stationok.png");
                valueList.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;

                gridColumn.ValueList = grid.DisplayLayout.ValueLists["IsActual"];
            }

            gridColumn = e.Layout.Bands[0].Columns["OperatorNameEx"];
            // Marks the name column as sorted ascending after the other columns are set up.
            gridColumn.Header.Column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            NetUtils.UltraGridUtils.InitIntelesence(
                        (Infragistics.Win.UltraWinGrid.UltraGrid)sender,
                        new string[] { "OperatorNameEx" }, false);
        }        
    }
    
  }
}

/*
 * Builds one page of a multi-page flow where the user picks operators, groups and departments on
 * three tabs, or asks for station statistics on a fourth. The constructor lays out the tabs, loads
 * their captions and fills the three selection grids with entities that ArManager allows.
 * CheckInput copies the current selections and the station flag into the shared ValuesTable under
 * fixed keys, then rejects the page when nothing is chosen. The owner must assign ValuesTable
 * before CheckInput runs. The station flag lives in a field that the checkbox handler keeps
 * current.
 */
using System;
using System.Collections.Generic;
using Dalc;
using Dalc.AR;
using NetUtils;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ArGui;

namespace ScoreStatistics
{
	public class UCResources : UserControl, PageInterface
	{
		private bool m_IsStationSelected;
		/// <summary>
		/// Shared with the page's owner. CheckInput writes four keys here: SelectedOperators,
		/// SelectedGroups and SelectedDepartaments as typed wrapper lists, and IsStationSelected as
		/// a bool.
		/// </summary>
		private Hashtable m_ValuesTable;
		private IContainer components;
		private UCBottomBorderedBar ucBottomBorderedBar1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabResources;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Panel pnlOperators;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private NetUtils.UCSelectionGrid ucOperators;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Panel pnlGroups;
		private NetUtils.UCSelectionGrid ucGroups;
		private Panel pnlDepartaments;
		private NetUtils.UCSelectionGrid ucDepartaments;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkStatisticsByStation;
		private Panel pnlStation;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		public Hashtable ValuesTable
		{
			get
			{
				return m_ValuesTable;
			}
			set
			{
				m_ValuesTable = value;
			}
		}
		/// <summary>
		/// These lists hold only the wrapped entities that passed the ArManager check, and they are
		/// handed to the grids as AllEntities.
		/// </summary>
		private List<NetUtils.ISelectionGridElement> operators = new List<NetUtils.ISelectionGridElement>();
		private List<NetUtils.ISelectionGridElement> groups = new List<NetUtils.ISelectionGridElement>();
		private List<NetUtils.ISelectionGridElement> departaments = new List<NetUtils.ISelectionGridElement>();
		/// <summary>
		/// Marks this control when CheckInput rejects the page, and is cleared at the start of each
		/// check.
		/// </summary>
		private ErrorHelper m_ErrorHelper = new ErrorHelper();
		public UCResources()
		{
			InitializeComponent();
			// In the designer, skip resource strings and data loading so the control can render
			// without a data layer.
			if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;
			ultraTabPageControl1.Tab.Text = NetUIResources.ResStringLoader.LoadString("Operators");
			ultraTabPageControl2.Tab.Text = NetUIResources.ResStringLoader.LoadString("Groups");
			ultraTabPageControl3.Tab.Text = NetUIResources.ResStringLoader.LoadString("Departaments");
			ultraTabPageControl4.Tab.Text = NetUIResources.ResStringLoader.LoadString("Station");
			// The field is still false here, so the box starts unchecked; the CheckedChanged
			// handler keeps the two in step afterwards.
			chkStatisticsByStation.Checked = m_IsStationSelected;
			InitResources();
		}
		private void InitResources()
		{
			// A null result leaves the list empty, and the grid still receives it. Only items
			// ArManager lets the user see are listed.
			CTIOperator[] allOperators = CTIDALC.Instance.GetOperators(true);
			if (allOperators != null)
			{
				foreach (CTIOperator o in allOperators)
				{
					if (ArManager.Instance.CanShowOperator(o.ID))
					{
						operators.Add(new ArGui.CTIOperatorWrapper(o));
					}
				}
			}
			// InitResources runs only from the constructor, so each list is filled once; a second
			// call would append duplicates.
			ucOperators.AllEntities = operators;
			CTIGroup[] allGroups = CTIDALC.Instance.GetGroups();
			if (allGroups != null)
			{
				foreach (CTIGroup g in allGroups)
				{
					if (ArManager.Instance.CanShowGroup(g.ID))
					{
						groups.Add(new ArGui.CTIGroupWrapper(g));
					}
				}
			}
			ucGroups.AllEntities = groups;
			List<Departament> allDepartaments = ArDalc.Instance.GetDepartaments();
			if (allDepartaments != null)
			{
				foreach (Departament d in allDepartaments)
				{
					if (ArManager.Instance.CanShowDepartament(d.ID))
					{
						departaments.Add(new ArGui.DepartamentWrapper(d));
					}
				}
			}
			ucDepartaments.AllEntities = departaments;
		}
		public void ShowPage()
		{
			// Clear error marks left by an earlier failed check when the page is shown again.
			m_ErrorHelper.Clear();
			this.Visible = true;
		}
		public void HidePage()
		{
			this.Visible = false;
		}
		/// <summary>
		/// This always returns true, so the page asks to be shown in every case.
		/// </summary>
		public bool NeedToShow()
		{
			return true;
		}
		/// <summary>
		/// Returns true when at least one entity is selected or the station box is checked.
		/// </summary>
		public bool CheckInput()
		{
			m_ErrorHelper.Clear();
			List<ArGui.CTIOperatorWrapper> selectedOperators = new List<ArGui.CTIOperatorWrapper>();
			// The typed foreach casts each selected item, so the grid must hold only operator
			// wrappers, as InitResources supplies.
			foreach (ArGui.CTIOperatorWrapper el in ucOperators.SelectedEntities)
			{
				selectedOperators.Add(el);
			}
			// Every list is stored before validation, so a rejected page still leaves its current
			// (possibly empty) selections in the table. ValuesTable must be assigned before this
			// runs, or the indexer throws.
			m_ValuesTable["SelectedOperators"] = selectedOperators;
			List<ArGui.CTIGroupWrapper> selectedGroups = new List<ArGui.CTIGroupWrapper>();
			foreach (ArGui.CTIGroupWrapper el in ucGroups.SelectedEntities)
			{
				selectedGroups.Add(el);
			}
			m_ValuesTable["SelectedGroups"] = selectedGroups;
			List<ArGui.DepartamentWrapper> selectedDepartaments = new List<ArGui.DepartamentWrapper>();
			foreach (ArGui.DepartamentWrapper el in ucDepartaments.SelectedEntities)
			{
				selectedDepartaments.Add(el);
			}
			m_ValuesTable["SelectedDepartaments"] = selectedDepartaments;
			m_ValuesTable["IsStationSelected"] = m_IsStationSelected;
			// Station statistics alone is a valid choice; the page is rejected only when all three
			// lists are empty and the station box is unchecked.
			if ((selectedOperators.Count + selectedGroups.Count + selectedDepartaments.Count == 0) && (!m_IsStationSelected))
			{
				m_ErrorHelper.Add(this);
				return false;
			}
			return true;
		}
		/// <summary>
		/// This body is empty; the page's results reach the owner only through the entries
		/// CheckInput writes to ValuesTable.
		/// </summary>
		public void Apply()
		{
		}
		public event NetUtils.OnBusyHandler OnBusyEvent;
		public event NetUtils.OnIdleHandler OnIdleEvent;
		/// <summary>
		/// Raises OnBusyEvent only when a handler is attached, which avoids invoking a null
		/// delegate.
		/// </summary>
		public void OnBusy()
		{
			if (OnBusyEvent != null)
			{
				OnBusyEvent();
			}
		}
		public void OnIdle()
		{
			if (OnIdleEvent != null)
			{
				OnIdleEvent();
			}
		}
		private void chkStatisticsByStation_CheckedChanged(object sender, EventArgs e)
		{
			// CheckInput reads this field rather than the control, so it must mirror every change.
			m_IsStationSelected =chkStatisticsByStation.Checked;		
		}

		/// <summary>
		/// Disposes the designer's component container along with the control when disposing is
		/// true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the tab layout, and ApplyResources takes sizes, positions and text from the
		/// resource file. Each UltraTab is tied to its page by Key and TabPage. The CheckedChanged
		/// handler is wired here, before the constructor sets Checked.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCResources));
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlOperators = new System.Windows.Forms.Panel();
			this.ucOperators = new NetUtils.UCSelectionGrid();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlGroups = new System.Windows.Forms.Panel();
			this.ucGroups = new NetUtils.UCSelectionGrid();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlDepartaments = new System.Windows.Forms.Panel();
			this.ucDepartaments = new NetUtils.UCSelectionGrid();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlStation = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkStatisticsByStation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
			this.ultraTabResources = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1.SuspendLayout();
			this.pnlOperators.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.pnlGroups.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			this.pnlDepartaments.SuspendLayout();
			this.ultraTabPageControl4.SuspendLayout();
			this.pnlStation.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabResources)).BeginInit();
			this.ultraTabResources.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.AccessibleDescription = null;
			this.ultraTabPageControl1.AccessibleName = null;
			resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
			this.ultraTabPageControl1.Controls.Add(this.pnlOperators);
			this.ultraTabPageControl1.Font = null;
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			// 
			// pnlOperators
			// 
			this.pnlOperators.AccessibleDescription = null;
			this.pnlOperators.AccessibleName = null;
			resources.ApplyResources(this.pnlOperators, "pnlOperators");
			this.pnlOperators.BackgroundImage = null;
			this.pnlOperators.Controls.Add(this.ucOperators);
			this.pnlOperators.Font = null;
			this.pnlOperators.Name = "pnlOperators";
			// 
			// ucOperators
			// 
			this.ucOperators.AccessibleDescription = null;
			this.ucOperators.AccessibleName = null;
			resources.ApplyResources(this.ucOperators, "ucOperators");
			this.ucOperators.BackgroundImage = null;
			this.ucOperators.Font = null;
			this.ucOperators.Name = "ucOperators";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.AccessibleDescription = null;
			this.ultraTabPageControl2.AccessibleName = null;
			resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
			this.ultraTabPageControl2.Controls.Add(this.pnlGroups);
			this.ultraTabPageControl2.Font = null;
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			// 
			// pnlGroups
			// 
			this.pnlGroups.AccessibleDescription = null;
			this.pnlGroups.AccessibleName = null;
			resources.ApplyResources(this.pnlGroups, "pnlGroups");
			this.pnlGroups.BackgroundImage = null;
			this.pnlGroups.Controls.Add(this.ucGroups);
			this.pnlGroups.Font = null;
			this.pnlGroups.Name = "pnlGroups";
			// 
			// ucGroups
			// 
			this.ucGroups.AccessibleDescription = null;
			this.ucGroups.AccessibleName = null;
			resources.ApplyResources(this.ucGroups, "ucGroups");
			this.ucGroups.BackgroundImage = null;
			this.ucGroups.Font = null;
			this.ucGroups.Name = "ucGroups";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.AccessibleDescription = null;
			this.ultraTabPageControl3.AccessibleName = null;
			resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
			this.ultraTabPageControl3.Controls.Add(this.pnlDepartaments);
			this.ultraTabPageControl3.Font = null;
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			// 
			// pnlDepartaments
			// 
			this.pnlDepartaments.AccessibleDescription = null;
			this.pnlDepartaments.AccessibleName = null;
			resources.ApplyResources(this.pnlDepartaments, "pnlDepartaments");
			this.pnlDepartaments.BackgroundImage = null;
			this.pnlDepartaments.Controls.Add(this.ucDepartaments);
			this.pnlDepartaments.Font = null;
			this.pnlDepartaments.Name = "pnlDepartaments";
			// 
			// ucDepartaments
			// 
			this.ucDepartaments.AccessibleDescription = null;
			this.ucDepartaments.AccessibleName = null;
			resources.ApplyResources(this.ucDepartaments, "ucDepartaments");
			this.ucDepartaments.BackgroundImage = null;
			this.ucDepartaments.Font = null;
			this.ucDepartaments.Name = "ucDepartaments";
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.AccessibleDescription = null;
			this.ultraTabPageControl4.AccessibleName = null;
			resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
			this.ultraTabPageControl4.Controls.Add(this.pnlStation);
			this.ultraTabPageControl4.Font = null;
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			// 
			// pnlStation
			// 
			this.pnlStation.AccessibleDescription = null;
			this.pnlStation.AccessibleName = null;
			resources.ApplyResources(this.pnlStation, "pnlStation");
			this.pnlStation.BackgroundImage = null;
			this.pnlStation.Controls.Add(this.tableLayoutPanel1);
			this.pnlStation.Font = null;
			this.pnlStation.Name = "pnlStation";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AccessibleDescription = null;
			this.tableLayoutPanel1.AccessibleName = null;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.BackgroundImage = null;
			this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
			this.tableLayoutPanel1.Font = null;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.chkStatisticsByStation);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// chkStatisticsByStation
			// 
			this.chkStatisticsByStation.AccessibleDescription = null;
			this.chkStatisticsByStation.AccessibleName = null;
			resources.ApplyResources(this.chkStatisticsByStation, "chkStatisticsByStation");
			this.chkStatisticsByStation.BackgroundImage = null;
			this.chkStatisticsByStation.Font = null;
			this.chkStatisticsByStation.Name = "chkStatisticsByStation";
			this.chkStatisticsByStation.CheckedChanged += new System.EventHandler(this.chkStatisticsByStation_CheckedChanged);
			// 
			// ucBottomBorderedBar1
			// 
			this.ucBottomBorderedBar1.AccessibleDescription = null;
			this.ucBottomBorderedBar1.AccessibleName = null;
			resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
			this.ucBottomBorderedBar1.BackgroundImage = null;
			this.ucBottomBorderedBar1.Font = null;
			this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
			// 
			// ultraTabResources
			// 
			this.ultraTabResources.AccessibleDescription = null;
			this.ultraTabResources.AccessibleName = null;
			resources.ApplyResources(this.ultraTabResources, "ultraTabResources");
			this.ultraTabResources.BackgroundImage = null;
			this.ultraTabResources.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabResources.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabResources.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabResources.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabResources.Controls.Add(this.ultraTabPageControl4);
			this.ultraTabResources.Font = null;
			this.ultraTabResources.Name = "ultraTabResources";
			this.ultraTabResources.SharedControlsPage = this.ultraTabSharedControlsPage1;
			ultraTab1.Key = "operators";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab2.Key = "groups";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab3.Key = "departaments";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab4.Key = "station";
			ultraTab4.TabPage = this.ultraTabPageControl4;
			this.ultraTabResources.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab1,
				ultraTab2,
				ultraTab3,
				ultraTab4});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.AccessibleDescription = null;
			this.ultraTabSharedControlsPage1.AccessibleName = null;
			resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
			this.ultraTabSharedControlsPage1.Font = null;
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			// 
			// UCResources
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.ultraTabResources);
			this.Controls.Add(this.ucBottomBorderedBar1);
			this.Font = null;
			this.Name = "UCResources";
			this.ultraTabPageControl1.ResumeLayout(false);
			this.pnlOperators.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.pnlGroups.ResumeLayout(false);
			this.ultraTabPageControl3.ResumeLayout(false);
			this.pnlDepartaments.ResumeLayout(false);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.pnlStation.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabResources)).EndInit();
			this.ultraTabResources.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

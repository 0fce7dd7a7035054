/*
 * A wizard page where the user ticks employees, groups and, when the sites tab is on, sites; the
 * choices travel through the shared ValuesTable hashtable. ShowPage copies the stored lists into
 * the controls and Apply copies the controls back, so ValuesTable must be assigned before either
 * runs. The employee list is filled once, on the first TaskOperators set, and only with employees
 * the access check allows. NeedToShow lets the wizard skip the page when the active filter is in
 * use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ArGui;
using Dalc;
using Dalc.AR;
using ErrorsHandling;
using NetUIResources;
using NetUtils;

namespace QMUI
{
    /// <summary>
    /// The wizard's "resources" page: employees, groups and (if ShowLocationPage) sites of the task or report.
    /// Writes "TaskOperators", "TaskGroups" and "TaskDepartaments" to ValuesTable (an empty choice - an empty list)
    /// and "ReportAddLocationSummary" - whether the report shows the site's total (the sites tab's check box).
    /// Skipped when the task is built on the active filter ("ActiveFilterUse").
    /// </summary>
    public class UCTaskResources : UserControl, PageInterface
    {
        private Hashtable m_ValuesTable;
        private bool m_OnlyActiveOperators;
        private bool m_ShowLocationPage;
        /// <summary>
        /// Set before the load is tried, so a load that throws is not retried and the list keeps
        /// whatever was added before the error.
        /// </summary>
        private bool m_Loaded;

        private TabControl tabResources;
        private TabPage tabOperators;
        private TabPage tabGroups;
        private TabPage tabDepartaments;
        private CheckedListBox lbOperators;
        private UCSelectGroups ucSelectGroups1;
        private UCSelectDepartaments ucSelectDepartaments1;
        private CheckBox cbReportAddLocationSummary;

        public UCTaskResources()
        {
            InitializeComponent();
        }

        #region Properties
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }

        /// <summary>Only current employees in the employees list.</summary>
        [DefaultValue(false)]
        public bool OnlyActiveOperators
        {
            get { return m_OnlyActiveOperators; }
            set { m_OnlyActiveOperators = value; }
        }

        /// <summary>Whether there is a sites tab (report - yes, task - no).</summary>
        [DefaultValue(false)]
        public bool ShowLocationPage
        {
            get { return m_ShowLocationPage; }
            set
            {
                m_ShowLocationPage = value;
                // The Contains check keeps a second true from adding the tab twice; the tab is not
                // part of the initial layout, so only a true here makes it appear.
                if (!value)
                    tabResources.TabPages.Remove(tabDepartaments);
                else if (!tabResources.TabPages.Contains(tabDepartaments))
                    tabResources.TabPages.Add(tabDepartaments);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CTIOperator> TaskOperators
        {
            get
            {
                List<CTIOperator> list = new List<CTIOperator>();
                foreach (CTIOperator oper in lbOperators.CheckedItems)
                    list.Add(oper);
                return list;
            }
            set
            {
                // The list must be filled before items can be checked; after the first call
                // LoadOperators returns at once.
                LoadOperators();
                for (int i = 0; i < lbOperators.Items.Count; i++)
                {
                    CTIOperator oper = (CTIOperator)lbOperators.Items[i];
                    // Matching is by ID, not by reference, so an operator object from another list
                    // still checks its row; for example, a value holding IDs 3 and 7 checks
                    // exactly those two rows, and a null value unchecks all.
                    lbOperators.SetItemChecked(i, value != null && value.Exists(x => x.ID == oper.ID));
                }
            }
        }
        #endregion

        /// <summary>The employees the user may see; read once.</summary>
        private void LoadOperators()
        {
            // LicenseManager.UsageMode also covers design-time cases where DesignMode is not yet
            // true, so no data access runs in the designer.
            if (m_Loaded || DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            m_Loaded = true;
            try
            {
                foreach (CTIOperator oper in CTIDALC.Instance.GetOperators(m_OnlyActiveOperators))
                {
                    // An employee the check refuses never becomes a row, so if a stored list holds
                    // one, it is dropped when Apply writes the checked rows back.
                    if (ArManager.Instance.CanShowOperator(oper.ID))
                        lbOperators.Items.Add(oper);
                }
            }
            catch (Exception exc)
            {
                // The page still opens, with whatever employees were added before the failure.
                Errors.LogAndShow(Errors.Modules.GUI, exc);
            }
        }

        #region PageInterface
        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;

        public void ShowPage()
        {
            // A missing or wrongly typed entry becomes null through the as-cast, which for
            // employees means nothing is checked.
            TaskOperators = m_ValuesTable["TaskOperators"] as List<CTIOperator>;
            ucSelectGroups1.TaskGroups = m_ValuesTable["TaskGroups"] as List<CTIGroup>;
            if (m_ShowLocationPage)
                ucSelectDepartaments1.TaskDepartaments = m_ValuesTable["TaskDepartaments"] as List<Departament>;
            Visible = true;
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            object activeFilter = m_ValuesTable == null ? null : m_ValuesTable["ActiveFilterUse"];
            return !(activeFilter is bool && (bool)activeFilter);
        }

        public bool CheckInput()
        {
            return true;
        }

        public void Apply()
        {
            m_ValuesTable["TaskOperators"] = TaskOperators;
            m_ValuesTable["TaskGroups"] = ucSelectGroups1.TaskGroups;
            // Without the sites tab an empty list is stored, whatever the hidden control holds.
            m_ValuesTable["TaskDepartaments"] = m_ShowLocationPage ? ucSelectDepartaments1.TaskDepartaments : new List<Departament>();
            // Always stores a bool; it is false when there is no sites tab, whatever the check box
            // shows.
            m_ValuesTable["ReportAddLocationSummary"] = m_ShowLocationPage && cbReportAddLocationSummary.Checked;
        }

        public void OnBusy()
        {
            if (OnBusyEvent != null)
                OnBusyEvent();
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }
        #endregion

        /// <summary>
        /// tabDepartaments is built here but not added to tabResources; the ShowLocationPage setter
        /// adds it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabResources = new TabControl();
            this.tabOperators = new TabPage();
            this.tabGroups = new TabPage();
            this.tabDepartaments = new TabPage();
            this.lbOperators = new CheckedListBox();
            this.ucSelectGroups1 = new UCSelectGroups();
            this.ucSelectDepartaments1 = new UCSelectDepartaments();
            this.cbReportAddLocationSummary = new CheckBox();
            this.tabResources.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabResources
            // 
            this.tabResources.Controls.Add(this.tabOperators);
            this.tabResources.Controls.Add(this.tabGroups);
            this.tabResources.Dock = DockStyle.Fill;
            this.tabResources.Name = "tabResources";
            this.tabOperators.Text = ResStringLoader.LoadString("FormCreateTask_UCResources_Operators");
            this.tabOperators.Name = "tabOperators";
            this.tabOperators.Controls.Add(this.lbOperators);
            this.tabGroups.Text = ResStringLoader.LoadString("FormCreateTask_UCResources_Groups");
            this.tabGroups.Name = "tabGroups";
            this.tabGroups.Controls.Add(this.ucSelectGroups1);
            this.tabDepartaments.Text = ResStringLoader.LoadString("FormCreateTask_UCResources_Departaments");
            this.tabDepartaments.Name = "tabDepartaments";
            this.tabDepartaments.Controls.Add(this.ucSelectDepartaments1);
            this.tabDepartaments.Controls.Add(this.cbReportAddLocationSummary);
            this.cbReportAddLocationSummary.Dock = DockStyle.Bottom;
            this.cbReportAddLocationSummary.Text = ResStringLoader.LoadString("FormCreateReport_ReportAddLocationSummary");
            this.cbReportAddLocationSummary.Name = "cbReportAddLocationSummary";
            this.lbOperators.Dock = DockStyle.Fill;
            this.lbOperators.CheckOnClick = true;
            this.lbOperators.IntegralHeight = false;
            this.lbOperators.Name = "lbOperators";
            this.ucSelectGroups1.Dock = DockStyle.Fill;
            this.ucSelectGroups1.Name = "ucSelectGroups1";
            this.ucSelectDepartaments1.Dock = DockStyle.Fill;
            this.ucSelectDepartaments1.Name = "ucSelectDepartaments1";
            // 
            // UCTaskResources
            // 
            this.Controls.Add(this.tabResources);
            this.Name = "UCTaskResources";
            this.Size = new System.Drawing.Size(500, 350);
            this.tabResources.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lets the user split groups between an available list and a task list shown in two grids, moving
 * rows by buttons or by double-clicks. Callers fill and read the task list through TaskGroups,
 * which copies in and out of the BindingList that the task grid is bound to. On Load, the
 * available list is filled from CTIDALC, leaving out groups ArManager does not allow and groups
 * already in the task list. TaskGroups must therefore be set before Load, because the available
 * list is built only once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ArGui;
using NetUtils;
using ErrorsHandling;
using Dalc;

namespace QMUI
{
    public partial class UCSelectGroups : UserControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CTIGroup> TaskGroups
        {
            // Returns a new list, so callers can change it without touching the grid's bound list.
            get
            {
                List<CTIGroup> lGroups = new List<CTIGroup>(m_TaskGroups.Count);

                foreach (var group in m_TaskGroups)
                {
                    lGroups.Add(group);
                }
                return lGroups;
            }
            // Clears and refills the existing BindingList rather than replacing it, so a grid
            // already bound to it stays bound; null just leaves it empty.
            set
            {
                m_TaskGroups.Clear();

                if (value != null)
                {
                    foreach (CTIGroup group in value)
                    {
                        m_TaskGroups.Add(group);
                    }
                }
            }
        }

        private BindingList<CTIGroup> m_Groups = new BindingList<CTIGroup>();
        private BindingList<CTIGroup> m_TaskGroups = new BindingList<CTIGroup>();

        public UCSelectGroups()
        {
            InitializeComponent();
            if (DesignMode)
            {
                return;
            }
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
        }

        private void ultraGridTaskGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The hit-test makes sure the double-click landed on a row, so double-clicking a
                // header or an empty area moves nothing.
                UIElement UIElement = ultraGridTaskGroups.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                if ((UIElement != null) && (UIElement.GetContext(typeof(UltraGridRow)) != null))
                {
                    // Passes the task grid first and the available grid second; the opposite
                    // handler uses the reverse order.
                    UltraGridUtils.MoveRows(ultraGridTaskGroups, ultraGridAllGroups);
                }
            }
        }

        private void ultraGridAllGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UIElement UIElement = ultraGridAllGroups.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                if ((UIElement != null) && (UIElement.GetContext(typeof(UltraGridRow)) != null))
                {
                    UltraGridUtils.MoveRows(ultraGridAllGroups, ultraGridTaskGroups);
                }
            }
        }

        private void btnAddToTask_Click(object sender, EventArgs e)
        {
            UltraGridUtils.MoveRows(ultraGridAllGroups, ultraGridTaskGroups);
        }

        private void btnDeleteFromTask_Click(object sender, EventArgs e)
        {
            UltraGridUtils.MoveRows(ultraGridTaskGroups, ultraGridAllGroups);
        }

        /// <summary>
        /// The designer wires this handler to both grids, so it uses sender rather than a fixed
        /// grid field.
        /// </summary>
        private void ultraGridAllGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // The guard skips layouts with no columns; the lookups below assume the bound type has
            // Name and Description columns.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                UltraGridUtils.SetCommonLayout(e.Layout);

                UltraGridColumn col;
                // The index increases as each column is set up, so Name comes first and
                // Description second.
                int index = 0;
                col = e.Layout.Bands[0].Columns["Name"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsGroupName");
                col.Header.Tag = col.Header.Caption;
                col.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_group.png");
                col.Header.VisiblePosition = index++;
                col.Width = 40;
                col.Header.Column.SortIndicator = SortIndicator.Ascending;

                col = e.Layout.Bands[0].Columns["Description"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsGroupDescription");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = index++;
                col.Width = 60;

                UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[]
                    {
                        "Name", "Description",
                    }, false);
            }
        }

        private void UCSelectGroups_Load(object sender, EventArgs e)
        {
            if (DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                return;
            }

            // A failure is logged and shown, and the grids are still bound to whatever groups were
            // added before it.
            try
            {
                var lGroups = CTIDALC.Instance.GetGroups();

                foreach (CTIGroup group in lGroups)
                {
                    if (ArManager.Instance.CanShowGroup(group.ID) && !IsTaskGroup(group))
                    {
                        m_Groups.Add(group);
                    }
                }
            }
            catch(Exception exc)
            {
                Errors.LogAndShow(Errors.Modules.GUI, exc);
            }

            ultraGridAllGroups.DataSource = m_Groups;
            ultraGridTaskGroups.DataSource = m_TaskGroups;

            // Selects and activates the first available group only when the grid has rows, so an
            // empty list is left as is.
            if ((ultraGridAllGroups.Rows != null) && (ultraGridAllGroups.Rows.Count != 0))
            {
                ultraGridAllGroups.Rows[0].Selected = true;
                ultraGridAllGroups.Rows[0].Activate();
            }
        }

        /// <summary>
        /// A linear scan that matches by ID instead of by reference, so a separate CTIGroup object
        /// with the same ID counts as a task group.
        /// </summary>
        private bool IsTaskGroup(CTIGroup group)
        {
            foreach (CTIGroup taskGroup in m_TaskGroups)
            {
                if (object.Equals(taskGroup.ID, group.ID))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

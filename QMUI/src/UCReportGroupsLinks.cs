/*
 * Lets the user tick which CTI groups to link to a report, keeping the ticks in a BindingList that
 * is bound to the ugGroups grid. The constructor lists only the groups ArManager allows, then
 * restores the last saved selection from the user profile. Apply writes the ticked group IDs into
 * the caller's ValuesTable under "LinkedGroups" and saves them back to the profile. A tick is
 * toggled by clicking a Selected cell, by double-clicking a row, or by pressing Space on the
 * active and selected rows. LinkedGroups converts between the ticks and a list of group IDs in
 * both directions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using NetUtils;
using Dalc.QM;
using Dalc.AR;
using System.ComponentModel;
using System.Drawing;
using Dalc;
using QMUI;
using Dalc.Score;
using ArGui;
using NetUIResources;
using UserProfile;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace QMUI
{
    public partial class UCReportGroupsLinks : UserControl, PageInterface
    {
        /// <summary>
        /// Shared settings table supplied by the owner; Apply indexes into it, so it must be set
        /// before Apply runs.
        /// </summary>
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }
        private ErrorHelper m_ErrorHelper = new ErrorHelper();
        private Hashtable m_ValuesTable;
        /// <summary>
        /// One wrapper per listed group; its Selected flag is the tick state that the grid edits
        /// and LinkedGroups reads.
        /// </summary>
        private BindingList<LinkedGroupsWrapper> m_Groups = new BindingList<LinkedGroupsWrapper> ();

        public UCReportGroupsLinks()
        {
            InitializeComponent();

            // In the designer no data is loaded and the grid is left unbound.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            try
            {
                // Only groups that CanShowGroup accepts are listed, so a hidden group can never be
                // ticked or saved as linked.
                foreach (CTIGroup ctiGroup in new List<CTIGroup>(CTIDALC.Instance.GetGroups()))
                {
                    if (!ArManager.Instance.CanShowGroup(ctiGroup.ID)) continue;

                    m_Groups.Add(new LinkedGroupsWrapper(ctiGroup));
                }

                // Must run after the list is filled, because the LinkedGroups setter only marks
                // wrappers that are already present.
                LoadLinks();
            }
            catch (Exception x)
            {
                // On failure the error is logged and shown; groups added before it stay, and the
                // grid is still bound below.
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.QM, x);
            }

            ugGroups.DataSource = m_Groups;
        }

        public event OnBusyHandler OnBusyEvent;

        public event OnIdleHandler OnIdleEvent;

        #region IPageInterface Members

        public void ShowPage()
        {
            Visible = true;
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            return true;
        }

        public bool CheckInput()
        {
            return true;
        }

        public void Apply()
        {
            // Stores a fresh List<Guid> of the ticked IDs in the table, then persists the same
            // selection so the next instance of this control restores it.
            m_ValuesTable["LinkedGroups"] = LinkedGroups;
            SaveLinks();
        }

        public void OnBusy()
        {
            // Raised only when a handler is attached.
            if (OnBusyEvent != null)
                OnBusyEvent();
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }
        #endregion

        private void ugGroups_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            int i = 0;
            Infragistics.Win.UltraWinGrid.UltraGridColumn c;
            c = e.Layout.Bands[0].Columns["Selected"];
            c.Header.Caption = "";
            c.Header.ToolTipText = "";
            // i++ puts Selected at position 0 and Name at position 1.
            c.Header.VisiblePosition = i++;
            c.Width = 60;

            c = e.Layout.Bands[0].Columns["Name"];
            c.Header.Caption = ResStringLoader.LoadString("GroupsViewCaption");
            c.Header.ToolTipText = ResStringLoader.LoadString("GroupsViewCaption");
            c.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            c.Header.VisiblePosition = i++;

            UltraGridUtils.SetCommonLayoutSelected(e.Layout);
            UltraGridUtils.InitIntelesence(ugGroups, new string[] { "Name" }, false);
        }

        private void ugGroups_Click(object sender, EventArgs e)
        {
            // Hit-tests the cell under the mouse rather than using the active cell, so only a
            // click that lands on a Selected cell toggles it; clicks on headers or empty space
            // return early.
            Point pt = ugGroups.PointToClient(Cursor.Position);
            Infragistics.Win.UIElement elem = ugGroups.DisplayLayout.UIElement.ElementFromPoint(pt);
            if (elem == null) return;
            Infragistics.Win.UltraWinGrid.UltraGridCell gridCell = (Infragistics.Win.UltraWinGrid.UltraGridCell)elem.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell));
            if (gridCell == null) return;

            if (gridCell.Column.Key == "Selected")
            {
                gridCell.Value = !(bool)gridCell.Value;
                // Update commits the new value to the bound wrapper at once.
                gridCell.Row.Update();
            }
        }

        private void ugGroups_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control)
            {                
                // Ctrl+A selects every row, so a following Space toggles all of them.
                SelectAll();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Space)
            {
                int i = 0;
                Infragistics.Win.UltraWinGrid.UltraGridRow uRow = ugGroups.ActiveRow;
                // The active row is toggled first and then skipped in the selected-rows loop, so
                // it flips only once; with A active and A, B and C selected, each of the three
                // flips exactly once.
                if (uRow != null)
                {
                    uRow.Cells["Selected"].Value = !(bool)uRow.Cells["Selected"].Value;
                    uRow.Update();
                    i++;
                }
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ugGroups.Selected.Rows)
                {
                    if (row == uRow) continue;

                    row.Cells["Selected"].Value = !(bool)row.Cells["Selected"].Value;
                    row.Update();
                    i++;
                }
                e.Handled = true;
            }
        }

        private void SelectAll()
        {
            for (int i = 0; i < ugGroups.Rows.Count; i++)
            {
                ugGroups.Rows[i].Selected = true;
            }
        }

        private void ugGroups_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // Flips the tick of the double-clicked row and commits it to the wrapper.
            e.Row.Cells["Selected"].Value = !(bool)e.Row.Cells["Selected"].Value;
            e.Row.Update();
        }

        private List<Guid> LinkedGroups
        {
            get
            {
                // Returns a new list of the ticked wrappers' IDs in list order, or an empty list
                // when none is ticked.
                List<Guid> li = new List<Guid>();

                foreach (LinkedGroupsWrapper lgw in m_Groups)
                {
                    if (!lgw.Selected) continue;

                    li.Add(lgw.ID);
                }

                return li;
            }
            set
            {
                foreach (LinkedGroupsWrapper lgw in m_Groups)
                {
                    // Every wrapper is assigned, not only ticked, so unlisted groups are cleared.
                    // IDs with no matching wrapper are ignored and drop out at the next save:
                    // saved {G1, G9} with only G1 and G2 listed ticks G1, clears G2, and a later
                    // save writes just {G1}.
                    lgw.Selected = value.Contains(lgw.ID);
                }
            }
        }

        private void LoadLinks()
        {
            string s = UserProfile.UserProfileConfig.Instance.Load("ReportGroupsLinks");
            // When nothing has been saved yet, the ticks stay as the wrappers were built.
            if (s == null || s.Trim().Length == 0) return;

            try
            {
                XmlSerializer x = new XmlSerializer(typeof(List<Guid>));
                using (XmlReader rd = XmlReader.Create(new StringReader(s)))
                {
                    // A parse or cast failure throws before the setter runs and is swallowed, so
                    // the ticks stay unchanged.
                    LinkedGroups = (List<Guid>) x.Deserialize(rd);
                }
            }
            catch (Exception)
            {
            }
        }

        private void SaveLinks()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                XmlSerializer x = new XmlSerializer(typeof(List<Guid>));
                // Disposing the writer at the end of the using block flushes it into sb, which is
                // why ToString is read only after the block.
                using (XmlWriter wr = XmlWriter.Create(sb))
                {
                    x.Serialize(wr, LinkedGroups);
                }

                // Saved under the same profile key that LoadLinks reads; any error is swallowed,
                // so Apply completes even when saving fails.
                UserProfileConfig.Instance.Save("ReportGroupsLinks", sb.ToString());
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * A wizard page that reads what earlier pages stored in the shared ValuesTable under string keys,
 * and lets the user pick operator groups. ShowPage loads the groups once and enables the grid only
 * when averaging by groups. CheckInput checks the page's input, and Apply builds FormStatistics
 * from the table and the chosen groups and shows it modally. ValuesTable must be set before
 * ShowPage, CheckInput or Apply, since all of them read it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ArGui;
using Dalc;
using Dalc.Score;
using ErrorsHandling;
using NetUIResources;
using NetUtils;
using ScoreStatistics.Classes;

namespace ScoreStatistics
{
    /// <summary>
    /// The statistics wizard's last page: the operator groups whose averages the operators are compared with (only
    /// when averaging by groups). Finish opens the statistics window (FormStatistics) on what was chosen on the previous
    /// pages; by days - for no more than 92 days.
    /// </summary>
    public class UCGroups : UserControl, PageInterface
    {
        /// <summary>The longest statistics interval by days, in days.</summary>
        public const int MaxDaysByDays = 92;

        private Hashtable m_ValuesTable;
        private ErrorHelper m_ErrorHelper = new ErrorHelper();
        private Label lblGroups;
        private UCSelectionGrid ucGroups;
        private bool m_Loaded;

        public UCGroups()
        {
            lblGroups = new Label { Dock = DockStyle.Top, Height = 36, Name = "lblGroups",
                                    Text = ResStringLoader.LoadString("FormStatisticsWizard_UCGroups_Groups") };
            ucGroups = new UCSelectionGrid { Dock = DockStyle.Fill, Name = "ucGroups" };
            Controls.Add(ucGroups);
            Controls.Add(lblGroups);
        }

        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }

        private AverageType AverageType
        {
            // A missing entry, or one of another type, counts as AverageType.None, which disables
            // the grid.
            get { return m_ValuesTable["AverageType"] is AverageType ? (AverageType)m_ValuesTable["AverageType"] : AverageType.None; }
        }

        /// <summary>The selected groups by ID.</summary>
        public Dictionary<Guid, CTIGroupWrapper> SelectedGroups
        {
            get
            {
                Dictionary<Guid, CTIGroupWrapper> groups = new Dictionary<Guid, CTIGroupWrapper>();
                // Keyed by ID, so if two selected groups share an ID, the later one wins.
                foreach (CTIGroupWrapper group in ucGroups.SelectedEntities)
                    groups[group.ID] = group;
                return groups;
            }
        }

        /// <summary>The groups the user may see; read once.</summary>
        private void LoadGroups()
        {
            // The groups are read only on the first ShowPage, so later visits keep the grid's list
            // and its selection.
            if (m_Loaded)
                return;
            m_Loaded = true;
            List<ISelectionGridElement> groups = new List<ISelectionGridElement>();
            // Only groups that ArManager allows to be shown are offered.
            foreach (CTIGroup group in CTIDALC.Instance.GetGroups())
                if (ArManager.Instance.CanShowGroup(group.ID))
                    groups.Add(new CTIGroupWrapper(group));
            ucGroups.AllEntities = groups;
        }

        /// <summary>The statistics window on the values of the wizard's pages.</summary>
        public FormStatistics CreateStatistics()
        {
            // Each key must hold the type it is cast to, otherwise the cast throws. The selected
            // groups are passed even when averaging is not by groups.
            return new FormStatistics(
                (Dictionary<CardTemplate, List<Card>>)m_ValuesTable["CardTemplateCards"],
                ((ParameterType)m_ValuesTable["ParameterType"]).StatisticsParameter,
                m_ValuesTable["Parameter"],
                (TimeInterval)m_ValuesTable["TimeInterval"],
                (bool)m_ValuesTable["IsFullInterval"],
                (Dictionary<Guid, StatisticsPerson>)m_ValuesTable["OpertorIdType"],
                AverageType,
                SelectedGroups);
        }

        #region PageInterface
        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;

        public void ShowPage()
        {
            LoadGroups();
            // Removes error marks left by an earlier CheckInput.
            m_ErrorHelper.Clear();
            // The grid is disabled rather than hidden, and its selection stays.
            ucGroups.Enabled = AverageType == AverageType.Groups;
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
            m_ErrorHelper.Clear();
            // Groups are required only when averaging by groups.
            if (AverageType == AverageType.Groups && ucGroups.SelectedEntities.Count == 0)
            {
                m_ErrorHelper.Add(ucGroups);
                return false;
            }
            TimeInterval interval = (TimeInterval)m_ValuesTable["TimeInterval"];
            // Times of day are dropped, and only the difference between the dates counts. For
            // example, To 92 days after From passes even though it covers 93 days, while 93 days
            // after fails.
            if ((bool)m_ValuesTable["IsFullInterval"] && (interval.To.Date - interval.From.Date).Days > MaxDaysByDays)
            {
                Warnings.ShowWarning("ScoreStatistics_TimeRange3Month");
                return false;
            }
            return true;
        }

        public void Apply()
        {
            // The window is disposed once its modal dialog closes.
            using (FormStatistics statistics = CreateStatistics())
                statistics.ShowDialog();
        }

        public void OnBusy()
        {
            // Raised only when someone has subscribed.
            if (OnBusyEvent != null)
                OnBusyEvent();
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }
        #endregion
    }
}

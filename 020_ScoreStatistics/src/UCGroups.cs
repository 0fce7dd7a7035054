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
    /// Последняя страница мастера статистики: группы операторов, с чьими средними сравниваются операторы (только
    /// при усреднении по группам). Готово открывает окно статистики (FormStatistics) по выбранному на прежних
    /// страницах; по дням - не больше чем за 92 дня.
    /// </summary>
    public class UCGroups : UserControl, PageInterface
    {
        /// <summary>Наибольший интервал статистики по дням, дней.</summary>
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
            get { return m_ValuesTable["AverageType"] is AverageType ? (AverageType)m_ValuesTable["AverageType"] : AverageType.None; }
        }

        /// <summary>Выбранные группы по ID.</summary>
        public Dictionary<Guid, CTIGroupWrapper> SelectedGroups
        {
            get
            {
                Dictionary<Guid, CTIGroupWrapper> groups = new Dictionary<Guid, CTIGroupWrapper>();
                foreach (CTIGroupWrapper group in ucGroups.SelectedEntities)
                    groups[group.ID] = group;
                return groups;
            }
        }

        /// <summary>Группы, которые пользователь может видеть; читаются один раз.</summary>
        private void LoadGroups()
        {
            if (m_Loaded)
                return;
            m_Loaded = true;
            List<ISelectionGridElement> groups = new List<ISelectionGridElement>();
            foreach (CTIGroup group in CTIDALC.Instance.GetGroups())
                if (ArManager.Instance.CanShowGroup(group.ID))
                    groups.Add(new CTIGroupWrapper(group));
            ucGroups.AllEntities = groups;
        }

        /// <summary>Окно статистики по значениям страниц мастера.</summary>
        public FormStatistics CreateStatistics()
        {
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
            m_ErrorHelper.Clear();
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
            if (AverageType == AverageType.Groups && ucGroups.SelectedEntities.Count == 0)
            {
                m_ErrorHelper.Add(ucGroups);
                return false;
            }
            TimeInterval interval = (TimeInterval)m_ValuesTable["TimeInterval"];
            if ((bool)m_ValuesTable["IsFullInterval"] && (interval.To.Date - interval.From.Date).Days > MaxDaysByDays)
            {
                Warnings.ShowWarning("ScoreStatistics_TimeRange3Month");
                return false;
            }
            return true;
        }

        public void Apply()
        {
            using (FormStatistics statistics = CreateStatistics())
                statistics.ShowDialog();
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
    }
}

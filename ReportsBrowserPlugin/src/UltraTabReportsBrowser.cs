/*
 * Builds a tab page that hosts a reports tree browser for the current user, backed by the database
 * provider, and exposes a ReportActivator for opening reports from elsewhere. Refresh asks the
 * browser to reload asynchronously, but only while the tab is shown. ReportsCount counts the
 * reports the current user may browse, reading straight from the database with the same group
 * rights as the provider.
 */
using System;
using System.Linq;
using System.Drawing;
using ReportsBrowser;
using Infragistics.Win.UltraWinTabControl;
using RALMEFEN.Utils;
using ArGui;
using NetUIResources;
using System.ComponentModel;

namespace ReportsBrowserPlugin
{
    public class UltraTabReportsBrowser : UltraTab
    {
        private UCReportsTreeBrowser m_reportsBrowser;

        public UltraTabReportsBrowser()
        {
            TabPage = new UltraTabPageControl();

            // The browser fills the whole tab page.
            m_reportsBrowser = new UCReportsTreeBrowser() { Dock = System.Windows.Forms.DockStyle.Fill };

            // Without a logged-in user, the plugin is initialized with Guid.Empty and an empty
            // user name.
            if (ArManager.Instance.User != null)
            {
                m_reportsBrowser.Handler.InitializePlugin(ArManager.Instance.User.ID, ArManager.Instance.User.UserName, false);
            }
            else
            {
                m_reportsBrowser.Handler.InitializePlugin(Guid.Empty, string.Empty, false);
            }

            Key = "ReportsBrowser";
            Text = "Reports";
            TabPage.Controls.Add(m_reportsBrowser);

            // Check that we are in designer mode. If we are we should return
            // immediately so that we dont do any real work that slows down or breaks
            // the designer
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // Reached only at run time; in the designer the constructor has already returned,
            // leaving no image, no data provider and a null Activator.
            Appearance.Image = ResStringLoader.LoadImage("report.png");
            m_reportsBrowser.Handler.DataProvider = new ReportsDatabaseProvider();

            // The activator drives the same handler this tab displays, so reports it opens appear
            // in this tab.
            m_activator = new ReportActivator(m_reportsBrowser.Handler);
        }

        public sealed override string Key
        {
            get
            {
                return base.Key;
            }

            set
            {
                base.Key = value;
            }
        }

        /// <summary>
        /// Stays null when the tab is created at design time.
        /// </summary>
        private ReportActivator m_activator;
        public ReportActivator Activator
        {
            get
            {
                return m_activator;
            }
        }

        /// <summary>
        /// Does nothing unless the tab is visible, enabled and selected; _silent is passed through
        /// unchanged to AsyncRefreshReports.
        /// </summary>
        public void Refresh(bool _silent = false)
        {
            if (Visible && Enabled && Selected)
                m_reportsBrowser.Handler.AsyncRefreshReports(_silent);
        }

        /// <summary>
        /// Uses the same five group checks as ReportsDatabaseProvider.LoadReports; any failure is
        /// logged and counted as 0.
        /// </summary>
        public static int ReportsCount()
        {
            try
            {
                var result = ReportsDalc.Instance.GetReportsConfigurations();

                var arManager = ArManager.Instance;
                return result
                    .Count(x => (x.Group == EnumDescriptors.ReportGroup.Calls && arManager.CanBrowseCallsReports)
                                || (x.Group == EnumDescriptors.ReportGroup.QM && arManager.CanBrowseQMReports)
                                || (x.Group == EnumDescriptors.ReportGroup.Rights && arManager.CanBrowseRightsReports)
                                || (x.Group == EnumDescriptors.ReportGroup.ScoreCards && arManager.CanBrowseScoreCardsReports)
                                || (x.Group == EnumDescriptors.ReportGroup.Users && arManager.CanBrowseUsersReports)
                    );

            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("UltraTabReportsBrowser.ReportsCount");
            }
            return 0;
        }
    }
}

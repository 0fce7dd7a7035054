/*
 * Defines the dashboard tab: it builds a page holding a UCDashboard that fills the page, with the
 * key "Dashboard" and localized text. At design time it skips loading the tab image. Refresh
 * resets the dashboard.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using NetUIResources;

namespace OperatorUI
{
    internal class UltraTabAnalytics : UltraTab
    {
        private readonly UCDashboard m_dashboard;

        public UltraTabAnalytics()
        {
            TabPage = new UltraTabPageControl();
            m_dashboard = new UCDashboard
                          {
                              Dock = DockStyle.Fill
                          };
            Key = "Dashboard";
            Text = Localization.UltraTabAnalytics_txt_tabName;
            TabPage.Controls.Add(m_dashboard);

            // Stops before the image is loaded when running in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            Appearance.Image = ResStringLoader.LoadImage("statistics.png");
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public void Refresh()
        {
            // Refresh only resets the hosted dashboard.
            m_dashboard.Reset();
        }
    }
}

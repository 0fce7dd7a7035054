using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using NetUIResources;
using UserProfile;

namespace OperatorUI
{
    /// <summary>
    /// A calls tab of the main window: its page holds one calls table (UCCallsTable) with the tab's options;
    /// the tab is keyed by the options' id and named after them.
    /// </summary>
    public class UltraTabCalls : UltraTab
    {
        private readonly UCCallsTable m_callsTable;

        public UltraTabCalls(OperatorTabOptions _options)
        {
            TabPage = new UltraTabPageControl();
            m_callsTable = new UCCallsTable(_options)
                           {
                               Dock = DockStyle.Fill,
                               Tag = _options.Id
                           };
            Key = _options.Id.ToString();
            Text = string.IsNullOrEmpty(_options.TabName) ? ResStringLoader.LoadString("UltraTabCalls_DefaultName") : _options.TabName;
            TabPage.Controls.Add(m_callsTable);
            Appearance.Image = ResStringLoader.LoadImage("calls_tab.png");
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        /// <summary>
        /// The tab's calls table
        /// </summary>
        public UCCallsTable CallsTable
        {
            get { return m_callsTable; }
        }
    }
}

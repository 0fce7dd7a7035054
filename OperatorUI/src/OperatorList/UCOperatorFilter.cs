/*
 * Keeps four operator counts (recording, ready, recording off, logged off) and pushes each into
 * both the small and the big filter bar, so the bar that is visible after a resize already shows
 * current numbers. Four Show flags read and write the checked state of the toolbar manager's state
 * buttons, which the drop-down button opens as a popup menu. Every tool click raises
 * OnStateChanged, and resizing swaps which filter bar is visible.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing.Design;
using Infragistics.Win;

namespace OperatorUI.OperatorList
{
    public partial class UCOperatorFilter : UserControl
    {
        #region Delegates

        public delegate void StateChangedDelegate();

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Backing values for the count properties; no range check is applied, so any int, negative
        /// included, is stored and forwarded to both bars.
        /// </summary>
        private int m_RecordingCount = 0;
        private int m_ReadyCount = 0;
        private int m_RecOffCount = 0;
        private int m_LoggedOffCount = 0;

        #endregion

        #region Public Member Variables

        public int RecordingCount
        {
            get
            {
                return m_RecordingCount;
            }
            set
            {
                m_RecordingCount = value;
                ucSmallFilterBar1.RecordingCount = m_RecordingCount;
                ucBigFilterBar1.RecordingCount = m_RecordingCount;
            }
        }

        public int ReadyCount
        {
            get
            {
                return m_ReadyCount;
            }
            set
            {
                m_ReadyCount = value;
                ucSmallFilterBar1.ReadyCount = m_ReadyCount;
                ucBigFilterBar1.ReadyCount = m_ReadyCount;
            }
        }

        public int RecOffCount
        {
            get
            {
                return m_RecOffCount;
            }
            set
            {
                m_RecOffCount = value;
                ucSmallFilterBar1.RecOffCount = m_RecOffCount;
                ucBigFilterBar1.RecOffCount = m_RecOffCount;
            }
        }

        public int LoggedOffCount
        {
            get
            {
                return m_LoggedOffCount;
            }
            set
            {
                m_LoggedOffCount = value;
                ucSmallFilterBar1.LoggedOffCount = m_LoggedOffCount;
                ucBigFilterBar1.LoggedOffCount = m_LoggedOffCount;
            }
        }

        /// <summary>
        /// Reads the root tool registered under this key in the manager's Tools collection; the
        /// cast assumes that tool is a StateButtonTool.
        /// </summary>
        public bool ShowRecording
        {
            get { return ((StateButtonTool)ultraToolbarsManager1.Tools["Recording"]).Checked; }
            set { ((StateButtonTool)ultraToolbarsManager1.Tools["Recording"]).Checked = value; }
        }

        public bool ShowReady
        {
            get { return ((StateButtonTool)ultraToolbarsManager1.Tools["Ready"]).Checked; }
            set { ((StateButtonTool)ultraToolbarsManager1.Tools["Ready"]).Checked = value; }
        }

        public bool ShowRecOff
        {
            get { return ((StateButtonTool)ultraToolbarsManager1.Tools["RecOff"]).Checked; }
            set { ((StateButtonTool)ultraToolbarsManager1.Tools["RecOff"]).Checked = value; }
        }

        /// <summary>
        /// The tool key here is "LoggedOut", not "LoggedOff", matching the key used when the tool
        /// was created.
        /// </summary>
        public bool ShowLoggedOff
        {
            get { return ((StateButtonTool)ultraToolbarsManager1.Tools["LoggedOut"]).Checked; }
            set { ((StateButtonTool)ultraToolbarsManager1.Tools["LoggedOut"]).Checked = value; }
        }

        #endregion

        #region Events

        public event StateChangedDelegate OnStateChanged;

        #endregion

        #region Constructors And Destructor

        public UCOperatorFilter()
        {
            InitializeComponent();

            // Must follow InitializeComponent, since the popup menu tool only exists once the
            // designer code has built the manager's tools.
            ultraDropDownButton1.PopupItem = ultraToolbarsManager1.Tools["FilterPopupMenuTool"];
        }


        #endregion

        #region Event Handlers

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Fires for any tool click without checking which tool, so subscribers must reread the
            // Show properties; the null check skips raising when nobody subscribed.
            if (OnStateChanged != null)
                OnStateChanged();
        }

        private void UCOperatorFilter_SizeChanged(object sender, EventArgs e)
        {
            // Example: with MinWidth 300 and a big-bar width of 250, the small bar is shown and
            // the big bar hidden; at 300 or more the reverse.
            ucSmallFilterBar1.Visible = (ucBigFilterBar1.Width < ucBigFilterBar1.MinWidth);
            ucBigFilterBar1.Visible = !ucSmallFilterBar1.Visible;
        }

        #endregion
    }
}

/*
 * Declares part of the operator main window as a partial WinForms form: a P/Invoke entry for COM's
 * CoInitializeSecurity in Ole32 and the fields the form keeps. These fields hold Infragistics
 * docking, toolbar, tab and status-bar controls, a status strip with channel labels, player, log,
 * stations and channel views, and plain state such as a connection name, managers and boolean
 * flags. Because the form is partial, all of its members share these fields.
 */
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Dalc;

using PlayerGUI;
using Bubblebreaker;
using GatewayGUI;
using System.Threading;
using ColorLines;
using ChannelManager;
using System.Runtime.InteropServices;
using UserProfile;
using NetUIResources;
using CallsFilterLib;
using OperatorUI.ChanneList;
using System.Linq.Expressions;
using QMControlLib;
using OperatorUI.Controls.wpf_TranscrResults;
using OperatorUI.Controls;

namespace OperatorUI
{
	public partial class NetUIForm : Form
	{
		#region --External declarations--

		/// <summary>
		/// Every pointer and flag parameter is declared as a 32-bit int, so pointer arguments can
		/// only be passed as integer values such as zero. The int return carries the COM HRESULT.
		/// </summary>
		[DllImport( "Ole32.dll" )]
		private static extern int CoInitializeSecurity(int pVoid,
		int cAuthSvc,
		int asAuthSvc,
		int pReserved1,
		int dwAuthnLevel,
		int dwImpLevel,
		int pAuthList,
		int dwCapabities,
		int pReserved3);

		#endregion
		#region --Fields--

		/// <summary>
		/// Internal rather than private, so other types in the same assembly can reach this
		/// listener through a form instance.
		/// </summary>
		internal FormNetUIListener _FormNetUIListener;
		private AutoHideControl _NetUIFormAutoHideControl;
		private UnpinnedTabArea _NetUIFormUnpinnedTabAreaBottom;
		private UnpinnedTabArea _NetUIFormUnpinnedTabAreaLeft;
		private UnpinnedTabArea _NetUIFormUnpinnedTabAreaRight;
		private UnpinnedTabArea _NetUIFormUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _NetUIForm_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _NetUIForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _NetUIForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _NetUIForm_Toolbars_Dock_Area_Top;
		private StatusStrip comChannelStatus;
		private DockableWindow dockableWindow1;
		private DockableWindow dockableWindow2;
		private DockableWindow dockableWindow3;
		private DockableWindow dockableWindow4;
		private ImageList imageList1;
		private ToolStripStatusLabel lblChannelCodec;
		private ToolStripStatusLabel lblChannelAudioContainer;
		private ToolStripStatusLabel lblChannelMode;
		private ToolStripStatusLabel lblChannelsCount;
		private ToolStripStatusLabel lblChannelEmpty;
		private ToolStripStatusLabel lblChannelUpdate;
		private FormDownloadProgress m_formDownloadProgress;
		private OpenFileDialog openFileDialog1;
		private Panel pnlStartPage;
		/// <summary>
		/// Public and static, so one message value is shared by every instance of the form and can
		/// be read or replaced from outside the class.
		/// </summary>
		public static RALMEFEN.Utils.WindowMessenger.Message CmdMessage;
		private UltraTabPageControl tabChannels;
		private UltraTabPageControl tabOperators;
		/// <summary>
		/// A System.Windows.Forms.Timer raises Tick on the UI thread that runs the message loop, so
		/// its handler can touch controls directly without marshalling.
		/// </summary>
		private System.Windows.Forms.Timer timer1_;
		private OperatorUI.ChanneList.ChannelsTree trwChannels;
		private UCChannelsTable ucChannelsTable2;
		private UCLogTable ucLogTable1;
		private OperatorUI.Controls.wpf_TranscrResults.KaraokeControl ucKaraoke;

		private UCPlayer ucPlayer1;
		private UCStartPage ucStartPage;
		private UCStations ucStations1;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
		private UltraTabControlCallsControl ultraTabControlCalls;
		private UltraTabControl ultraTabControlSb;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlNewTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private WindowDockingArea windowDockingArea1;
		private WindowDockingArea windowDockingArea2;
		private WindowDockingArea windowDockingArea3;
		private Infragistics.Win.Appearance appearanceReportProblem;
		private Infragistics.Win.Appearance appearanceSuggestEnhancement;
		private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private ContextMenuStrip cmCallsTabs;
		/// <summary>
		/// In the WinForms designer pattern, components added to this container are disposed when
		/// the container is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private bool ChangeTabRefreshEnabled;
		private bool dontProcessAccessRestrictionEvents;
		private bool find_noplayer;
		private string m_connectionName;
		/// <summary>
		/// Null until a tab is first assigned, so any code that reads it must handle the case where
		/// there is no earlier selection.
		/// </summary>
		private UltraTab m_previousSelection;
		private bool m_IsBuildingFilterMenu;
		private Manager m_channelManager;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar m_downloadProgressIndicator;
		private UltraButtonEx m_downloadProgressCancelButton;
		private bool m_fullVersion;
		private PlayerMonitor m_monitoringChannel;
		private bool m_pluginsSystemInitialized;
		private SettingsManager m_settingsManager;
		/// <summary>
		/// An AutoResetEvent releases a single waiting thread for each Set and then resets itself,
		/// so every signal is consumed once.
		/// </summary>
		private AutoResetEvent wordTransClosedEvent;

		/// <summary>
		/// Readonly, so it can only be assigned at its declaration or in a constructor. It is a
		/// separate field from ucKaraoke, even though both have the same type.
		/// </summary>
		private readonly KaraokeControl m_karaokeControl;
		private ReportsBrowserPlugin.UltraTabReportsBrowser m_reportsBrowserTab;
		private OperatorUI.Controls.wpf_TranscrResults.IdleAction m_IdleActionCommit;
		/// <summary>
		/// These bool fields start as false on a new form until code sets them, so each visibility
		/// and initialization flag begins unset.
		/// </summary>
		private bool m_playerVisible;
		private bool m_playerVisibleInitialized;
		private bool m_reportsInitialized;
		private bool m_reportsAnalyticsInitialized;
		private bool m_qmEditorInitialized;
		private bool m_vipEditorInitialized;
		private bool m_operatorsVideoInitialized;
		#endregion


	}
}

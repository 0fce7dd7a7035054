/*
 * Holds the fields, constants and events of a WinForms user control that lists calls in an
 * Infragistics grid, with toolbars, a status bar, a calendar, a tab options editor and a QM task
 * viewer. It raises events so that other code can play, delete or refresh calls and show their
 * extended information. It also implements INotifyPropertyChanged and imports the Win32
 * GetKeyState function.
 */
namespace OperatorUI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using Dalc;

	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinStatusBar;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinToolTip;

	using MMiscLib;

	using NetUtils;

	using FilenameSystem;

	public partial class UCCallsTable : UserControl, INotifyPropertyChanged
	{
		private const string EXT_COLUMN_KEY_PREFIX = "ext_col_";
		private const int EXPORT_COLUMN_CONVERT_SOUND_PORTION_SEC = 10;
		/// <summary>
		/// 120 is 0x78, the Win32 virtual-key code of F9, which is the kind of value GetKeyState
		/// takes as its argument.
		/// </summary>
		private const int VK_F9 = 120;

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCCallsTable_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCCallsTable_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCCallsTable_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UCCallsTable_Toolbars_Dock_Area_Top;
		private System.Windows.Forms.Cursor m_savedCursor;
		private FormCallsErasingProgress m_erasingProgress;
		private FormRecordLabel m_FormRecordLabel;
		private FormUltraCallsGridFilterDropDownProgress m_FormUltraCallsGridFilterDropDownProgress;
		private UCCalendar ucCalendar;
		private Infragistics.Win.UltraWinGrid.UltraGrid gCalls;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ucStatusBar;
		private UCTabOptionsEditor ucTabOptionsEditor;
		private Infragistics.Win.Misc.UltraGroupBox gbGrid;
		private QMUI.UCQMTaskViewer ucQMTaskSelector;
		private Infragistics.Win.Misc.UltraSplitter splttrQmTaskViewer;
		

		private bool m_dataBindingCommited;
		private System.Collections.ArrayList m_erasingCallsLst;
		private System.Collections.Generic.Dictionary<System.Guid, long> ExternalSelect;
		private bool IsAutoUpdateDelegateActual;
		private bool IsAutoUpdateDelegateStarted;
		private bool IsAutoUpdatePaused;
		private List<Product> MenuExtrentions;
		private AbortableBackgroundWorker m_refreshWorker;
		private bool WaitCursor;
		private CallsSortingOrder m_callsSortingOrder;
		/// <summary>
		/// Being readonly, this field can be assigned only in its declaration or in a constructor.
		/// </summary>
		private readonly FilenameManager m_FilenameManager;
		private bool isFindRecordingActive;
		private bool isSortedByCode;
		private Guid m_CallIdToActivate;
		private CallLabel[] m_callLabels;
		private CallsRefreshParams m_callsRefreshParams;
		/// <summary>
		/// Its parameters are the refresh parameters, a QM task, a flag and a string, in that
		/// order.
		/// </summary>
		private Action<CallsRefreshParams, Dalc.QM.Task, bool, string> dlgAutoUpdate;
		private FilterPresetManager m_FilterPresetManager;
		private bool m_GridColumnsLoaded;
		private MousePositionOverUltraGrid m_MousePositionOverUltraGrid;
		private object m_PrevSelectedTask;
		private bool m_ShowVideoCompletedColumn;
		private bool m_UCShouldShowDialogBeforeDropDownFilter;
		private UltraGridLayout m_layout;
		private FormSRChat m_srChatForm;
		/// <summary>
		/// A System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject
		/// is set, so handlers that touch controls must marshal back to the UI thread.
		/// </summary>
		private System.Timers.Timer timerAutoUpdate;
		private UltraToolTipManager ultraToolTipManager1;
		private UltraToolbarsManager ultraToolbarsManager1;
		/// <summary>
		/// Because this is a public const, its value is copied into every other assembly that reads
		/// it, so those assemblies must be rebuilt if the value changes.
		/// </summary>
		public const string DefaultGridKey = "default";
		/// <summary>
		/// QM features start disabled until code sets this flag.
		/// </summary>
		private bool QMEnabled = false;

		public event EventHandler<EventArgs<CallBase>> OnShowCallExtendedInformation;

		public event delegateOnPlaySoundFile OnPlaySoundFile;

		public event delegateOnPlaySoundWithVideoFile OnPlaySoundWithVideoFile;

		public event delegateOnDeleteCalls OnDeleteCalls;

		public event EventHandler<EventArgs<IEnumerable<CallBase>>> OnRefreshCalls;

		private FormCallsFilterTabbed m_formCallsFilter;

		/// <summary>
		/// The returned short is negative when its high-order bit is set, which means the key is
		/// down, and its low-order bit gives the toggle state.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetKeyState")]
		private static extern short GetKeyState(int nVirtKey);
	}
}

/*
 * Sets up the operator's calls grid and loads the child calls of complex calls in the background.
 * The constructor wires grid, QM task selector, calendar and options-editor events, starts the
 * complex-call job queue, and picks a filename manager: a local cache plus remote host, or the
 * plain file system. Row activation, expansion, scrolling and resizing call ComplexCallLoad or
 * ComplexCallLoadVisibleRows. The job queue hands lists of complex calls to LoadComplexCalls,
 * which fetches their calls under a lock and has UpdateLoadedRows merge them on the UI thread. The
 * tab name, description and tooltip all come from the shared m_options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OperatorUI.Properties;
using ArGui;
using CallsFilterLib;
using Dalc;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using MMiscLib;
using Microsoft.Win32;
using System.Security.Cryptography;
using RALMEFEN.Utils;
using UserProfile;
using System.Data.SqlTypes;
using FilenameSystem;
using Infragistics.Excel;
using System.Collections;
using MediaUtils;


namespace OperatorUI
{
	public partial class UCCallsTable : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Held by LoadComplexCalls for its whole fetch, so only one batch of complex calls is
		/// fetched at a time.
		/// </summary>
		private object m_LoadComplexCallsLock = new object();
		private readonly LockerObject m_lock = new LockerObject("CallsTableLock");
		private readonly HashSet<ComplexCall> m_complexCallLoadingWait = new HashSet<ComplexCall>();
		/// <summary>
		/// Batches arrive through OnJobArrived into LoadComplexCalls, and OnJobIdle runs
		/// ComplexCallLoadRun. The constructor subscribes both handlers before Start.
		/// </summary>
		private readonly JobQueue <IList<ComplexCall>> m_jobQueueComplexCallLoad = new JobQueue<IList<ComplexCall>>(100);
		private List<string> m_blackColumnNotVisibledAndExport = new List<string>();

		private bool m_isBatchPlayMode = true;
		private string m_callIDs = string.Empty;
		private string m_callIDsInitString = string.Empty;
		private CallsTable m_callsTable = new CallsTable();

		private HashSet<ComplexCall> m_ComplexCallLoading = new HashSet<ComplexCall>();
		private OperatorTabOptions m_options = new OperatorTabOptions();
		private Dictionary<Guid, GridRowStyle> m_labelRowStyles = new Dictionary<Guid, GridRowStyle>();
		private HashSet<string> m_extraColumns = new HashSet<string>();
		/// <summary>
		/// Default of 10, replaced in the constructor by the user's "MaxFilesCanPlay" registry
		/// value when one is stored.
		/// </summary>
		private int m_maxFilesCanPlay = 10;
		private readonly int m_maxFtrRows = 500;
		private GridRowStyle m_normalRowStyle = new GridRowStyle(SystemColors.Window, Color.Black);
		private GridRowStyle m_dimmedRowStyle = new GridRowStyle(SystemColors.ControlLight, Color.Black);
		private Dictionary<string, string> m_userDefNames = new Dictionary<string, string>();
		private bool QMEnabledNotRead = true;

		public static Action ShowSrResultAction { get; set; }

		/// <summary>
		/// Reads the "SwitchChannels" constant as an integer, so "1" gives true and "0" gives
		/// false. A missing constant, non-numeric text or any exception from the lookup is
		/// swallowed and gives false.
		/// </summary>
		private static bool SwitchChannels
		{
			get
			{
				bool switchChannels = false;
				try
				{
					switchChannels = int.Parse(ConstantsDalc.GetConstant("SwitchChannels")) != 0;
				}
				catch
				{
				}
				return switchChannels;
			}
		}

		public event EventHandler<EventArgs<CallBase>> CurrentCallChanged;
        /// <summary>
        /// Does nothing while gCalls is null. The active row is tried first as a plain call, then
        /// as a complex call. With no active row, subscribers still get an event carrying null.
        /// </summary>
        public void TriggerCurrentCallChanged()
        {
            if (gCalls != null)
            {
				CallBase call = null;
				UltraGridRow row = gCalls.ActiveRow;
				if (row != null)
				{
					call = GetRowCall(row);
					if (call == null)
						call = GetRowComplexCall(row);
				}

				if (CurrentCallChanged != null)
					CurrentCallChanged(this, new EventArgs<CallBase>(call));
			}
        }


		public void SetTimeRange(DateTime from, DateTime to)
        {
			ucCalendar.SetPrecisionDateTimeRange(from, to);
		}

		/// <summary>
		/// The empty delegate lets the event be raised without a null check.
		/// </summary>
		public event EventHandler<EventArgs<CallsFilterState>> RequestOpenInNewTab = delegate
		{
		};

		public event EventHandler<EventArgs<IEnumerable<CallBase>>> OnShowStatisticsForCallRequest;

		#region =[ P R O P E R T I E S ]===================

		/// <summary>
		/// ArManager.Instance keeps a reference to this control through the OnRightsChanged
		/// subscription. Without unsubscribing here, UpdateCalls would keep being called on a
		/// disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ArManager.Instance.OnRightsChanged -= UpdateCalls;
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

	    /// <summary>
	    /// The text lives in m_options.TabName. A null value is stored as an empty string, and
	    /// PropertyChanged fires only when the stored name actually changes.
	    /// </summary>
	    public override string Text
	    {
	        get { return m_options.TabName; }
	        set
	        {
	            if (!String.Equals(m_options.TabName, value))
	            {
	                m_options.TabName = value ?? String.Empty;
	                PropertyChanged.Notify(() => Text);
	            }
	        }
	    }

		/// <summary>
		/// Uses the selected preset's name only when a filter exists, its preset id is non-empty,
		/// the preset manager is set and a preset with that id is found. A preset with a blank name
		/// shows "Noname preset". In every other case the tab text is used.
		/// </summary>
		public string Description
		{
			get
			{
				string text = Text;
				if ((m_options.Filter != null) && (m_options.Filter.SelectedFilterPresetId != Guid.Empty) && (m_FilterPresetManager != null))
				{
					var filterPerset = m_FilterPresetManager.GetFilterPresets().FirstOrDefault(x => x.ID == m_options.Filter.SelectedFilterPresetId);
					if (filterPerset != null)
					{
						text = String.IsNullOrWhiteSpace(filterPerset.Name) ? "Noname preset" : filterPerset.Name;
					}
				}
				return text;
			}
		}

		/// <summary>
		/// Shows the current filter's description, or an empty string when no filter is set.
		/// </summary>
		public string Tooltip
		{
			get
			{
				string text = String.Empty;
				if (m_options.Filter != null)
				{
					text = m_options.Filter.Description;
				}
				return text;
			}
		}

		#endregion =[ P R O P E R T I E S ]===================

		#region =[ I N I T I A L I Z A T I O N ]===============

        public UCCallsTable() : this(new OperatorTabOptions())
        {
        }

		/// <summary>
		/// InitializeComponent runs before the null check, so the child controls exist first. In
		/// design mode the constructor returns right after setting the tag, so no database,
		/// registry or event wiring happens in the designer.
		/// </summary>
		public UCCallsTable(OperatorTabOptions _options)
        {
			InitializeComponent();
			if (_options == null)
				throw new ArgumentNullException("_options");
			m_options = _options;
			gCalls.Tag = m_options.Id.ToString();
            if (Settings.Default.CallsTable_OverrideAutoRefreshRequestTimeSpan)
                m_options.AutoRefreshRequestTimeSpan = Settings.Default.CallsTable_AutoRefreshRequestTimeSpan;
            m_UCShouldShowDialogBeforeDropDownFilter = true;
			if ((DesignMode)||
				(LicenseManager.UsageMode == LicenseUsageMode.Designtime))
				return;

            gCalls.InitializeRow += GCallsInitializeRow;

			m_callsSortingOrder = new CallsSortingOrder();
            m_callsSortingOrder.AutoCompleteDateTimeProperty();

			// The video-completed column is shown as soon as any station has a video recorder
			// module.
			foreach (Station station in StationDALC.Instance.GetAllStations())
			{
				if (station.VideoRecorderModule)
				{
					m_ShowVideoCompletedColumn = true;
				}
			}

			ArManager.Instance.OnRightsChanged += UpdateCalls;

            ucQMTaskSelector.TaskChanged += UCQMTaskSelectorOnTaskChanged;
            ucQMTaskSelector.BtnNextClick += OnTaskNextButtonPressed;
            ucQMTaskSelector.BtnPreviousClick += OnTaskPrevButtonPressed;
			m_maxFilesCanPlay = (int)RegistryHelper.UserReadRegistryValue("SmartLogger2",
				"MaxFilesCanPlay", m_maxFilesCanPlay);
			// Scrolling or resizing changes which rows are on screen, so the visible rows are
			// loaded again.
			gCalls.AfterRowRegionScroll += (sender, args) => ComplexCallLoadVisibleRows(true);
			gCalls.AfterRowRegionSize += (sender, args) => ComplexCallLoadVisibleRows(true);

			m_jobQueueComplexCallLoad.OnJobIdle += ComplexCallLoadRun;
			m_jobQueueComplexCallLoad.OnJobArrived += JobQueueComplexCallLoadOnOnJobArrived;
			// Expanding a row passes true to ComplexCallLoad, while plain activation passes false.
			// Activation also tells listeners that the current call changed.
			gCalls.BeforeRowExpanded += (sender, args) => ComplexCallLoad(args.Row, true);
			gCalls.AfterRowActivate += (sender, args) =>
			{
				ComplexCallLoad(gCalls.ActiveRow, false);
				TriggerCurrentCallChanged();
			};
			m_jobQueueComplexCallLoad.Start();

			// Returns true only for a child-band row whose parent is a complex call with a loaded
			// Calls list and whose entry at the row's ListIndex is a fake call. Band-0 rows,
			// negative indexes, non-complex parents and unloaded lists all give false.
			gCalls.CreationFilter = new CellsReplaceCreationFilter(row =>
			{
				if (row.Band.Index == 0)
					return false;
				var parentCall = row.ParentRow.ListObject as ComplexCall;
				if (row.ListIndex < 0)
					return false;
				if (parentCall == null)
					return false;
				if (parentCall.Calls == null) // может быть, возможно, если строка не загружена
					return false;
				var call = parentCall.Calls[row.ListIndex] as Call;
				return call != null && call.m_IsFakeCall;
			});
            ucCalendar.OnDateChanged += UCCalendarOnDateChanged;
            ucTabOptionsEditor.OptionsChanged += UCTabOptionsEditorOnOptionsChanged;
            ucTabOptionsEditor.Options = m_options;

			// Every tab starts with auto-update switched off.
			SetAutoUpdateState(AutoUpdateState.AutoUpdateDisabled);

			// Создания кэша для работы с файлами звонков
			if (!RecordingAccess.Instance.IsFileAccessProtocol) // если удалённый доступ
			{
				// cache dir
				string cacheDir = Settings.Default.ExpandCacheDir();
				// Creates the cache directory on first use so the network filename manager has a
				// place to write.
				if (!Directory.Exists(cacheDir))
				{
					Directory.CreateDirectory(cacheDir);
				}
				
				// host
				string host = RecordingAccess.Instance.RecordingAccessHost;
				// user & pass
				string user = "Guest";
				string password = string.Empty;
				// An application user takes priority over a Windows-authorised user.
				if (ArManager.Instance.AccessRestrictionEnabled)
				{
					if (ArManager.Instance.User != null)
					{
						user = ArManager.Instance.User.UserName;
						password = ArManager.Instance.User.Password;
					}
					else if (ArManager.Instance.WindowsAuthorizationUser != null)
					{
						user = ArManager.Instance.WindowsAuthorizationUser.UserName;
						password = ArManager.Instance.WindowsAuthorizationUser.Password;
					}
					else
						Log.Instance.Warning("[UCCallsTable] AccessResriction system is enabled, but WindowsUser and User are both 'null'");
				}

				m_FilenameManager = FilenameManagerFactory.CreateInstanceForNetworkMode(cacheDir, host, RecordingAccess.Instance.RecordingAccessBySsl, user, password);
			}
			else
				m_FilenameManager = FilenameManagerFactory.CreateInstanceForFileSystem();
        }
		#endregion =[ I N I T I A L I Z A T I O N ]===============

        #region FilterPreset
		/// <summary>
		/// The hidden filter form shares this tab's preset manager. It is shown once and hidden
		/// straight away, so its window already exists before it is first used. The finally block
		/// leaves it hidden, in normal state and listed in the taskbar even if Show throws.
		/// </summary>
		public void InitializeFiltersForm()
		{
			m_formCallsFilter = new FormCallsFilterTabbed 
			{
				FilterPresetManager = m_FilterPresetManager
			};
			// Mono's ShowDialog disables every enabled form in Application.OpenForms, this pre-made hidden
			// form too (.NET leaves the dialog enabled), so the dialog is enabled again as it shows
			m_formCallsFilter.VisibleChanged += (s, e) => m_formCallsFilter.Enabled = true;
			try
			{
				m_formCallsFilter.WindowState = FormWindowState.Minimized;
                m_formCallsFilter.ShowInTaskbar = false;
                m_formCallsFilter.Show();
			}
			finally
			{	
				// hidden last: under Mono a hidden window whose taskbar setting changes shows again
				m_formCallsFilter.WindowState = FormWindowState.Normal;
                m_formCallsFilter.ShowInTaskbar = true;
				m_formCallsFilter.Hide();
			}}
        #endregion
		#region =========[ COMPLEX CALL LOADING ]========================
        /// <summary>
        /// Ignored while the tab is not active. A full refresh runs when a task is chosen or when a
        /// previously chosen task is cleared. Only clearing when nothing was chosen before runs the
        /// lighter UpdateCalls. Exceptions are logged so the selector's event chain keeps working.
        /// </summary>
        private void UCQMTaskSelectorOnTaskChanged(object _sender, EventArgs<Dalc.QM.Task> _eventArgs)
        {
            try
            {
                if (_sender == null || _eventArgs == null)
                    return;

                var task = _eventArgs.Value;
                if (IsActive)
                {
                    if (task != null || (task == null && m_PrevSelectedTask is Dalc.QM.Task))
                    {
                        OnRefresh();
                    }
                    else
                    {
                        UpdateCalls();
                    }

                    UpdateStatusBarPanel(task);
                    m_PrevSelectedTask = task;
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("Exception occurred");
            }
        }

        /// <summary>
        /// Does nothing if the status bar has no "AppliedTaskFilter" panel. Otherwise the panel
        /// shows the task name, or is hidden when there is no task.
        /// </summary>
        private void UpdateStatusBarPanel(Dalc.QM.Task task)
        {
            if (ucStatusBar.Panels.Exists("AppliedTaskFilter"))
            {
                var panel = ucStatusBar.Panels["AppliedTaskFilter"];
                if (task != null)
                {
                    panel.Text = task.Name;
                    panel.Visible = true;
                }
                else
                {
                    panel.Text = string.Empty;
                    panel.Visible = false;
                }
            }
        }

		/// <summary>
		/// Null or empty batches return before taking the lock. A null result from the fetch also
		/// ends the batch quietly. When called off the UI thread, the grid update is posted to the
		/// UI thread. Exceptions are logged rather than rethrown, so the job queue goes on with
		/// later batches.
		/// </summary>
		private void LoadComplexCalls(IList<ComplexCall> _complexCalls)
        {
            if (_complexCalls == null)
                return;
            if (!_complexCalls.Any())
                return;

            using (new Locker(m_LoadComplexCallsLock))
            {
                Action act = null;
                Dictionary<ComplexCall, IList<Call>> dictionary = null;
                try
                {
                    Log.Instance.Debug("OnJobArrived started [complexCalls.Count = {0}, Job.Count = {1}]", _complexCalls.Count(), m_jobQueueComplexCallLoad.Count);
                    
                    dictionary = m_callsTable.GetCallsListByComplexCalls(_complexCalls);
                    if (dictionary == null) return;
                    if (InvokeRequired)
                    {
                        act = () => UpdateLoadedRows(dictionary);
                        this.BeginInvokeSafe(act);
                    }
                    else
                        UpdateLoadedRows(dictionary);
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("Error in QueueComplexCallLoad(GetCallsListByComplexCalls)");
                }
            }
        }

        private void JobQueueComplexCallLoadOnOnJobArrived(IList<ComplexCall> _complexCalls)
        {
            LoadComplexCalls(_complexCalls);
        }   

        /// <summary>
        /// For each fetched call, any entry already in the complex call with the same CallID is
        /// removed and the fetched call is flagged m_IsComplexCall before being added. For example,
        /// m_Calls [A(5), fake] and fetched [5, 7] become [5 flagged, 7, fake] at this stage.
        /// </summary>
        private void UpdateLoadedRows(Dictionary<ComplexCall, IList<Call>> dictionary)
        {
            try
            {
                foreach (var pair in dictionary)
                {
                    // если есть FakeCall remove его
                    foreach (var call in pair.Value)
                    {
                        var duplicate = pair.Key.m_Calls.FirstOrDefault(x => x.CallID == call.CallID);
                        if (duplicate != null)
                        {
                            pair.Key.m_Calls.Remove(duplicate);
                            call.m_IsComplexCall = true;
                        }
                        // запись всех Call в ComplexCall
                        pair.Key.Add(call);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("Error in QueueComplexCallLoad(GetCallsListByComplexCalls)");
            }
            finally
            {
                try
                {
                    // Runs even after a failed merge, so any fake call still present is removed
                    // and the example above ends as [5, 7].
                    foreach (var pair in dictionary)
                    {
                        var fakeCall = pair.Key.m_Calls.FirstOrDefault(x => x.m_IsFakeCall);
                        if (fakeCall != null)
                        {
                            pair.Key.Remove(fakeCall);
                        }
                    }

                    // Only redraws the rows, so the child rows just merged into each complex call
                    // become visible.
                    gCalls.Rows.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.RefreshDisplay);                    
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("Exception occured");
                }

            }
        } 

		#endregion

	}
}

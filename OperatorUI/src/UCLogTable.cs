/*
 * Combines a log view, a date-range calendar and a three-panel status bar into one log browser.
 * Calendar date changes, log-view filter changes and MaxCount changes all call OnRefresh.
 * OnRefresh copies the calendar's range into the view and starts a background worker that fetches
 * events. When that worker finishes, OnRefreshCompleted reloads the list, puts back the remembered
 * row and writes total, error and warning counts to the status bar. If the result reached
 * MaxCount, it also shows a warning tooltip and narrows the calendar to the returned dates. A
 * shared lock covers starting and completing a refresh, and m_refreshWorker marks a refresh in
 * flight so overlapping requests are dropped rather than queued.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using MMiscLib;
using NetUIResources;
using RALMEFEN.Utils;
using Infragistics.Win.UltraWinStatusBar;
using System.Threading;
using System.Drawing;
using Infragistics.Win;
using DBLogView;

namespace OperatorUI
{
	/// <summary>
	/// Summary description for UCLogTable.
	/// </summary>
	public class UCLogTable : UserControl
	{
        private static readonly string DBLOGGER_NAME = "SL2DBLog";
        /// <summary>
        /// While false, OnRefresh does nothing at all, so refreshes only take effect once a caller
        /// sets IsActive; setting it does not start a refresh by itself.
        /// </summary>
        private bool m_IsActive = false;

        /// <summary>
        /// Non-null and busy means a refresh is in flight and a new OnRefresh returns early; reset
        /// to null in OnRefreshCompleted.
        /// </summary>
        private MMiscLib.AbortableBackgroundWorker m_refreshWorker;

        /// <summary>
        /// Attached to this control in the constructor and used only for the MaxCount-exceeded
        /// warning.
        /// </summary>
        private UltraToolTipManager m_ToolTipManager = new UltraToolTipManager();

        /// <summary>
        /// Serializes OnRefresh and OnRefreshCompleted so the busy check, worker swap and
        /// view/status updates do not interleave.
        /// </summary>
        private readonly LockerObject m_syncRoot = new LockerObject("UCLogTable");
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar m_StatusBar;
        private UCCalendar m_UCCalendar;

        private UCLogView m_UCLogView;

        public UCLogTable()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
            m_ToolTipManager.ContainingControl = this;
            // Under the designer, stop before wiring events, reading the current user or assigning
            // localized text.
            if (DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;
            
            m_UCLogView.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            m_UCLogView.OnFilterChanged += this.m_UCLogView_OnFilterChanged;

            // The logged-in user's name, when present and not blank, is passed as ExportInitiator;
            // otherwise an empty string is used.
            if (ArGui.ArManager.Instance.User != null && !string.IsNullOrWhiteSpace(ArGui.ArManager.Instance.User.UserName))
                m_UCLogView.ExportInitiator = ArGui.ArManager.Instance.User.UserName;
            else
                m_UCLogView.ExportInitiator = string.Empty;

            m_UCCalendar.OnDateChanged += new UCCalendar.DateChangedEventHandler(m_UCCalendar_OnDateChanged);

            // These keys must match the panel Key values set in InitializeComponent.
            m_StatusBar.Panels["TotalCount"].ToolTipText = Localization.UCLogTable_toolTipTotalCount;
            m_StatusBar.Panels["ErrorCount"].ToolTipText = Localization.UCLogTable_toolTipErrorsCount;
            m_StatusBar.Panels["WarnCount"].ToolTipText = Localization.UCLogTable_toolTipWarnsCount;
        }

        #region File_properties
        public bool IsActive
        {
            get { return m_IsActive; }
            set
            {
                m_IsActive = value;
            }
        }

	    /// <summary>
	    /// Stored on the log view; assigning a different value triggers a refresh, assigning the
	    /// same value does nothing. OnRefreshCompleted compares the event count against it to
	    /// detect a capped result.
	    /// </summary>
	    public int MaxCount
	    {
	        get { return m_UCLogView.MaxCount; }
            set
            {
                if (value != m_UCLogView.MaxCount)
                {
                    m_UCLogView.MaxCount = value;
                    Log.Instance.Information("UCLOG MaxCount");
                    OnRefresh();
                }
            }
	    }

	    #endregion // File properties
        
        private void m_UCLogView_OnFilterChanged()
        {
            Log.Instance.Information("UCLOG m_UCLogView_OnFilterChanged");
            OnRefresh();
        }

        private void m_UCCalendar_OnDateChanged(object sender, EventArgs e)
        {
            Log.Instance.Information("UCLOG m_UCCalendar_OnDateChanged");
            OnRefresh();
        }

        /// <summary>
        /// Requests that arrive while a worker is busy are dropped, not queued, so a change made
        /// mid-refresh shows only after the next trigger. Setup exceptions go to the shared error
        /// handler instead of the caller.
        /// </summary>
        public void OnRefresh()
        {
            try
            {                
                Log.Instance.Debug("UCLogTable.OnRefresh(): >>>");
                using (new Locker(m_syncRoot))
                {
                    Log.Instance.Debug("UCLogTable.OnRefresh(): lock acquired");
                    if (m_refreshWorker != null && m_refreshWorker.IsBusy)
                    {
                        Log.Instance.Debug("UCLogTable.OnRefresh(): <<<");
                        return;
                    }
                    if (m_IsActive)
                    {
                        Log.Instance.Debug("UCLogTable.OnRefresh(): to be refreshed async...");
                        // The range is read when OnRefresh is called, so the worker queries the
                        // dates that were selected at that moment.
                        m_UCLogView.DateFrom = m_UCCalendar.DateFrom;
                        m_UCLogView.DateTo = m_UCCalendar.DateTo;

                        // Taken before the reload so OnRefreshCompleted can reselect the same row
                        // afterwards.
                        m_UCLogView.RememberActiveRow();

                        SLProgressWorker worker = new SLProgressWorker(m_UCLogView);
                        // Stored before RunWorkerAsync so a concurrent OnRefresh already sees this
                        // worker.
                        m_refreshWorker = worker;
                        worker.LockerPanel.Text = Localization.FormRefreshCalls_text;
                        worker.DoWork += (_sender, _doWorkEventArgs) =>
                        {
                            try
                            {
                                // Runs on the worker thread. A failure is caught here, so the
                                // completion handler sees no Error and still updates the list and
                                // counts.
                                m_UCLogView.GetEvents();
                            }
                            catch (Exception)
                            {
                                // The worker thread cannot touch UI, so logging and the message
                                // box are marshalled to the control's thread.
                                this.InvokeSafe(() =>
                                {
                                    Log.Instance.Error("UCLogTable.OnRefresh(): {0}", Localization.DBLogger_couldNotInitializeConnection);
                                    MessageBox.Show(this, Localization.DBLogger_couldNotInitializeConnection,
                                                        ResStringLoader.LoadString("ERROR"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                });
                            }
                        };

                        // Subscribed before RunWorkerAsync so the completion event cannot be
                        // missed.
                        worker.RunWorkerCompleted += OnRefreshCompleted;
                        worker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.Log, ex);
            }
        }

        /// <summary>
        /// Acts only on a run that neither failed nor was cancelled. If UpdateList throws, the
        /// error is shown but row restore and counts still run. Any other failure is logged, not
        /// rethrown.
        /// </summary>
        private void OnRefreshCompleted(object _sender, System.ComponentModel.RunWorkerCompletedEventArgs _runWorkerCompletedEventArgs)
        {
            using (new Locker(m_syncRoot))
            {
                try
                {
                    Log.Instance.Debug("UCLogTable.OnRefreshCompleted(): <<<");
                    if (_runWorkerCompletedEventArgs.Error == null && !_runWorkerCompletedEventArgs.Cancelled)
                    {
                        try
                        {
                            m_UCLogView.UpdateList();
                        }
                        catch (Exception ex)
                        {
                            ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.LogView, ex);
                        }
                        m_UCLogView.RestoreActiveRow();
                        m_StatusBar.Panels["TotalCount"].Text = m_UCLogView.EventCount.ToString();
                        m_StatusBar.Panels["ErrorCount"].Text = m_UCLogView.ErrorEventCount.ToString();
                        m_StatusBar.Panels["WarnCount"].Text = m_UCLogView.WarnEventCount.ToString();

                        // With MaxCount 5000 and 5000 events returned, the result counts as
                        // capped: the warning appears. The calendar is narrowed to
                        // ResultMinDate..ResultMaxDate unless ResultMinDate is DateTime.MinValue.
                        if (m_UCLogView.EventCount >= m_UCLogView.MaxCount)
                        {
                            ShowTopExceededWarning();
                            if (m_UCLogView.ResultMinDate != DateTime.MinValue)
                            {
                                m_UCCalendar.SelectRange(m_UCLogView.ResultMinDate, m_UCLogView.ResultMaxDate);
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    Log.Instance.Exception(x).Error("Exception occured in event handler");
                }
                finally
                {
                    // Cleared only when the completing worker is the stored one, so a late
                    // completion from an older worker cannot discard a newer worker's reference.
                    if (ReferenceEquals(_sender, m_refreshWorker))
                        m_refreshWorker = null;
                }
            }
        }

        /// <summary>
        /// Hides any open tooltip, sets a 15-second auto-pop and fills in a warning icon, title,
        /// text and the menu font. It then shows the tooltip at the TotalCount panel. If that
        /// panel's UI element or control cannot be found, the tooltip is configured but not shown.
        /// </summary>
        private void ShowTopExceededWarning()
        {
            UltraToolTipInfo toolTip = m_ToolTipManager.GetUltraToolTip(this);
            m_ToolTipManager.HideToolTip();
            m_ToolTipManager.AutoPopDelay = 15000;
            toolTip.ToolTipImage = ToolTipImage.Warning;
            toolTip.ToolTipTitle = ResStringLoader.LoadString("WarningCaption");
            toolTip.ToolTipText = ResStringLoader.LoadString("UCLogTableTopExceeded");
            toolTip.Appearance.FontData.Name = SystemFonts.MenuFont.Name;
            toolTip.Appearance.FontData.SizeInPoints = SystemFonts.MenuFont.SizeInPoints;

            var total = m_StatusBar.Panels["TotalCount"];
            var cell = total.UIElement.GetDescendant(typeof(PanelUIElement), total);
            if (cell != null && cell.Control != null)
            {
                // The panel's clip rectangle is converted to screen coordinates because
                // ShowToolTip is given a screen point.
                Rectangle drect = cell.Control.RectangleToScreen(cell.ClipRect);
                // The tip is anchored 8 pixels left of the panel's right edge and 4 pixels below
                // its top.
                m_ToolTipManager.ShowToolTip(this, false, new Point(drect.Right - 8, drect.Top + 4));
            }
        }

	    /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.m_StatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.m_UCLogView = new DBLogView.UCLogView();
            this.m_UCCalendar = new OperatorUI.UCCalendar();
            this.SuspendLayout();
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.Location = new System.Drawing.Point(0, 518);
            this.m_StatusBar.Name = "m_StatusBar";
            ultraStatusPanel1.Key = "TotalCount";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel2.Key = "ErrorCount";
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel3.Key = "WarnCount";
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            this.m_StatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
            this.m_StatusBar.Size = new System.Drawing.Size(787, 27);
            this.m_StatusBar.TabIndex = 0;
            this.m_StatusBar.Text = "m_StatusBar";
            // 
            // m_UCLogView
            // 
            this.m_UCLogView.ConnectionString = null;
            this.m_UCLogView.Culture = "";
            this.m_UCLogView.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_UCLogView.DateFrom = new System.DateTime(2009, 2, 19, 10, 36, 4, 515);
            this.m_UCLogView.DateTo = new System.DateTime(2010, 2, 19, 10, 36, 4, 515);
            this.m_UCLogView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_UCLogView.ErrorEventCount = 0;
            this.m_UCLogView.EventCount = 0;
            this.m_UCLogView.ExportInitiator = null;
            this.m_UCLogView.IsChannelEventMode = false;
            this.m_UCLogView.Location = new System.Drawing.Point(0, 0);
            this.m_UCLogView.MaxCount = 5000;
            this.m_UCLogView.Name = "m_UCLogView";
            this.m_UCLogView.Size = new System.Drawing.Size(636, 518);
            this.m_UCLogView.TabIndex = 26;
            this.m_UCLogView.WarnEventCount = 0;
            // 
            // m_UCCalendar
            // 
            this.m_UCCalendar.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_UCCalendar.Location = new System.Drawing.Point(636, 0);
            this.m_UCCalendar.MinimumSize = new System.Drawing.Size(151, 321);
            this.m_UCCalendar.Name = "m_UCCalendar";
            this.m_UCCalendar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_UCCalendar.Size = new System.Drawing.Size(151, 518);
            this.m_UCCalendar.TabIndex = 25;
            // 
            // UCLogTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_UCLogView);
            this.Controls.Add(this.m_UCCalendar);
            this.Controls.Add(this.m_StatusBar);
            this.Name = "UCLogTable";
            this.Size = new System.Drawing.Size(787, 545);
            this.ResumeLayout(false);
        }
		#endregion
    }
}

/*
 * A WinForms control that shows one operator's statistics for a chosen day inside an embedded
 * Gecko browser page, gantt.html, loaded from a script folder next to the assembly. OnLoad starts
 * navigation, fills the operator combo box and starts the first load. The refresh button, the
 * combo box and the date picker then call UpdateHtmlForm. UpdateHtmlForm starts a progress worker
 * whose DoWork builds a JSON string, and the completion handler passes it to the page's updateData
 * function or holds it until the page has loaded.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalc;
using ErrorsHandling;
using Gecko;

using MMiscLib;
using NetUIResources;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects;
using RALMEFEN.Utils;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls
{
	public class OperatorStatisticsUC : UserControl
	{
#region Fields (6) 

		private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
		/// <summary>
		/// Set in the constructor to the "script" folder beside the executing assembly, which holds
		/// both the xulrunner runtime and gantt.html.
		/// </summary>
		private readonly string m_scriptDirectory;
		/// <summary>
		/// Stays null until SetProgressWorkerType is called, and UpdateHtmlForm throws while it is
		/// null.
		/// </summary>
		private Type m_progressWorkerType;

		/// <summary>
		/// Set by the first DocumentCompleted and not cleared anywhere in this class.
		/// </summary>
		private bool m_isDocumentCompleted;
		/// <summary>
		/// Holds JSON that has not yet reached the page, or null once it has been pushed.
		/// </summary>
		private string m_jsonDataString;
		private bool m_isUpdating;

#endregion Fields 
#region Constructors (1) 

        public OperatorStatisticsUC()
        {
            // The Gecko setup is skipped only when DesignMode is true and the usage mode is
            // Designtime at the same time.
            if (!DesignMode || LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                var assemblyPath = Assembly.GetExecutingAssembly().Location;
                var assemblyDirectory = Path.GetDirectoryName(assemblyPath);
                m_scriptDirectory = Path.Combine(assemblyDirectory, @"script");

                // XPCOM must be initialized before InitializeComponent creates the
                // GeckoWebBrowser.
                Xpcom.Initialize(Path.Combine(m_scriptDirectory, "xulrunner"));
                // A value of 0 removes Gecko's slow-script limit, so a large chart render is not
                // interrupted.
                GeckoPreferences.User["dom.max_script_run_time"] = 0;
            }

            InitializeComponent();

            //gecko error logs
            geckoWebBrowser1.JavascriptError += (_, args) => Log.Warning(
                "OperatorStatisticsUC.JavascriptError: file:{0}, line: {1}, pos: {2} - error: {3}",
                args.Filename,
                args.Line,
                args.Pos,
                args.Message);
            // Page console output is logged at debug level, and script errors are logged as
            // warnings just above.
            geckoWebBrowser1.ConsoleMessage += (_, args) => Log.Debug(
                "OperatorStatisticsUC.ConsoleMessage: {0}",
                args.Message);
        }

#endregion Constructors 
#region Methods (13) 

		private void ButtonOnClick(object sender, EventArgs eventArgs)
		{
			// With an empty list the cast is skipped, so selectedOperator stays null and no
			// reselection is tried.
			CTIOperator selectedOperator = null;
			if(comboBox1.Items.Count > 0)
				selectedOperator = (CTIOperator)comboBox1.SelectedItem;

			Log.Debug(
				"OperatorStatisticsUC.ButtonOnClick selected opertor: '{0}'",
				selectedOperator);

			// Rebinding the list resets the selection, so the previous operator is saved first.
			// Setting SelectedItem back raises SelectedIndexChanged, which already refreshes, so
			// the else branch stops a double refresh.
			UpdateOperatorList();

			if(comboBox1.Items.Count == 0)
				return;

			// Contains and Equals use CTIOperator's own equality, so finding the old operator in
			// the freshly fetched list depends on how that type compares instances.
			if(selectedOperator != null && comboBox1.Items.Contains(selectedOperator) && !selectedOperator.Equals(comboBox1.SelectedItem))
				comboBox1.SelectedItem = selectedOperator;
			else
				UpdateHtmlForm();
		}

        /// <summary>
        /// Pushes JSON that arrived before the page finished loading, then releases the update
        /// guard.
        /// </summary>
        private void BrowserOnDocumentCompleted(object sender, EventArgs eventArgs)
		{
			m_isDocumentCompleted = true;
			Log.Debug("OperatorStatisticsUC.BrowserOnDocumentCompleted: loaded");
			if(!string.IsNullOrEmpty(m_jsonDataString))
			{
				geckoWebBrowser1.ExecuteScript("updateData", m_jsonDataString);
				m_isUpdating = false;
			}
		}

		private void ComboBoxOnSelectedIndexChanged(object sender, EventArgs eventArgs)
		{
			Log.Debug("OperatorStatisticsUC.ComboBoxOnSelectedIndexChanged");
			UpdateHtmlForm();
		}

		private void DateTimePickerOnValueChanged(object sender, EventArgs eventArgs)
		{
			UpdateHtmlForm();
		}

		/// <summary>
		/// Lays out a 48-pixel panel docked at the top and the browser filling the rest. The date
		/// picker's ValueChanged is not wired here but in OnLoad.
		/// </summary>
		private void InitializeComponent()
		{
			this.geckoWebBrowser1 = new Gecko.GeckoWebBrowser();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.labelOperator = new System.Windows.Forms.Label();
			this.labelStartDate = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.updateButton = new System.Windows.Forms.Button();
			this.dateTimePicker = new UCDateTimePickerSingleDate();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// geckoWebBrowser1
			// 
			this.geckoWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.geckoWebBrowser1.Location = new System.Drawing.Point(0, 48);
			this.geckoWebBrowser1.Name = "geckoWebBrowser1";
			this.geckoWebBrowser1.UseHttpActivityObserver = false;
			this.geckoWebBrowser1.DisableWmImeSetContext = false;
			this.geckoWebBrowser1.NoDefaultContextMenu = true;
			this.geckoWebBrowser1.Size = new System.Drawing.Size(956, 682);
			this.geckoWebBrowser1.TabIndex = 0;
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(83, 12);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(200, 21);
			this.comboBox1.TabIndex = 1;
			// 
			// labelOperator
			// 
			this.labelOperator.AutoSize = true;
			this.labelOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelOperator.Location = new System.Drawing.Point(13, 16);
			this.labelOperator.Margin = new System.Windows.Forms.Padding(3);
			this.labelOperator.Name = "labelOperator";
			this.labelOperator.Size = new System.Drawing.Size(60, 13);
			this.labelOperator.TabIndex = 3;
			this.labelOperator.Text = "Operator:";
			this.labelOperator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelStartDate
			// 
			this.labelStartDate.AutoSize = true;
			this.labelStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelStartDate.Location = new System.Drawing.Point(302, 16);
			this.labelStartDate.Name = "labelStartDate";
			this.labelStartDate.Size = new System.Drawing.Size(38, 13);
			this.labelStartDate.TabIndex = 4;
			this.labelStartDate.Text = "Date:";
			this.labelStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dateTimePicker);
			this.panel1.Controls.Add(this.updateButton);
			this.panel1.Controls.Add(this.labelOperator);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.labelStartDate);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(956, 48);
			this.panel1.TabIndex = 5;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// updateButton
			// 
			this.updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.updateButton.Location = new System.Drawing.Point(873, 11);
			this.updateButton.Name = "updateButton";
			this.updateButton.Size = new System.Drawing.Size(71, 23);
			this.updateButton.TabIndex = 7;
			this.updateButton.Text = "update";
			this.updateButton.UseVisualStyleBackColor = true;
			this.updateButton.Click += new System.EventHandler(this.ButtonOnClick);
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.AutoSize = true;
			this.dateTimePicker.Location = new System.Drawing.Point(346, 12);
			this.dateTimePicker.MinimumSize = new System.Drawing.Size(115, 20);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(115, 20);
			this.dateTimePicker.TabIndex = 8;
			// 
			// OperatorStatisticsUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.geckoWebBrowser1);
			this.Controls.Add(this.panel1);
			this.Name = "OperatorStatisticsUC";
			this.Size = new System.Drawing.Size(956, 730);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The stored type is handed to DesktopLoggerUiHelper.GetInstanceOfProgressWorker, which is
		/// asked for a ProgressWorker.
		/// </summary>
		public void SetProgressWorkerType(Type progressWorkerType)
		{
			m_progressWorkerType = progressWorkerType;
		}

		private void UpdateHtmlForm()
		{
			Log.Debug(
				"OperatorStatisticsUC.UpdateHtmlForm: operator: {0}, updating: {1}",
				comboBox1.SelectedItem,
				m_isUpdating);
			// This lets only one load run at a time. The flag is cleared once the data has been
			// handed to the page, either here on completion or on DocumentCompleted, or when the
			// load has failed.
			if(m_isUpdating)
				return;
			if(comboBox1.SelectedIndex == -1)
				return;

			// The as-cast yields null for an item that is not a CTIOperator, and in that case no
			// load starts.
			var selectedOperator = comboBox1.SelectedItem as CTIOperator;
			if(selectedOperator == null)
				return;
			m_isUpdating = true;

			// Date drops the time of day, so the range always begins at midnight.
			DateTime startTime = dateTimePicker.Value.Date;
			var endOfDay = startTime.AddDays(1).AddSeconds(-1);

			// A past day runs to its last second and today stops at the current time. For example,
			// 5 March gives 00:00:00 to 23:59:59 on that day.
			DateTime endTime = !DateTime.Today.Equals(startTime) ? endOfDay : DateTime.Now;

			// Only dates are logged, so the time parts of both ends do not appear in this message.
			Log.Debug("OperatorStatisticsUC.UpdateHtmlForm: from {0} to {1}", startTime.ToShortDateString(), endTime.ToShortDateString());

			// SetProgressWorkerType must be called before the control loads, because OnLoad
			// already calls UpdateHtmlForm.
			if(m_progressWorkerType == null)
			{
				Log.Error("OperatorStatisticsUC.UpdateHtmlForm:  progressWorkerType is null");
				throw new NullReferenceException("progressWorkerType is null");
			}
			// A new worker is made and wired for each load, so handlers are never attached twice
			// to the same instance.
			var bgw = DesktopLoggerUiHelper.GetInstanceOfProgressWorker<ProgressWorker>(m_progressWorkerType, this);
			bgw.DoWork += WorkerOnDoWork;
			bgw.RunWorkerCompleted += WorkerOnRunWorkerCompleted;
			bgw.LockerPanel.Text = ResStringLoader.LoadString("PleaseWait");

			// DoWork reads the operator's id and name and both ends of the range from this object.
			var workerParams = new WorkerParams(selectedOperator, startTime, endTime);
			bgw.RunWorkerAsync(workerParams);
		}

		private void UpdateOperatorList()
		{
			// An array is returned, which is why Length is used in the log line below.
			var operators = CTIDALC.Instance.GetOperators(Guid.Empty, true);
			if(operators.Any())
			{
				// The handler is detached while DataSource and the members are assigned, so
				// rebinding does not start a load. If the list comes back empty, the old items
				// stay.
				comboBox1.SelectedIndexChanged -= ComboBoxOnSelectedIndexChanged;
				comboBox1.DisplayMember = "OperatorName";
				comboBox1.ValueMember = "ID";
				comboBox1.DataSource = operators;
				comboBox1.SelectedIndexChanged += ComboBoxOnSelectedIndexChanged;
			}
			Log.Debug("OperatorStatisticsUC.UpdateOperatorList: operators count = {0}", operators.Length);
		}

		/// <summary>
		/// If JsonStringFactory throws, the exception is caught here and Result stays null. The
		/// completion handler then sees no Error and a null result, and it clears m_isUpdating.
		/// </summary>
		private void WorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			Log.Debug("OperatorStatisticsUC.WorkerOnDoWork");
			var workerParams = doWorkEventArgs.Argument as WorkerParams;
			if(workerParams == null)
				throw new ArgumentNullException("workerParams");
			// DoWork runs off the UI thread, so the error dialog is marshalled with InvokeSafe.
			try
			{
				var dataString = JsonStringFactory.OperatorString(workerParams.OperatorId, workerParams.OperatorName, workerParams.StartTime, workerParams.EndTime);
				doWorkEventArgs.Result = dataString;
			}
			catch(Exception ex)
			{
				Log.Exception(ex);
				this.InvokeSafe(() => Errors.Show(@"ERROR", ex));
			}
		}

		private void WorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			Log.Debug("OperatorStatisticsUC.WorkerOnRunWorkerCompleted");
			if(runWorkerCompletedEventArgs.Error != null)
			{
				Log.Exception(runWorkerCompletedEventArgs.Error);
				Errors.Show(@"UnknownError", runWorkerCompletedEventArgs.Error);
				return;
			}
			// The worker may finish before gantt.html has loaded. The JSON is then buffered and
			// pushed by BrowserOnDocumentCompleted.
			m_jsonDataString = (string)runWorkerCompletedEventArgs.Result;
			// A null result means DoWork caught an exception and already showed it, so only the
			// guard is released.
			if(m_jsonDataString == null)
			{
				m_isUpdating = false;
				return;
			}
			if(!m_isDocumentCompleted)
			{
				Log.Debug("OperatorStatisticsUC.WorkerOnRunWorkerCompleted: document not completed, waiting for loaded!!!");
				return;
			}
			geckoWebBrowser1.ExecuteScript("updateData", m_jsonDataString);
			// This is cleared after pushing, so a later DocumentCompleted does not replay old
			// data.
			m_jsonDataString = null;
			m_isUpdating = false;
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			// Each of the three brushes is a flat gray, going from 203 on top to 248 at the
			// bottom.
			using(Graphics g = e.Graphics)
			using(Brush backBrushTop = new SolidBrush(Color.FromArgb(203, 203, 203)))
			using(Brush backBrushMiddle = new SolidBrush(Color.FromArgb(234, 234, 234)))
			using(Brush backBrushBottom = new SolidBrush(Color.FromArgb(248, 248, 248)))
			using(Pen penTop = new Pen(backBrushTop))
			using(Pen penMiddle = new Pen(backBrushMiddle))
			using(Pen penBottom = new Pen(backBrushBottom))
			{
				// Three one-pixel lines, darkest on top, shade the bottom edge of the panel.
				g.DrawLine(penTop, 0, (panel1.Height - 3), panel1.Width, (panel1.Height - 3));
				g.DrawLine(penMiddle, 0, (panel1.Height - 2), panel1.Width, (panel1.Height - 2));
				g.DrawLine(penBottom, 0, (panel1.Height - 1), panel1.Width, (panel1.Height - 1));
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.UserControl.Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			// These resource strings replace the designer's default label and button text.
			labelOperator.Text = ResStringLoader.LoadString("Operator");
			labelStartDate.Text = ResStringLoader.LoadString("Date");
			updateButton.Text = ResStringLoader.LoadString("Refresh");

			base.OnLoad(e);
			// The labels are translated even in the designer, but navigation and data loading
			// happen only at run time.
			if(DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			string url = string.Format("file:///{0}", Path.Combine(m_scriptDirectory, @"gantt.html"));

			// This is subscribed before Navigate so the completion event cannot be missed.
			geckoWebBrowser1.DocumentCompleted += BrowserOnDocumentCompleted;
			geckoWebBrowser1.Navigate(url);
			
			// Date changes begin to start loads only from this point on.
			dateTimePicker.ValueChanged += DateTimePickerOnValueChanged;
			UpdateOperatorList();
			// This first load needs m_progressWorkerType to be set already. If the page is still
			// loading, the result waits in m_jsonDataString.
			UpdateHtmlForm();
		}

		/// <summary>
		/// InitializeComponent never assigns components, so in practice only the base disposal runs
		/// here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

#endregion Methods 
#region Other (1) 

		private IContainer components;
		private GeckoWebBrowser geckoWebBrowser1;
		private ComboBox comboBox1;
		private Label labelOperator;
		private Label labelStartDate;
		private Panel panel1;
		private Button updateButton;
		private UCDateTimePickerSingleDate dateTimePicker;
#endregion 
	}
}

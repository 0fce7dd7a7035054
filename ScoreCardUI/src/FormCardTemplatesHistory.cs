/*
 * A dialog lists score card templates in a grid, filtered by a creation-start date range and, when
 * the "active" box is unchecked, also by a stop date range; from it the user can view, create,
 * copy or delete a template. All reloads go through UpdateCardTemplates, which remembers the
 * active row, queries the data layer for the current department plus those stored under
 * Guid.Empty, rebinds the grid and reactivates the row by ID. Date edits validate the ranges at
 * once but reload only through a one-second timer that each edit restarts. m_IsFormInitializing
 * holds off loading until the constructor has set every default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Dalc.AR;
using DBLoggerLib;
namespace ScoreCardUI {
	public class FormCardTemplatesHistory : Form {

		/// <summary>
		/// Setting the editors in the constructor raises ValueChanged and CheckedChanged; while
		/// this is true, UpdateCardTemplates and DateIntervalValueChanged return early, so no query
		/// or timer runs on half-set dates.
		/// </summary>
		private bool m_IsFormInitializing = true;
		
		/// <summary>
		/// At most one warning exists at a time: _checkTimeIntervals disposes the previous one
		/// before each check.
		/// </summary>
		private Infragistics.Win.ToolTip m_WarnDateToolTip = null;

		private IContainer components;
		private System.Windows.Forms.Button btnOk;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridCardTemplates;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartFrom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartTo;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStopTo;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStopFrom;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkActive;
		private System.Windows.Forms.Button btnShow;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private System.Windows.Forms.Timer m_Timer;
		private System.Windows.Forms.Button btnCreate;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnNew;

		public FormCardTemplatesHistory() {
			InitializeComponent();

			DateTimeFormatInfo cultureFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			// Under a culture whose short date is "M/d/yyyy" the date part becomes "dd/MM/yyyy";
			// otherwise the culture's own pattern is kept, and the short time pattern is appended.
			// The result is lowercased, as the editors' masks use lowercase tokens like the
			// designer's "mm/dd/yyyy, hh:mm".
			string pattern = (cultureFormat.ShortDatePattern == "M/d/yyyy" ? "dd/MM/yyyy" : cultureFormat.ShortDatePattern) + " " + cultureFormat.ShortTimePattern;
			dteStartFrom.MaskInput = pattern.ToLower();
			dteStopFrom.MaskInput = pattern.ToLower();
			dteStartTo.MaskInput = pattern.ToLower();
			dteStopTo.MaskInput = pattern.ToLower();

			DateTime beginTime;
			// Midnight tomorrow minus 1 ms is 23:59:59.999 today, so templates created today fall
			// inside the default range that starts at midnight one month back.
			DateTime endTime = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);
			beginTime = DateTime.Now.Date.AddMonths(-1);

			dteStartFrom.DateTime = beginTime;
			dteStopFrom.DateTime = beginTime;
			dteStartTo.DateTime = endTime;
			dteStopTo.DateTime = endTime;

			chkActive.Checked = true;


			// Cleared only after all defaults are in place, so the next call performs the first
			// real load.
			m_IsFormInitializing = false;

			UpdateCardTemplates();
			// Button availability follows the permissions reported by ArManager and is fixed for
			// the life of the dialog.
			btnNew.Enabled = ArGui.ArManager.Instance.CanScoreCardTemplateCreate;
			btnCreate.Enabled = ArGui.ArManager.Instance.CanScoreCardTemplateCreate;
			btnDelete.Enabled = ArGui.ArManager.Instance.CanScoreCardTemplateDelete;

		}

		/// <summary>
		/// Matches by ID rather than by reference, because after a rebind the rows hold the objects
		/// returned by the new query. If no row matches, the grid's active row is left as the
		/// rebind set it.
		/// </summary>
		private void FindAndMakeActive(Dalc.Score.CardTemplate template) {
			foreach (UltraGridRow row in gridCardTemplates.Rows) {
				Dalc.Score.CardTemplate t = (Dalc.Score.CardTemplate)row.ListObject;
				if (t.ID == template.ID) {
					row.Activate();
					break;
				}
			}
		}

		/// <summary>
		/// With "active" checked, both stop bounds are passed as DateTime.MinValue instead of the
		/// stop editors' values. When the department ID is not Guid.Empty, a second query for
		/// Guid.Empty is appended; when it is empty, one query covers both and no rows are doubled.
		/// </summary>
		private void UpdateCardTemplates() {
			if (m_IsFormInitializing == true) {
				return;
			}			
			Dalc.Score.CardTemplate templateActive = null;
			if (gridCardTemplates.ActiveRow != null) {
				templateActive = (Dalc.Score.CardTemplate)gridCardTemplates.ActiveRow.ListObject;
			}

			Guid idDept = ArGui.ArManager.Instance.Departament.ID;

			if (chkActive.Checked == true) {
				List<Dalc.Score.CardTemplate> dsActive = 
					Dalc.Score.ScoreDalc.Instance.GetCardTemplates(idDept, dteStartFrom.DateTime, dteStartTo.DateTime, DateTime.MinValue, DateTime.MinValue);
				if (idDept.Equals(Guid.Empty) == false) {
					dsActive.AddRange(Dalc.Score.ScoreDalc.Instance.GetCardTemplates(Guid.Empty, dteStartFrom.DateTime, dteStartTo.DateTime, DateTime.MinValue, DateTime.MinValue));
				}
				gridCardTemplates.DataSource = dsActive;
			} else {
				List<Dalc.Score.CardTemplate> ds = 
					Dalc.Score.ScoreDalc.Instance.GetCardTemplates(idDept, dteStartFrom.DateTime, dteStartTo.DateTime, dteStopFrom.DateTime, dteStopTo.DateTime);
				if (idDept.Equals(Guid.Empty) == false) {
					ds.AddRange(Dalc.Score.ScoreDalc.Instance.GetCardTemplates(Guid.Empty, dteStartFrom.DateTime, dteStartTo.DateTime, dteStopFrom.DateTime, dteStopTo.DateTime));
				}
				gridCardTemplates.DataSource = ds;
			}


			if (templateActive != null) {
				FindAndMakeActive(templateActive);
			}
		}

		/// <summary>
		/// LoadCardTemplate(…, false) fills in the grid's own object before the read-only form
		/// shows it; the view is logged after the dialog closes, whatever its result. A user name
		/// is logged only when access restriction is enabled, otherwise null.
		/// </summary>
		private void ShowCardTemplate() {
			if (gridCardTemplates.ActiveRow != null) {
				Dalc.Score.CardTemplate templateActive = (Dalc.Score.CardTemplate)gridCardTemplates.ActiveRow.ListObject;

				Dalc.Score.ScoreDalc.Instance.LoadCardTemplate(templateActive, false);

				FormCardTemplate form = new FormCardTemplate();
				form.CardTemplate = templateActive;
				form.ReadOnly = true;
				form.ShowDialog();

				// Записываем в журнал информацию о просмотре строки в таблице
				DBLogger.Instance.Write(ArGui.ArManager.Instance.AccessRestrictionEnabled ? ArGui.ArManager.Instance.User.UserName : null,
					EnumDescriptors.EventType.UserAction, EnumDescriptors.MessageID.NetUIUserViewCardTemplate,
					templateActive.Name);
			}
		}

		/// <summary>
		/// The stop range is ignored while "active" is checked, so its group is disabled. This
		/// reloads at once without the timer, then rechecks ranges.
		/// </summary>
		private void chkActive_CheckedChanged(object sender, EventArgs e) {
			ultraGroupBox2.Enabled = !chkActive.Checked;
			UpdateCardTemplates();
			_checkTimeIntervals();
		}

		private void btnShow_Click(object sender, EventArgs e) {
			ShowCardTemplate();			
		}

		/// <summary>
		/// The new template is stamped with the current user, department and time; it is saved, the
		/// grid reloaded and the creation logged only when the form returns OK.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e) {
			Dalc.Score.CardTemplate template = new Dalc.Score.CardTemplate();
			template.User = (Dalc.AR.User)ArGui.ArManager.Instance.User;
			template.Departament = (Dalc.AR.Departament)ArGui.ArManager.Instance.Departament;
			template.DateCreate = DateTime.Now;

			FormCardTemplate form = new FormCardTemplate();
			form.CardTemplate =  template;
			if (form.ShowDialog() == DialogResult.OK) {
				

				Dalc.Score.ScoreDalc.Instance.SetCardTemplateFull(form.CardTemplate);

				UpdateCardTemplates();

				// Записываем в журнал информацию о редактировании строки в таблице
				DBLogger.Instance.Write(ArGui.ArManager.Instance.AccessRestrictionEnabled ? ArGui.ArManager.Instance.User.UserName : null,
					EnumDescriptors.EventType.UserAction, EnumDescriptors.MessageID.NetUIUserCreateCardTemplate,
					template.Name);
			}
		}

		/// <summary>
		/// The source is reread by ID and loaded with true rather than taken from the grid, then
		/// given a new Guid and version 0, so saving the edited copy does not reuse the source's
		/// ID.
		/// </summary>
		private void btnCreate_Click(object sender, EventArgs e) {
			if (gridCardTemplates.ActiveRow != null) {
				Dalc.Score.CardTemplate templateActive = (Dalc.Score.CardTemplate)gridCardTemplates.ActiveRow.ListObject;

				Dalc.Score.CardTemplate template = Dalc.Score.ScoreDalc.Instance.GetCardTemplate(templateActive.ID);
				Dalc.Score.ScoreDalc.Instance.LoadCardTemplate(template, true);

				template.ID = Guid.NewGuid();
				template.Version = 0;

				FormCardTemplate form = new FormCardTemplate();
				form.CardTemplate = template;
				if (form.ShowDialog() == DialogResult.OK) {

					Dalc.Score.ScoreDalc.Instance.SetCardTemplateFull(form.CardTemplate);

					UpdateCardTemplates();

					// Записываем в журнал информацию о редактировании строки в таблице
					DBLogger.Instance.Write(ArGui.ArManager.Instance.AccessRestrictionEnabled ? ArGui.ArManager.Instance.User.UserName : null,
						EnumDescriptors.EventType.UserAction, EnumDescriptors.MessageID.NetUIUserCreateCardTemplate,
						template.Name);
				}
			}
		}


		/// <summary>
		/// Runs without confirmation. DateStop is set on the grid's object, then the record is
		/// deleted by ID; the name for the log is read from that same object after the reload.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e) {
			if (gridCardTemplates.ActiveRow != null) {
				Dalc.Score.CardTemplate templateActive = (Dalc.Score.CardTemplate)gridCardTemplates.ActiveRow.ListObject;
				templateActive.DateStop = DateTime.Now;
				Dalc.Score.ScoreDalc.Instance.DeleteCardTemplate(templateActive.ID);
				UpdateCardTemplates();

				// Записываем в журнал информацию об удалении строки в таблице
				DBLogger.Instance.Write(ArGui.ArManager.Instance.AccessRestrictionEnabled ? ArGui.ArManager.Instance.User.UserName : null,
					EnumDescriptors.EventType.UserAction, EnumDescriptors.MessageID.NetUIUserDeleteCardTemplate,
					templateActive.Name);
			}
		}

		/// <summary>
		/// Captions come from resources and columns are ordered Name, creation, termination
		/// (positions 0, 1, 2). With ResizeAllColumns the widths 50:25:25 act as proportions. The
		/// saved user profile is applied after these defaults and may override them; the ascending
		/// sort on Name is set last, so it holds whatever the profile contains.
		/// </summary>
		private void gridCardTemplates_InitializeLayout(object sender,
			InitializeLayoutEventArgs e) {
			int pos = 0;
			UltraGridColumn column;

			column = e.Layout.Bands[0].Columns["Name"];
			column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormCardTemplatesHistory_Name");
			column.Header.VisiblePosition = pos++;
			column.Width = 50;

			column = e.Layout.Bands[0].Columns["StrDateCreate"];
			column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormCardTemplatesHistory_CreationDate");
			column.Header.VisiblePosition = pos++;
			column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			column.Width = 25;

			column = e.Layout.Bands[0].Columns["StrDateStop"];
			column.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormCardTemplatesHistory_TerminationDate");
			column.Header.VisiblePosition = pos;
			column.Width = 25;			
			column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

			UserProfile.UserProfileConfig.Instance.Load(gridCardTemplates);

			NetUtils.UltraGridUtils.SetCommonLayoutActive(e.Layout);
			
			column = e.Layout.Bands[0].Columns["Name"];
			column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

		}

		/// <summary>
		/// Stopping first makes the timer one-shot: one reload per burst of date edits.
		/// </summary>
		private void m_Timer_Tick(object sender, EventArgs e) {
			m_Timer.Stop();
			UpdateCardTemplates();
		}

		/// <summary>
		/// Only the first inverted range is flagged: a bad start range returns before the stop
		/// range is checked, and the stop range is checked only when "active" is unchecked. The
		/// warning does not stop the reload.
		/// </summary>
		private void _checkTimeIntervals() {
			// Check time 
			if (m_WarnDateToolTip != null) {
				m_WarnDateToolTip.Hide();
				if (m_WarnDateToolTip.Disposed == false) {
					m_WarnDateToolTip.Dispose();
				}
				m_WarnDateToolTip = null;
			}

			if (dteStartFrom.DateTime > dteStartTo.DateTime) {
				m_WarnDateToolTip = new Infragistics.Win.ToolTip(dteStartTo);
				m_WarnDateToolTip.ToolTipText = NetUIResources.ResStringLoader.LoadString("TimeIntervalIsNotValid");

				// The tooltip is placed at the editor's top-right corner in screen coordinates.
				Rectangle screenRectangle = this.RectangleToScreen(new Rectangle(dteStartTo.Location, dteStartTo.Size));
				
				m_WarnDateToolTip.Show(new Point(screenRectangle.Right, screenRectangle.Top), false);

				return;
			}

			if (chkActive.Checked == false) {
				if (dteStopFrom.DateTime > dteStopTo.DateTime) {
					m_WarnDateToolTip = new Infragistics.Win.ToolTip(dteStopTo);
					m_WarnDateToolTip.ToolTipText = NetUIResources.ResStringLoader.LoadString("TimeIntervalIsNotValid");

					Rectangle screenRectangle = this.RectangleToScreen(new Rectangle(dteStopTo.Location, dteStopTo.Size));
					
					m_WarnDateToolTip.Show(new Point(screenRectangle.Right, screenRectangle.Top), false);
				}
			}
		}

		/// <summary>
		/// Stop then Start restarts the 1000 ms interval, so e.g. three edits 300 ms apart give a
		/// single reload one second after the last.
		/// </summary>
		private void DateIntervalValueChanged(object sender, EventArgs e) {
			if (m_IsFormInitializing == true) {
				return;
			}
			_checkTimeIntervals();
			m_Timer.Stop();
			m_Timer.Start();
		}

		private void gridCardTemplates_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e) {
			ShowCardTemplate();
		}

		/// <summary>
		/// Closing is done by the button's DialogResult.OK set in InitializeComponent; this handler
		/// adds nothing.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e) {

		}

		private void FormCardTemplatesHistory_Load(object sender, EventArgs e) {
			UserProfile.UserProfileConfig.Instance.Load(this);
		}

		/// <summary>
		/// The grid layout saved here is restored in gridCardTemplates_InitializeLayout; the form's
		/// own settings are restored in FormCardTemplatesHistory_Load.
		/// </summary>
		private void FormCardTemplatesHistory_FormClosing(object sender, FormClosingEventArgs e) {
			UserProfile.UserProfileConfig.Instance.Save(gridCardTemplates);
			UserProfile.UserProfileConfig.Instance.Save(this);
		}


		/// <summary>
		/// components owns the timer, so disposing it also stops and releases m_Timer.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The masks set here are replaced in the constructor. All four date editors share
		/// DateIntervalValueChanged, and the timer interval is 1000 ms.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCardTemplatesHistory));
			this.btnOk = new System.Windows.Forms.Button();
			this.gridCardTemplates = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.dteStartFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dteStartTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label4 = new System.Windows.Forms.Label();
			this.dteStopTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label5 = new System.Windows.Forms.Label();
			this.dteStopFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.chkActive = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.btnShow = new System.Windows.Forms.Button();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.btnCreate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridCardTemplates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStopTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStopFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// gridCardTemplates
			// 
			resources.ApplyResources(this.gridCardTemplates, "gridCardTemplates");
			this.gridCardTemplates.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.gridCardTemplates.DisplayLayout.MaxColScrollRegions = 1;
			this.gridCardTemplates.DisplayLayout.MaxRowScrollRegions = 1;
			this.gridCardTemplates.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridCardTemplates.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			this.gridCardTemplates.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
			this.gridCardTemplates.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.gridCardTemplates.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.gridCardTemplates.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.gridCardTemplates.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.gridCardTemplates.Name = "gridCardTemplates";
			this.gridCardTemplates.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridCardTemplates_InitializeLayout);
			this.gridCardTemplates.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridCardTemplates_DoubleClickRow);
			// 
			// dteStartFrom
			// 
			resources.ApplyResources(this.dteStartFrom, "dteStartFrom");
			this.dteStartFrom.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStartFrom.Name = "dteStartFrom";
			this.dteStartFrom.ValueChanged += new System.EventHandler(this.DateIntervalValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dteStartTo
			// 
			resources.ApplyResources(this.dteStartTo, "dteStartTo");
			this.dteStartTo.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStartTo.Name = "dteStartTo";
			this.dteStartTo.ValueChanged += new System.EventHandler(this.DateIntervalValueChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// dteStopTo
			// 
			resources.ApplyResources(this.dteStopTo, "dteStopTo");
			this.dteStopTo.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStopTo.Name = "dteStopTo";
			this.dteStopTo.ValueChanged += new System.EventHandler(this.DateIntervalValueChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// dteStopFrom
			// 
			resources.ApplyResources(this.dteStopFrom, "dteStopFrom");
			this.dteStopFrom.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStopFrom.Name = "dteStopFrom";
			this.dteStopFrom.ValueChanged += new System.EventHandler(this.DateIntervalValueChanged);
			// 
			// chkActive
			// 
			resources.ApplyResources(this.chkActive, "chkActive");
			this.chkActive.Name = "chkActive";
			this.chkActive.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
			// 
			// btnShow
			// 
			resources.ApplyResources(this.btnShow, "btnShow");
			this.btnShow.Name = "btnShow";
			this.btnShow.UseVisualStyleBackColor = true;
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.label3);
			this.ultraGroupBox1.Controls.Add(this.dteStartTo);
			this.ultraGroupBox1.Controls.Add(this.label2);
			this.ultraGroupBox1.Controls.Add(this.dteStartFrom);
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.SupportThemes = false;
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.label5);
			this.ultraGroupBox2.Controls.Add(this.dteStopFrom);
			this.ultraGroupBox2.Controls.Add(this.dteStopTo);
			this.ultraGroupBox2.Controls.Add(this.label4);
			resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.SupportThemes = false;
			// 
			// m_Timer
			// 
			this.m_Timer.Interval = 1000;
			this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
			// 
			// btnCreate
			// 
			resources.ApplyResources(this.btnCreate, "btnCreate");
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnNew
			// 
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.Name = "btnNew";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// FormCardTemplatesHistory
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCreate);
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.chkActive);
			this.Controls.Add(this.gridCardTemplates);
			this.Controls.Add(this.btnOk);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCardTemplatesHistory";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormCardTemplatesHistory_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCardTemplatesHistory_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.gridCardTemplates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStopTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStopFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}

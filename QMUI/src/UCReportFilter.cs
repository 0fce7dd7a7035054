/*
 * Collects report settings on one page: the report type, a QM template task, a score card
 * template, a date range and an output file name. The constructor fills the combos from the data
 * layer. ShowPage sets which combos are enabled from the stored report type, and changing the
 * report type later does the same through updateTemplatesCombos. CheckInput validates the page,
 * then Apply writes the choices into the shared ValuesTable. ShowPage and Apply index
 * m_ValuesTable directly, so the host assigns ValuesTable before calling either.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using Dalc;
using Dalc.QM;

namespace QMUI
{
	public partial class UCReportFilter : System.Windows.Forms.UserControl, NetUtils.PageInterface
	{
		/// <summary>
		/// Marks the controls that failed validation; CheckInput clears it on every call.
		/// </summary>
		NetUtils.ErrorHelper m_ErrorHelper = new NetUtils.ErrorHelper();
		public event NetUtils.OnBusyHandler OnBusyEvent;
		public event NetUtils.OnIdleHandler OnIdleEvent;

		/// <summary>
		/// Shared with the host and other pages. Keys used here are ReportType, TemplateTask,
		/// TaskConstraints, ScoreCardTemplate, FromTime, ToTime and FileName.
		/// </summary>
		public Hashtable ValuesTable
		{
			get { return m_ValuesTable; }
			set { m_ValuesTable = value; }
		}
		private Hashtable m_ValuesTable;

		internal bool m_SavedAutoCorrectionFailedReuslts;

		public UCReportFilter()
		{
			InitializeComponent();

			// Stops in the designer so no culture or data-layer calls run there.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			System.Globalization.DateTimeFormatInfo dfi = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			// Replaces the US pattern "M/d/yyyy" with "dd/MM/yyyy" and otherwise uses the culture
			// pattern. The result is lowercased, like the designer masks, so "dd.MM.yyyy" becomes
			// "dd.mm.yyyy".
			string mask = (dfi.ShortDatePattern == "M/d/yyyy" ? "dd/MM/yyyy" : dfi.ShortDatePattern).ToLower();
			dteStartTime.MaskInput = mask;
			dteEndTime.MaskInput = mask;

			// If now is day D at 15:00, the range runs from D-7 at 00:00 to D at 23:59:59.999.
			dteStartTime.Value = System.DateTime.Now.Date.AddDays(-7);
			dteEndTime.Value = System.DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);

			cbReportType.Items.Add(new ReportTypeWrapper(ReportType.TotalQM));
			cbReportType.Items.Add(new ReportTypeWrapper(ReportType.DetailedQM));
			cbReportType.Items.Add(new ReportTypeWrapper(ReportType.ByDaysQM));

			// Moves cbTemplates and label1 down by 10 pixels from their designer positions.
			Point templatesLocation = cbTemplates.Location;
			templatesLocation.Offset(0, 10);
			cbTemplates.Location = templatesLocation;
			Point label1Location = label1.Location;
			label1Location.Offset(0, 10);
			label1.Location = label1Location;

			// SelectionChanged is already wired, so this selection runs updateTemplatesCombos for
			// TotalQM.
			cbReportType.SelectedIndex = 0;

			// Lists only templates whose AssignedStations contain this station's ID. If there is
			// no station, the combo stays empty and CheckInput fails while it is enabled.
			StationInfo myStation = BasicDalc<QMDalc>.Instance.GetMyLocation();
			if (myStation != null)
			{
				foreach (TemplateTask templateTask in BasicDalc<QMDalc>.Instance.TemplateTaskList(true))
				{
					if (templateTask.AssignedStations != null && templateTask.AssignedStations.Contains(myStation.ID))
						cbTemplates.Items.Add(templateTask, string.Format("{0}_{1} {2} ({3})", templateTask.Name, templateTask.Version, templateTask.DataCreate.ToString("G"), templateTask.Creator));
				}
			}

			// Lists each card template of the current department as "name_version created (user)".
			foreach (Dalc.Score.CardTemplate cardTemplate in Dalc.Score.ScoreDalc.Instance.GetCardTemplates(ArGui.ArManager.Instance.Departament.ID))
			{
				cbScoreCardTemplate.Items.Add(cardTemplate, string.Format("{0}_{1} {2} ({3})", cardTemplate.Name, cardTemplate.Version, cardTemplate.DateCreate.ToString("G"), cardTemplate.User.UserName));
			}
		}

		#region PageInterface Members

		public void ShowPage()
		{
			// A missing or null ReportType falls back to TotalQM.
			if (!m_ValuesTable.ContainsKey("ReportType") || m_ValuesTable["ReportType"] == null)
				updateTemplatesCombos(ReportType.TotalQM);
			else
				updateTemplatesCombos(((ReportTypeWrapper)m_ValuesTable["ReportType"]).ReportType);

			// Hidden on every show, even when updateTemplatesCombos has just enabled it.
			cbScoreCardTemplate.Visible = false;
			label4.Visible = false;
			this.Visible = true;
		}

		public void HidePage()
		{
			this.Visible = false;
		}

		public bool NeedToShow()
		{
			return true;
		}

		internal void updateTemplatesCombos(ReportType rt)
		{
			// Only the two Combined types enable the score card combo. Any other value leaves both
			// combos as they were.
			switch (rt)
			{
				case ReportType.TotalQM:
						cbTemplates.Enabled = true;
						cbScoreCardTemplate.Enabled = false;
						break;
				case ReportType.DetailedQM:
						cbTemplates.Enabled = true;
						cbScoreCardTemplate.Enabled = false;
						break;
				case ReportType.ByDaysQM:
						cbTemplates.Enabled = true;
						cbScoreCardTemplate.Enabled = false;
						break;
				case ReportType.CombinedDetailed:
						cbTemplates.Enabled = true;
						cbScoreCardTemplate.Enabled = true;
						break;
				case ReportType.CombinedTotal:
						cbTemplates.Enabled = true;
						cbScoreCardTemplate.Enabled = true;
						break;
				default:
						break;
			}
		}

		/// <summary>
		/// Stops at the first failure and marks only that control. Checks run in this order:
		/// template, score card, file name, dates. Equal start and end times are rejected.
		/// </summary>
		public bool CheckInput()
		{
			m_ErrorHelper.Clear();

			if (cbTemplates.Enabled && cbTemplates.SelectedItem == null)
			{
				m_ErrorHelper.Add(cbTemplates);
				return false;
			}

			if (cbScoreCardTemplate.Enabled && cbScoreCardTemplate.SelectedItem == null)
			{
				m_ErrorHelper.Add(cbScoreCardTemplate);
				return false;
			}


			if (string.IsNullOrEmpty(teFileName.Text))
			{
				m_ErrorHelper.Add(teFileName);
				return false;
			}

			DateTime startTime = (DateTime)dteStartTime.Value;
			DateTime endTime = (DateTime)dteEndTime.Value;

			if (startTime >= endTime)
			{
				m_ErrorHelper.Add(dteEndTime, NetUIResources.ResStringLoader.LoadString("ToDateShouldBeGreaterFromDate"));
				return false;
			}

			return true;
		}

		public void Apply()
		{
			// Relies on CheckInput having passed, so the combos used below have selections.
			ReportTypeWrapper rtw = cbReportType.SelectedItem.DataValue as ReportTypeWrapper;

			if (rtw != null)
				m_ValuesTable["ReportType"] = rtw;

			if (	rtw.ReportType == ReportType.TotalQM
				|| rtw.ReportType == ReportType.DetailedQM
				|| rtw.ReportType == ReportType.ByDaysQM
				|| rtw.ReportType == ReportType.CombinedTotal
				|| rtw.ReportType == ReportType.CombinedDetailed)
			{
				Guid id = ((TemplateTask)cbTemplates.SelectedItem.DataValue).ID;
				TemplateTask tt = m_ValuesTable["TemplateTask"] as TemplateTask;
				// A different template clears the stored TaskConstraints list in place, so no
				// constraints carry over from the previous template. Keeping the same template
				// keeps them.
				if (tt != null && tt.ID != id)
				{
					List<TaskConstraint> taskConstraints = m_ValuesTable["TaskConstraints"] as List<TaskConstraint>;
					if (taskConstraints != null)
					{
						taskConstraints.Clear();
					}
				}
				// Stores the template fetched again by ID, not the combo item itself.
				m_ValuesTable["TemplateTask"] = BasicDalc<QMDalc>.Instance.TemplateTaskGet(id);
			}

			if (rtw.ReportType == ReportType.CombinedTotal || rtw.ReportType == ReportType.CombinedDetailed)
			{
				Guid id = ((Dalc.Score.CardTemplate)cbScoreCardTemplate.SelectedItem.DataValue).ID;
				Dalc.Score.CardTemplate template = Dalc.Score.ScoreDalc.Instance.GetCardTemplate(id);
				// Loads the template's contents with the flag set to true before it is stored.
				Dalc.Score.ScoreDalc.Instance.LoadCardTemplate(template, true);
				m_ValuesTable["ScoreCardTemplate"] = template;
			}

			m_ValuesTable["FromTime"] = dteStartTime.DateTime;
			m_ValuesTable["ToTime"] = dteEndTime.DateTime;

			// Appends ".xls" unless the extension already matches case-insensitively. "a.XLS"
			// stays as it is and "a.csv" becomes "a.csv.xls".
			string ext = System.IO.Path.GetExtension(teFileName.Text);

			if (string.Compare(ext, ".xls", true) != 0)
				teFileName.Text += ".xls";
			m_ValuesTable["FileName"] = teFileName.Text;

		}

		public void OnBusy()
		{
			if (OnBusyEvent != null)
				OnBusyEvent();
		}

		public void OnIdle()
		{
			if (OnIdleEvent != null)
				OnIdleEvent();
		}

		#endregion

		/// <summary>
		/// The file name box's browse button applies the same ".xls" rule to the chosen path.
		/// </summary>
		private void ultraTextEditor1_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			ReportTypeWrapper rtw = cbReportType.SelectedItem.DataValue as ReportTypeWrapper;
			if (rtw == null)
				return;

			if (m_SaveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string ext = System.IO.Path.GetExtension(m_SaveFileDialog.FileName);

				if (string.Compare(ext, ".xls", true) != 0)
					m_SaveFileDialog.FileName += ".xls";

				teFileName.Text = m_SaveFileDialog.FileName;
			}
		}

		private void cbReportType_SelectionChanged(object sender, EventArgs e)
		{
			ReportTypeWrapper rtw = cbReportType.SelectedItem.DataValue as ReportTypeWrapper;
			if (rtw == null)
				return;

			updateTemplatesCombos(rtw.ReportType);
		}

		/// <summary>
		/// Resizes the list before it opens so long template labels fit.
		/// </summary>
		private void cbTemplates_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			NetUtils.UltraComboEditorUtils.UpdateDropDownListWidth(cbTemplates);
		}

		private void cbScoreCardTemplate_BeforeDropDown(object sender, CancelEventArgs e)
		{
			NetUtils.UltraComboEditorUtils.UpdateDropDownListWidth(cbScoreCardTemplate);
		}


	}
}

/*
 * Shows call statistics in four charts and four counter groups. Reset starts a background load
 * through DashboardDALC and packs the results into a DashboardLoadResult.
 * WorkerOnRunWorkerCompleted then binds those results to the charts and fills the labels. m_worker
 * is the shared state: it is non-null while a load is running and is cleared when the load
 * completes. The Load handler only sets the chart titles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Dalc;
using RALMEFEN.Utils;

namespace OperatorUI
{
	public partial class UCDashboard : UserControl
	{
		/// <summary>
		/// Text shown in a direction label when a percent change is above zero; DownSymbol is used
		/// when it is below zero.
		/// </summary>
		private readonly String UpSymbol = "\xE1".ToString();
		private readonly String DownSymbol = "\xE2".ToString();
		private SLProgressWorker m_worker;

		public UCDashboard()
		{
			InitializeComponent();
		}

		public void Reset()
		{
			// Starts a load only when none is running, so a Reset during a load is ignored.
			// Because the completion handler nulls m_worker, a later Reset loads again.
			if (m_worker == null)
			{
				m_worker = new SLProgressWorker(this);
				m_worker.LockerPanel.Text = Localization.FormRefreshChannels_text;
				m_worker.RunWorkerCompleted += WorkerOnRunWorkerCompleted;
				// Every query runs inside one try, so any failure leaves the whole result as the
				// exception and none of the partial data is kept.
				m_worker.DoWork += delegate(object o, DoWorkEventArgs args)
									   {
										   try
										   {
											   Log.Instance.Debug("UCDashboard() Start get data from DB");
											   var result = new DashboardLoadResult();

											   result.CallCountStatistics = Dalc.BasicDalc<Dalc.DashboardDALC>.Instance.GetCallCountStatistics();
											   result.TypeStatistics = Dalc.BasicDalc<Dalc.DashboardDALC>.Instance.GetTypeStatistics();
											   result.ChannelsStatistics = Dalc.BasicDalc<Dalc.DashboardDALC>.Instance.GetChannelsStatistics();
											   result.AvgDurationStatistics = Dalc.BasicDalc<Dalc.DashboardDALC>.Instance.GetAvgDurationStatistics();

											   DashboardDALC.Counter currentCalls;
											   DashboardDALC.Counter lastCalls;
											   Dalc.BasicDalc<Dalc.DashboardDALC>.Instance.GetCallCounters(out currentCalls,
																										   out lastCalls);
											   result.CallsCurrent = currentCalls;
											   result.CallsLast = lastCalls;

											   DashboardDALC.Counter currentAvg;
											   DashboardDALC.Counter lastAvg;
											   Dalc.BasicDalc<Dalc.DashboardDALC>.Instance.GetAvgCounters(out currentAvg, out lastAvg);
											   result.AvgCurrent = currentAvg;
											   result.AvgLast = lastAvg;

											   args.Result = result;
											   Log.Instance.Debug("UCDashboard() Stop get data from DB");
										   }
										   catch (Exception ex)
										   {
											   // The exception is stored as the result instead of
											   // being rethrown, and the completion handler skips
											   // anything that is not a DashboardLoadResult.
											   args.Result = ex;
											   Log.Instance.Exception(ex).Error("UCDashboard() Cannot load dashboard data");
										   }
									   };
				m_worker.RunWorkerAsync();
			}
		}

		private void WorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// On a failed load no chart or label is touched, so the screen keeps its previous
				// values.
				if (!(e.Result is Exception))
				{
					if (e.Result is DashboardLoadResult)
					{
						Log.Instance.Debug("UCDashboard() Start databind");
						DashboardLoadResult result = (e.Result as DashboardLoadResult);

						// The two pie charts are rebound only when their table exists and has
						// rows, so an empty result keeps the old slices. The two bar charts are
						// always rebound.
						if (result.TypeStatistics != null && result.TypeStatistics.Rows.Count > 0)
						{
							m_chartCallType.DataSource = result.TypeStatistics;
							m_chartCallType.Data.DataBind();
						}

						m_chartCallCount.DataSource = result.CallCountStatistics;
						m_chartCallCount.Data.DataBind();

						if (result.ChannelsStatistics != null && result.ChannelsStatistics.Rows.Count > 0)
						{
							m_chartChannels.DataSource = result.ChannelsStatistics;
							m_chartChannels.Data.DataBind();
						}

						m_chartDuration.DataSource = result.AvgDurationStatistics;
						m_chartDuration.Data.DataBind();

						#region counters

						// Each counter group follows the same rule. With +5 it shows "5%" and the
						// up text in green. With -3 it shows "-3%" and the down text in red. With
						// 0 it shows "0%" in red with a blank direction, because only values above
						// zero are green.
						m_lbCurrentWeekCount.Text = result.CallsCurrent.Value.ToString();
						m_lbCurrentWeekCountChange.Text = result.CallsCurrent.PercentChange.ToString() + "%";
						m_lbCurrentWeekCountChange.ForeColor = result.CallsCurrent.PercentChange > 0
																   ? Color.Green
																   : Color.Red;
						m_lbCurrentWeekCountChangeDirection.Text = result.CallsCurrent.PercentChange == 0
																	   ? ""
																	   : (result.CallsCurrent.PercentChange > 0 ? UpSymbol : DownSymbol);
						m_lbCurrentWeekCountChangeDirection.ForeColor =
							result.CallsCurrent.PercentChange > 0 ? Color.Green : Color.Red;

						m_lbLastWeekCount.Text = result.CallsLast.Value.ToString();
						m_lbLastWeekCountChange.Text = result.CallsLast.PercentChange.ToString() + "%";
						m_lbLastWeekCountChange.ForeColor = result.CallsLast.PercentChange > 0 ? Color.Green : Color.Red;
						m_lbLastWeekCountChangeDirection.Text = result.CallsLast.PercentChange == 0
																	? ""
																	: (result.CallsLast.PercentChange > 0 ? UpSymbol : DownSymbol);
						m_lbLastWeekCountChangeDirection.ForeColor = result.CallsLast.PercentChange > 0
																		 ? Color.Green
																		 : Color.Red;

						m_lbCurrentWeekAvg.Text = result.AvgCurrent.Value.ToString();
						m_lbCurrentWeekAvgChange.Text = result.AvgCurrent.PercentChange.ToString() + "%";
						m_lbCurrentWeekAvgChange.ForeColor = result.AvgCurrent.PercentChange > 0 ? Color.Green : Color.Red;
						m_lbCurrentWeekAvgChangeDirection.Text = result.AvgCurrent.PercentChange == 0
																	 ? ""
																	 : (result.AvgCurrent.PercentChange > 0 ? UpSymbol : DownSymbol);
						m_lbCurrentWeekAvgChangeDirection.ForeColor =
							result.AvgCurrent.PercentChange > 0 ? Color.Green : Color.Red;

						m_lbLastWeekAvg.Text = result.AvgLast.Value.ToString();
						m_lbLastWeekAvgChange.Text = result.AvgLast.PercentChange.ToString() + "%";
						m_lbLastWeekAvgChange.ForeColor = result.AvgLast.PercentChange > 0 ? Color.Green : Color.Red;
						m_lbLastWeekAvgChangeDirection.Text = result.AvgLast.PercentChange == 0
																  ? ""
																  : (result.AvgLast.PercentChange > 0 ? UpSymbol : DownSymbol);
						m_lbLastWeekAvgChangeDirection.ForeColor = result.AvgLast.PercentChange > 0 ? Color.Green : Color.Red;

						#endregion

						Log.Instance.Debug("UCDashboard() Stop databind");
					}
				}
			}
			catch(Exception ex)
			{
				// Errors raised while binding are logged here and not rethrown.
				Log.Instance.Exception(ex).Fatal("UCDashboard() fatal error");
			}
			finally
			{
				// Runs even if binding fails, so a failed bind never blocks the next Reset.
				m_worker = null;
			}
		}

		/// <summary>
		/// Titles come from Localization at load time, so they override any title text from the
		/// designer resources.
		/// </summary>
		private void UCDashboard_Load(object sender, EventArgs e)
		{
			m_chartCallCount.TitleTop.Text = Localization.DashboardCallCount;
			m_chartDuration.TitleTop.Text = Localization.DashboardDuration;
			m_chartCallType.TitleTop.Text = Localization.DashboardCallType;
			m_chartChannels.TitleTop.Text = Localization.DashboardChannels;
		}
	}
}

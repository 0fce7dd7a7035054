/*
 * A wizard-style page for choosing a time range and a calls filter: either the current filter or a
 * saved preset. It shares its values with the host through the ValuesTable hashtable, which must
 * be set before any other call. ShowPage reads DateFrom, DateTo, CurrentFilter and FilterPresets
 * into the controls. CheckInput validates the choices, and Apply writes DateFrom, DateTo and
 * SelectedPreset back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using CallsFilterLib;

using NetUtils;
using NetUIResources;

namespace QMUI
{
	public partial class UCClearKeywordsFilter : UserControl, PageInterface
	{
		private ErrorHelper m_ErrorHelper = new ErrorHelper();
		private Hashtable m_ValuesTable;

		public UCClearKeywordsFilter()
		{
			InitializeComponent();

			if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			DateTimeFormatInfo DTFormat = System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
			// A culture whose short date is "M/d/yyyy" gets "dd/MM/yyyy" instead. For example,
			// en-US with time "h:mm tt" gives "dd/MM/yyyy h:mm tt". That is then lowercased to
			// match the lowercase form of the designer mask.
			String sMaskInput = (DTFormat.ShortDatePattern == "M/d/yyyy" ? "dd/MM/yyyy" : DTFormat.ShortDatePattern) + " " + DTFormat.ShortTimePattern;
			sMaskInput = sMaskInput.ToLower();

			dteStartTime.MaskInput  = sMaskInput;
			dteEndTime.MaskInput    = sMaskInput;

			// The start may be no later than tomorrow at midnight, and the end no later than
			// tomorrow at 23:59:59.
			dteStartTime.MaxDate    = DateTime.Today.AddDays(1);
			dteEndTime.MaxDate      = dteStartTime.MaxDate.Add(new TimeSpan(23, 59, 59));
		}

		public event OnBusyHandler OnBusyEvent;

		public event OnIdleHandler OnIdleEvent;

		public Hashtable ValuesTable
		{
			get
			{
				return m_ValuesTable;
			}
			set
			{
				m_ValuesTable = value;
			}
		}

		public void Apply()
		{
			m_ValuesTable["DateFrom"]       = dteStartTime.DateTime;
			m_ValuesTable["DateTo"]         = dteEndTime.DateTime;

			m_ValuesTable["SelectedPreset"] = getSelectedPreset();
		}

		public bool CheckInput()
		{
			m_ErrorHelper.Clear();

			TimeSpan minDateInterval = new TimeSpan(0, 1, 0);

			// The end must be at least one minute after the start. For example, 10:00 to 10:00:30
			// fails, and so does an equal or reversed range.
			if (dteStartTime.DateTime >= dteEndTime.DateTime || dteEndTime.DateTime - dteStartTime.DateTime < minDateInterval)
			{
				String sMessage = String.Format(ResStringLoader.LoadString("FormCleanKeywords_ErrorInvalidTimeInterval"), minDateInterval.Minutes);
				m_ErrorHelper.Add(dteEndTime, sMessage);
				m_ErrorHelper.Add(dteStartTime);
				return false;
			}


			// Null here means either the current filter was chosen while CurrentFilter is null, or
			// the preset list has no selection.
			if (getSelectedPreset() == null)
			{
				String sMessage = ResStringLoader.LoadString("FormCleanKeywords_ErrorNeadSelectFilter");
				m_ErrorHelper.Add(lbUserPresets, sMessage);
				m_ErrorHelper.Add(rbPresets);
				m_ErrorHelper.Add(rbCurrent);
				return false;
			}

			return true;
		}

		public void HidePage()
		{
			this.Visible = false;
		}

		public bool NeedToShow()
		{
			return true;
		}

		public void OnBusy()
		{
			if (OnBusyEvent != null)
			{
				OnBusyEvent();
			}
		}

		public void OnIdle()
		{
			if (OnIdleEvent != null)
			{
				OnIdleEvent();
			}
		}

		public void ShowPage()
		{
			// Both keys must hold DateTime values, or the unboxing casts throw. Stored dates later
			// than MaxDate are clamped to it.
			DateTime dFrom = (DateTime)m_ValuesTable["DateFrom"];
			DateTime dTo   = (DateTime)m_ValuesTable["DateTo"];

			dteStartTime.Value = (dFrom > dteStartTime.MaxDate ? dteStartTime.MaxDate : dFrom);
			dteEndTime.Value   = (dTo > dteEndTime.MaxDate     ? dteEndTime.MaxDate : dTo);

			CallsFilterState currentFilter = (CallsFilterState) m_ValuesTable["CurrentFilter"];
			rbCurrent.Enabled = (currentFilter != null);

			LoadPresets();

			// With no presets, the current-filter option is forced on even when CurrentFilter is
			// null. CheckInput then reports that a filter must be chosen.
			if (lbUserPresets.Items.Count == 0)
			{
				rbCurrent.Enabled       = true;
				rbCurrent.Checked       = true;
				rbPresets.Enabled       = false;
			}
			else if (!rbCurrent.Checked && !rbPresets.Checked)
			{
				if (rbCurrent.Enabled)
				{
					rbCurrent.Checked = true;
				}
				else if (rbPresets.Enabled)
				{
					rbPresets.Checked = true;
				}
			}

			this.Visible = true;
		}

		internal void LoadPresets()
		{
			// The list is filled only while it is empty, so later ShowPage calls keep the first
			// loaded presets.
			if (lbUserPresets.Items.Count == 0)
			{
				List<FilterPreset> presets = (List<FilterPreset>)m_ValuesTable["FilterPresets"];
				if (presets != null)
				{
					foreach (FilterPreset preset in presets)
					{
						lbUserPresets.Items.Add(preset);
					}
				}
				if (lbUserPresets.Items.Count > 0)
				{
					rbPresets.Enabled = true;
					lbUserPresets.SelectedIndex = 0;
				}
			}
		}

		internal void UpdateControls()
		{
			// The preset list is usable only while the presets option is checked.
			lbUserPresets.Enabled = rbPresets.Checked;
		}

		internal FilterPreset getSelectedPreset()
		{
			FilterPreset preset = null;
			if (rbCurrent.Checked)
			{
				CallsFilterState currentFilter = (CallsFilterState) m_ValuesTable["CurrentFilter"];
				if (currentFilter != null)
				{
					// A new preset wrapping the current filter is built on each call, with
					// Guid.Empty as its ID and a localized name.
					preset = new FilterPreset();
					preset.ID                   = Guid.Empty;
					preset.CallsFilterState     = currentFilter;
					preset.Name                 = ResStringLoader.LoadString("FormCleanKeywords_CurFilterPresetName");
				}
			}
			else
			{
				preset = (FilterPreset)lbUserPresets.SelectedItem;
			}
			return preset;
		}

		private void rbCurrent_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void rbPresets_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
	}
}

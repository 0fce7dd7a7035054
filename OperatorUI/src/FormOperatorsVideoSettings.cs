/*
 * Edits one screen-recording mode and one video profile for a group of operators. The caller
 * assigns RecordSettings, which builds a settings object from the first operator, shows it in the
 * property grid and selects the matching mode. Choosing NoRecord makes the video filter read-only.
 * On OK the settings object applies itself, and the caller then reads SelectedRecordMode and
 * SelectedRecordProfile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonModules;
using Dalc;
using Infragistics.Win.Misc;
using NetUIResources;

namespace OperatorUI
{
	/// <summary>
	/// Screen recording of the selected operators: record mode and video profile (UCOperators, "ScreenRecordMode")
	/// </summary>
	public class FormOperatorsVideoSettings : Form
	{
		#region Components

		private ComboBox cb_RecordMode;
		private PropertyGrid propertyGrid1;
		private UltraButton btn_ok;
		private UltraButton btn_cancel;

		#endregion

		#region Members

		/// <summary>
		/// Indexed in step with the combo box items; index 3 holds both recording flags together.
		/// </summary>
		private static readonly OperatorRecordMode[] m_Modes =
		{
			OperatorRecordMode.NoRecord, OperatorRecordMode.ScreenRecord, OperatorRecordMode.DesktopScreenRecord,
			OperatorRecordMode.ScreenRecord | OperatorRecordMode.DesktopScreenRecord
		};
		private OperatorVideoRecordSettingsObject m_VideoSettings;

		#endregion

		public FormOperatorsVideoSettings()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			cb_RecordMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			cb_RecordMode.Items.AddRange(new object[] { Localization.OperatorRecordMode_None, Localization.OperatorRecordMode_CallScreen,
				Localization.OperatorRecordMode_PermanentScreen, Localization.OperatorRecordMode_Mixed });
			cb_RecordMode.SelectedIndex = 0;
			cb_RecordMode.SelectedIndexChanged += cb_RecordMode_SelectedIndexChanged;
			cb_RecordMode.SetBounds(12, 12, 320, 21);
			propertyGrid1 = new PropertyGrid { ToolbarVisible = false, HelpVisible = false };
			propertyGrid1.SetBounds(12, 42, 320, 300);
			btn_ok = new UltraButton { Text = ResStringLoader.LoadString("OK"), DialogResult = DialogResult.OK };
			btn_ok.SetBounds(172, 352, 75, 23);
			btn_ok.Click += btn_ok_Click;
			btn_cancel = new UltraButton { Text = ResStringLoader.LoadString("Cancel"), DialogResult = DialogResult.Cancel };
			btn_cancel.SetBounds(257, 352, 75, 23);
			Controls.AddRange(new Control[] { cb_RecordMode, propertyGrid1, btn_ok, btn_cancel });
			Text = ResStringLoader.LoadString("FormOperatorsVideoSettings");
			AcceptButton = btn_ok;
			CancelButton = btn_cancel;
			ClientSize = new System.Drawing.Size(344, 387);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		#region Properties

		/// <summary>
		/// Settings of the selected operators: the mode and profile are taken from the first of them
		/// </summary>
		public List<OperatorRecordSettings> RecordSettings
		{
			set
			{
				OperatorRecordSettings first = value.FirstOrDefault();
				m_VideoSettings = new OperatorVideoRecordSettingsObject(first != null ? first.OperatorId : Guid.Empty);
				m_VideoSettings.Wrapper = new PropertyGridUtils.PropDispNameWrapper(m_VideoSettings);
				if (first != null && first.RecordSettings != null)
					m_VideoSettings.RecordingProfile = first.RecordSettings;
				propertyGrid1.SelectedObject = m_VideoSettings.Wrapper;
				// A mode not listed in m_Modes gives IndexOf -1, which Math.Max turns into 0,
				// NoRecord. An empty list also selects 0 and uses Guid.Empty as the operator.
				cb_RecordMode.SelectedIndex = first != null ? Math.Max(0, Array.IndexOf(m_Modes, first.RecordMode)) : 0;
				// This call is needed even though the index change handler does the same work,
				// because that event does not fire when the index stays where it was.
				m_VideoSettings.ReadOnlyVideoFilter(SelectedRecordMode == OperatorRecordMode.NoRecord);
			}
		}

		public OperatorRecordMode SelectedRecordMode
		{
			get { return m_Modes[cb_RecordMode.SelectedIndex]; }
		}

		/// <summary>
		/// Recording profile (null - no recording)
		/// </summary>
		public RecordingProfileEx SelectedRecordProfile
		{
			// Null for NoRecord, or before RecordSettings has been assigned.
			get { return SelectedRecordMode == OperatorRecordMode.NoRecord || m_VideoSettings == null ? null : m_VideoSettings.RecordingProfile; }
		}

		#endregion

		#region Event Handlers

		private void cb_RecordMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_VideoSettings != null)
			{
				m_VideoSettings.ReadOnlyVideoFilter(SelectedRecordMode == OperatorRecordMode.NoRecord);
				propertyGrid1.Refresh();
			}
		}

		private void btn_ok_Click(object sender, EventArgs e)
		{
			if (m_VideoSettings != null)
				m_VideoSettings.Apply();
		}

		#endregion
	}
}

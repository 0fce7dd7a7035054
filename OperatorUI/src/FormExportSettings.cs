/*
 * Dialog that collects export options: a destination folder, typed or picked in a folder browser,
 * and whether to convert to a compressed format chosen from a combo. On Load it restores the
 * window and the saved choices from the user profile. It then fills the combo with a placeholder
 * entry at index 0 followed by the available formats, and syncs the combo's enabled state. On
 * closing it writes those choices back. Callers read the results through the public properties
 * after the dialog closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MediaUtils;
using NetUIResources;

namespace OperatorUI
{
	public partial class FormExportSettings : Form
	{
		public string DestionationFolder
		{
			get { return te_saveFolder.Text; }
			set { te_saveFolder.Text = value; }
		}

		public bool JoinComplexCalls
		{
			get { return rb_convertToWave.Checked; }
		}

		/// <summary>
		/// Returns a fresh copy of the selected format, so callers never hold the combo's own item.
		/// </summary>
		public CompressionInfo CompressionInfo
		{
            get
            {
                if (cb_Format.SelectedItem == null)
                {
                    // Nothing selected (e.g. free text typed): same values as the placeholder entry.
                    return new CompressionInfo(-1, 0, 0);
                }
                var ci = cb_Format.SelectedItem.DataValue as CompressionInfo;
                return new CompressionInfo(ci.FormatTag, ci.ChannelsCount, ci.Bitrate);
            }
		}

		public FormExportSettings()
		{
			InitializeComponent();
		}

		private void te_saveFolder_EditorButtonClick_1(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			string currentFolder = string.Empty;

			try
			{
				// Only an existing folder seeds the browser; a malformed path throws and is
				// swallowed, leaving the start folder empty.
				if (Directory.Exists(te_saveFolder.Text))
				{
					currentFolder = te_saveFolder.Text;
				}
			}
			catch
			{
			}

			var folder = new BrowseForFolder().SelectFolder(ResStringLoader.LoadString("ExportChooseFolder"), currentFolder, this.Handle);
			// An empty result, such as a cancelled browse, keeps the current text.
			if (!string.IsNullOrEmpty(folder))
			{
				te_saveFolder.Text = folder;
			}
		}

		private void te_saveFolder_ValueChanged_1(object sender, EventArgs e)
		{
			// OK stays disabled while no folder is entered.
			btn_OK.Enabled = !string.IsNullOrEmpty(te_saveFolder.Text);
		}

		private void FormExportSettings_Load(object sender, EventArgs e)
		{
			UserProfile.UserProfileConfig.Instance.Load(this);

            cb_Format.Items.Add(new CompressionInfo(-1, 0, 0));
			foreach (var ci in CompressionInfo.GetAvaliable())
			{
				cb_Format.Items.Add(ci);
			}

            string cbFormatSelectedIndex = UserProfile.UserProfileConfig.Instance.Load("FormExportSettings_cb_Format_SelectedIndex");
            int selectedIndex;
            if (int.TryParse(cbFormatSelectedIndex, out selectedIndex))
            {
                // Clamps a stale saved index into range: with four items, 7 becomes 3 and -2
                // becomes 0.
                cb_Format.SelectedIndex = Math.Max(0, Math.Min(selectedIndex, cb_Format.Items.Count - 1));
            }
            else
            {
                cb_Format.SelectedIndex = 0;
            }

            rb_Default.Checked = UserProfile.UserProfileConfig.Instance.LoadBoolean("FormExportSettings_rb_Default_Checked");
            // When this changes the value, it fires CheckedChanged and so UpdateUI; the explicit
            // call below covers the case where the value does not change.
            rb_convertToWave.Checked = !rb_Default.Checked;

			UpdateUI();

			btn_OK.Select();
		}

		private void rb_convertToWave_CheckedChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		private void UpdateUI()
		{
			cb_Format.Enabled = rb_convertToWave.Checked;
			// Without conversion the combo falls back to the placeholder, so CompressionInfo
			// yields (-1, 0, 0) and index 0 is what gets saved on closing.
			if (!cb_Format.Enabled)
			{
				cb_Format.SelectedIndex = 0;
			}
		}

		private void FormExportSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserProfile.UserProfileConfig.Instance.SaveBoolean("FormExportSettings_rb_Default_Checked", rb_Default.Checked);
            UserProfile.UserProfileConfig.Instance.Save("FormExportSettings_cb_Format_SelectedIndex", cb_Format.SelectedIndex.ToString());
			UserProfile.UserProfileConfig.Instance.Save(this);
		}
	}
}

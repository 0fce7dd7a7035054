/*
 * Dialog that edits a TextLabel's popup text. The constructor copies the label's text into the
 * editor, each edit refreshes a remaining-characters counter, and OK writes the trimmed text back
 * to the label. Window settings are loaded from and saved to the user profile on load and on
 * closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using UserProfile;

using RALMEFEN.Utils;

using OscillogramBuilder.OscilloBox;

namespace OperatorUI
{
	public partial class FormEditTextLabel : Form
	{
		// objects
		private TextLabel m_label;
		private string m_symbolsLeftFormat;
		
		public FormEditTextLabel(TextLabel _label)
		{
			InitializeComponent();

			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			// The label's designer text is the format string, so it must be captured before
			// RefreshSymbolsLeft overwrites it.
			m_symbolsLeftFormat = lblSymbolsLeft.Text;

			m_label = _label;
			edtText.Text = _label != null ? _label.PopupText : string.Empty;

			RefreshSymbolsLeft();
		}

		private void FormEditTextLabel_Load(object sender, EventArgs e)
		{
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			UserProfileConfig.Instance.Load(this);
		}

		private void FormEditTextLabel_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			UserProfileConfig.Instance.Save(this);
		}

		private void ultraButtonOK_Click(object sender, EventArgs e)
		{
			if (m_label != null)
			{
				// Trimmed text is stored; with a null label nothing is updated, but the dialog
				// still returns OK.
				m_label.PopupText = edtText.Text.Trim();
			}

			DialogResult = DialogResult.OK;
			Close();			
		}

		private void ultraButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();			
		}

		private void edtText_TextChanged(object sender, EventArgs e)
		{
			try
			{
				RefreshSymbolsLeft();
			}
			catch (Exception ex)
			{
				Log.Instance.Exception(ex).Error("Exception occured in event handler");
			}
		}

		private void RefreshSymbolsLeft()
		{
			if (string.IsNullOrWhiteSpace(m_symbolsLeftFormat))
			{
				lblSymbolsLeft.Text = string.Empty;
				return;
			}

			// For example, with MaxLength 50 and 12 typed characters, 38 is the sole format
			// argument.
			lblSymbolsLeft.Text = string.Format(m_symbolsLeftFormat, edtText.MaxLength - (edtText.Text ?? string.Empty).Length);
		}
	}
}

/*
 * A fixed dialog for a phone's number, channel identifier and computer name, exposed as string
 * properties. OK is refused while the number is blank.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NetUIResources;

namespace OperatorUI
{
	/// <summary>
	/// A phone: number, channel ID and the operator's computer (phones list, FormPhones)
	/// </summary>
	public class FormEditPhone : Form
	{
		#region Components

		private UltraTextEditor tb_PhoneNumber;
		private UltraTextEditor tb_PhoneAddress;
		private UltraTextEditor tb_OperatorAddress;
		private UltraButton btn_ok;
		private UltraButton btn_cancel;
		private ErrorProvider errorProvider1;

		#endregion

		public FormEditPhone()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Three rows 30 pixels apart leave y at 102, which places the buttons at 110 and makes the
		/// client height 146.
		/// </summary>
		private void InitializeComponent()
		{
			tb_PhoneNumber = new UltraTextEditor();
			tb_PhoneAddress = new UltraTextEditor();
			tb_OperatorAddress = new UltraTextEditor();
			btn_ok = new UltraButton();
			btn_cancel = new UltraButton();
			errorProvider1 = new ErrorProvider();
			int y = 12;
			foreach (var row in new[] {
				new { Label = ResStringLoader.LoadString("UCPhoneNumber"), Editor = tb_PhoneNumber },
				new { Label = ResStringLoader.LoadString("UCChannelIdentifier"), Editor = tb_PhoneAddress },
				new { Label = ResStringLoader.LoadString("UCComputerName"), Editor = tb_OperatorAddress } })
			{
				Controls.Add(new UltraLabel { Text = row.Label, Left = 12, Top = y + 3, Width = 130 });
				row.Editor.SetBounds(150, y, 180, 21);
				Controls.Add(row.Editor);
				y += 30;
			}
			btn_ok.Text = ResStringLoader.LoadString("OK");
			btn_ok.SetBounds(170, y + 8, 75, 23);
			btn_ok.DialogResult = DialogResult.OK;
			btn_ok.Click += btn_ok_Click;
			btn_cancel.Text = ResStringLoader.LoadString("Cancel");
			btn_cancel.SetBounds(255, y + 8, 75, 23);
			btn_cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(btn_ok);
			Controls.Add(btn_cancel);
			AcceptButton = btn_ok;
			CancelButton = btn_cancel;
			ClientSize = new System.Drawing.Size(344, y + 44);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = ResStringLoader.LoadString("UCPhoneNumber");
		}

		private void btn_ok_Click(object sender, EventArgs e)
		{
			// A phone without a number is not saved
			if (string.IsNullOrWhiteSpace(tb_PhoneNumber.Text))
			{
				errorProvider1.SetError(tb_PhoneNumber, ResStringLoader.LoadString("NameCannotBeEmpty"));
				// The OK button has already set the form's DialogResult before Click runs;
				// resetting it to None keeps the dialog open with the error mark shown.
				DialogResult = DialogResult.None;
			}
		}

		#region Properties

		public string PhoneNumber
		{
			get { return tb_PhoneNumber.Text; }
			set { tb_PhoneNumber.Text = value; }
		}

		public string PhoneAddress
		{
			get { return tb_PhoneAddress.Text; }
			set { tb_PhoneAddress.Text = value; }
		}

		public string OperatorAddress
		{
			get { return tb_OperatorAddress.Text; }
			set { tb_OperatorAddress.Text = value; }
		}

		#endregion
	}
}

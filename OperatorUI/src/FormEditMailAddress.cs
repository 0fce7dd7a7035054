/*
 * A fixed dialog that edits five operator fields through string properties and a DateHire
 * property. The caller fills them before showing the dialog and reads them back after OK; the
 * dialog does no checking of its own.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NetUIResources;

namespace OperatorUI
{
	/// <summary>
	/// Editing an operator from CTI: only mail, login, first name, last name and hire date (UCOperators)
	/// </summary>
	public class FormEditMailAddress : Form
	{
		#region Components

		private UltraTextEditor tb_MailAddress;
		private UltraTextEditor tb_OperatorAddress;
		private UltraTextEditor edtFirstName;
		private UltraTextEditor edtLastName;
		private DateTimePicker edtHireDate;
		private UltraButton btn_ok;
		private UltraButton btn_cancel;

		#endregion

		public FormEditMailAddress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays out one label and one editor per row, 30 pixels apart starting at 12. With five
		/// rows, y ends at 162, so the buttons sit at 170 and the client height is 206.
		/// </summary>
		private void InitializeComponent()
		{
			tb_MailAddress = new UltraTextEditor();
			tb_OperatorAddress = new UltraTextEditor();
			edtFirstName = new UltraTextEditor();
			edtLastName = new UltraTextEditor();
			edtHireDate = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
			btn_ok = new UltraButton();
			btn_cancel = new UltraButton();
			int y = 12;
			foreach (var row in new[] {
				new { Label = "E-mail", Editor = (Control)tb_MailAddress },
				new { Label = ResStringLoader.LoadString("UCOperatorAddress"), Editor = (Control)tb_OperatorAddress },
				new { Label = ResStringLoader.LoadString("UCOperatorsFirstName"), Editor = (Control)edtFirstName },
				new { Label = ResStringLoader.LoadString("UCOperatorsLastName"), Editor = (Control)edtLastName },
				new { Label = ResStringLoader.LoadString("UCOperatorsDateHire"), Editor = (Control)edtHireDate } })
			{
				Controls.Add(new UltraLabel { Text = row.Label, Left = 12, Top = y + 3, Width = 130 });
				row.Editor.SetBounds(150, y, 180, 21);
				Controls.Add(row.Editor);
				y += 30;
			}
			btn_ok.Text = ResStringLoader.LoadString("OK");
			btn_ok.SetBounds(170, y + 8, 75, 23);
			btn_ok.DialogResult = DialogResult.OK;
			btn_cancel.Text = ResStringLoader.LoadString("Cancel");
			btn_cancel.SetBounds(255, y + 8, 75, 23);
			btn_cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(btn_ok);
			Controls.Add(btn_cancel);
			Text = ResStringLoader.LoadString("FormEditMailAddress");
			AcceptButton = btn_ok;
			CancelButton = btn_cancel;
			ClientSize = new System.Drawing.Size(344, y + 44);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		#region Properties

		public string MailAddress
		{
			get { return tb_MailAddress.Text; }
			set { tb_MailAddress.Text = value; }
		}

		public string OperatorAddress
		{
			get { return tb_OperatorAddress.Text; }
			set { tb_OperatorAddress.Text = value; }
		}

		public string FirstName
		{
			get { return edtFirstName.Text; }
			set { edtFirstName.Text = value; }
		}

		public string LastName
		{
			get { return edtLastName.Text; }
			set { edtLastName.Text = value; }
		}

		/// <summary>
		/// DateTime.MinValue - no hire date set
		/// </summary>
		public DateTime DateHire
		{
			// An unchecked picker means no hire date and reads as DateTime.MinValue; a checked one
			// returns its date with the time part dropped.
			get { return edtHireDate.Checked ? edtHireDate.Value.Date : DateTime.MinValue; }
			set
			{
				// Checked is set before Value, so MinValue only unchecks the box and leaves the
				// picker's current value as it was.
				edtHireDate.Checked = value != DateTime.MinValue;
				if (edtHireDate.Checked)
					edtHireDate.Value = value;
			}
		}

		#endregion
	}
}

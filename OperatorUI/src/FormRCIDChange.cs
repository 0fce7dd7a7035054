/*
 * Shows a fixed-size modal dialog holding one integer in a text editor: the caller sets Value,
 * shows the form, then reads Value back. Pressing Enter or the button closes it with OK, while any
 * other close the user starts becomes Cancel.
 */
using System;
using System.Windows.Forms;

namespace OperatorUI
{
	public class FormRCIDChange : Form
	{
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
		private Infragistics.Win.Misc.UltraButton ultraButtonOk;
		private System.ComponentModel.Container components;

		public int Value
		{
			// Writes the number as text in the current culture, the same culture int.Parse uses
			// when the getter reads it back.
			set { ultraTextEditor1.Text = value.ToString(); }
			get
			{
				// Text that is not a valid int, such as empty, "abc" or "3000000000", yields 0.
				int res =0;
				try
				{
					res = int.Parse(ultraTextEditor1.Text);
				}
				catch
				{
				}
				return res;
			}
		}
		
		public FormRCIDChange()
		{
			InitializeComponent();

            // Writes "0" into the editor, so a dialog the user leaves untouched returns 0.
            this.Value = 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRCIDChange));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraButtonOk = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "";
			this.ultraLabel1.Appearance = appearance1;
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ultraTextEditor1
			// 
			resources.ApplyResources(appearance2, "appearance2");
			appearance2.ForceApplyResources = "";
			this.ultraTextEditor1.Appearance = appearance2;
			resources.ApplyResources(this.ultraTextEditor1, "ultraTextEditor1");
			this.ultraTextEditor1.Name = "ultraTextEditor1";
			// 
			// ultraButtonOk
			// 
			this.ultraButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.ultraButtonOk, "ultraButtonOk");
			this.ultraButtonOk.Name = "ultraButtonOk";
			// 
			// FormRCIDChange
			// 
			this.AcceptButton = this.ultraButtonOk;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraTextEditor1);
			this.Controls.Add(this.ultraButtonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRCIDChange";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRCIDChange_FormClosing);
			this.Load += new System.EventHandler(this.FormRCIDChange_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void FormRCIDChange_Load(object sender, EventArgs e)
		{
			// Preselect the text so typing replaces it.
			ultraTextEditor1.SelectAll();
		}

		private void FormRCIDChange_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A close the user starts reports Cancel, so callers must check for OK (under Mono the OK button's
			// close is UserClosing too, so the OK result counts).
			if(e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK)
				DialogResult = DialogResult.Cancel;
		}

	}
}

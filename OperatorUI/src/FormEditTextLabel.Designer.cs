namespace OperatorUI
{
	partial class FormEditTextLabel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditTextLabel));
			this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
			this.edtText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
			this.lblSymbolsLeft = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.edtText)).BeginInit();
			this.tblLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraButtonOK
			// 
			resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
			this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ultraButtonOK.Name = "ultraButtonOK";
			this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
			// 
			// ultraButtonCancel
			// 
			resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
			this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButtonCancel.Name = "ultraButtonCancel";
			this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
			// 
			// edtText
			// 
			resources.ApplyResources(this.edtText, "edtText");
			this.tblLayout.SetColumnSpan(this.edtText, 3);
			this.edtText.MaxLength = 50;
			this.edtText.Name = "edtText";
			this.edtText.TextChanged += new System.EventHandler(this.edtText_TextChanged);
			// 
			// tblLayout
			// 
			resources.ApplyResources(this.tblLayout, "tblLayout");
			this.tblLayout.Controls.Add(this.ultraButtonOK, 1, 1);
			this.tblLayout.Controls.Add(this.edtText, 0, 0);
			this.tblLayout.Controls.Add(this.ultraButtonCancel, 2, 1);
			this.tblLayout.Controls.Add(this.lblSymbolsLeft, 0, 1);
			this.tblLayout.Name = "tblLayout";
			// 
			// lblSymbolsLeft
			// 
			resources.ApplyResources(this.lblSymbolsLeft, "lblSymbolsLeft");
			this.lblSymbolsLeft.Name = "lblSymbolsLeft";
			this.lblSymbolsLeft.Tag = "";
			// 
			// FormEditTextLabel
			// 
			this.AcceptButton = this.ultraButtonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.ultraButtonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tblLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditTextLabel";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditTextLabel_FormClosing);
			this.Load += new System.EventHandler(this.FormEditTextLabel_Load);
			((System.ComponentModel.ISupportInitialize)(this.edtText)).EndInit();
			this.tblLayout.ResumeLayout(false);
			this.tblLayout.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor edtText;
		private System.Windows.Forms.TableLayoutPanel tblLayout;
		private System.Windows.Forms.Label lblSymbolsLeft;
	}
}

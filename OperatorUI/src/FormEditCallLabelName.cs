/*
 * A single-field dialog for editing a label name. A caller can preset LabelName, show the form and
 * read LabelName back after OK, because the property maps straight to the text editor's Text.
 * Enter presses the OK button through AcceptButton.
 */
using System;
using NetUtils;
using NetUIResources;

namespace OperatorUI
{
	/// <summary>
	/// Only an OK button is shown; closing the window any other way returns Cancel.
	/// </summary>
	public class FormEditCallLabelName : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton ultraButtonOk;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		/// <summary>
		/// This stays null because InitializeComponent creates no container, which is why Dispose
		/// checks it before disposing.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set this before showing the dialog; read it after OK.
		/// </summary>
		public string LabelName
		{
			get { return this.ultraTextEditor1.Text; }
			set { this.ultraTextEditor1.Text = value; }
		}

		public FormEditCallLabelName()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCallLabelName));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraButtonOk = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOk
            // 
            this.ultraButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ultraButtonOk, "ultraButtonOk");
            this.ultraButtonOk.Name = "ultraButtonOk";
            // 
            // ultraTextEditor1
            // 
            resources.ApplyResources(this.ultraTextEditor1, "ultraTextEditor1");
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            // 
            // appearance1
            // 
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // FormEditCallLabelName
            // 
            this.AcceptButton = this.ultraButtonOk;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraTextEditor1);
            this.Controls.Add(this.ultraButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditCallLabelName";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormEditCallLabel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void FormEditCallLabel_Load(object sender, EventArgs e)
        {
            // Selecting the preset text lets typing replace it.
            this.ultraTextEditor1.SelectAll();
        }
    }
}

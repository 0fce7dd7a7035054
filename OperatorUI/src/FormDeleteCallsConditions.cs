/*
 * A modal yes-or-no dialog that also carries one boolean choice. A caller can preset
 * DeleteImmediately before ShowDialog and read it afterwards, because the property reads and
 * writes the check box state directly. The OK and Cancel handlers each set DialogResult and then
 * close the form. The Cancel button is also the form's CancelButton, so pressing Escape gives
 * Cancel as well.
 */
using System;

namespace OperatorUI
{
	/// <summary>
	/// Asks for confirmation before calls are deleted and offers the immediate-deletion choice
	/// through a check box.
	/// </summary>
	public class FormDeleteCallsConditions : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		/// <summary>
		/// This field is internal as well as wrapped by DeleteImmediately, so code in the same
		/// assembly can reach the check box itself.
		/// </summary>
		internal Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorDelete2Bin;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Reflects the check box directly; callers read it after the dialog returns OK.
        /// </summary>
        public bool DeleteImmediately
        {
            get { return ultraCheckEditorDelete2Bin.Checked; }
            set { ultraCheckEditorDelete2Bin.Checked = value; }
        }

		public FormDeleteCallsConditions()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeleteCallsConditions));
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraCheckEditorDelete2Bin = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorDelete2Bin)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ultraButtonOK
			// 
			resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
			this.ultraButtonOK.Name = "ultraButtonOK";
			this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
			// 
			// ultraButtonCancel
			// 
			this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
			this.ultraButtonCancel.Name = "ultraButtonCancel";
			this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
			// 
			// ultraCheckEditorDelete2Bin
			// 
			resources.ApplyResources(this.ultraCheckEditorDelete2Bin, "ultraCheckEditorDelete2Bin");
			this.ultraCheckEditorDelete2Bin.Name = "ultraCheckEditorDelete2Bin";
			this.toolTip1.SetToolTip(this.ultraCheckEditorDelete2Bin, resources.GetString("ultraCheckEditorDelete2Bin.ToolTip"));
			this.ultraCheckEditorDelete2Bin.CheckedChanged += new System.EventHandler(this.ultraCheckEditorDelete2Bin_CheckedChanged);
			// 
			// FormDeleteCallsConditions
			// 
			this.AcceptButton = this.ultraButtonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.ultraButtonCancel;
			this.Controls.Add(this.ultraCheckEditorDelete2Bin);
			this.Controls.Add(this.ultraButtonCancel);
			this.Controls.Add(this.ultraButtonOK);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormDeleteCallsConditions";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormDeleteCallsConditions_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorDelete2Bin)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

        /// <summary>
        /// The designer gives this button no DialogResult, so the result is set here.
        /// </summary>
        private void ultraButtonOK_Click(object sender, EventArgs e)
        {
            // Assigning OK here means both a click and Enter, through AcceptButton, end ShowDialog
            // with OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void ultraButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void ultraCheckEditorDelete2Bin_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void FormDeleteCallsConditions_Load(object sender, EventArgs e)
        {

        }

    }
}

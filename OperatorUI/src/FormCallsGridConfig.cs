/*
 * Grid customization dialog that adds one check box for saving the settings as default;
 * SaveAsDefault reads and sets that box inside InvokeSafe delegates.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using NetUIResources;
using MMiscLib;

using Infragistics.Win.UltraWinEditors;


namespace OperatorUI
{
	public class FormCallsGridConfig : FormUltraGridCustomization
	{
		private System.ComponentModel.IContainer components;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbSaveAsDefault;

		public FormCallsGridConfig()
		{
			this.InitializeComponent();

			// Skips loading the resource image while the form is open in the designer.
			if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				//Don't let designer crash
				return;
			}
			this.cbSaveAsDefault.Appearance.Image = ResStringLoader.LoadImage("card_form.png");
		}

		public bool SaveAsDefault
		{
			get
			{
				// InvokeSafe returns an object, so the getter casts the check box value back to
				// bool.
				return (bool)this.InvokeSafe(() => { return this.cbSaveAsDefault.Checked; });
			}
			set
			{
				this.InvokeSafe(() => { return this.cbSaveAsDefault.Checked = value; });
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCallsGridConfig));
			this.cbSaveAsDefault = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.cbSaveAsDefault)).BeginInit();
			this.SuspendLayout();
			// 
			// cbSaveAsDefault
			// 
			resources.ApplyResources(this.cbSaveAsDefault, "cbSaveAsDefault");
			this.cbSaveAsDefault.Name = "cbSaveAsDefault";
			// 
			// FormCallsGridConfig
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cbSaveAsDefault);
			this.Name = "FormCallsGridConfig";
			this.Controls.SetChildIndex(this.cbSaveAsDefault, 0);
			((System.ComponentModel.ISupportInitialize)(this.cbSaveAsDefault)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

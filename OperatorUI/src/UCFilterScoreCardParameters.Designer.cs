namespace OperatorUI
{
	partial class UCFilterScoreCardParameters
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterScoreCardParameters));
			this.clab_check = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
			this.msCombo = new NetUtils.UCSearchableMultiSelectionCombo();
			this.SuspendLayout();
			// 
			// clab_check
			// 
			resources.ApplyResources(this.clab_check, "clab_check");
			this.clab_check.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.clab_check.Name = "clab_check";
			this.toolTip1.SetToolTip(this.clab_check, resources.GetString("clab_check.ToolTip"));
			this.clab_check.CheckedChanged += new System.EventHandler(this.clab_check_CheckedChanged);
			// 
			// ultraButtonClear
			// 
			resources.ApplyResources(this.ultraButtonClear, "ultraButtonClear");
			this.ultraButtonClear.Name = "ultraButtonClear";
			this.toolTip1.SetToolTip(this.ultraButtonClear, resources.GetString("ultraButtonClear.ToolTip"));
			this.ultraButtonClear.Click += new System.EventHandler(this.ultraButtonClear_Click);
			// 
			// msCombo
			// 
			resources.ApplyResources(this.msCombo, "msCombo");
			this.msCombo.CheckedItems = ((System.Collections.ArrayList)(resources.GetObject("msCombo.CheckedItems")));
			this.msCombo.MinimumSize = new System.Drawing.Size(0, 21);
			this.msCombo.Name = "msCombo";
			this.msCombo.DataChanged += new NetUtils.UCSearchableMultiSelectionCombo.DelegateDataChanged(this.msCombo_DataChanged);
			// 
			// UCFilterScoreCardParameters
			// 
			this.Controls.Add(this.msCombo);
			this.Controls.Add(this.ultraButtonClear);
			this.Controls.Add(this.clab_check);
			this.Name = "UCFilterScoreCardParameters";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.UCFilterGroup_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor clab_check;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.Misc.UltraButton ultraButtonClear;
		private NetUtils.UCSearchableMultiSelectionCombo msCombo;
	}
}

namespace OperatorUI
{
	partial class UCFilterScoreCardTypesParameters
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterScoreCardTypesParameters));
			Infragistics.Win.Appearance ultraLabelAppearance1 = new Infragistics.Win.Appearance();
			this.clab_check = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
			this.msCombo = new NetUtils.UCSearchableMultiSelectionCombo();
			this.lblName = new Infragistics.Win.Misc.UltraLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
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
			// lblName
			// 
			ultraLabelAppearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblName.Appearance = ultraLabelAppearance1;
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.msCombo, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// UCFilterScoreCardTypesParameters
			// 
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.ultraButtonClear);
			this.Controls.Add(this.clab_check);
			this.Name = "UCFilterScoreCardTypesParameters";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.UCFilterGroup_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor clab_check;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.Misc.UltraButton ultraButtonClear;
		private NetUtils.UCSearchableMultiSelectionCombo msCombo;
		private Infragistics.Win.Misc.UltraLabel lblName;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;


	}
}

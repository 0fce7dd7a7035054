namespace QMUI
{
	partial class UCClearKeywordsFilter
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCClearKeywordsFilter));
			this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dteEndTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.dteStartTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.rbCurrent = new System.Windows.Forms.RadioButton();
			this.rbPresets = new System.Windows.Forms.RadioButton();
			this.lbUserPresets = new System.Windows.Forms.ListBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dteEndTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucBottomBorderedBar1
			// 
			resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
			this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.label3);
			this.ultraGroupBox1.Controls.Add(this.dteEndTime);
			this.ultraGroupBox1.Controls.Add(this.label2);
			this.ultraGroupBox1.Controls.Add(this.dteStartTime);
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dteEndTime
			// 
			resources.ApplyResources(this.dteEndTime, "dteEndTime");
			this.dteEndTime.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteEndTime.Name = "dteEndTime";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// dteStartTime
			// 
			resources.ApplyResources(this.dteStartTime, "dteStartTime");
			this.dteStartTime.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteStartTime.Name = "dteStartTime";
			// 
			// ultraGroupBox2
			// 
			resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
			this.ultraGroupBox2.Controls.Add(this.rbCurrent);
			this.ultraGroupBox2.Controls.Add(this.rbPresets);
			this.ultraGroupBox2.Controls.Add(this.lbUserPresets);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			// 
			// rbCurrent
			// 
			resources.ApplyResources(this.rbCurrent, "rbCurrent");
			this.rbCurrent.Name = "rbCurrent";
			this.rbCurrent.TabStop = true;
			this.rbCurrent.UseVisualStyleBackColor = true;
			this.rbCurrent.CheckedChanged += new System.EventHandler(this.rbCurrent_CheckedChanged);
			// 
			// rbPresets
			// 
			resources.ApplyResources(this.rbPresets, "rbPresets");
			this.rbPresets.Name = "rbPresets";
			this.rbPresets.TabStop = true;
			this.rbPresets.UseVisualStyleBackColor = true;
			this.rbPresets.CheckedChanged += new System.EventHandler(this.rbPresets_CheckedChanged);
			// 
			// lbUserPresets
			// 
			resources.ApplyResources(this.lbUserPresets, "lbUserPresets");
			this.lbUserPresets.FormattingEnabled = true;
			this.lbUserPresets.Name = "lbUserPresets";
			// 
			// UCClearKeywordsFilter
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.ucBottomBorderedBar1);
			this.Name = "UCClearKeywordsFilter";
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dteEndTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dteStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			this.ResumeLayout(false);
		}

		private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteEndTime;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartTime;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private System.Windows.Forms.ListBox lbUserPresets;
		private System.Windows.Forms.RadioButton rbCurrent;
		private System.Windows.Forms.RadioButton rbPresets;
	}
}

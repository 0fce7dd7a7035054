namespace ScoreStatistics
{
  partial class UCParameters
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCParameters));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
      this.chkFullInterval = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.cmbAverageCalculationMethod = new NetUtils.SafeUltraComboEditor();
      this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
      this.cmbParameterNames = new NetUtils.SafeUltraComboEditor();
      this.cmbParameterTypes = new NetUtils.SafeUltraComboEditor();
      this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
      this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbAverageCalculationMethod)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
      this.ultraGroupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbParameterNames)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbParameterTypes)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AccessibleDescription = null;
      this.tableLayoutPanel1.AccessibleName = null;
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.BackgroundImage = null;
      this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
      this.tableLayoutPanel1.Font = null;
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // panel1
      // 
      this.panel1.AccessibleDescription = null;
      this.panel1.AccessibleName = null;
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackgroundImage = null;
      this.panel1.Controls.Add(this.ultraGroupBox1);
      this.panel1.Controls.Add(this.ultraGroupBox2);
      this.panel1.Font = null;
      this.panel1.Name = "panel1";
      // 
      // ultraGroupBox1
      // 
      this.ultraGroupBox1.AccessibleDescription = null;
      this.ultraGroupBox1.AccessibleName = null;
      resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
      this.ultraGroupBox1.BackgroundImage = null;
      this.ultraGroupBox1.Controls.Add(this.chkFullInterval);
      this.ultraGroupBox1.Controls.Add(this.cmbAverageCalculationMethod);
      this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
      this.ultraGroupBox1.Font = null;
      this.ultraGroupBox1.Name = "ultraGroupBox1";
      this.ultraGroupBox1.SupportThemes = false;
      // 
      // chkFullInterval
      // 
      this.chkFullInterval.AccessibleDescription = null;
      this.chkFullInterval.AccessibleName = null;
      resources.ApplyResources(this.chkFullInterval, "chkFullInterval");
      this.chkFullInterval.BackgroundImage = null;
      this.chkFullInterval.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.chkFullInterval.Font = null;
      this.chkFullInterval.Name = "chkFullInterval";
      // 
      // cmbAverageCalculationMethod
      // 
      this.cmbAverageCalculationMethod.AccessibleDescription = null;
      this.cmbAverageCalculationMethod.AccessibleName = null;
      resources.ApplyResources(this.cmbAverageCalculationMethod, "cmbAverageCalculationMethod");
      this.cmbAverageCalculationMethod.BackgroundImage = null;
      this.cmbAverageCalculationMethod.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.cmbAverageCalculationMethod.Font = null;
      this.cmbAverageCalculationMethod.Name = "cmbAverageCalculationMethod";
      this.cmbAverageCalculationMethod.ValueChanged += new System.EventHandler(this.cmbAverageCalculationMethod_ValueChanged);
      // 
      // ultraLabel3
      // 
      this.ultraLabel3.AccessibleDescription = null;
      this.ultraLabel3.AccessibleName = null;
      resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
      this.ultraLabel3.BackgroundImage = null;
      this.ultraLabel3.Font = null;
      this.ultraLabel3.Name = "ultraLabel3";
      // 
      // ultraGroupBox2
      // 
      this.ultraGroupBox2.AccessibleDescription = null;
      this.ultraGroupBox2.AccessibleName = null;
      resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
      this.ultraGroupBox2.BackgroundImage = null;
      this.ultraGroupBox2.Controls.Add(this.cmbParameterNames);
      this.ultraGroupBox2.Controls.Add(this.cmbParameterTypes);
      this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
      this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
      this.ultraGroupBox2.Font = null;
      this.ultraGroupBox2.Name = "ultraGroupBox2";
      this.ultraGroupBox2.SupportThemes = false;
      // 
      // cmbParameterNames
      // 
      this.cmbParameterNames.AccessibleDescription = null;
      this.cmbParameterNames.AccessibleName = null;
      resources.ApplyResources(this.cmbParameterNames, "cmbParameterNames");
      this.cmbParameterNames.BackgroundImage = null;
      this.cmbParameterNames.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.cmbParameterNames.Font = null;
      this.cmbParameterNames.Name = "cmbParameterNames";
      // 
      // cmbParameterTypes
      // 
      this.cmbParameterTypes.AccessibleDescription = null;
      this.cmbParameterTypes.AccessibleName = null;
      resources.ApplyResources(this.cmbParameterTypes, "cmbParameterTypes");
      this.cmbParameterTypes.BackgroundImage = null;
      this.cmbParameterTypes.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.cmbParameterTypes.Font = null;
      this.cmbParameterTypes.Name = "cmbParameterTypes";
      this.cmbParameterTypes.ValueChanged += new System.EventHandler(this.cmbParameterTypes_ValueChanged);
      // 
      // ultraLabel1
      // 
      this.ultraLabel1.AccessibleDescription = null;
      this.ultraLabel1.AccessibleName = null;
      resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
      this.ultraLabel1.BackgroundImage = null;
      this.ultraLabel1.Font = null;
      this.ultraLabel1.Name = "ultraLabel1";
      // 
      // ultraLabel2
      // 
      this.ultraLabel2.AccessibleDescription = null;
      this.ultraLabel2.AccessibleName = null;
      resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
      this.ultraLabel2.BackgroundImage = null;
      this.ultraLabel2.Font = null;
      this.ultraLabel2.Name = "ultraLabel2";
      // 
      // ucBottomBorderedBar1
      // 
      this.ucBottomBorderedBar1.AccessibleDescription = null;
      this.ucBottomBorderedBar1.AccessibleName = null;
      resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
      this.ucBottomBorderedBar1.BackgroundImage = null;
      this.ucBottomBorderedBar1.Font = null;
      this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
      // 
      // UCParameters
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.ucBottomBorderedBar1);
      this.Font = null;
      this.Name = "UCParameters";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      this.ultraGroupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbAverageCalculationMethod)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
      this.ultraGroupBox2.ResumeLayout(false);
      this.ultraGroupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbParameterNames)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbParameterTypes)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
    private NetUtils.SafeUltraComboEditor cmbParameterNames;
    private NetUtils.SafeUltraComboEditor cmbParameterTypes;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFullInterval;
    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    private NetUtils.SafeUltraComboEditor cmbAverageCalculationMethod;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
  }
}

namespace QMUI
{
  partial class FormCreateReport
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = 
        new System.ComponentModel.ComponentResourceManager(typeof(FormCreateReport));
      this.ucReportSummary1 = new QMUI.UCReportSummary();
      this.ucReportFilter1 = new QMUI.UCReportFilter();
      this.ucTaskResources1 = new QMUI.UCTaskResources();
      this.ucReportGroupsLinks1 = new QMUI.UCReportGroupsLinks();
      this.ucReportAdditionals1 = new QMUI.UCReportAdditionals();
      this.m_PagePanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_PagePanel
      // 
      this.m_PagePanel.Controls.Add(this.ucReportSummary1);
      this.m_PagePanel.Controls.Add(this.ucReportFilter1);
      this.m_PagePanel.Controls.Add(this.ucTaskResources1);
      this.m_PagePanel.Controls.Add(this.ucReportGroupsLinks1);
      this.m_PagePanel.Controls.Add(this.ucReportAdditionals1);
      resources.ApplyResources(this.m_PagePanel, "m_PagePanel");
      // 
      // ucReportSummary1
      // 
      resources.ApplyResources(this.ucReportSummary1, "ucReportSummary1");
      this.ucReportSummary1.Name = "ucReportSummary1";
      this.ucReportSummary1.ValuesTable = null;
      // 
      // ucReportFilter1
      // 
      resources.ApplyResources(this.ucReportFilter1, "ucReportFilter1");
      this.ucReportFilter1.Name = "ucReportFilter1";
      this.ucReportFilter1.ValuesTable = null;
      // 
      // ucTaskResources1
      // 
      resources.ApplyResources(this.ucTaskResources1, "ucTaskResources1");
      this.ucTaskResources1.Name = "ucTaskResources1";
      this.ucTaskResources1.OnlyActiveOperators = true;
      this.ucTaskResources1.ValuesTable = null;
      // 
      // ucReportGroupsLinks1
      // 
      resources.ApplyResources(this.ucReportGroupsLinks1, "ucReportGroupsLinks1");
      this.ucReportGroupsLinks1.Name = "ucReportGroupsLinks1";
      this.ucReportGroupsLinks1.ValuesTable = null;
      // 
      // ucReportAdditionals1
      // 
      resources.ApplyResources(this.ucReportAdditionals1, "ucReportAdditionals1");
      this.ucReportAdditionals1.Name = "ucReportAdditionals1";
      this.ucReportAdditionals1.ValuesTable = null;
      // 
      // FormCreateReport
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "FormCreateReport";
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCreateReport_FormClosing);
      this.m_PagePanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    private UCReportSummary ucReportSummary1;
    private UCReportFilter ucReportFilter1;
    private UCTaskResources ucTaskResources1;
    private UCReportGroupsLinks ucReportGroupsLinks1;
    private UCReportAdditionals ucReportAdditionals1;
  }
}

namespace QMUI
{
  partial class FormCreateTask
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
        new System.ComponentModel.ComponentResourceManager(typeof(FormCreateTask));
      this.ucTaskResources1 = new QMUI.UCTaskResources();
      this.ucFilter1 = new QMUI.UCTaskFilter();
      this.ucSummary1 = new QMUI.UCTaskSummary();
      this.m_PagePanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_PagePanel
      // 
      this.m_PagePanel.Controls.Add(this.ucSummary1);
      this.m_PagePanel.Controls.Add(this.ucTaskResources1);
      this.m_PagePanel.Controls.Add(this.ucFilter1);
      resources.ApplyResources(this.m_PagePanel, "m_PagePanel");
      // 
      // ucTaskResources1
      // 
      resources.ApplyResources(this.ucTaskResources1, "ucTaskResources1");
      this.ucTaskResources1.Name = "ucTaskResources1";
      this.ucTaskResources1.OnlyActiveOperators = false;
      this.ucTaskResources1.ValuesTable = null;
      // 
      // ucFilter1
      // 
      this.ucFilter1.ActiveFilter = null;
      resources.ApplyResources(this.ucFilter1, "ucFilter1");
      this.ucFilter1.Name = "ucFilter1";
      this.ucFilter1.ValuesTable = null;
      // 
      // ucSummary1
      // 
      resources.ApplyResources(this.ucSummary1, "ucSummary1");
      this.ucSummary1.Name = "ucSummary1";
      this.ucSummary1.ValuesTable = null;
      // 
      // FormCreateTask
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.MaximizeBox = false;
      this.Name = "FormCreateTask";
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCreateTask_FormClosing);
      this.m_PagePanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private UCTaskResources ucTaskResources1;
    private UCTaskFilter ucFilter1;
    private UCTaskSummary ucSummary1;
    private UCTaskConstrains ucTaskConstrains1;
  }
}

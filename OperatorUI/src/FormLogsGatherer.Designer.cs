using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OperatorUI.Properties;
using RALMEFEN.LogsGatherer;

namespace OperatorUI {
  partial class FormLogsGatherer {
    /// <summary>
    ///   Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLogsGatherer));
      this.ucLogsGatherer = new RALMEFEN.LogsGatherer.UCLogsGatherer();
      this.SuspendLayout();
      // 
      // ucLogsGatherer
      // 
      resources.ApplyResources(this.ucLogsGatherer, "ucLogsGatherer");
      this.ucLogsGatherer.Name = "ucLogsGatherer";
      // 
      // FormLogsGatherer
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ucLogsGatherer);
      this.Name = "FormLogsGatherer";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);

    }

    #endregion

    private UCLogsGatherer ucLogsGatherer;
  }
}

namespace OperatorUI {
  partial class FormApplicationSettings {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private EnumSwitch comLanguage;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApplicationSettings));
      this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
      this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
      this.comLanguage = new EnumSwitch();
      this.SuspendLayout();
      // 
      // ultraButtonCancel
      // 
      resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
      this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ultraButtonCancel.Name = "ultraButtonCancel";
      // 
      // ultraButtonOK
      // 
      resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
      this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ultraButtonOK.Name = "ultraButtonOK";
      this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
      // 
      // comLanguage
      // 
      resources.ApplyResources(this.comLanguage, "comLanguage");
      this.comLanguage.DegreesPerItem = 45;
      this.comLanguage.Descriptor = null;
      this.comLanguage.Name = "comLanguage";
      this.comLanguage.Radius = 75;
      this.comLanguage.ReadOnly = false;
      this.comLanguage.SelectedIndex = -1;
      this.comLanguage.SkipPaint = false;
      // 
      // FormApplicationSettings
      // 
      this.AcceptButton = this.ultraButtonOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.ultraButtonCancel;
      this.Controls.Add(this.comLanguage);
      this.Controls.Add(this.ultraButtonCancel);
      this.Controls.Add(this.ultraButtonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormApplicationSettings";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);

    }

    #endregion

    private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
    private Infragistics.Win.Misc.UltraButton ultraButtonOK;
  }
}

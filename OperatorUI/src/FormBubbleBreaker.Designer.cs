using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bubblebreaker;

namespace OperatorUI {
  partial class FormBubbleBreaker {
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBubbleBreaker));
      this.ucBubbleBreaker1 = new UCBubbleBreaker();
      this.SuspendLayout();
      // 
      // ucBubbleBreaker1
      // 
      this.ucBubbleBreaker1.FileToSaveStatistics = null;
      resources.ApplyResources(this.ucBubbleBreaker1, "ucBubbleBreaker1");
      this.ucBubbleBreaker1.Name = "ucBubbleBreaker1";
      this.ucBubbleBreaker1.OnGameOver += new UCBubbleBreaker.GameOverDelegate(this.ucBubbleBreaker1_OnGameOver);
      // 
      // FormBubbleBreaker
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ucBubbleBreaker1);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormBubbleBreaker";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBubbleBreaker_KeyDown);
      this.ResumeLayout(false);

    }

    #endregion

    private UCBubbleBreaker ucBubbleBreaker1;
  }
}

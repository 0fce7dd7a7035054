/*
 * Builds the form around one UCGameField control, applies localized resources, and wires the
 * game's completion event plus the form's Load and FormClosing handlers.
 */
using ColorLines;
namespace OperatorUI
{
	partial class FormLines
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLines));
            this.ucGame = new ColorLines.UCGameField();
            this.SuspendLayout();
            // 
            // ucGame
            // 
            resources.ApplyResources(this.ucGame, "ucGame");
            this.ucGame.Name = "ucGame";
            this.ucGame.OnGameCompleted += new System.EventHandler(this.ucGame_OnGameCompleted);
            // 
            // FormLines
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucGame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormLines";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLines_FormClosing);
            this.Load += new System.EventHandler(this.FormLines_Load);
            this.ResumeLayout(false);

		}

		#endregion

		private ColorLines.UCGameField ucGame;
	}
}

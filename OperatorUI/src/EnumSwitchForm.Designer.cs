namespace OperatorUI
{
	partial class EnumSwitchForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tipTool = new System.Windows.Forms.ToolTip(this.components);
			this.imlEnumImages = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imlEnumImages
			// 
			this.imlEnumImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imlEnumImages.ImageSize = new System.Drawing.Size(32, 32);
			this.imlEnumImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// EnumSwitchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ClientSize = new System.Drawing.Size(547, 585);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.Name = "EnumSwitchForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PorUpForm";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolTip tipTool;
		private System.Windows.Forms.ImageList imlEnumImages;
	}
}

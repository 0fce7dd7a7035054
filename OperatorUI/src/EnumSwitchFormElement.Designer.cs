namespace OperatorUI
{
	partial class EnumSwitchFormElement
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnumSwitchFormElement));
			this.imlBack = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imlBack
			// 
			this.imlBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlBack.ImageStream")));
			this.imlBack.TransparentColor = System.Drawing.Color.Transparent;
			this.imlBack.Images.SetKeyName(0, "button_gray.BMP");
			this.imlBack.Images.SetKeyName(1, "button_blue.BMP");
			this.imlBack.Images.SetKeyName(2, "button_green.BMP");
			// 
			// EnumSwitchFormElement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PopUpButton";
			this.Size = new System.Drawing.Size(50, 50);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ImageList imlBack;
	}
}

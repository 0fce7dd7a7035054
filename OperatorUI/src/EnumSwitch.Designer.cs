namespace OperatorUI
{
	partial class EnumSwitch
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
			this.imlButton = new System.Windows.Forms.ImageList(this.components);
			this.lblTypeDescription = new OperatorUI.SkipPaintLabel();
			this.btnType = new OperatorUI.SkipPaintButton();
			this.SuspendLayout();
			// 
			// imlButton
			// 
			this.imlButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imlButton.ImageSize = new System.Drawing.Size(32, 32);
			this.imlButton.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblTypeDescription
			// 
			this.lblTypeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTypeDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTypeDescription.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTypeDescription.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblTypeDescription.Location = new System.Drawing.Point(50, 0);
			this.lblTypeDescription.Name = "lblTypeDescription";
			this.lblTypeDescription.Size = new System.Drawing.Size(520, 44);
			this.lblTypeDescription.SkipPaint = false;
			this.lblTypeDescription.TabIndex = 88;
			this.lblTypeDescription.Click += new System.EventHandler(this.lblTypeDescription_Click);
			// 
			// btnType
			// 
			this.btnType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnType.ImageList = this.imlButton;
			this.btnType.Location = new System.Drawing.Point(0, 0);
			this.btnType.Name = "btnType";
			this.btnType.Size = new System.Drawing.Size(44, 44);
			this.btnType.SkipPaint = false;
			this.btnType.TabIndex = 87;
			this.btnType.UseVisualStyleBackColor = true;
			this.btnType.Click += new System.EventHandler(this.btnType_Click);
			// 
			// EnumSwitch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblTypeDescription);
			this.Controls.Add(this.btnType);
			this.MaximumSize = new System.Drawing.Size(3000, 44);
			this.MinimumSize = new System.Drawing.Size(100, 44);
			this.Name = "EnumSwitch";
			this.Size = new System.Drawing.Size(570, 44);
			this.ResumeLayout(false);

		}

		#endregion

		private SkipPaintLabel lblTypeDescription;
		private SkipPaintButton btnType;
		private System.Windows.Forms.ImageList imlButton;
	}
}

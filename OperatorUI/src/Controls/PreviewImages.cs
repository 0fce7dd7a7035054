/*
 * A modal window that previews a set of named image files in one docked preview control. The
 * static Show method builds the form, copies each key/value pair from the dictionary into the
 * control's Files collection, picks a window size from the file count, refreshes the control and
 * then blocks in ShowDialog until the user closes it.
 */
using System.Collections.Generic;
using System.Windows.Forms;


namespace OperatorUI.Controls
{
	/// <summary>
	/// Summary description for PreviewImages.
	/// </summary>
	public class PreviewImages : Form
	{
		private System.ComponentModel.Container components = null;
        private UCPreviewImages ucPreviewImages;

		            
		            
		public PreviewImages()
		{
			InitializeComponent();
		}

        public static void Show(string title, IDictionary<string, string> files)
        {
            PreviewImages form = new PreviewImages();
            form.Text = title;

            // The dictionary must not be null, because enumerating it would throw before the
            // window appears.
            foreach(KeyValuePair<string, string> pair in files)
                form.ucPreviewImages.Files.Add(pair.Key, pair.Value);
            // With zero or one file no branch runs, so the designer size applies (334x317 client,
            // at least 350x350). Two files give 640x350, three or four give 660x700, and five or
            // more give 990x700.
            if (files.Count == 2)
            {
                form.Width = 640;
                form.Height = 350;
            }
            if (files.Count >= 3 && files.Count <= 4)
            {

                form.Width = 660;
                form.Height = 2*350;
            }
            if (files.Count >= 5)
            {

                form.Width = 990;
                form.Height = 2 * 350;
            }

            // The refresh runs only after every file is added, so the control draws the complete
            // set at once.
            form.ucPreviewImages.RefreshImages();
            form.ShowDialog();
        }
        
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ucPreviewImages = new UCPreviewImages();
            this.SuspendLayout();
            // 
            // ucPreviewImages
            // 
            this.ucPreviewImages.BackColor = System.Drawing.SystemColors.Window;
            this.ucPreviewImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPreviewImages.Location = new System.Drawing.Point(0, 0);
            this.ucPreviewImages.Margin = new System.Windows.Forms.Padding(13);
            this.ucPreviewImages.Name = "ucPreviewImages";
            this.ucPreviewImages.Padding = new System.Windows.Forms.Padding(13);
            this.ucPreviewImages.Size = new System.Drawing.Size(334, 317);
            this.ucPreviewImages.TabIndex = 0;
            // 
            // PreviewImages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 317);
            this.Controls.Add(this.ucPreviewImages);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 350);
            this.Name = "PreviewImages";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PreviewImages";
            this.ResumeLayout(false);

		}
		#endregion
	}
}

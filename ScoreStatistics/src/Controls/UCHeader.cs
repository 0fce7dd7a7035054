/*
 * Shows a white header strip at least 93 pixels tall, made of one panel holding three labels whose
 * layout and default texts come from the control's resource file. Three string properties read and
 * write those label texts directly.
 */
using System.Windows.Forms;

namespace ScoreStatistics.Controls
{
	public class UCHeader : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTimePeriod;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblText;

		public UCHeader()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Passes straight through to lblText, so reading it returns whatever the label currently
		/// shows, including the resource default.
		/// </summary>
		public string Header
		{
			get
			{
				return this.lblText.Text;
			}
			set 
			{
				this.lblText.Text = value;
			}
		}

		/// <summary>
		/// Localizable lets the designer store a per-culture value in resources; HeaderTimePeriod
		/// below does the same.
		/// </summary>
		[System.ComponentModel.Localizable(true)]
		public string HeaderName
		{
			get
			{
				return this.lblUserName.Text;
			}
			set 
			{
				this.lblUserName.Text = value;
			}
		}

		[System.ComponentModel.Localizable(true)]
		public string HeaderTimePeriod
		{
			get
			{
				return this.lblTimePeriod.Text;
			}
			set 
			{
				this.lblTimePeriod.Text = value;
			}
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components are released only when disposing explicitly, while the base
			// call runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHeader));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTimePeriod = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.lblTimePeriod);
			this.panel1.Controls.Add(this.lblUserName);
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// lblTimePeriod
			// 
			this.lblTimePeriod.AccessibleDescription = null;
			this.lblTimePeriod.AccessibleName = null;
			resources.ApplyResources(lblTimePeriod, "lblTimePeriod");
			this.lblTimePeriod.Name = "lblTimePeriod";
			// 
			// lblUserName
			// 
			this.lblUserName.AccessibleDescription = null;
			this.lblUserName.AccessibleName = null;
			resources.ApplyResources(lblUserName, "lblUserName");
			this.lblUserName.Name = "lblUserName";
			// 
			// lblText
			// 
			this.lblText.AccessibleDescription = null;
			this.lblText.AccessibleName = null;
			resources.ApplyResources(lblText, "lblText");
			this.lblText.Name = "lblText";
			// 
			// UCHeader
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = null;
			this.Controls.Add(this.panel1);
			this.Font = null;
			this.MinimumSize = new System.Drawing.Size(0, 93);
			this.Name = "UCHeader";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

namespace OperatorUI
{
	partial class UCApplicationGroup
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCApplicationGroup));
            this.ucGroups1 = new global::OperatorUI.UCApplicationGroups();
            this.ucApplications1 = new global::OperatorUI.UCApplications();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.SuspendLayout();
            // 
            // ucGroups1
            // 
            resources.ApplyResources(this.ucGroups1, "ucGroups1");
            this.ucGroups1.Name = "ucGroups1";
            // 
            // ucApplications1
            // 
            resources.ApplyResources(this.ucApplications1, "ucApplications1");
            this.ucApplications1.GroupId = 0;
            this.ucApplications1.Groups = null;
            this.ucApplications1.Name = "ucApplications1";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // UCApplicationGroup
            // 
            this.Controls.Add(this.ucApplications1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ucGroups1);
            this.Name = "UCApplicationGroup";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCApplicationGroup_Load);
            this.ResumeLayout(false);

		}

		#endregion

		private global::OperatorUI.UCApplicationGroups ucGroups1;
		private global::OperatorUI.UCApplications ucApplications1;
		private System.Windows.Forms.Splitter splitter1;
	}
}

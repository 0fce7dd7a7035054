namespace ArGui
{
	partial class FormRoleRights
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRoleRights));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group group1 = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.UltraWinListBar.Item item1 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Group group2 = new Infragistics.Win.UltraWinListBar.Group();
            Infragistics.Win.UltraWinListBar.Item item2 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item3 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item4 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlRoleRights = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucEditRole1 = new ArGui.UCEditRole();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.pnlRoleOperators = new System.Windows.Forms.Panel();
            this.ucRightsEditorOperators1 = new ArGui.UCRightsEditorOperators();
            this.ucBottomBorderedBar4 = new NetUtils.UCBottomBorderedBar();
            this.pnlRoleGroups = new System.Windows.Forms.Panel();
            this.ucRightsEditorGroups1 = new ArGui.UCRightsEditorGroups();
            this.ucBottomBorderedBar5 = new NetUtils.UCBottomBorderedBar();
            this.pnlRoleChannels = new System.Windows.Forms.Panel();
            this.ucRightsEditorSources1 = new ArGui.UCRightsEditorSources();
            this.ucBottomBorderedBar3 = new NetUtils.UCBottomBorderedBar();
            this.ultraListBar1 = new Infragistics.Win.UltraWinListBar.UltraListBar();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.pnlMain.SuspendLayout();
            this.pnlRoleRights.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlRoleOperators.SuspendLayout();
            this.pnlRoleGroups.SuspendLayout();
            this.pnlRoleChannels.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add(this.pnlRoleRights);
            this.pnlMain.Controls.Add(this.pnlRoleOperators);
            this.pnlMain.Controls.Add(this.pnlRoleGroups);
            this.pnlMain.Controls.Add(this.pnlRoleChannels);
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlRoleRights
            // 
            this.pnlRoleRights.Controls.Add(this.panel1);
            this.pnlRoleRights.Controls.Add(this.ucBottomBorderedBar1);
            resources.ApplyResources(this.pnlRoleRights, "pnlRoleRights");
            this.pnlRoleRights.Name = "pnlRoleRights";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucEditRole1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ucEditRole1
            // 
            resources.ApplyResources(this.ucEditRole1, "ucEditRole1");
            this.ucEditRole1.Name = "ucEditRole1";
            this.ucEditRole1.Load += new System.EventHandler(this.ucEditRole1_Load);
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // pnlRoleOperators
            // 
            this.pnlRoleOperators.Controls.Add(this.ucRightsEditorOperators1);
            this.pnlRoleOperators.Controls.Add(this.ucBottomBorderedBar4);
            resources.ApplyResources(this.pnlRoleOperators, "pnlRoleOperators");
            this.pnlRoleOperators.Name = "pnlRoleOperators";
            // 
            // ucRightsEditorOperators1
            // 
            resources.ApplyResources(this.ucRightsEditorOperators1, "ucRightsEditorOperators1");
            this.ucRightsEditorOperators1.Name = "ucRightsEditorOperators1";
            // 
            // ucBottomBorderedBar4
            // 
            resources.ApplyResources(this.ucBottomBorderedBar4, "ucBottomBorderedBar4");
            this.ucBottomBorderedBar4.Name = "ucBottomBorderedBar4";
            // 
            // pnlRoleGroups
            // 
            this.pnlRoleGroups.Controls.Add(this.ucRightsEditorGroups1);
            this.pnlRoleGroups.Controls.Add(this.ucBottomBorderedBar5);
            resources.ApplyResources(this.pnlRoleGroups, "pnlRoleGroups");
            this.pnlRoleGroups.Name = "pnlRoleGroups";
            // 
            // ucRightsEditorGroups1
            // 
            resources.ApplyResources(this.ucRightsEditorGroups1, "ucRightsEditorGroups1");
            this.ucRightsEditorGroups1.Name = "ucRightsEditorGroups1";
            // 
            // ucBottomBorderedBar5
            // 
            resources.ApplyResources(this.ucBottomBorderedBar5, "ucBottomBorderedBar5");
            this.ucBottomBorderedBar5.Name = "ucBottomBorderedBar5";
            // 
            // pnlRoleChannels
            // 
            this.pnlRoleChannels.Controls.Add(this.ucRightsEditorSources1);
            this.pnlRoleChannels.Controls.Add(this.ucBottomBorderedBar3);
            resources.ApplyResources(this.pnlRoleChannels, "pnlRoleChannels");
            this.pnlRoleChannels.Name = "pnlRoleChannels";
            // 
            // ucRightsEditorSources1
            // 
            resources.ApplyResources(this.ucRightsEditorSources1, "ucRightsEditorSources1");
            this.ucRightsEditorSources1.Name = "ucRightsEditorSources1";
            // 
            // ucBottomBorderedBar3
            // 
            resources.ApplyResources(this.ucBottomBorderedBar3, "ucBottomBorderedBar3");
            this.ucBottomBorderedBar3.Name = "ucBottomBorderedBar3";
            // 
            // ultraListBar1
            // 
            resources.ApplyResources(this.ultraListBar1, "ultraListBar1");
            appearance1.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance1.BackColor2 = System.Drawing.SystemColors.Window;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraListBar1.Appearance = appearance1;
            item1.Key = "RoleRights";
            item1.LargeImageIndex = 0;
            resources.ApplyResources(item1, "item1");
            group1.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            item1});
            group1.Key = "Roles";
            resources.ApplyResources(group1, "group1");
            item2.Key = "RoleChannels";
            item2.LargeImageIndex = 1;
            resources.ApplyResources(item2, "item2");
            item3.Key = "RoleOperators";
            item3.LargeImageIndex = 2;
            resources.ApplyResources(item3, "item3");
            item4.Key = "RoleGroups";
            item4.LargeImageIndex = 3;
            resources.ApplyResources(item4, "item4");
            group2.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            item2,
            item3,
            item4});
            group2.Key = "Resources";
            resources.ApplyResources(group2, "group2");
            this.ultraListBar1.Groups.AddRange(new Infragistics.Win.UltraWinListBar.Group[] {
            group1,
            group2});
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ultraListBar1.HeaderAppearance = appearance3;
            this.ultraListBar1.LargeImageList = this.imageList1;
            this.ultraListBar1.Name = "ultraListBar1";
            this.ultraListBar1.ShowContextMenus = false;
            this.ultraListBar1.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ultraListBar1_ItemSelected);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // FormRoleRights
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraListBar1);
            this.Controls.Add(this.pnlMain);
            this.MinimizeBox = false;
            this.Name = "FormRoleRights";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FormRoleRights_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRoleRights_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.pnlRoleRights.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlRoleOperators.ResumeLayout(false);
            this.pnlRoleGroups.ResumeLayout(false);
            this.pnlRoleChannels.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlRoleRights;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
		private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinListBar.UltraListBar ultraListBar1;
        private System.Windows.Forms.Panel pnlRoleChannels;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar3;
        private System.Windows.Forms.Panel pnlRoleGroups;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar5;
        private System.Windows.Forms.Panel pnlRoleOperators;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar4;
        private UCRightsEditorSources ucRightsEditorSources1;
        private UCRightsEditorOperators ucRightsEditorOperators1;
        private UCRightsEditorGroups ucRightsEditorGroups1;
        private UCEditRole ucEditRole1;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;

	}
}

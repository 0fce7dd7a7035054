namespace ArGui
{
    partial class FormUserRights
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserRights));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group listBarGroup1 = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.UltraWinListBar.Item item1 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item2 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Group listBarGroup2 = new Infragistics.Win.UltraWinListBar.Group();
            Infragistics.Win.UltraWinListBar.Item item3 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item4 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item5 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item6 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlUserRights = new System.Windows.Forms.Panel();
            this.pnlRightsContainer = new System.Windows.Forms.Panel();
            this.ucEditUser1 = new ArGui.UCEditUser();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.pnlUserChannels = new System.Windows.Forms.Panel();
            this.ucRightsEditorSources1 = new ArGui.UCRightsEditorSources();
            this.ucBottomBorderedBar3 = new NetUtils.UCBottomBorderedBar();
            this.pnlUserDepartaments = new System.Windows.Forms.Panel();
            this.ucRightsEditorDepartaments1 = new ArGui.Controls.UCRightsEditorDepartament();
            this.ucBottomBorderedBarDepartaments = new NetUtils.UCBottomBorderedBar();
            this.pnlUserRoles = new System.Windows.Forms.Panel();
            this.pnlUserRolesContainer = new System.Windows.Forms.Panel();
            this.ucUserRoles1 = new ArGui.UCUserRoles();
            this.ucBottomBorderedBar2 = new NetUtils.UCBottomBorderedBar();
            this.pnlUserOperators = new System.Windows.Forms.Panel();
            this.ucRightsEditorOperators1 = new ArGui.UCRightsEditorOperators();
            this.ucBottomBorderedBar4 = new NetUtils.UCBottomBorderedBar();
            this.pnlUserGroups = new System.Windows.Forms.Panel();
            this.ucRightsEditorGroups1 = new ArGui.UCRightsEditorGroups();
            this.ucBottomBorderedBar5 = new NetUtils.UCBottomBorderedBar();
            this.ultraListBar1 = new Infragistics.Win.UltraWinListBar.UltraListBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlUserRights.SuspendLayout();
            this.pnlRightsContainer.SuspendLayout();
            this.pnlUserChannels.SuspendLayout();
            this.pnlUserDepartaments.SuspendLayout();
            this.pnlUserRoles.SuspendLayout();
            this.pnlUserRolesContainer.SuspendLayout();
            this.pnlUserOperators.SuspendLayout();
            this.pnlUserGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraListBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add(this.pnlUserRights);
            this.pnlMain.Controls.Add(this.pnlUserChannels);
            this.pnlMain.Controls.Add(this.pnlUserDepartaments);
            this.pnlMain.Controls.Add(this.pnlUserRoles);
            this.pnlMain.Controls.Add(this.pnlUserOperators);
            this.pnlMain.Controls.Add(this.pnlUserGroups);
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlUserRights
            // 
            this.pnlUserRights.Controls.Add(this.pnlRightsContainer);
            this.pnlUserRights.Controls.Add(this.ucBottomBorderedBar1);
            resources.ApplyResources(this.pnlUserRights, "pnlUserRights");
            this.pnlUserRights.Name = "pnlUserRights";
            // 
            // pnlRightsContainer
            // 
            this.pnlRightsContainer.Controls.Add(this.ucEditUser1);
            resources.ApplyResources(this.pnlRightsContainer, "pnlRightsContainer");
            this.pnlRightsContainer.Name = "pnlRightsContainer";
            // 
            // ucEditUser1
            // 
            resources.ApplyResources(this.ucEditUser1, "ucEditUser1");
            this.ucEditUser1.Name = "ucEditUser1";
            this.ucEditUser1.Load += new System.EventHandler(this.ucEditUser1_Load);
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // pnlUserChannels
            // 
            this.pnlUserChannels.Controls.Add(this.ucRightsEditorSources1);
            this.pnlUserChannels.Controls.Add(this.ucBottomBorderedBar3);
            resources.ApplyResources(this.pnlUserChannels, "pnlUserChannels");
            this.pnlUserChannels.Name = "pnlUserChannels";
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
            // pnlUserDepartaments
            // 
            this.pnlUserDepartaments.Controls.Add(this.ucRightsEditorDepartaments1);
            this.pnlUserDepartaments.Controls.Add(this.ucBottomBorderedBarDepartaments);
            resources.ApplyResources(this.pnlUserDepartaments, "pnlUserDepartaments");
            this.pnlUserDepartaments.Name = "pnlUserDepartaments";
            // 
            // ucRightsEditorDepartaments1
            // 
            resources.ApplyResources(this.ucRightsEditorDepartaments1, "ucRightsEditorDepartaments1");
            this.ucRightsEditorDepartaments1.Name = "ucRightsEditorDepartaments1";
            // 
            // ucBottomBorderedBarDepartaments
            // 
            resources.ApplyResources(this.ucBottomBorderedBarDepartaments, "ucBottomBorderedBarDepartaments");
            this.ucBottomBorderedBarDepartaments.Name = "ucBottomBorderedBarDepartaments";
            // 
            // pnlUserRoles
            // 
            this.pnlUserRoles.Controls.Add(this.pnlUserRolesContainer);
            this.pnlUserRoles.Controls.Add(this.ucBottomBorderedBar2);
            resources.ApplyResources(this.pnlUserRoles, "pnlUserRoles");
            this.pnlUserRoles.Name = "pnlUserRoles";
            // 
            // pnlUserRolesContainer
            // 
            this.pnlUserRolesContainer.Controls.Add(this.ucUserRoles1);
            resources.ApplyResources(this.pnlUserRolesContainer, "pnlUserRolesContainer");
            this.pnlUserRolesContainer.Name = "pnlUserRolesContainer";
            // 
            // ucUserRoles1
            // 
            resources.ApplyResources(this.ucUserRoles1, "ucUserRoles1");
            this.ucUserRoles1.Name = "ucUserRoles1";
            // 
            // ucBottomBorderedBar2
            // 
            resources.ApplyResources(this.ucBottomBorderedBar2, "ucBottomBorderedBar2");
            this.ucBottomBorderedBar2.Name = "ucBottomBorderedBar2";
            // 
            // pnlUserOperators
            // 
            this.pnlUserOperators.Controls.Add(this.ucRightsEditorOperators1);
            this.pnlUserOperators.Controls.Add(this.ucBottomBorderedBar4);
            resources.ApplyResources(this.pnlUserOperators, "pnlUserOperators");
            this.pnlUserOperators.Name = "pnlUserOperators";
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
            // pnlUserGroups
            // 
            this.pnlUserGroups.Controls.Add(this.ucRightsEditorGroups1);
            this.pnlUserGroups.Controls.Add(this.ucBottomBorderedBar5);
            resources.ApplyResources(this.pnlUserGroups, "pnlUserGroups");
            this.pnlUserGroups.Name = "pnlUserGroups";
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
            // ultraListBar1
            // 
            resources.ApplyResources(this.ultraListBar1, "ultraListBar1");
            appearance1.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance1.BackColor2 = System.Drawing.SystemColors.Window;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraListBar1.Appearance = appearance1;
            item1.Key = "UserRights";
            item1.LargeImageIndex = 0;
            resources.ApplyResources(item1, "item1");
            item2.Key = "UserRoles";
            item2.LargeImageIndex = 1;
            resources.ApplyResources(item2, "item2");
            listBarGroup1.Items.Add(item1);
            listBarGroup1.Items.Add(item2);
            listBarGroup1.Key = "Users";
            resources.ApplyResources(listBarGroup1, "group1");
            item3.Key = "UserChannels";
            item3.LargeImageIndex = 2;
            resources.ApplyResources(item3, "item3");
            item4.Key = "UserOperators";
            item4.LargeImageIndex = 3;
            resources.ApplyResources(item4, "item4");
            item5.Key = "UserGroups";
            item5.LargeImageIndex = 4;
            resources.ApplyResources(item5, "item5");
            item6.Key = "UserDepartaments";
            item6.LargeImageIndex = 5;
            resources.ApplyResources(item6, "item6");
            listBarGroup2.Items.Add(item3);
            listBarGroup2.Items.Add(item4);
            listBarGroup2.Items.Add(item5);
            listBarGroup2.Items.Add(item6);
            listBarGroup2.Key = "Resources";
            resources.ApplyResources(listBarGroup2, "group2");
            this.ultraListBar1.Groups.Add(listBarGroup1);
            this.ultraListBar1.Groups.Add(listBarGroup2);
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ultraListBar1.HeaderAppearance = appearance2;
            this.ultraListBar1.Name = "ultraListBar1";
            this.ultraListBar1.ShowContextMenus = false;
            this.ultraListBar1.SmallImageList = this.imageList1;
            this.ultraListBar1.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ultraListBar1_ItemSelected);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FormUserRights
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.ultraListBar1);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "FormUserRights";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUserRights_FormClosing);
            this.Load += new System.EventHandler(this.FormUserRights_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlUserRights.ResumeLayout(false);
            this.pnlRightsContainer.ResumeLayout(false);
            this.pnlUserChannels.ResumeLayout(false);
            this.pnlUserDepartaments.ResumeLayout(false);
            this.pnlUserRoles.ResumeLayout(false);
            this.pnlUserRolesContainer.ResumeLayout(false);
            this.pnlUserOperators.ResumeLayout(false);
            this.pnlUserGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraListBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlUserRights;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private System.Windows.Forms.Panel pnlUserRoles;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar2;
        private UCEditUser ucEditUser1;
        private Infragistics.Win.UltraWinListBar.UltraListBar ultraListBar1;
        private System.Windows.Forms.Panel pnlUserChannels;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar3;
        private System.Windows.Forms.Panel pnlUserGroups;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar5;
        private System.Windows.Forms.Panel pnlUserOperators;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar4;
        private UCRightsEditorSources ucRightsEditorSources1;
        private UCRightsEditorOperators ucRightsEditorOperators1;
        private UCRightsEditorGroups ucRightsEditorGroups1;
        private System.Windows.Forms.Panel pnlRightsContainer;
        private System.Windows.Forms.Panel pnlUserRolesContainer;
        private UCUserRoles ucUserRoles1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlUserDepartaments;
        private ArGui.Controls.UCRightsEditorDepartament ucRightsEditorDepartaments1;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBarDepartaments;
    }
}

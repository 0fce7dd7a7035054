namespace VIPCommon
{
	partial class UCVIPInfoEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVIPInfoEditor));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.lName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uteComments = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uteName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uteCompany = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.utePosition = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblMessage = new Infragistics.Win.Misc.UltraLabel();
            this.pMain = new System.Windows.Forms.Panel();
            this.ucPhonesBox1 = new UCPhonesBox();
            ((System.ComponentModel.ISupportInitialize)(this.uteComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utePosition)).BeginInit();
            this.pMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // uteComments
            // 
            resources.ApplyResources(this.uteComments, "uteComments");
            this.uteComments.Name = "uteComments";
            this.uteComments.ValueChanged += new System.EventHandler(this.txtBoxValueChanged);
            // 
            // uteName
            // 
            resources.ApplyResources(this.uteName, "uteName");
            this.uteName.Name = "uteName";
            this.uteName.ValueChanged += new System.EventHandler(this.txtBoxValueChanged);
            // 
            // uteCompany
            // 
            resources.ApplyResources(this.uteCompany, "uteCompany");
            this.uteCompany.Name = "uteCompany";
            this.uteCompany.ValueChanged += new System.EventHandler(this.txtBoxValueChanged);
            // 
            // utePosition
            // 
            resources.ApplyResources(this.utePosition, "utePosition");
            this.utePosition.Name = "utePosition";
            this.utePosition.ValueChanged += new System.EventHandler(this.txtBoxValueChanged);
            // 
            // lblMessage
            // 
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.lblMessage.Appearance = appearance5;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // pMain
            // 
            resources.ApplyResources(this.pMain, "pMain");
            this.pMain.Controls.Add(this.uteComments);
            this.pMain.Controls.Add(this.utePosition);
            this.pMain.Controls.Add(this.ucPhonesBox1);
            this.pMain.Controls.Add(this.lName);
            this.pMain.Controls.Add(this.uteName);
            this.pMain.Controls.Add(this.uteCompany);
            this.pMain.Controls.Add(this.label1);
            this.pMain.Controls.Add(this.label2);
            this.pMain.Controls.Add(this.label3);
            this.pMain.Name = "pMain";
            // 
            // ucPhonesBox1
            // 
            resources.ApplyResources(this.ucPhonesBox1, "ucPhonesBox1");
            this.ucPhonesBox1.BackColor = System.Drawing.SystemColors.Window;
            this.ucPhonesBox1.Name = "ucPhonesBox1";
            // 
            // UCVIPInfoEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pMain);
            this.Name = "UCVIPInfoEditor";
            ((System.ComponentModel.ISupportInitialize)(this.uteComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utePosition)).EndInit();
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteComments;
        private UCPhonesBox ucPhonesBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteCompany;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utePosition;
        private Infragistics.Win.Misc.UltraLabel lblMessage;
        private System.Windows.Forms.Panel pMain;
	}
}

namespace OperatorUI
{
	partial class UCStartPageOptions
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStartPageOptions));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chIsRequiresAuthorization = new System.Windows.Forms.CheckBox();
			this.numSMTPPort = new System.Windows.Forms.NumericUpDown();
			this.gbAuth = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSMTPServer = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.grpbxUseRSSAdr = new System.Windows.Forms.GroupBox();
			this.txtRssUri = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkUseDefaultRss = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numUpdatePeriod = new System.Windows.Forms.NumericUpDown();
			this.numRssMaxCount = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.chkIsStartPageVisible = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSMTPPort)).BeginInit();
			this.gbAuth.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.grpbxUseRSSAdr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpdatePeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRssMaxCount)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.chkIsStartPageVisible);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.chIsRequiresAuthorization);
			this.groupBox3.Controls.Add(this.numSMTPPort);
			this.groupBox3.Controls.Add(this.gbAuth);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.txtSMTPServer);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// chIsRequiresAuthorization
			// 
			resources.ApplyResources(this.chIsRequiresAuthorization, "chIsRequiresAuthorization");
			this.chIsRequiresAuthorization.Name = "chIsRequiresAuthorization";
			this.chIsRequiresAuthorization.UseVisualStyleBackColor = true;
			this.chIsRequiresAuthorization.CheckedChanged += new System.EventHandler(this.chIsRequiresAuthorization_CheckedChanged);
			// 
			// numSMTPPort
			// 
			resources.ApplyResources(this.numSMTPPort, "numSMTPPort");
			this.numSMTPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numSMTPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numSMTPPort.Name = "numSMTPPort";
			this.numSMTPPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
			// 
			// gbAuth
			// 
			this.gbAuth.Controls.Add(this.label6);
			this.gbAuth.Controls.Add(this.txtPassword);
			this.gbAuth.Controls.Add(this.txtUserName);
			this.gbAuth.Controls.Add(this.label7);
			resources.ApplyResources(this.gbAuth, "gbAuth");
			this.gbAuth.Name = "gbAuth";
			this.gbAuth.TabStop = false;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// txtUserName
			// 
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// txtSMTPServer
			// 
			resources.ApplyResources(this.txtSMTPServer, "txtSMTPServer");
			this.txtSMTPServer.Name = "txtSMTPServer";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.grpbxUseRSSAdr);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.numUpdatePeriod);
			this.groupBox2.Controls.Add(this.numRssMaxCount);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// grpbxUseRSSAdr
			// 
			resources.ApplyResources(this.grpbxUseRSSAdr, "grpbxUseRSSAdr");
			this.grpbxUseRSSAdr.Controls.Add(this.txtRssUri);
			this.grpbxUseRSSAdr.Controls.Add(this.label1);
			this.grpbxUseRSSAdr.Controls.Add(this.chkUseDefaultRss);
			this.grpbxUseRSSAdr.Name = "grpbxUseRSSAdr";
			this.grpbxUseRSSAdr.TabStop = false;
			// 
			// txtRssUri
			// 
			resources.ApplyResources(this.txtRssUri, "txtRssUri");
			this.txtRssUri.Name = "txtRssUri";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// chkUseDefaultRss
			// 
			resources.ApplyResources(this.chkUseDefaultRss, "chkUseDefaultRss");
			this.chkUseDefaultRss.Name = "chkUseDefaultRss";
			this.chkUseDefaultRss.UseVisualStyleBackColor = true;
			this.chkUseDefaultRss.CheckedChanged += new System.EventHandler(this.chkUseDefaultRss_CheckedChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numUpdatePeriod
			// 
			resources.ApplyResources(this.numUpdatePeriod, "numUpdatePeriod");
			this.numUpdatePeriod.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numUpdatePeriod.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
			this.numUpdatePeriod.Name = "numUpdatePeriod";
			this.numUpdatePeriod.Value = new decimal(new int[] { 3, 0, 0, 0 });
			// 
			// numRssMaxCount
			// 
			resources.ApplyResources(this.numRssMaxCount, "numRssMaxCount");
			this.numRssMaxCount.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
			this.numRssMaxCount.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
			this.numRssMaxCount.Name = "numRssMaxCount";
			this.numRssMaxCount.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// chkIsStartPageVisible
			// 
			resources.ApplyResources(this.chkIsStartPageVisible, "chkIsStartPageVisible");
			this.chkIsStartPageVisible.Name = "chkIsStartPageVisible";
			this.chkIsStartPageVisible.UseVisualStyleBackColor = true;
			// 
			// UCStartPageOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.MinimumSize = new System.Drawing.Size(485, 422);
			this.Name = "UCStartPageOptions";
			this.Load += new System.EventHandler(this.UCStartPageOptions_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSMTPPort)).EndInit();
			this.gbAuth.ResumeLayout(false);
			this.gbAuth.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.grpbxUseRSSAdr.ResumeLayout(false);
			this.grpbxUseRSSAdr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpdatePeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRssMaxCount)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtRssUri;
		private System.Windows.Forms.CheckBox chkIsStartPageVisible;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numUpdatePeriod;
		private System.Windows.Forms.NumericUpDown numRssMaxCount;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtSMTPServer;
		private System.Windows.Forms.CheckBox chIsRequiresAuthorization;
		private System.Windows.Forms.NumericUpDown numSMTPPort;
		private System.Windows.Forms.GroupBox gbAuth;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkUseDefaultRss;
		private System.Windows.Forms.GroupBox grpbxUseRSSAdr;
	}
}

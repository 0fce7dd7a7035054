namespace OperatorUI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
		
	public class FormEditChannel : System.Windows.Forms.Form
	{
		#region Components

		#region Designer
		
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		private UltraLabel ultraLabel1;
		private UltraTextEditor ultraTextEditorName;
		private UltraCheckEditor ultraCheckEditorImportant;
		private UltraLabel ultraLabel2;
		private UltraLabel ultraLabelFolder;
		private UltraButton ultraButtonBrowse;
		private FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.Container components = null;
		
		#endregion

		#endregion

		#region Members

		private string stationName_ = String.Empty;
		
		#endregion

		#region Constructors

		public FormEditChannel()
		{
			InitializeComponent();
		}
		
		#region Overrides
		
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

		#region Designer
		
		private void InitializeComponent()
		{
			  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorUI.FormEditChannel));
			  this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			  this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
			  this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			  this.ultraTextEditorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			  this.ultraCheckEditorImportant = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			  this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			  this.ultraLabelFolder = new Infragistics.Win.Misc.UltraLabel();
			  this.ultraButtonBrowse = new Infragistics.Win.Misc.UltraButton();
			  this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			  ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorName)).BeginInit();
			  ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorImportant)).BeginInit();
			  this.SuspendLayout();
			  // 
			  // ultraButtonOK
			  // 
			  resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
			  this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			  this.ultraButtonOK.Name = "ultraButtonOK";
			  // 
			  // ultraButtonCancel
			  // 
			  resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
			  this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			  this.ultraButtonCancel.Name = "ultraButtonCancel";
			  this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
			  // 
			  // ultraLabel1
			  // 
			  resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			  this.ultraLabel1.Name = "ultraLabel1";
			  // 
			  // ultraTextEditorName
			  // 
			  resources.ApplyResources(this.ultraTextEditorName, "ultraTextEditorName");
			  this.ultraTextEditorName.Name = "ultraTextEditorName";
			  // 
			  // ultraCheckEditorImportant
			  // 
			  resources.ApplyResources(this.ultraCheckEditorImportant, "ultraCheckEditorImportant");
			  this.ultraCheckEditorImportant.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			  this.ultraCheckEditorImportant.Name = "ultraCheckEditorImportant";
			  // 
			  // ultraLabel2
			  // 
			  resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			  this.ultraLabel2.Name = "ultraLabel2";
			  // 
			  // ultraLabelFolder
			  // 
			  resources.ApplyResources(this.ultraLabelFolder, "ultraLabelFolder");
			  this.ultraLabelFolder.Name = "ultraLabelFolder";
			  // 
			  // ultraButtonBrowse
			  // 
			  resources.ApplyResources(this.ultraButtonBrowse, "ultraButtonBrowse");
			  this.ultraButtonBrowse.Name = "ultraButtonBrowse";
			  this.ultraButtonBrowse.Click += new System.EventHandler(this.ultraButtonBrowse_Click);
			  // 
			  // folderBrowserDialog1
			  // 
			  resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
			  // 
			  // FormEditChannel
			  // 
			  this.AcceptButton = this.ultraButtonOK;
			  resources.ApplyResources(this, "$this");
			  this.CancelButton = this.ultraButtonCancel;
			  this.Controls.Add(this.ultraButtonBrowse);
			  this.Controls.Add(this.ultraLabelFolder);
			  this.Controls.Add(this.ultraLabel2);
			  this.Controls.Add(this.ultraCheckEditorImportant);
			  this.Controls.Add(this.ultraTextEditorName);
			  this.Controls.Add(this.ultraLabel1);
			  this.Controls.Add(this.ultraButtonOK);
			  this.Controls.Add(this.ultraButtonCancel);
			  this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			  this.MaximizeBox = false;
			  this.MinimizeBox = false;
			  this.Name = "FormEditChannel";
			  this.ShowInTaskbar = false;
			  this.Load += new System.EventHandler(this.FormEditChannel_Load);
			  ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorName)).EndInit();
			  ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorImportant)).EndInit();
			  this.ResumeLayout(false);
			  this.PerformLayout();

		}
		
		
		#endregion

		#endregion
		
		#endregion 

		#region Properties

		public String ChannelName
		{
			set
			{
				ultraTextEditorName.Text = value;
			}
			get
			{
				return ultraTextEditorName.Text;
			}
		}
		
		public String FolderName
		{
			set
			{
				ultraLabelFolder.Text = value;
			}
			get
			{
				return ultraLabelFolder.Text;
			}
		}

		public String StationName
		{
			set
			{
				stationName_ = value;
			}
			get
			{
				return stationName_;
			}
		}

		public bool Important
		{
			set { ultraCheckEditorImportant.Checked = value; }
			get { return ultraCheckEditorImportant.Checked; }
		}

		#endregion

		#region Event Handlers
		
		private void FormEditChannel_Load(object sender, System.EventArgs e)
		{
			
		}
		
		private void ultraButtonBrowse_Click(object sender, System.EventArgs e)
		{
            String sTitle = NetUIResources.ResStringLoader.LoadString("GetSoundDirTitle");
            String sPath = NativeWindowsMessagesWrapper.CDlgGetPathWrapper.GetSoundDirTitled(sTitle, FolderName, StationName);
            if (sPath != null) 
            {
                FolderName = sPath;
            }
		}

		private void ultraButtonCancel_Click(object sender, System.EventArgs e)
		{
		
		}
		
		#endregion

	}
}

namespace OperatorUI
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Dalc;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	
	
	public class FormEditGroup : System.Windows.Forms.Form
	{
        #region Components

        #region Designer

        private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_GroupName;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_GroupDesc;
		private ErrorProvider errorProvider1;
		private System.ComponentModel.IContainer components;

        #endregion

        #endregion

        #region Members

        Dalc.CTIGroup m_Group;
        
        #endregion

        #region Fields

        private bool CanCloseForm = true;

        #endregion
        
        #region Constructors

        public FormEditGroup()
		{
			InitializeComponent();
		}
		
		#region Overrides
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Designer
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditGroup));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.tb_GroupName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.tb_GroupDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOK
            // 
            resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
            this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButtonOK.Name = "ultraButtonOK";
            this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // tb_GroupName
            // 
            resources.ApplyResources(this.tb_GroupName, "tb_GroupName");
            this.tb_GroupName.Name = "tb_GroupName";
            // 
            // ultraLabel1
            // 
            appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel1.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            appearance2.TextHAlign = Infragistics.Win.HAlign.Right;
            appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel2.Appearance = appearance2;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // tb_GroupDesc
            // 
            resources.ApplyResources(this.tb_GroupDesc, "tb_GroupDesc");
            this.tb_GroupDesc.Name = "tb_GroupDesc";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // FormEditGroup
            // 
            this.AcceptButton = this.ultraButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.tb_GroupDesc);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.tb_GroupName);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditGroup";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormEditGroup_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		#endregion
		#endregion

		#endregion 

        #region Methods

        private bool IsExistsGroup(String groupName) 
        {
            foreach(CTIGroup gr in CTIDALC.Instance.GetGroups()) 
            {
                if(gr.Name == groupName) return true;
            }
            return false;
        }
        
        #endregion

        #region Event Handlers
        
        private void FormEditGroup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CanCloseForm;
            CanCloseForm = true;
        }

        private void ultraButtonOK_Click(object sender, System.EventArgs e)
        {
            CanCloseForm = true;
		    if(tb_GroupName.Text.Length == 0) 
			{
                CanCloseForm = false;
                errorProvider1.SetError(tb_GroupName, NetUIResources.ResStringLoader.LoadString("NameCannotBeEmpty"));
		    }
			if (m_Group.Name != tb_GroupName.Text && IsExistsGroup(tb_GroupName.Text))
			{
                CanCloseForm = false;
				errorProvider1.SetError(tb_GroupName, string.Format(NetUIResources.ResStringLoader.LoadString("FormEditGroup_GroupExistsMessage"), tb_GroupName.Text));
			}
        }

        #endregion

        #region Properties

        public Dalc.CTIGroup Group
		{
			set
			{
                m_Group = value;
                tb_GroupName.Text = m_Group.Name;
                tb_GroupDesc.Text = m_Group.Description;
			}
			get
			{
                m_Group.Name = tb_GroupName.Text;
                m_Group.Description = tb_GroupDesc.Text;
				return m_Group; 
			}
		}
		#endregion


    }
}

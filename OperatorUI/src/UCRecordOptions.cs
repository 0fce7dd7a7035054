using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArGui;
using Dalc;
using Environment=System.Environment;

namespace OperatorUI
{
	/// <summary>
	/// Its control for editing properties in the Options tab window
	/// </summary>
	public class UCRecordOptions : UserControl
	{
		private RecordOptions m_srcRecordOptions;
		private Panel panel1;
		private PropertyGrid propertyGrid1;
		private Container components;
		private ComponentResourceManager resources = new ComponentResourceManager(typeof(UCRecordOptions));
		private RecordOptions m_RecOption = new RecordOptions();

        public UCRecordOptions()
        {
            InitializeComponent();
        }

		#region Properties

		internal RecordOptions RecOptions
		{
			get { return m_RecOption; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Saves the options
		/// </summary>
		public void SaveOptions()
		{
			// m_srcRecordOptions is the snapshot taken right after Load; saving and the restart
			// warning happen only when a value differs from it. A page never shown (no Load, no
			// snapshot) holds the defaults, not the stored values, and saves nothing.
			if (m_srcRecordOptions != null && !RecOptions.Equals( m_srcRecordOptions))
			{
                RecOptions.Save();
				MessageBox.Show( resources.GetString( "txt_restartGateway" ), NetUIResources.ResStringLoader.LoadString( "Warning" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}
		#endregion

		#region Event handlers
		
		/// <summary>
		/// Load the values from the \ks\constants
		/// </summary>
		private void UCOptions_Load(object sender, EventArgs e)
		{
			if ( this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;
            if (ArManager.Instance.AccessRestrictionEnabled &&
                !ArManager.Instance.IsAdministrator)
            {
                // Hides each control regardless of the state set in InitializeComponent.
                foreach (Control control in panel1.Controls)
                {
                    control.Visible = false;
                }
            }
            RecOptions.Load();
            // The snapshot must be cloned after Load so it holds the stored values, not the
            // defaults.
            m_srcRecordOptions = RecOptions.Clone() as RecordOptions;

            // The wrapper is the grid's selected object, so grid edits change RecOptions itself,
            // not a copy.
            PropertyGridUtils.PropDispNameWrapper _wrapper = new PropertyGridUtils.PropDispNameWrapper(RecOptions);
            propertyGrid1.SelectedObject = _wrapper;
        }
		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UCRecordOptions));
			this.panel1 = new Panel();
			this.propertyGrid1 = new PropertyGrid();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.propertyGrid1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// propertyGrid1
			// 
			resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
			this.propertyGrid1.LineColor = SystemColors.ScrollBar;
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertySort = PropertySort.NoSort;
			this.propertyGrid1.ToolbarVisible = false;
			// 
			// UCRecordOptions
			// 
			this.Controls.Add(this.panel1);
			this.Name = "UCRecordOptions";
			resources.ApplyResources(this, "$this");
			this.Load += new EventHandler(this.UCOptions_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

/*
 * Read-only score table. The Users setter binds the list to the grid, the grid's layout handler
 * titles the Name and Score columns and hides Time, and Load activates the row of CurrentUser.
 * Both properties must be set before the form loads, as FormLines does with an object initializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using NetUIResources;

namespace OperatorUI
{
	public partial class FormLinesStats : Form
	{
		private LinesUser m_CurrentUser;

		public LinesUser CurrentUser
		{
			get { return m_CurrentUser; }
			set { m_CurrentUser = value; }
		}

		private List<LinesUser> m_Users;

		public List<LinesUser> Users
		{
			get { return m_Users; }
			set
			{
				m_Users = value;
				grid_LinesStats.DataSource = m_Users;
			}
		}

		public FormLinesStats()
		{
			InitializeComponent();
		}

		private void grid_LinesStats_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Returns early in the designer, so no resource strings are loaded there.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

            // Columns exist only once a data source is bound; the lookups by name depend on
            // LinesUser's property names.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
				UltraGridUtils.SetCommonLayoutActive(e.Layout);

				UltraGridColumn column;

				var colPos = 0;
				column = e.Layout.Bands[0].Columns["Name"];
				column.Header.Caption = ResStringLoader.LoadString("FormLinesStats_Name");
				column.Header.Tag = column.Header.Caption;
				column.Header.VisiblePosition = colPos++;
				column.Width = 80;

				column = e.Layout.Bands[0].Columns["Score"];
				column.Header.Caption = ResStringLoader.LoadString("FormLinesStats_Score");
				column.Header.Tag = column.Header.Caption;
				column.Header.VisiblePosition = colPos++;
				column.SortIndicator = SortIndicator.Descending;
				column.Width = 20;

				column = e.Layout.Bands[0].Columns["Time"];
				column.Hidden = true;
			}
		}

		private void FormLinesStats_Load(object sender, EventArgs e)
		{
			UserProfile.UserProfileConfig.Instance.Load(this);

			if (m_CurrentUser == null)
			{
				return;
			}

			// If several rows share the name, the last match ends up active.
			foreach (UltraGridRow ugr in grid_LinesStats.Rows)
			{
				LinesUser user = (LinesUser)ugr.ListObject;
				if (m_CurrentUser.Name == user.Name)
				{
					ugr.Activate();
				}
			}
		}

		private void FormLinesStats_FormClosing(object sender, FormClosingEventArgs e)
		{
			UserProfile.UserProfileConfig.Instance.Save(this);
		}
	}
}

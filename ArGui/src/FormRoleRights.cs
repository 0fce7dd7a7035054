/*
 * Edits one role in a dialog: its name, admin and BW flags, and its resource assignments for
 * channels, operators and groups. The role constructor loads the role's assignments through
 * ArDalc, fills each one's resource list by type, and SetFormData splits them across three lists
 * handed to the editor controls. The list bar picks which panel is shown through TogglePanel. When
 * the dialog closes through OK, the role editor is validated and GetFormData copies the edited
 * values back into m_SelectedRole and the three lists, which Assignments then joins for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NetUIResources;
using NetUtils;
using Infragistics.Win.UltraWinListBar;
using Dalc.AR;
using UserProfile;


namespace ArGui
{
	public partial class FormRoleRights : Form 
	{
		/// <summary>
		/// Member names must match the list bar item keys exactly, because
		/// ultraListBar1_ItemSelected turns a key into a member with Enum.Parse, which throws on a
		/// key with no matching name.
		/// </summary>
		private enum Panels
		{
			RoleRights = 0,
			RoleRoles = 1,
			RoleChannels = 2,
			RoleOperators = 3,
			RoleGroups = 4,
		}

		private RoleWrapper m_SelectedRole = null;
		public RoleWrapper SelectedRole
		{
			get { return m_SelectedRole; }
		}

		/// <summary>
		/// Builds a new list on each call, in the order channels, operators, groups; after an OK
		/// close these are the lists returned by the editor controls.
		/// </summary>
		public List<Assignment> Assignments
		{
			get
			{
				List<Assignment> retVal = new List<Assignment>();
				retVal.AddRange(m_ChannelsAssignments);
				retVal.AddRange(m_OperatorsAssignments);
				retVal.AddRange(m_GroupsAssignments);
				return retVal;
			}
		}

		private List<Assignment> m_ChannelsAssignments = new List<Assignment>();
		private List<Assignment> m_OperatorsAssignments = new List<Assignment>();
		private List<Assignment> m_GroupsAssignments = new List<Assignment>();
		private List<Assignment> m_Assignments = null;
		private Panels m_SelectedPanel = Panels.RoleRights;
		private bool m_CancelPressed = false;
		BindingList<RoleWrapper> m_AllRoles= null;
		bool m_IsNew = false;
		public FormRoleRights()
		{
			InitializeComponent();
			TogglePanel(Panels.RoleRights);
			ucEditRole1.OnAdmistratorStatusChanged += AdmistratorStatusChanged;
		}

		public FormRoleRights(RoleWrapper _role, bool _isNew, BindingList<RoleWrapper> _allRoles)
		{
			InitializeComponent();

			if(_isNew)
				Text = ResStringLoader.LoadString("FormRoleRights_CreateRole");
			else 
				Text += " '" + _role.Name + "'";

			TogglePanel(Panels.RoleRights);

			m_SelectedRole = _role;
			m_AllRoles = _allRoles;
			m_IsNew = _isNew;

			try
			{
				// load the role's assignments
				m_Assignments = Dalc.AR.ArDalc.Instance.GetRoleAssignments(_role.Id);
				// Each assignment gets only the resource list that matches its Type; assignments
				// of any other type keep their lists as loaded.
				foreach (Assignment assignment in m_Assignments)
				{
					switch (assignment.Type)
					{
						case Assignment.ResourceType.Source:
							assignment.Sources = Dalc.AR.ArDalc.Instance.GetAssignmentSources(assignment.ID);
							break;
						case Assignment.ResourceType.Operator:
							assignment.Operators = Dalc.AR.ArDalc.Instance.GetAssignmentOperators(assignment.ID, false);
							break;
						case Assignment.ResourceType.Group:
							assignment.Groups = Dalc.AR.ArDalc.Instance.GetAssignmentGroups(assignment.ID);
							break;
					}
				}
			}
			catch (Exception)
			{
				throw;
			}


			// if the role is admin - disable the right panel
			ultraListBar1.Enabled =  !m_SelectedRole.IsAdmin;
			// Must follow the loading loop, since ExplodeAssignments sorts assignments by the
			// resource lists filled there.
			SetFormData();


			ucEditRole1.OnAdmistratorStatusChanged += AdmistratorStatusChanged;
		}

		private void ultraListBar1_ItemSelected(object sender, ItemEventArgs e)
		{
			TogglePanel((Panels)Enum.Parse(typeof(Panels), e.Item.Key));
		}

		/// <summary>
		/// All four panels are hidden first so at most one is visible; RoleRoles matches no case
		/// and leaves every panel hidden.
		/// </summary>
		private void TogglePanel(Panels _selectedPanel)
		{
			pnlRoleRights.Visible = false;
			pnlRoleChannels.Visible = false;
			pnlRoleOperators.Visible = false;
			pnlRoleGroups.Visible = false;

			m_SelectedPanel = _selectedPanel;

			switch(_selectedPanel)
			{
				case Panels.RoleRights: 
					pnlRoleRights.Visible = true;
					break;
				case Panels.RoleChannels: 
					pnlRoleChannels.Visible = true; 
					break;
				case Panels.RoleOperators: 
					pnlRoleOperators.Visible = true; 
					break;
				case Panels.RoleGroups: 
					pnlRoleGroups.Visible = true; 
					break;
				default: 
					break;
			}
		}

		private void FormRoleRights_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The profile is saved on every close attempt, including one that validation cancels
			// below.
			UserProfileConfig.Instance.Save(this);

			// Closing via OK leaves CloseReason other than UserClosing (under Mono it is UserClosing, so the
			// OK result counts too), and Cancel sets m_CancelPressed, so validation and GetFormData run only for OK.
			if((e.CloseReason != CloseReason.UserClosing || DialogResult == DialogResult.OK) && !m_CancelPressed)
			{
				// OK Pressed
				// Verify that all controls are valid
				bool isValid = true;

				// A failed validation brings the role panel to the front and cancels the close, so
				// the dialog stays open and GetFormData does not run.
				if(!ucEditRole1.ValidateAllFields(m_AllRoles, m_IsNew))
				{
					TogglePanel(Panels.RoleRights);
					isValid = false;
				}
				if(!isValid)
				{
					e.Cancel = true;
					return;
				}

				// All of the controls are valid - Save the state in the this class
				GetFormData();
			}
		}

		private void SetFormData()
		{
			// Pass the data to the user controls
			ucEditRole1.Role = m_SelectedRole;

			ExplodeAssignments();

			ucRightsEditorSources1.Assignments = m_ChannelsAssignments;
			ucRightsEditorOperators1.Assignments = m_OperatorsAssignments;
			ucRightsEditorGroups1.Assignments = m_GroupsAssignments;
		}
		private void GetFormData()
		{
			// Get the data back from the user controls to this class
			
			// retrieve Role name and extra rights
			m_SelectedRole.Name = ucEditRole1.Role.Name;
			m_SelectedRole.IsAdmin = ucEditRole1.Role.IsAdmin;
			m_SelectedRole.IsBWPriveleges = ucEditRole1.Role.IsBWPriveleges;

			// Retrieve assignment list
			m_ChannelsAssignments = ucRightsEditorSources1.Assignments;
			m_OperatorsAssignments = ucRightsEditorOperators1.Assignments;
			m_GroupsAssignments = ucRightsEditorGroups1.Assignments;
		}

		/// <summary>
		/// Each assignment goes into at most one list, checked in the order Sources, Groups,
		/// Operators; for example one with 2 sources and 3 operators lands only in the channels
		/// list. Assignments whose three lists are all null or empty are dropped, and the target
		/// lists are appended to without being cleared.
		/// </summary>
		private void ExplodeAssignments()
		{
			if(m_Assignments != null)
			{
				foreach (Assignment assignment in m_Assignments)
				{
					if(assignment.Sources != null && assignment.Sources.Count > 0)
					{
						m_ChannelsAssignments.Add(assignment);
					}
					else if (assignment.Groups != null && assignment.Groups.Count > 0)
					{
						m_GroupsAssignments.Add(assignment);
					}
						// Operators is always the last to check, since Assignment always includes list of operators
					else if (assignment.Operators != null && assignment.Operators.Count > 0)
					{
						m_OperatorsAssignments.Add(assignment);
					}
				}
			}

		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			m_CancelPressed = true;
		}

		private void ucRightsEditorOperators1_Load(object sender, EventArgs e)
		{

		}

		private void ucRightsEditorSources1_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The Cancel button is the one wired to this handler; the flag keeps FormClosing from
		/// validating and copying data back when the dialog is cancelled.
		/// </summary>
		private void btnCancel_Click_1(object sender, EventArgs e)
		{
			this.m_CancelPressed = true;
		}

		private void FormRoleRights_Load(object sender, EventArgs e)
		{
			UserProfileConfig.Instance.Load(this);
			// The images are added in the order that matches each list bar item's LargeImageIndex,
			// from 0 for the role item to 3 for groups.
			imageList1.Images.Add(ResStringLoader.LoadImage("rights_role.png"));
			imageList1.Images.Add(ResStringLoader.LoadImage("rights_channel.png"));
			imageList1.Images.Add(ResStringLoader.LoadImage("rights_operator.png"));
			imageList1.Images.Add(ResStringLoader.LoadImage("rights_group.png"));
			ultraListBar1.LargeImageList = imageList1;
			ucEditRole1.Focus();
		}

		private void ucEditRole1_Load(object sender, EventArgs e)
		{
			ucEditRole1.Focus();
		}

		/// <summary>
		/// Raised by the role editor; an admin role cannot reach the resource panels, the same rule
		/// the role constructor applies from IsAdmin.
		/// </summary>
		private void AdmistratorStatusChanged(bool isAdmin)
		{
			ultraListBar1.Enabled = !isAdmin;
		}

	}
}

/*
 * Edits one operator record in a dialog. The constructor binds all groups to a checkable grid and
 * fills the phone combo with phones no operator holds, plus a "none" entry. The Operator setter
 * must then run: it shows the record and adds back the operator's own phone. The getter writes the
 * control values into that same object. OK validates the name and sets a flag that the Closing
 * handler reads to keep the dialog open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Dalc;
using NetUtils;
using NetUIResources;

namespace OperatorUI
{
	public partial class FormEditOperator : Form
	{
		#region CTIPhoneComparer class
		/// <summary>
		/// When either phone has the empty ID, the two are ordered by ID, not by number, so where
		/// the "none" entry sorts does not depend on its localized text.
		/// </summary>
		private class CTIPhoneComparer : IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				CTIPhone one = (CTIPhone)x;
				CTIPhone two = (CTIPhone)y;
				if (one.ID == Guid.Empty || two.ID == Guid.Empty) {
					return one.ID.CompareTo(two.ID);
				}
				return one.PhoneNumber.CompareTo(two.PhoneNumber);
			}

			#endregion
		}
		#endregion

		#region Variables
		//---------------------------------------------------------------------
		private CTIOperator m_Operator;
		/// <summary>
		/// Phones shown in the combo. The constructor fills it, and the Operator setter may add one
		/// more.
		/// </summary>
		private ArrayList m_Phones = new ArrayList();
		/// <summary>
		/// Cleared by a failed OK check. The Closing handler then cancels the close and sets it
		/// back to true, so Cancel or a later close still works.
		/// </summary>
		private bool CanCloseForm = true;
		//---------------------------------------------------------------------
		#endregion
		public CTIOperator Operator
		{
			// Overwrites fields on the object that was passed in and returns that same instance.
			// PhoneID changes only when a combo item is selected; otherwise it keeps its old
			// value.
			get
			{
				m_Operator.OperatorName = tb_OperatorName.Text;
				m_Operator.OperatorAddress = tb_Login.Text;
				m_Operator.MailAddress = tb_MailAddress.Text;
				m_Operator.IsSupervisor = chk_IsSupervisor.Checked;
				m_Operator.FirstName = edtFirstName.Text;
				m_Operator.LastName = edtLastName.Text;
				m_Operator.DateHire = (DateTime)edtHireDate.Value;
				if (cb_PhoneNumber.SelectedItem != null) {
					m_Operator.PhoneID = ((CTIPhone)cb_PhoneNumber.SelectedItem.DataValue).ID;
				}
				return m_Operator;
			}
			set
			{
				m_Operator = value;
				tb_OperatorName.Text = m_Operator.OperatorName;
				tb_Login.Text = m_Operator.OperatorAddress;
				tb_MailAddress.Text = m_Operator.MailAddress;
				chk_IsSupervisor.Checked = m_Operator.IsSupervisor;
				edtFirstName.Text = m_Operator.FirstName;
				edtLastName.Text = m_Operator.LastName;
				edtHireDate.Value = m_Operator.DateHire;

				// Stops at the first phone that matches. With an empty PhoneID the first phone
				// matches, nothing is added, and the "none" item is selected. Otherwise the
				// constructor removed the operator's phone as taken, so it is added back, the list
				// is sorted again and the combo is rebuilt before that phone is selected.
				foreach (CTIPhone phone in CTIDALC.Instance.GetPhones()) {
					if (m_Operator.PhoneID == Guid.Empty || m_Operator.PhoneID == phone.ID) {
						if (m_Operator.PhoneID != Guid.Empty) {
							m_Phones.Add(phone);
							m_Phones.Sort(new CTIPhoneComparer());
							cb_PhoneNumber.Items.Clear();
							foreach (CTIPhone p in m_Phones) {
								cb_PhoneNumber.Items.Add(p, p.PhoneNumber);
							}
						}
						foreach (ValueListItem listItem in cb_PhoneNumber.Items) {
							CTIPhone item = (CTIPhone)listItem.DataValue;
							if (item.ID == m_Operator.PhoneID) {
								cb_PhoneNumber.SelectedItem = listItem;
								break;
							}
						}
						break;
					}
				}
			}
		}

		public Guid[] GroupID
		{
			// Returns the IDs of rows whose Checked cell is true. That column exists only after
			// GroupsGrid_InitializeLayout has added it.
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach (UltraGridRow row in GroupsGrid.Rows) {
					CTIGroup grp = (CTIGroup)row.ListObject;
					if ((bool)row.Cells["Checked"].Value == true) {
						list.Add(grp.ID);
					}
				}
				return (Guid[])list.ToArray(typeof(Guid));
			}
			// Only checks matching rows and never unchecks any. IDs with no matching group are
			// ignored.
			set
			{
				foreach (Guid id in value) {
					foreach (UltraGridRow row in GroupsGrid.Rows) {
						CTIGroup group = (CTIGroup)row.ListObject;
						if (group.ID == id) {
							row.Cells["Checked"].Value = true;
						}
					}
				}
			}
		}

		public FormEditOperator()
		{
			InitializeComponent();
			System.Collections.ArrayList groups = new System.Collections.ArrayList();
			groups.AddRange(CTIDALC.Instance.GetGroups());
			groups.Sort(new CTIGroupComparer());
			GroupsGrid.DataSource = groups.Cast<CTIGroup>().ToList();
			GroupsGrid.DataBind();

			m_Phones.AddRange(CTIDALC.Instance.GetPhones());
			// Removes every phone held by any operator. The index moves on only when nothing was
			// removed, so two matches in a row are not skipped.
			foreach(CTIOperator op in CTIDALC.Instance.GetOperators(Guid.Empty, true)) {
				for (int i = 0; i < m_Phones.Count; ) {
					CTIPhone phone = m_Phones[i] as CTIPhone;
					if (op.PhoneID == phone.ID) {
						m_Phones.RemoveAt(i);
					} else {
						i++;
					}
				}
			}
			
			CTIPhone none = new CTIPhone();
			none.ID = Guid.Empty;
			none.PhoneNumber = ResStringLoader.LoadString("NONE");
			m_Phones.Add(none);
			m_Phones.Sort(new CTIPhoneComparer());

			foreach(CTIPhone phone in m_Phones) {
				cb_PhoneNumber.Items.Add(phone, phone.PhoneNumber);
			}
		}

		private void GroupsGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Runs only once bound columns exist. Checked is an unbound column, added only if
			// missing, so a repeated layout event does not add it twice.
			if (e.Layout.Bands[0].Columns.Count > 0) {
				UltraGridUtils.SetCommonLayoutActive(e.Layout);
				UltraGridColumn column;
				int visiblePos = 0;
				e.Layout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
				//
				column = e.Layout.Bands[0].Columns["Name"];
				column.Header.Caption = ResStringLoader.LoadString("UCOperatorsGroupName");
				column.Header.Appearance.Image = ResStringLoader.LoadImage("cti_group.png");
				column.Header.VisiblePosition = visiblePos++;
				column.CellClickAction = CellClickAction.EditAndSelectText;
				column.SortIndicator = SortIndicator.None;
				column.Width = 90;
				//
				column = e.Layout.Bands[0].Columns["Description"];
				column.Hidden = true;
				//
				if (e.Layout.Bands[0].Columns.IndexOf("Checked") < 0) {
					column = e.Layout.Bands[0].Columns.Add("Checked", "");
					column.DataType = typeof(bool);
					column.DefaultCellValue = false;
					column.Header.VisiblePosition = visiblePos++;
					column.Width = 10;
				}
			}
		}

		private bool IsExistsOperator(string operatorName)
		{
			// Exact, case-sensitive match against every operator's name.
			foreach (CTIOperator op in CTIDALC.Instance.GetOperators(true)) {
				if (op.OperatorName == operatorName) {
					return true;
				}
			}
			return false;
		}

		private void FormEditOperator_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = !CanCloseForm;
			CanCloseForm = true;
		}

		/// <summary>
		/// The button's DialogResult closes the dialog unless this sets CanCloseForm false. The
		/// duplicate check runs only for a changed name, and its message replaces the empty-name
		/// one. Requires Operator to have been set.
		/// </summary>
		private void ultraButtonOK_Click(object sender, EventArgs e)
		{
			CanCloseForm = true;
			if (tb_OperatorName.Text.Length == 0) {
				CanCloseForm = false;
				errorProvider1.SetError(tb_OperatorName, ResStringLoader.LoadString("NameCannotBeEmpty"));
			}
			if (m_Operator.OperatorName != tb_OperatorName.Text && IsExistsOperator(tb_OperatorName.Text)) {
				CanCloseForm = false;
				errorProvider1.SetError(tb_OperatorName, String.Format(ResStringLoader.LoadString("FormEditOperator_OperatorExistsMessage"), tb_OperatorName.Text));
			}
		}

		private void edtFirstName_ValueChanged(object sender, EventArgs e)
		{

		}

		private void FormEditOperator_Load(object sender, EventArgs e)
		{

		}
	}
}

/*
 * Dialog that either creates scoring tasks, one per selected operator, or shows an existing task
 * with only the call count left editable. Callers must set Users and Operators before the form
 * loads, because Load calls InitControls, which throws when either is null. Whether a task was
 * passed to the constructor picks the mode: with a task the controls are filled from it and
 * locked, otherwise the user and template lists are bound and the dates default to today through
 * one month later. On a validated close the caller reads TaskEdited or TasksNew.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using Dalc.Score;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NetUtils;
using UserProfile;

namespace ScoreCardUI
{
	public class FormSupervisorTask : Form
	{
		private BindingList<User> m_Users;
		private BindingList<CTIOperator> m_Operators;
		private BindingList<CardTemplate> m_CardTempates;
		private Dalc.Score.Task m_Task;
		/// <summary>
		/// Set by the cancel button so that FormClosing skips validation.
		/// </summary>
		private bool m_Cancel;

		private IContainer components;
		private UltraGroupBox ultraGroupBox1;
		private Label label3;
		private UltraDateTimeEditor dteTo;
		private Label label2;
		private UltraDateTimeEditor dteFrom;
		private Label label1;
		private UltraButton btn_cancel;
		private UltraButton btn_ok;
		private UltraGroupBox ultraGroupBox3;
		private UCOperators ucOperators1;
		private SafeUltraComboEditor cmbUsers;
		private Label label4;
		private Label label5;
		private UltraNumericEditor numCallsNumber;
		private UltraGroupBox groupCardTempate;
		private Label label6;
		private SafeUltraComboEditor cmbScoreCardTemplates;
 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BindingList<User> Users
		{
			set { m_Users = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BindingList<CTIOperator> Operators
		{
			set
			{
				m_Operators = value;
				// Drops the first entry equal to a newly constructed operator, by that type's
				// equality, before the list reaches the operator picker.
				m_Operators.Remove(new CTIOperator());
				ucOperators1.AllOperators = m_Operators;
			}
		}

		public FormSupervisorTask()
		{
			InitializeComponent();
		}

		public FormSupervisorTask(Dalc.Score.Task _task)
		{
			InitializeComponent();
			m_Task = _task;
		}

		private void FormSupervisorTask_Load(object sender, EventArgs e)
		{
			UserProfileConfig.Instance.Load(this);
			InitControls();
		}

		public Dalc.Score.Task TaskEdited
		{
			get
			{
				// Only the count is copied back, since the other controls are disabled in edit
				// mode.
				m_Task.Number = (int)numCallsNumber.Value;
				return m_Task;
			}
		}

		public List<Dalc.Score.Task> TasksNew
		{
			get
			{
				// Both combos need a selection here; FormClosing checks this before a validated
				// close.
				User selUser = (User)cmbUsers.SelectedItem.ListObject;
				CardTemplate cardTemplate = (CardTemplate)cmbScoreCardTemplates.SelectedItem.ListObject;

				List<Dalc.Score.Task> tasks = new List<Dalc.Score.Task>();
				Dalc.Score.Task task;

				foreach (CTIOperator op in ucOperators1.SelectedOperators)
				{
					task = new Dalc.Score.Task();
					task.OperatorId = op.ID;
					task.OperatorName = op.OperatorNameEx;
					task.CardTemplate = cardTemplate;
					task.UserId = selUser.ID;
					task.UserName = selUser.UserName;
					task.Number = (int)numCallsNumber.Value;
					task.State = TaskStates.New;
					task.Done = 0;
					task.DateStart = dteFrom.DateTime;
					task.DateFinish = dteTo.DateTime;
					tasks.Add(task);
				}

				return tasks;
			}
		}

		private void InitControls()
		{
			if (m_Users == null || m_Operators == null)
			{
				throw new Exception("Init Users and Operators first! Reason: Users/Operators are null");
			}

			if (m_Task != null)//Edit form instance
			{
				CardTemplate ct = ScoreDalc.Instance.GetCardTemplate(m_Task.CardTemplate.ID);
				string templName = ct.Name;
				ValueListItem li = cmbScoreCardTemplates.Items.Add(null, templName);
				cmbScoreCardTemplates.SelectedItem = li;

				ValueListItem vli = cmbUsers.Items.Add(null, m_Task.UserName);
				cmbUsers.SelectedItem = vli;
				// Narrows the picker to the task's own operator; if no operator has that ID the
				// selection is empty.
				BindingList<CTIOperator> ops = new BindingList<CTIOperator>();
				foreach (CTIOperator op in m_Operators)
				{
					if (op.ID == m_Task.OperatorId)
					{
						ops.Add(op);
						break;
					}
				}
				ucOperators1.SelectedOperators = ops;
				dteFrom.DateTime = m_Task.DateStart;
				dteTo.DateTime = m_Task.DateFinish;
				numCallsNumber.Value = m_Task.Number;
				BlockControls();
			}
			else//Reg form instance
			{
				cmbUsers.DataSource = m_Users;
				cmbUsers.DisplayMember = "UserName";

				Guid departmentId = ArGui.ArManager.Instance.Departament.ID;
				List<CardTemplate> tempTemplates = ScoreDalc.Instance.GetCardTemplates(departmentId);
				if (tempTemplates != null)
				{
					m_CardTempates = new BindingList<CardTemplate>();
					foreach (CardTemplate ct in tempTemplates)
					{
						// A template qualifies when it belongs to the current department, or when
						// it has no department and the current department ID is Guid.Empty.
						if ((ct.Departament == null && departmentId == Guid.Empty) || (ct.Departament != null && ct.Departament.ID == departmentId))
						{
							// A DateStop equal to DateTime.MinValue keeps a template with no stop
							// date; otherwise the stop must lie in the future.
							if (ct.DateStop > DateTime.Now || ct.DateStop == DateTime.MinValue)
							{
								m_CardTempates.Add(ct);
							}
						}
					}

					cmbScoreCardTemplates.DataSource = m_CardTempates;
					cmbScoreCardTemplates.DisplayMember = "Name";
				}
			
				dteFrom.DateTime = DateTime.Today;
				dteTo.DateTime = DateTime.Today.AddMonths(1);
			}

			//set calendar mask
			System.Globalization.DateTimeFormatInfo dtInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			{
				// The US pattern is swapped for day-first order, then the short time pattern is
				// appended and everything lowercased, so the patterns dd.MM.yyyy and HH:mm become
				// the mask dd.mm.yyyy hh:mm.
				string mask = ((dtInfo.ShortDatePattern == "M/d/yyyy") ? "dd/MM/yyyy" : dtInfo.ShortDatePattern)
					+ " " + dtInfo.ShortTimePattern;

				mask = mask.ToLower();

				dteFrom.MaskInput = mask;
				dteTo.MaskInput = mask;
			}
		}

		private void BlockControls()
		{
			cmbUsers.Enabled = false;
			dteFrom.Enabled = false;
			dteTo.Enabled = false;
			ucOperators1.Enabled = false;
			cmbScoreCardTemplates.Enabled = false;
		}

		private void FormSupervisorTask_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Checks run only when the close reason is not UserClosing and cancel was not clicked;
			// any failed check shows a message and keeps the form open.
			if (e.CloseReason != CloseReason.UserClosing && !m_Cancel)
			{
				if (cmbUsers.SelectedItem == null
					|| cmbScoreCardTemplates.SelectedItem == null
					|| ucOperators1.SelectedOperators == null || ucOperators1.SelectedOperators.Count == 0)
				{
					StringBuilder sb = new StringBuilder();
					if (cmbUsers.SelectedItem == null)
					{
						sb.Append(NetUIResources.ResStringLoader.LoadString("FormSupervisorTask_UserSelected"));
					}
					if (ucOperators1.SelectedOperators == null || ucOperators1.SelectedOperators.Count == 0)
					{
						sb.Append(NetUIResources.ResStringLoader.LoadString("FormSupervisorTask_OperatorsSelected"));
					}
					if (cmbScoreCardTemplates.SelectedItem == null)
					{
						sb.Append(NetUIResources.ResStringLoader.LoadString("FormSupervisorTask_ScoreCardSelected"));
					}
					// The last two characters of the joined parts are cut off before the text is
					// placed into the message.
					MessageBox.Show(string.Format(NetUIResources.ResStringLoader.LoadString("FormSupervisorTask_MsgSelect"), sb.ToString(0, sb.Length - 2)));

					e.Cancel = true;
					return;
				}
				// Equal start and finish times are rejected too; the finish must be strictly
				// later.
				if (dteFrom.DateTime >= dteTo.DateTime)
				{
					MessageBox.Show(NetUIResources.ResStringLoader.LoadString("FormSupervisorTask_MsgToGreaterThanFrom"));
					e.Cancel = true;
					return;
				}

				int minValueNumber = (int)numCallsNumber.MinValue + 1; //we need it, because in MinValue we can not put > 0 value. 
															     //Then the control will evaluate the value in Text by itself after Focus will be lost or control Value property will be appealed to.
				int maxValueNumber = (int)numCallsNumber.MaxValue;
				// With the designer limits of 0 and 9999 the accepted range is 1 to 9999, so 0 is
				// refused.
				if (((int)numCallsNumber.Value) < minValueNumber || ((int)numCallsNumber.Value) > maxValueNumber)
				{
					MessageBox.Show(string.Format(NetUIResources.ResStringLoader.LoadString("FormSupervisorTask_MsgPhonogramsCountInvalid"), minValueNumber.ToString(), maxValueNumber.ToString()));
					e.Cancel = true;
					return;
				}
			}

			// The profile is saved only for a close that has not been cancelled above, including
			// user closes.
			UserProfileConfig.Instance.Save(this);
		}

		private void btn_cancel_Click(object sender, EventArgs e)
		{
			m_Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSupervisorTask));
			this.ultraGroupBox1 = new UltraGroupBox();
			this.numCallsNumber = new UltraNumericEditor();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.dteTo = new UltraDateTimeEditor();
			this.dteFrom = new UltraDateTimeEditor();
			this.label1 = new Label();
			this.cmbUsers = new SafeUltraComboEditor();
			this.label2 = new Label();
			this.btn_cancel = new UltraButton();
			this.btn_ok = new UltraButton();
			this.ultraGroupBox3 = new UltraGroupBox();
			this.ucOperators1 = new UCOperators();
			this.groupCardTempate = new UltraGroupBox();
			this.label6 = new Label();
			this.cmbScoreCardTemplates = new SafeUltraComboEditor();
			((ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((ISupportInitialize)(this.numCallsNumber)).BeginInit();
			((ISupportInitialize)(this.dteTo)).BeginInit();
			((ISupportInitialize)(this.dteFrom)).BeginInit();
			((ISupportInitialize)(this.cmbUsers)).BeginInit();
			((ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((ISupportInitialize)(this.groupCardTempate)).BeginInit();
			this.groupCardTempate.SuspendLayout();
			((ISupportInitialize)(this.cmbScoreCardTemplates)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Controls.Add(this.numCallsNumber);
			this.ultraGroupBox1.Controls.Add(this.label3);
			this.ultraGroupBox1.Controls.Add(this.label4);
			this.ultraGroupBox1.Controls.Add(this.label5);
			this.ultraGroupBox1.Controls.Add(this.dteTo);
			this.ultraGroupBox1.Controls.Add(this.dteFrom);
			this.ultraGroupBox1.Controls.Add(this.label1);
			this.ultraGroupBox1.Controls.Add(this.cmbUsers);
			this.ultraGroupBox1.Controls.Add(this.label2);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.SupportThemes = false;
			// 
			// numCallsNumber
			// 
			resources.ApplyResources(this.numCallsNumber, "numCallsNumber");
			this.numCallsNumber.MaskInput = "nnnn";
			this.numCallsNumber.MaxValue = 9999;
			this.numCallsNumber.MinValue = 0;
			this.numCallsNumber.Name = "numCallsNumber";
			this.numCallsNumber.PromptChar = ' ';
			this.numCallsNumber.Value = 1;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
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
			// dteTo
			// 
			resources.ApplyResources(this.dteTo, "dteTo");
			this.dteTo.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteTo.Name = "dteTo";
			// 
			// dteFrom
			// 
			resources.ApplyResources(this.dteFrom, "dteFrom");
			this.dteFrom.MaskInput = "mm/dd/yyyy, hh:mm";
			this.dteFrom.Name = "dteFrom";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cmbUsers
			// 
			this.cmbUsers.DropDownStyle = DropDownStyle.DropDown;
			resources.ApplyResources(this.cmbUsers, "cmbUsers");
			this.cmbUsers.Name = "cmbUsers";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// btn_cancel
			// 
			resources.ApplyResources(this.btn_cancel, "btn_cancel");
			this.btn_cancel.DialogResult = DialogResult.Cancel;
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
			// 
			// btn_ok
			// 
			resources.ApplyResources(this.btn_ok, "btn_ok");
			this.btn_ok.DialogResult = DialogResult.OK;
			this.btn_ok.Name = "btn_ok";
			// 
			// ultraGroupBox3
			// 
			resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
			this.ultraGroupBox3.Controls.Add(this.ucOperators1);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.SupportThemes = false;
			// 
			// ucOperators1
			// 
			resources.ApplyResources(this.ucOperators1, "ucOperators1");
			this.ucOperators1.MinimumSize = new Size(294, 97);
			this.ucOperators1.Name = "ucOperators1";
			// 
			// groupCardTempate
			// 
			resources.ApplyResources(this.groupCardTempate, "groupCardTempate");
			this.groupCardTempate.Controls.Add(this.label6);
			this.groupCardTempate.Controls.Add(this.cmbScoreCardTemplates);
			this.groupCardTempate.Name = "groupCardTempate";
			this.groupCardTempate.SupportThemes = false;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// cmbScoreCardTemplates
			// 
			resources.ApplyResources(this.cmbScoreCardTemplates, "cmbScoreCardTemplates");
			this.cmbScoreCardTemplates.DropDownStyle = DropDownStyle.DropDown;
			this.cmbScoreCardTemplates.Name = "cmbScoreCardTemplates";
			// 
			// FormSupervisorTask
			// 
			this.AcceptButton = this.btn_ok;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btn_cancel;
			this.Controls.Add(this.groupCardTempate);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.ultraGroupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSupervisorTask";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Show;
			this.Load += new EventHandler(this.FormSupervisorTask_Load);
			this.FormClosing += new FormClosingEventHandler(this.FormSupervisorTask_FormClosing);
			((ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((ISupportInitialize)(this.numCallsNumber)).EndInit();
			((ISupportInitialize)(this.dteTo)).EndInit();
			((ISupportInitialize)(this.dteFrom)).EndInit();
			((ISupportInitialize)(this.cmbUsers)).EndInit();
			((ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			((ISupportInitialize)(this.groupCardTempate)).EndInit();
			this.groupCardTempate.ResumeLayout(false);
			this.groupCardTempate.PerformLayout();
			((ISupportInitialize)(this.cmbScoreCardTemplates)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

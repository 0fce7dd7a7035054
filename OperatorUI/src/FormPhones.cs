using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win.UltraWinGrid;
using RALMEFEN.Utils;
using NetUtils;
using NetUIResources;
using UserProfile;

namespace OperatorUI
{
	public partial class FormPhones : Form
	{
		//binding list
		private BindingList<CTIPhone> phones_list = new BindingList<CTIPhone>();

		/// <summary>
		/// Конструктор
		/// </summary>
		public FormPhones()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Действия на загрузку формы
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormPhones_Load(object sender, EventArgs e)
		{
			// Restore the saved window placement before the list is filled.
			UserProfileConfig.Instance.Load(this);
			// A placeholder phone is bound first so the grid band gets its columns and
			// InitializeLayout can configure them; it is cleared before the real phones are
			// loaded.
			phones_list.Add(new CTIPhone());
			PhonesGrid.DataSource = phones_list;
			PhonesGrid.DataBind();
			phones_list.Clear();
			foreach (CTIPhone phone_ in CTIDALC.Instance.GetPhones())
			{
				phones_list.Add(phone_);
			}
		}

		/// <summary>
		/// Действия по инициализации грида телефонов
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PhonesGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Layout is only set up once the band has columns; the column names below must match
			// CTIPhone property names.
			if (e.Layout.Bands[0].Columns.Count > 0)
			{
				//set the general parameters
				UltraGridUtils.SetCommonLayout(e.Layout);

				//set the parameters for particular columns
				UltraGridColumn ugc;

				//column index
				int ci = 0;

				//try previously
				UserProfileConfig.Instance.Load(this.PhonesGrid);

				//set alternate color
				UltraGridUtils.SetCommonRowAlternateLayout(e.Layout);

				ugc = e.Layout.Bands[0].Columns["PhoneNumber"];
				ugc.Header.Caption = ResStringLoader.LoadString("UCPhoneNumber");
				ugc.Header.Appearance.Image = ResStringLoader.LoadImage("ip_phone.png");
				// Fixed column order: phone number, channel identifier, computer name.
				ugc.Header.VisiblePosition = ci++;
				ugc.SortIndicator = SortIndicator.Ascending;

				ugc = e.Layout.Bands[0].Columns["PhoneAddress"];
				ugc.Header.Caption = ResStringLoader.LoadString("UCChannelIdentifier");
				ugc.Header.VisiblePosition = ci++;

				ugc = e.Layout.Bands[0].Columns["OperatorAddress"];
				ugc.Header.Caption = ResStringLoader.LoadString("UCComputerName");
				ugc.Header.VisiblePosition = ci;

				UltraGridUtils.InitIntelesence(e.Layout.Grid, new[]{"PhoneNumber", "PhoneAddress", "OperatorAddress"}, false);
			}
		}

		/// <summary>
		/// Действия по закрытию окна
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormPhones_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UserProfileConfig.Instance.Save(this);
			UserProfileConfig.Instance.Save(this.PhonesGrid);
		}

		/// <summary>
		/// Действия по добавлению нового телефона
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_add_Click(object sender, EventArgs e)
		{
			FormEditPhone fep = new FormEditPhone();
			CTIPhone newPhone;
			// The same dialog is reopened with the entered values until they clash with no other
			// phone or the user cancels.
			do
			{
				if (fep.ShowDialog() == DialogResult.OK)
				{
					newPhone = new CTIPhone(fep.PhoneNumber, fep.PhoneAddress, fep.OperatorAddress);
				}
				else
				{
					return;
				}
			} while (IsExist(newPhone));
			phones_list.Add(newPhone);
		}

		/// <summary>
		/// Действия по редактированию телефона
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_change_Click(object sender, EventArgs e)
		{
			if (PhonesGrid.ActiveRow != null)
			{
				FormEditPhone fep = new FormEditPhone();
				CTIPhone phone_ = PhonesGrid.ActiveRow.ListObject as CTIPhone;
				//fill
				fep.PhoneNumber = phone_.PhoneNumber;
				fep.PhoneAddress = phone_.PhoneAddress;
				fep.OperatorAddress = phone_.OperatorAddress;
				CTIPhone newPhone;
				do
				{
					if (fep.ShowDialog() == DialogResult.OK)
					{
						// Keeping the row's ID lets the duplicate checks skip this phone itself.
						newPhone = new CTIPhone(phone_.ID, fep.PhoneNumber, fep.PhoneAddress, fep.OperatorAddress);

						// Unset placeholder addresses are stored as empty, meaning no operator
						// computer; empty addresses never count as duplicates.
						if (string.IsNullOrEmpty(newPhone.OperatorAddress)
						    || newPhone.OperatorAddress == "0.0.0.0"
						    || newPhone.OperatorAddress == "00-00-00-00-00-00")
						{
							newPhone.OperatorAddress = "";
						}
					}
					else
					{
						return;
					}
				} while (IsExist(newPhone));
				phone_.PhoneNumber = newPhone.PhoneNumber;
				phone_.PhoneAddress = newPhone.PhoneAddress;
				phone_.OperatorAddress = newPhone.OperatorAddress;
				// Redraw the row so it shows the values written back above.
				PhonesGrid.ActiveRow.Refresh();
			}
		}

		/// <summary>
		/// Действия по удалению телефона
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_remove_Click(object sender, EventArgs e)
		{
			// false suppresses the grid's own confirmation; BeforeRowsDeleted still vetoes locked
			// phones.
			PhonesGrid.DeleteSelectedRows(false);
		}

		/// <summary>
		/// Действия по подтверждению редактирования списка телефонов
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_ok_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();

			//first delete if anything
			foreach (CTIPhone phone_ in CTIDALC.Instance.GetPhones())
			{
				// Phones that cannot be deleted stay in the database even if absent from the list.
				if (phone_.bCanDelete)
				{
					bool bNeedRemove = false;
					foreach (CTIPhone phone_n in phones_list)
					{
						if (phone_.ID == phone_n.ID)
						{
							// True here means the phone is still in the list and is kept.
							bNeedRemove = true;
							break;
						}
					}
					if (!bNeedRemove)
					{
						sb.AppendFormat("Removing PhoneId = {0} ({1})\r\n", phone_.ID, phone_.PhoneAddress);
						CTIDALC.Instance.DeletePhone(phone_.ID);
					}
				}
			}
			//then add others
			foreach (CTIPhone phone_ in phones_list)
			{
				CTIDALC.Instance.UpdatePhone(phone_);
				sb.AppendFormat("AddOrUpdate PhoneId = {0} ({1})\r\n", phone_.ID, phone_.PhoneAddress);
			}
			// All changes go into one log entry.
			Log.Instance.Information("[FormPhones.Ok] Applying changes...\r\n{0}", sb);
		}

		/// <summary>
		/// Существует ли уже такой телефон
		/// </summary>
		/// <param name="phone"></param>
		/// <returns></returns>
		private bool IsExist(CTIPhone phone)
		{
			// Checks run in this order and only the first clash is reported; true makes the caller
			// reopen the edit dialog.
			if (IsExistPhoneNumber(phone))
			{
				MessageBox.Show(ResStringLoader.LoadString("FormPhones_ErrPhoneNumberIsUsed"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return true;
			}
			else if (IsExistPhoneAddress(phone))
			{
				MessageBox.Show(ResStringLoader.LoadString("FormPhones_ErrPhoneAddressIsUsed"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return true;
			}
			else if (IsExistOperatorAddress(phone))
			{
				MessageBox.Show(ResStringLoader.LoadString("FormPhones_ErrOperatorAddressIsUsed"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Проверка существования номера телефона в списке
		/// </summary>
		/// <param name="phone_"></param>
		/// <returns></returns>
		private bool IsExistPhoneNumber(CTIPhone phone_)
		{
			if (phones_list != null)
			{
				foreach (CTIPhone ctiphone in phones_list)
				{
					// Exact, case-sensitive match; the entry with the same ID is the phone being
					// edited and is skipped.
					if (ctiphone.PhoneNumber == phone_.PhoneNumber && ctiphone.ID != phone_.ID)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Проверка существования адреса телефона в списке
		/// </summary>
		/// <param name="phone_"></param>
		/// <returns></returns>
		private bool IsExistPhoneAddress(CTIPhone phone_)
		{
			if (phones_list != null)
			{
				foreach (CTIPhone ctiphone in phones_list)
				{
					if (ctiphone.PhoneAddress == phone_.PhoneAddress && ctiphone.ID != phone_.ID)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Проверка существования адреса оператора в списке
		/// </summary>
		/// <param name="phone_"></param>
		/// <returns></returns>
		private bool IsExistOperatorAddress(CTIPhone phone_)
		{
			// Blank operator addresses never clash; the rest compare case-insensitively, so
			// "PC-01" and "pc-01" collide.
			if (phones_list != null && !string.IsNullOrWhiteSpace(phone_.OperatorAddress))
			{
				string lowerAddress = phone_.OperatorAddress.ToLower();
				foreach (CTIPhone ctiphone in phones_list)
				{
					if (!string.IsNullOrWhiteSpace(ctiphone.OperatorAddress)
						&& ctiphone.OperatorAddress.ToLower() == lowerAddress
						&& ctiphone.ID != phone_.ID)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Перед удалением строки
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PhonesGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			CTIPhone phone_;
			foreach (UltraGridRow ugr in e.Rows)
			{
				phone_ = ugr.ListObject as CTIPhone;
				// One locked phone cancels the whole deletion, with a message for each locked
				// phone.
				if (phone_ != null && !phone_.bCanDelete)
				{
					MessageBox.Show(String.Format(ResStringLoader.LoadString("FormPhones_ErrPhoneNumberIsUsedByOperator"), phone_.PhoneNumber), ResStringLoader.LoadString("ERROR"),
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Действия по нажатию клавиши на гриде телефонов
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PhonesGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// Delete key takes the same path as the remove button.
				PhonesGrid.DeleteSelectedRows(false);
			}
		}

		private void PhonesGrid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			// Double-clicking a cell edits the active row.
			btn_change_Click(this, e);
		}

	}
}

namespace OperatorUI
{
	/// <summary>
	/// Список телефонов (сервис "ManagePhoneList" главного окна): редактор телефонов FormPhones
	/// </summary>
	public class FormSourcesEditor : FormPhones
	{
	}
}

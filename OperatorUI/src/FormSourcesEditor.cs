namespace OperatorUI
{
	/// <summary>
	/// The phones list (the main window's "ManagePhoneList" service): the phones editor FormPhones
	/// </summary>
	public class FormSourcesEditor : FormPhones
	{
	}
}

namespace EnumDescriptors
{
	/// <summary>
	/// Lower numbers mean higher severity, and UserAction sits between Error and Warn.
	/// </summary>
	public enum EventType
	{
		Error = 10,
		UserAction = 15,
		Warn = 20,
		Info = 30,
		Debug = 40,
		/// <summary>
		/// The same levels under the names the parts log with.
		/// </summary>
		ERR = Error, CL_APP_ERROR = Error, TranscriberMessageError = Error,
		INF = Info, Information = Info, Informational = Info, EventLog = Info, Atas = Info, Info_UIScreenOpen_UIVisibility_StartPage = Info,
		SystemFunctions = UserAction, Administrative = UserAction, SourceChanged = UserAction, ManualOp = UserAction,
		ChangeSoftwareSetting = UserAction, LogAction = UserAction, Config = UserAction, CL_OPERATOR_EXCLUDE_RESULT = UserAction,
		ET_UserEditMessage = UserAction, OperatorGUI = UserAction, RESP_EQUIPMENT = UserAction, et_Settings = UserAction,
		TaskEdit = UserAction
	}
}

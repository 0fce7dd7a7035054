using EnumDescriptors;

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
		Debug = 40
	}
}

/// <summary>
/// The other names the parts use for these values: names only, not members, so that each value stays
/// one member of the enum (Enum.GetValues, the descriptors, the audit). In the global namespace, so
/// that they resolve also where EnumDescriptors is written out rather than imported.
/// </summary>
public static class EventTypeNames
{
	extension(EventType)
	{
		/// <summary>
		/// The same levels under the names the parts log with.
		/// </summary>
		public static EventType ERR => EventType.Error;
		public static EventType CL_APP_ERROR => EventType.Error;
		public static EventType TranscriberMessageError => EventType.Error;
		public static EventType INF => EventType.Info;
		public static EventType Information => EventType.Info;
		public static EventType Informational => EventType.Info;
		public static EventType EventLog => EventType.Info;
		public static EventType Atas => EventType.Info;
		public static EventType Info_UIScreenOpen_UIVisibility_StartPage => EventType.Info;
		public static EventType SystemFunctions => EventType.UserAction;
		public static EventType Administrative => EventType.UserAction;
		public static EventType SourceChanged => EventType.UserAction;
		public static EventType ManualOp => EventType.UserAction;
		public static EventType ChangeSoftwareSetting => EventType.UserAction;
		public static EventType LogAction => EventType.UserAction;
		public static EventType Config => EventType.UserAction;
		public static EventType CL_OPERATOR_EXCLUDE_RESULT => EventType.UserAction;
		public static EventType ET_UserEditMessage => EventType.UserAction;
		public static EventType OperatorGUI => EventType.UserAction;
		public static EventType RESP_EQUIPMENT => EventType.UserAction;
		public static EventType et_Settings => EventType.UserAction;
		public static EventType TaskEdit => EventType.UserAction;
	}
}

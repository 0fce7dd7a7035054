namespace EnumDescriptors
{
	/// <summary>
	/// Module identifiers run without gaps from 0 to 24.
	/// </summary>
	public enum SL2Module
	{
		Operator = 0,
		PostProcessor = 1,
		PostProcessorConfigurator = 2,
		MediaSenseSync = 3,
		TaskController = 4,
		QMSynchronizer = 5,
		ScoreCards = 6,
		WebClient = 7,
		ConnectionManager = 8,
		Fileserver = 9,
		FileserverConfigurator = 10,
		Gateway = 11,
		GatewaySourceHost = 12,
		Cleaner = 13,
		VideoStorage = 14,
		ProcessHost = 15,
		CTIAnalyzer = 16,
		QMWebService = 17,
		SoundBlock = 18,
		DataService = 19,
		FaxReader = 20,
		JobServer = 21,
		ScreenRecording = 22,
		SmlgSync = 23,
		QMAnalyzer = 24,
		/// <summary>
		/// LDAP uses -1, outside that range, and Enum.GetValues lists it last.
		/// </summary>
		LDAP = -1,
		/// <summary>
		/// A session opened by no module of its own, and the access-rights screens' own log entries.
		/// </summary>
		Undefined = -2,
		SecurityManager = 25
	}
}

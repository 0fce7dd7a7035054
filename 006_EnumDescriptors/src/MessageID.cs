using EnumDescriptors;

namespace EnumDescriptors
{
	/// <summary>
	/// These codes identify logged events, so existing numbers must not be renumbered once stored
	/// or sent.
	/// </summary>
	public enum MessageID
	{
		/// <summary>
		/// The negative codes sit outside the per-component ranges.
		/// </summary>
		SCRightsChanged = -2,
		RightsChanged = -1,
		LogFileIsFree = 0,
		LogFileIsFull = 1,
		CallStarted = 2,
		CallStopped = 3,
		FileCreated = 4,
		FileDeleted = 5,
		CallDBUpdated = 6,
		CallDBDeleted = 7,
		ServiceStarting = 8,
		ServiceStopping = 9,
		ServiceStarted = 10,
		ServiceStopped = 11,
		ApplicationStarted = 12,
		ApplicationStopped = 13,
		ExceptionOccured = 14,
		DirectoryDeleted = 15,
		HaspError = 16,
		/// <summary>
		/// Each component owns its own block of codes in steps of 10000, such as 10000 for the
		/// manager database, 20000 for the gateway and 30000 for the sound block.
		/// </summary>
		ManagerDatabaseCreated = 10000,
		ManagerDatabaseConverted = 10001,
		GatewaySourcesNotInstalled = 20000,
		GatewaySourcePathInvalid = 20001,
		GatewaySourceCreated = 20002,
		GatewayFileDeletedCauseMinDuration = 20003,
		GatewayFileDeletedCauseChannelMode = 20004,
		GatewayVidRecServClientConnected = 20005,
		GatewayVidRecServClientDisconnected = 20006,
		GatewayVidRecServClientNotConnected = 20007,
		GatewayVidRecServClientConnectionError = 20008,
		GatewayCallIsUnderCtiControl = 20009,
		GatewayStartRecordingChannel = 20010,
		GatewayStopRecordingChannel = 20011,
		GatewayStartVideoRecordingChannel = 20012,
		GatewayStopVideoRecordingChannel = 20013,
		GatewayStartMonitoringChannel = 20014,
		GatewayStopMonitoringChannel = 20015,
		GatewaySetChannelMode = 20016,
		GatewaySetRecordingChannelCodec = 20017,
		GatewaySetVideoRecordingProfile = 20018,
		GatewaySetRecordingChannelLabel = 20019,
		GatewayMonitoringNotAvailable = 20020,
		GatewayShareNotAvailable = 20021,
		GatewayForeignShare = 20022,
		GatewaySetChannelAudioContainer = 20023,
		GatewaySetChannelWatermarkEnabled = 20024,
		SoundBlockNoCardsFound = 30000,
		SoundBlockFatalErrorNoMemory = 30001,
		SoundBlockLineBreakOnChannel = 30002,
		SoundBlockLineRestoreOnChannel = 30003,
		SoundBlockIODeviceInited = 30004,
		SoundBlockRecorderSeriousProblem = 30005,
		SoundBlockRecorderCreateProblem = 30006,
		SoundBlockRecorderWriteProblem = 30007,
		SoundBlockRecorderReadyProblem = 30008,
		SoundBlockDBLooseErrorCorrupt = 30009,
		SoundBlockDBLooseErrorCantOpen = 30010,
		SoundBlockDBLooseErrorFileIO = 30011,
		/// <summary>
		/// The CTI analyzer block starts at 40000. Blocks 50000, 70000 and 90000 to 100000 have no
		/// members.
		/// </summary>
		CTIAnalyzerDBUpdateOperator = 40000,
		CTIAnalyzerDBUpdateGroup = 40001,
		CTIAnalyzerDBUpdateOperatorGroup = 40002,
		CTIAnalyzerCtiClientError = 40003,
		CTIAnalyzerCtiClientConnected = 40004,
		CTIAnalyzerCtiClientDisconnected = 40005,
		CTIAnalyzerGatewayClientConnected = 40006,
		CTIAnalyzerGatewayClientDisconnected = 40007,
		CTIAnalyzerGatewayClientNotConnected = 40008,
		CTIAnalyzerGatewayClientConnectionError = 40009,
		CTIAnalyzerDBDropOperatorGroup = 40010,
		FileServerStartingReplicatorCopyYes = 60000,
		FileServerStartingReplicatorCopyNo = 60001,
		FileServerStartedReplicatorCopyYes = 60002,
		FileServerStartedReplicatorCopyNo = 60003,
		FileServerDatabaseCallCopied = 60004,
		FileServerDatabaseCallNotCopied = 60005,
		FileServerFileError = 60006,
		FileServerCopyResultWrongPath = 60007,
		FileServerCopyResultFailed = 60008,
		FileServerCopyResultRestored = 60009,
		FileServerDirNotFound = 60010,
		VideoRecordingServiceTaskCompleted = 80000,
		VideoRecordingServiceTaskConnectionFailed = 80001,
		VideoRecordingServiceFileDeleted = 80002,
		VideoRecordingServiceTaskConnected = 80003,
		VideoRecordingServiceAllChannelsBusy = 80004,
		VideoRecordingServiceTryingToStartRecording = 80005,
		VideoRecordingServiceoSoppingRecording = 80006,
		CleanerCantDeleteFile = 110000,
		CleanerDiskOverflowCondition = 110001,
		CleanerDatabaseOverflowCondition = 110002,
		CleanerLifeTimeOverflowCondition = 110003,
		CleanerBWListCallDelete = 110004,
		CleanerTrashCondition = 110005,
		CleanerCantDeleteDirectory = 110006,
		/// <summary>
		/// The NetUI block runs without gaps from 120000 to 120085, so a new NetUI code takes
		/// 120086.
		/// </summary>
		NetUIAuditBWListOpen = 120000,
		NetUIAuditBWListUpdate = 120001,
		NetUIAuditCallCardChanged = 120002,
		NetUIAuditHardDelete = 120003,
		NetUIAuditSoftDelete = 120004,
		NetUIAuditCallDeleteDeny = 120005,
		NetUIAuditPrintDialog = 120006,
		NetUIAuditRecordNoAccess = 120007,
		NetUIAuditMarkClear = 120008,
		NetUIAuditMarkSet = 120009,
		NetUIAuditPlaybackDeny = 120010,
		NetUIAuditPlaybackStart = 120011,
		NetUIAuditFaxViewer = 120012,
		NetUIAuditFaxDecoded = 120013,
		NetUIAuditTranscFwd = 120014,
		NetUIAuditExportCall = 120015,
		NetUIAuditChannelMonOff = 120016,
		NetUIAuditChannelMonOn = 120017,
		NetUIAuditChannelMonDeny = 120018,
		NetUIAuditChannelSetFwd = 120019,
		NetUIAuditLineRecDisabled = 120020,
		NetUIAuditLineRecEnabled = 120021,
		NetUIAuditChannelUnpaused = 120022,
		NetUIAuditChannelPaused = 120023,
		NetUIAuditLineNoAccess = 120024,
		NetUIUserLogon = 120025,
		NetUIUserAdminLogon = 120026,
		NetUIAccessRestrictionIsEnabled = 120027,
		NetUIAccessRestrictionIsDisabled = 120028,
		NetUIUserRightsWasChanged = 120029,
		NetUIAdminIsEnabledAccessRestriction = 120030,
		NetUIAdminIsDisabledAccessRestriction = 120031,
		NetUIAdminCreatedUser = 120032,
		NetUIAdminChangedUser = 120033,
		NetUIAdminCreatedRole = 120034,
		NetUIAdminChangedRole = 120035,
		NetUIUserCreateScoreCard = 120036,
		NetUIUserViewScoreCard = 120037,
		NetUIUserEditScoreCard = 120038,
		NetUIUserDeleteScoreCard = 120039,
		NetUIUserViewCardTemplatesHistory = 120040,
		NetUIUserViewCardTemplate = 120041,
		NetUIUserCreateCardTemplate = 120042,
		NetUIUserDeleteCardTemplate = 120043,
		NetUIUserCreateScoreCardTask = 120044,
		NetUIUserEditScoreCardTask = 120045,
		NetUIUserCancelScoreCardTask = 120046,
		NetUIUserExcludedTaskResults = 120047,
		NetUIUserIncludedTaskResults = 120048,
		NetUIAuditGwChannelMonitoringEnable = 120049,
		NetUIAuditGwChannelMonitoringDisable = 120050,
		NetUIAuditGwChannelEnableRecording = 120051,
		NetUIAuditGwChannelDisableRecording = 120052,
		NetUIAuditGwChannelEnableVideoRecording = 120053,
		NetUIAuditGwChannelDisableVideoRecording = 120054,
		NetUIAuditGwChannelSetRecordModeNormal = 120055,
		NetUIAuditGwChannelSetRecordModeTrigger = 120056,
		NetUIAuditGwChannelSetRecordModeDefaultOn = 120057,
		NetUIAuditGwChannelSetRecordModeDefaultOff = 120058,
		NetUILoginFailed = 120059,
		NetUIAdminDeleteRole = 120060,
		NetUIAdminCreateDepartment = 120061,
		NetUIAdminChangeDepartment = 120062,
		NetUIAdminDeleteDepartment = 120063,
		NetUIAuditGwChannelSettingsChanged = 120064,
		NetUIAuditGwChannelMarkedAsImportant = 120065,
		NetUIAuditGwChannelMarkedAsNotImportant = 120066,
		NetUIAuditPhonogramsExport = 120067,
		NetUIAuditPhonogramsListExport = 120068,
		NetUIAuditBWListEnabled = 120069,
		NetUIAuditBWListDisabled = 120070,
		NetUIVoIPPhoneAdded = 120071,
		NetUIVoIPPhoneRemoved = 120072,
		NetUIOptionsRssUriChange = 120073,
		NetUIOptionsStartPageEnabled = 120074,
		NetUIOptionsStartPageDisabled = 120075,
		NetUIOptionsUserFieldChanged = 120076,
		NetUIOptionsChannelRCIDChanged = 120077,
		NetUIOptionsColoredLabelChanged = 120078,
		NetUIAdminDeleteUser = 120079,
		NetUIOptionsRecordChanged = 120080,
		NetUIAuditASRManualEnqueue = 120081,
		NetUIAdminAddRoleToUser = 120082,
		NetUIAdminRemoveRoleFromUser = 120083,
		NetUIAdminBlockUser = 120084,
		NetUIAdminUnblockUser = 120085,
		/// <summary>
		/// 140000 to 140015 is the QM web service range. The 142000 block mixes synchronizer,
		/// logger-sync and QM task codes.
		/// </summary>
		QMWebServiceInfoUserLogined = 140000,
		QMWebServiceInfoUserLogout = 140001,
		QMWebServiceInfoTemplatePublished = 140002,
		QMWebServiceInfoTemplateDeleted = 140003,
		QMWebServiceInfoPublishedTemplatesFetched = 140004,
		QMWebServiceInfoPublishedTemplatesDelivered = 140005,
		QMWebServiceErrorRequestFromUnregistredLocation = 140006,
		QMWebServiceErrorAccessDenied = 140007,
		QMWebServiceErrorAccessRestricted = 140008,
		QMWebServiceErrorDatabaseRequestError = 140009,
		QMWebServiceErrorDatabaseObjectNotFound = 140010,
		QMWebServiceErrorDatabaseObjectWrongUpdate = 140011,
		QMWebServiceErrorTemplateTaskNameDuplicate = 140012,
		QMWebServiceErrorInvalidCall = 140013,
		QMWebServiceErrorUnknownException = 140014,
		QMWebServiceErrorNotImplemented = 140015,
		QMSynchronizerInfoNewTemplatesDelivered = 142000,
		QMSynchronizerInfoRefreshTimeoutUpdate = 142001,
		QMSynchronizerErrorFetchNewTemplates = 142002,
		QMSynchronizerErrorExceptionOnCallWebService = 142003,
		SmalLoggerSyncServiceStarted = 142004,
		SmalLoggerSyncServiceConnect2DBSucceded = 142005,
		SmalLoggerSyncServiceConnect2DBFailed = 142006,
		SmalLoggerSyncServiceEmptySettings = 142007,
		SmalLoggerSyncServiceErrorNetwork = 142008,
		SmalLoggerSyncServiceErrorSourceDevice = 142009,
		SmalLoggerSyncServiceStoped = 142010,
		SmalLoggerSyncServiceCriticalError = 142011,
		SmalLoggerSyncServiceCallFailed = 142012,
		QMTaskStart = 142013,
		QMTaskPause = 142014,
		QMTaskResume = 142015,
		QMTaskAutoProlongation = 142016,
		QMTaskAdd = 142017,
		QMTaskUpdate = 142018,
		QMTaskDelete = 142019,
		QMTemplateAdd = 142020,
		QMTemplateUpdate = 142021,
		QMTemplateDelete = 142022,
		QMTemplatePublish = 142023,
		/// <summary>
		/// Administration, security and score-card codes continue without gaps from 143000 to
		/// 143029.
		/// </summary>
		AdministrationDepartmentCreate = 143000,
		AdministrationDepartmentUpdate = 143001,
		AdministrationDepartmentDelete = 143002,
		SecuritySetUserRole = 143003,
		SecurityUserUpdate = 143004,
		SecurityUserLogin = 143005,
		SecurityUserLogout = 143006,
		ScoreCardsCategoryCreate = 143007,
		ScoreCardsCategoryUpdate = 143008,
		ScoreCardsCategoryDelete = 143009,
		ScoreCardsParameterCreate = 143010,
		ScoreCardsParameterUpdate = 143011,
		ScoreCardsParameterDelete = 143012,
		ScoreCardsCardTemplateCreate = 143013,
		ScoreCardsCardTemplateUpdate = 143014,
		ScoreCardsCardTemplateDelete = 143015,
		ScoreCardsCardTemplateHide = 143016,
		ScoreCardsCardSave = 143017,
		ScoreCardsCardRemove = 143018,
		ScoreCardsJobCreate = 143019,
		ScoreCardsJobSave = 143020,
		ScoreCardsJobTerminate = 143021,
		ScoreCardsTaskSave = 143022,
		ScoreCardsTaskCancel = 143023,
		ScoreCardsGetNextCard = 143024,
		ClientSideMessage = 143025,
		ReportCreated = 143026,
		CardSendToOperator = 143027,
		ScoreCardsJobRemove = 143028,
		ScoreCardsTaskRemove = 143029,
		/// <summary>
		/// Each later block starts a new thousand: 144000, 145000 and 146000.
		/// </summary>
		SIPGenericMessage = 144000,
		PostProcessorNodeStarted = 145000,
		PostProcessorNodeStopped = 145001,
		PostProcessorTaskStatistics = 145002,
		PostProcessorSaveSettings = 145003,
		MediaSenseCloseErrorMessage = 146000,
		MediaSenseImportFail = 146001
	}
}

/// <summary>
/// The other names the parts use for these values: names only, not members, so that each value stays
/// one member of the enum (Enum.GetValues, the descriptors, the audit). In the global namespace, so
/// that they resolve also where EnumDescriptors is written out rather than imported.
/// </summary>
public static class MessageIDNames
{
	extension(MessageID)
	{
		/// <summary>
		/// The same codes under the names the parts log with.
		/// </summary>
		public static MessageID ProgramStarted => MessageID.ApplicationStarted;
		public static MessageID ProgramStopped => MessageID.ApplicationStopped;
		public static MessageID INF_ARTurnOn => MessageID.NetUIAdminIsEnabledAccessRestriction;
		public static MessageID INF_ARTurnOff => MessageID.NetUIAdminIsDisabledAccessRestriction;
		public static MessageID INF_UsSuccessLo => MessageID.NetUIUserLogon;
		public static MessageID INF_UsSuccessAl => MessageID.NetUIUserAdminLogon;
		public static MessageID ERR_LoginFailed => MessageID.NetUILoginFailed;
		public static MessageID INF_RightsForUserChanged => MessageID.NetUIUserRightsWasChanged;
		public static MessageID AR_NewDepartament => MessageID.NetUIAdminCreateDepartment;
		public static MessageID AR_EditDepartament => MessageID.NetUIAdminChangeDepartment;
		public static MessageID AR_DeleteDepartament => MessageID.NetUIAdminDeleteDepartment;
		public static MessageID emAdmAddedUser => MessageID.NetUIAdminCreatedUser;
		public static MessageID emAdmModifiedUser => MessageID.NetUIAdminChangedUser;
		public static MessageID emAdmDeletedUser => MessageID.NetUIAdminDeleteUser;
		public static MessageID emAdmBlockedUser => MessageID.NetUIAdminBlockUser;
		public static MessageID emAdmUnblockedUser => MessageID.NetUIAdminUnblockUser;
		public static MessageID emAdmRoleAdded => MessageID.NetUIAdminAddRoleToUser;
		public static MessageID emAdmRoleExcluded => MessageID.NetUIAdminRemoveRoleFromUser;
		public static MessageID STR_USERACTION_MONITORING_ENABLED => MessageID.NetUIAuditGwChannelMonitoringEnable;
		public static MessageID STR_USERACTION_MONITORING_DISABLED => MessageID.NetUIAuditGwChannelMonitoringDisable;
		public static MessageID STR_USERACTION_RECORD_CHANNEL_ENABLED => MessageID.NetUIAuditGwChannelEnableRecording;
		public static MessageID STR_USERACTION_RECORD_CHANNEL_DISABLED => MessageID.NetUIAuditGwChannelDisableRecording;
		public static MessageID STR_USERACTION_RECORD_COMMON => MessageID.NetUIAuditGwChannelSetRecordModeNormal;
		public static MessageID STR_USERACTION_RECORD_TRIGGER => MessageID.NetUIAuditGwChannelSetRecordModeTrigger;
		public static MessageID STR_USERACTION_RECORD_WRITE => MessageID.NetUIAuditGwChannelSetRecordModeDefaultOn;
		public static MessageID STR_USERACTION_RECORD_SKIP => MessageID.NetUIAuditGwChannelSetRecordModeDefaultOff;
		public static MessageID STR_USERACTION_CHANNEL_MONITORING_SETTINGS => MessageID.NetUIAuditGwChannelSettingsChanged;
		public static MessageID SourceSettingsChanged => MessageID.NetUIAuditGwChannelSettingsChanged;
		public static MessageID PgSourceAudioRecordOn => MessageID.NetUIAuditGwChannelEnableRecording;
		public static MessageID PgSourceAudioRecordOff => MessageID.NetUIAuditGwChannelDisableRecording;
		public static MessageID PgSourceMonitoringOn => MessageID.NetUIAuditGwChannelMonitoringEnable;
		public static MessageID PgSourceMonitoringOff => MessageID.NetUIAuditGwChannelMonitoringDisable;
		public static MessageID QMTaskCreationBegin => MessageID.QMTaskAdd;
		public static MessageID QMTaskCreationFinished => MessageID.QMTaskStart;
		public static MessageID QMTaskDeleted => MessageID.QMTaskDelete;
		public static MessageID QMTaskPaused => MessageID.QMTaskPause;
		public static MessageID QMTaskResumed => MessageID.QMTaskResume;
		public static MessageID diViewCardTemplate => MessageID.NetUIUserViewCardTemplate;
		public static MessageID diChangeCardTemplate => MessageID.NetUIUserCreateCardTemplate;
		public static MessageID diDeleteCardTemplate => MessageID.NetUIUserDeleteCardTemplate;
		public static MessageID TaskAdd => MessageID.NetUIUserCreateScoreCardTask;
		public static MessageID TaskEdit => MessageID.NetUIUserEditScoreCardTask;
		public static MessageID TaskDel => MessageID.NetUIUserCancelScoreCardTask;
		public static MessageID ID_BWLISTS_VIEW_EVENT => MessageID.NetUIAuditBWListOpen;
		public static MessageID ID_BWLISTS_CHANGE_EVENT => MessageID.NetUIAuditBWListUpdate;
		public static MessageID ID_BWLIST_ENABLED => MessageID.NetUIAuditBWListEnabled;
		public static MessageID ID_BWLIST_DISABLED => MessageID.NetUIAuditBWListDisabled;
		public static MessageID RecordingExportSuccess => MessageID.NetUIAuditExportCall;
		public static MessageID CallExported => MessageID.NetUIAuditExportCall;
		public static MessageID MID_UserExportedPhonograms => MessageID.NetUIAuditPhonogramsExport;
		public static MessageID _LOG_CHANNELS_MODIFY_FIELD => MessageID.NetUIOptionsUserFieldChanged;
		public static MessageID RCIDChanged => MessageID.NetUIOptionsChannelRCIDChanged;
		public static MessageID CallLabels => MessageID.NetUIOptionsColoredLabelChanged;
		public static MessageID _120074 => MessageID.NetUIOptionsStartPageEnabled;
		public static MessageID _120075 => MessageID.NetUIOptionsStartPageDisabled;
		public static MessageID StartPageShow => MessageID.NetUIOptionsStartPageEnabled;
		public static MessageID StartPageHide => MessageID.NetUIOptionsStartPageDisabled;
		public static MessageID RssAddressChanged => MessageID.NetUIOptionsRssUriChange;
		public static MessageID TaskResultIncludedForCalls => MessageID.NetUIUserIncludedTaskResults;
		public static MessageID TASK_EXCLUDE_RESULT => MessageID.NetUIUserExcludedTaskResults;
		public static MessageID ATAS_Call_Change => MessageID.NetUIAuditCallCardChanged;
		public static MessageID ATAS_PopupMenu_No_Items => MessageID.ClientSideMessage;
		public static MessageID MID_PhonogrammLabelChanged => MessageID.NetUIAuditMarkSet;
		public static MessageID MID_PhonogrammLabelClear => MessageID.NetUIAuditMarkClear;
		public static MessageID MID_UserDeletePhonogramm => MessageID.NetUIAuditHardDelete;
		public static MessageID MID_UserMovingPhonogramToTrash => MessageID.NetUIAuditSoftDelete;
		public static MessageID MID_UserRunHiddenSignalRecognition => MessageID.NetUIAuditASRManualEnqueue;
		public static MessageID OperatorGUI_142 => MessageID.NetUIAuditASRManualEnqueue;
		public static MessageID OperatorGUI_10 => MessageID.NetUIAuditPlaybackDeny;
		public static MessageID OperatorGUI_11 => MessageID.NetUIAuditPlaybackStart;
		public static MessageID OperatorGUI_13 => MessageID.NetUIAuditPrintDialog;
		public static MessageID OperatorGUI_18 => MessageID.NetUIAuditFaxViewer;
		public static MessageID OperatorGUI_20 => MessageID.NetUIAuditTranscFwd;
		public static MessageID Listen_Live_Begin => MessageID.NetUIAuditChannelMonOn;
		public static MessageID Listen_Live_End => MessageID.NetUIAuditChannelMonOff;
		public static MessageID Attempt_Listen_Live_restricted => MessageID.NetUIAuditChannelMonDeny;
		public static MessageID Listen_Live_Failed_Open_level_access => MessageID.NetUIAuditLineNoAccess;
		public static MessageID Listen_Live_PUSed => MessageID.NetUIAuditChannelPaused;
		public static MessageID Listen_Live_PUS_canceled => MessageID.NetUIAuditChannelUnpaused;
		public static MessageID Listen_Live_Settings_changed => MessageID.NetUIAuditChannelSetFwd;
		public static MessageID Listen_Live_Switched_on => MessageID.NetUIAuditLineRecEnabled;
		public static MessageID Listen_Live_Switched_off => MessageID.NetUIAuditLineRecDisabled;
	}
}

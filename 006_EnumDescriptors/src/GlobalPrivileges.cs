using System;

namespace EnumDescriptors
{
	/// <summary>
	/// This is a 64-bit flag set, and each member must stay on its own single bit.
	/// </summary>
	[Flags]
	public enum GlobalPrivileges : long
	{
		/// <summary>
		/// Bit 0 is not used; the first flag is bit 1.
		/// </summary>
		GP_Administrator = 2,
		GP_ViewBwUnprocessed = 4,
		GP_ScoreCardTemplateCreate = 1 << 3,
		GP_ScoreCardTemplateDelete = 1 << 4,
		GP_ScoreCardCreate = 1 << 5,
		GP_ScoreCardView = 1 << 6,
		GP_ScoreCardEdit = 1 << 7,
		GP_ScoreCardDelete = 1 << 8,
		GP_TaskEditDeleteCancel = 1 << 9,
		GP_ManageArchiverTask = 1 << 10,
		GP_ViewDeletedParameters = 1 << 11,
		/// <summary>
		/// Bits 12 to 19 are not assigned.
		/// </summary>
		GP_QMTemplateTaskView = 1 << 20,
		GP_QMTemplateTaskEdit = 1 << 21,
		GP_QMTaskCreate = 1 << 22,
		GP_QMTaskDelete = 1 << 23,
		GP_QMStatisticView = 1 << 24,
		GP_IncludeExcludeTaskResults = 1 << 25,
		GP_CleanKeywords = 1 << 26,
		GP_QMDeleteTemplate = 1 << 27,
		GP_QMPublishTemplate = 1 << 28,
		GP_QMThematization = 1 << 29,
		GP_QMBrowseReports = 1 << 30,
		/// <summary>
		/// 1u keeps bit 31 positive. 1 &lt;&lt; 31 as an int would sign-extend to a negative long
		/// and set every high bit.
		/// </summary>
		GP_WorkWithVipList = 1u << 31,
		/// <summary>
		/// From bit 32 up, the 1L literal is needed, because a 32-bit shift count wraps modulo 32.
		/// </summary>
		GP_ViewVipDetails = 1L << 32,
		GP_WorkWithOperatorsVideo = 1L << 33,
		GP_OperatorsEdit = 1L << 34,
		GP_ReportGroupCallsShow = 1L << 35,
		GP_ReportGroupRightsShow = 1L << 36,
		GP_ReportGroupScoreCardsShow = 1L << 37,
		GP_ReportGroupUsersShow = 1L << 38,
		GP_ShowEventLog = 1L << 39,
		GP_SecurityAdministrator = 1L << 40,
		/// <summary>
		/// The same bits under the names the access-rights screens and their callers use.
		/// </summary>
		Undefined = 0,
		IsAdministrator = GP_Administrator, Administrator = GP_Administrator, AdministratorPriveleges = GP_Administrator, Priveleges_Admin = GP_Administrator,
		MaySeeUnverifiedByBWListRecs = GP_ViewBwUnprocessed, BWPriveleges = GP_ViewBwUnprocessed, BlackAndWhitesList = GP_ViewBwUnprocessed,
		ScoreCardTemplateCreate = GP_ScoreCardTemplateCreate, AdvancedTrainingService = GP_ScoreCardTemplateCreate,
		ScoreCardTemplateDelete = GP_ScoreCardTemplateDelete, ScoreCardCreate = GP_ScoreCardCreate, ScoreCardView = GP_ScoreCardView,
		ScoreCardEdit = GP_ScoreCardEdit, ScoreCardDelete = GP_ScoreCardDelete, TaskEditDeleteCancelMerge = GP_TaskEditDeleteCancel,
		ManageArchiverTask = GP_ManageArchiverTask, CanViewDeletedParamters = GP_ViewDeletedParameters,
		ViewQMTemplateTask = GP_QMTemplateTaskView, EditQMTemplateTask = GP_QMTemplateTaskEdit, CreateQMTasks = GP_QMTaskCreate,
		DeleteQMTasks = GP_QMTaskDelete, ViewQMStatistic = GP_QMStatisticView, CanIncludeExcludeTaskResults = GP_IncludeExcludeTaskResults,
		CanCleanKeywords = GP_CleanKeywords, DeleteQMTemplateTask = GP_QMDeleteTemplate, CanPublishQMTemplate = GP_QMPublishTemplate,
		BrowseQMReports = GP_QMBrowseReports, VisibleVipList = GP_WorkWithVipList, VisibleVipDetail = GP_ViewVipDetails,
		VisibleOperatorsVideo = GP_WorkWithOperatorsVideo, VisibleOperatorsEdit = GP_OperatorsEdit,
		CanBrowseCallsReports = GP_ReportGroupCallsShow, CanBrowseRightsReports = GP_ReportGroupRightsShow,
		CanBrowseScoreCardsReports = GP_ReportGroupScoreCardsShow, CanBrowseUsersReports = GP_ReportGroupUsersShow,
		VisibleEventLog = GP_ShowEventLog, IsSecurityAdministrator = GP_SecurityAdministrator,
		/// <summary>
		/// The rights editors hide these from the checklist: the QM session rights are the QM task
		/// rights; the others are rights this product does not grant, so they hold no bit.
		/// </summary>
		Priveleges_CanViewSessions = GP_QMTemplateTaskView, Priveleges_CanEditSessions = GP_QMTemplateTaskEdit,
		Priveleges_CanCreateSessions = GP_QMTaskCreate, Priveleges_CanViewActiveSessions = GP_QMStatisticView,
		Priveleges_CanModifyReportTemplates = GP_QMPublishTemplate, Priveleges_CanViewReports = GP_QMBrowseReports,
		Priveleges_CanAccessToRegistryScanner = 0, Priveleges_CanAccessToADScanner = 0, Priveleges_DisabledUser = 0,
		Priveleges_DisabledRole = 0, Priveleges_ChangePassword = 0, Priveleges_ChangeOwnProfile = 0,
		Priveleges_ImportExportConfiguration = 0, Priveleges_BackupRestoreConfiguration = 0, Priveleges_ManageQMsRules = 0,
		Priveleges_QMSessionFromOtherWS = 0, Priveleges_ServiceAccess = 0
	}
}

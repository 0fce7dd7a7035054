/*
 * Global privilege bits stored in a long, one bit per member, so they combine with | and are
 * tested with &. No member uses bit 0 or bits 12 through 19, and GP_Administrator is 2 rather than
 * 1.
 */
using System;

namespace EnumDescriptors
{
	[Flags]
	public enum GlobalPrivileges : long
	{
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
		/// The 1u makes this the uint 2147483648; an int 1 &lt;&lt; 31 would be -2147483648 and,
		/// widened to long, would also set every upper bit.
		/// </summary>
		GP_WorkWithVipList = 1u << 31,
		/// <summary>
		/// From here on, 1L is needed: an int shift uses only the low five bits of its count, so 1
		/// &lt;&lt; 32 would give 1.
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
		AdvancedTrainingService = 1L << 41,
		Priveleges_DisabledUser = 1L << 42,
		Priveleges_DisabledRole = 1L << 43,
		Priveleges_ChangePassword = 1L << 44,
		Priveleges_ChangeOwnProfile = 1L << 45,
		Priveleges_ImportExportConfiguration = 1L << 46,
		Priveleges_BackupRestoreConfiguration = 1L << 47,
		Priveleges_ManageQMsRules = 1L << 48,
		Priveleges_QMSessionFromOtherWS = 1L << 49,
		Priveleges_ServiceAccess = 1L << 50,
		Priveleges_CanViewSessions = 1L << 51,
		Priveleges_CanEditSessions = 1L << 52,
		Priveleges_CanCreateSessions = 1L << 53,
		Priveleges_CanViewActiveSessions = 1L << 54,
		Priveleges_CanModifyReportTemplates = 1L << 55,
		Priveleges_CanViewReports = 1L << 56,
		Priveleges_CanAccessToRegistryScanner = 1L << 57,
		Priveleges_CanAccessToADScanner = 1L << 58
	}
}

using System;
using EnumDescriptors;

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
		GP_SecurityAdministrator = 1L << 40
	}
}

/// <summary>
/// The other names the parts use for these values: names only, not members, so that each value stays
/// one member of the enum (Enum.GetValues, the descriptors, the audit). In the global namespace, so
/// that they resolve also where EnumDescriptors is written out rather than imported.
/// </summary>
public static class GlobalPrivilegesNames
{
	extension(GlobalPrivileges)
	{
		/// <summary>
		/// The same bits under the names the access-rights screens and their callers use.
		/// </summary>
		public static GlobalPrivileges Undefined => 0;
		public static GlobalPrivileges IsAdministrator => GlobalPrivileges.GP_Administrator;
		public static GlobalPrivileges Administrator => GlobalPrivileges.GP_Administrator;
		public static GlobalPrivileges AdministratorPriveleges => GlobalPrivileges.GP_Administrator;
		public static GlobalPrivileges Priveleges_Admin => GlobalPrivileges.GP_Administrator;
		public static GlobalPrivileges MaySeeUnverifiedByBWListRecs => GlobalPrivileges.GP_ViewBwUnprocessed;
		public static GlobalPrivileges BWPriveleges => GlobalPrivileges.GP_ViewBwUnprocessed;
		public static GlobalPrivileges BlackAndWhitesList => GlobalPrivileges.GP_ViewBwUnprocessed;
		public static GlobalPrivileges ScoreCardTemplateCreate => GlobalPrivileges.GP_ScoreCardTemplateCreate;
		public static GlobalPrivileges AdvancedTrainingService => GlobalPrivileges.GP_ScoreCardTemplateCreate;
		public static GlobalPrivileges ScoreCardTemplateDelete => GlobalPrivileges.GP_ScoreCardTemplateDelete;
		public static GlobalPrivileges ScoreCardCreate => GlobalPrivileges.GP_ScoreCardCreate;
		public static GlobalPrivileges ScoreCardView => GlobalPrivileges.GP_ScoreCardView;
		public static GlobalPrivileges ScoreCardEdit => GlobalPrivileges.GP_ScoreCardEdit;
		public static GlobalPrivileges ScoreCardDelete => GlobalPrivileges.GP_ScoreCardDelete;
		public static GlobalPrivileges TaskEditDeleteCancelMerge => GlobalPrivileges.GP_TaskEditDeleteCancel;
		public static GlobalPrivileges ManageArchiverTask => GlobalPrivileges.GP_ManageArchiverTask;
		public static GlobalPrivileges CanViewDeletedParamters => GlobalPrivileges.GP_ViewDeletedParameters;
		public static GlobalPrivileges ViewQMTemplateTask => GlobalPrivileges.GP_QMTemplateTaskView;
		public static GlobalPrivileges EditQMTemplateTask => GlobalPrivileges.GP_QMTemplateTaskEdit;
		public static GlobalPrivileges CreateQMTasks => GlobalPrivileges.GP_QMTaskCreate;
		public static GlobalPrivileges DeleteQMTasks => GlobalPrivileges.GP_QMTaskDelete;
		public static GlobalPrivileges ViewQMStatistic => GlobalPrivileges.GP_QMStatisticView;
		public static GlobalPrivileges CanIncludeExcludeTaskResults => GlobalPrivileges.GP_IncludeExcludeTaskResults;
		public static GlobalPrivileges CanCleanKeywords => GlobalPrivileges.GP_CleanKeywords;
		public static GlobalPrivileges DeleteQMTemplateTask => GlobalPrivileges.GP_QMDeleteTemplate;
		public static GlobalPrivileges CanPublishQMTemplate => GlobalPrivileges.GP_QMPublishTemplate;
		public static GlobalPrivileges BrowseQMReports => GlobalPrivileges.GP_QMBrowseReports;
		public static GlobalPrivileges VisibleVipList => GlobalPrivileges.GP_WorkWithVipList;
		public static GlobalPrivileges VisibleVipDetail => GlobalPrivileges.GP_ViewVipDetails;
		public static GlobalPrivileges VisibleOperatorsVideo => GlobalPrivileges.GP_WorkWithOperatorsVideo;
		public static GlobalPrivileges VisibleOperatorsEdit => GlobalPrivileges.GP_OperatorsEdit;
		public static GlobalPrivileges CanBrowseCallsReports => GlobalPrivileges.GP_ReportGroupCallsShow;
		public static GlobalPrivileges CanBrowseRightsReports => GlobalPrivileges.GP_ReportGroupRightsShow;
		public static GlobalPrivileges CanBrowseScoreCardsReports => GlobalPrivileges.GP_ReportGroupScoreCardsShow;
		public static GlobalPrivileges CanBrowseUsersReports => GlobalPrivileges.GP_ReportGroupUsersShow;
		public static GlobalPrivileges VisibleEventLog => GlobalPrivileges.GP_ShowEventLog;
		public static GlobalPrivileges IsSecurityAdministrator => GlobalPrivileges.GP_SecurityAdministrator;
		/// <summary>
		/// The rights editors hide these from the checklist: the QM session rights are the QM task
		/// rights; the others are rights this product does not grant, so they hold no bit.
		/// </summary>
		public static GlobalPrivileges Priveleges_CanViewSessions => GlobalPrivileges.GP_QMTemplateTaskView;
		public static GlobalPrivileges Priveleges_CanEditSessions => GlobalPrivileges.GP_QMTemplateTaskEdit;
		public static GlobalPrivileges Priveleges_CanCreateSessions => GlobalPrivileges.GP_QMTaskCreate;
		public static GlobalPrivileges Priveleges_CanViewActiveSessions => GlobalPrivileges.GP_QMStatisticView;
		public static GlobalPrivileges Priveleges_CanModifyReportTemplates => GlobalPrivileges.GP_QMPublishTemplate;
		public static GlobalPrivileges Priveleges_CanViewReports => GlobalPrivileges.GP_QMBrowseReports;
		public static GlobalPrivileges Priveleges_CanAccessToRegistryScanner => 0;
		public static GlobalPrivileges Priveleges_CanAccessToADScanner => 0;
		public static GlobalPrivileges Priveleges_DisabledUser => 0;
		public static GlobalPrivileges Priveleges_DisabledRole => 0;
		public static GlobalPrivileges Priveleges_ChangePassword => 0;
		public static GlobalPrivileges Priveleges_ChangeOwnProfile => 0;
		public static GlobalPrivileges Priveleges_ImportExportConfiguration => 0;
		public static GlobalPrivileges Priveleges_BackupRestoreConfiguration => 0;
		public static GlobalPrivileges Priveleges_ManageQMsRules => 0;
		public static GlobalPrivileges Priveleges_QMSessionFromOtherWS => 0;
		public static GlobalPrivileges Priveleges_ServiceAccess => 0;
	}
}

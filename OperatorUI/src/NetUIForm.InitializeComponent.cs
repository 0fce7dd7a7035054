/*
 * Builds the main window's menus, toolbars, tab controls, status bar and docked panes, then wires
 * their events to the form's handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;
using CallsFilterLib;
using Infragistics.Win;
using OperatorUI.ChanneList;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDock;

namespace OperatorUI
{
    /// <summary>
    /// Главная форма программы
    /// </summary>
    public partial class NetUIForm : Form
    {
        /// <summary>
        /// Layout stays suspended until the end, and the form starts transparent with Opacity 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NetUIForm));
            var textLabelEditor1 = new OperatorUI.TextLabelEditor();
            var ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var appearance28 = new Infragistics.Win.Appearance();
            var ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            var appearance29 = new Infragistics.Win.Appearance();
            var appearance30 = new Infragistics.Win.Appearance();
            var _NetUIFormToolbarsManager_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarMainMenu");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_0 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Файл");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Вид");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MainExtPopup");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Call Center");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Access restriction");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Settings");
            var _NetUIFormToolbarsManager_Toolbar_One_Tools_16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            var _NetUIFormToolbarsManager_Toolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarMainToolbar");
            var btnRefreshStationsChannelsList2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshStationsChannelsList");
            var UltraToolbarCallsMainExt = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarCallsMainExt");
            var btnUltraToolbarCallsMainExt_Refresh = new Infragistics.Win.UltraWinToolbars.ButtonTool("UltraToolbarCallsMainExt_Refresh");
            var btnFilterList = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FilterListMenu");
            var btnPlayerNextAvailableCallTab = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindRecording");
            var UltraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Security");
            var btnArUsers = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArUsers");
            var btnArRoles = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArRoles");
            var btnArDepartaments = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArDepartaments");
            var menuFile = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Файл");
            var btnRefreshStationsChannelsList1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshStationsChannelsList");
            var btnNetUIFormBubleBreaker = new Infragistics.Win.UltraWinToolbars.ButtonTool("BubbleBreaker");
            var menuView = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Вид");
            var btnSbBingActiveOnTop = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SbBringActiveOnTop", "");
            var btnSbChannelsGroupMode = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SbChannelsGroupMode");
            var btnDbTabEnabled = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DbTabEnabled", "");
            var btnChannelsTabEnabled = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ChannelsTabEnabled", "");
            var btnPlayerTabEnabled = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PlayerTabEnabled", "");
            var menuHelp = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            var btnExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            var btnRestart = new Infragistics.Win.UltraWinToolbars.ButtonTool("Restart");
            var btnDigitalPbxLogger = new Infragistics.Win.UltraWinToolbars.ButtonTool("DigitalPbxLogger");
            var btnRestart1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Restart");
            btnRestart.SharedProps.Caption = resources.GetString("resource.Restart");
            btnRestart1.SharedProps.Caption = resources.GetString("resource.Restart");
            btnRestart.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("switch_user.png");
            btnRestart1.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("switch_user.png");
            var btnShowHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowHelp");
            var btnEventViewer = new Infragistics.Win.UltraWinToolbars.ButtonTool("EventViewer");
            var btnAboutProgram = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutProgram");
            var btnSuggestEnhancement = new Infragistics.Win.UltraWinToolbars.ButtonTool("SuggestEnhancement");
            var btnReportError = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReportError");
            var btnSbGroupExpandAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupExpandAll");
            var btnSbGroupExpandAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupExpandAll");
            btnSbGroupExpandAll1.SharedProps.Caption = resources.GetString("resource.CaptionGroupExpandAll");
            btnSbGroupExpandAll.SharedProps.Caption = resources.GetString("resource.CaptionGroupExpandAll");
            btnSbGroupExpandAll.InstanceProps.IsFirstInGroup = true;
            var btnSbGroupCollapseAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupCollapseAll");
            var btnSbGroupCollapseAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("GroupCollapseAll");
            btnSbGroupCollapseAll1.SharedProps.Caption = resources.GetString("resource.CaptionGroupCollapseAll");
            btnSbGroupCollapseAll.SharedProps.Caption = resources.GetString("resource.CaptionGroupCollapseAll");
            var btnShowStartPage1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowStartPage");
            var btnShowStartPage = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowStartPage");
            btnShowStartPage1.SharedProps.Caption = resources.GetString("resource.CaptionShowStartPage");
            btnShowStartPage.SharedProps.Caption = resources.GetString("resource.CaptionShowStartPage");
            btnShowStartPage.InstanceProps.IsFirstInGroup = true;
            var btnShowDashboard1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowDashboard");
            var btnShowDashboard2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowDashboard");
            btnShowDashboard1.SharedProps.Caption = Localization.txt_showDashboard;
            btnShowDashboard2.SharedProps.Caption = Localization.txt_showDashboard;
            var btnShowEventLog = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowEventLog");
            var btnShowEventLog2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowEventLog");
            btnShowEventLog.SharedProps.Caption = Localization.txt_showEventLog;
            btnShowEventLog2.SharedProps.Caption = Localization.txt_showEventLog;
            var btnShowKaraoke1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowKaraoke");
            var btnShowKaraoke2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowKaraoke");
            btnShowKaraoke1.SharedProps.Caption = Localization.txt_showKaraoke;
            btnShowKaraoke2.SharedProps.Caption = Localization.txt_showKaraoke;
            var btnShowQMTemplates1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowQMTemplates");
            var btnShowQMTemplates2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowQMTemplates");
            btnShowQMTemplates1.SharedProps.Caption = Localization.txt_showQMTemplates;
            btnShowQMTemplates2.SharedProps.Caption = Localization.txt_showQMTemplates;
            var btnShowVipsEditor1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowVipsEditor");
            var btnShowVipsEditor2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowVipsEditor");
            btnShowVipsEditor1.SharedProps.Caption = Localization.txt_showVipEditor;
            btnShowVipsEditor2.SharedProps.Caption = Localization.txt_showVipEditor;
            var btnShowOperatorsVideo1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowOperatorsVideo");
            var btnShowOperatorsVideo2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowOperatorsVideo");
            btnShowOperatorsVideo1.SharedProps.Caption = Localization.txt_showOperatorsVideo;
            btnShowOperatorsVideo2.SharedProps.Caption = Localization.txt_showOperatorsVideo;
            var btnShowReports1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowReports");
            var btnShowReports2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowReports");
            btnShowReports1.SharedProps.Caption = Localization.txt_showReports;
            btnShowReports2.SharedProps.Caption = Localization.txt_showReports;
            var btnShowOperatorAnalytic1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowOperatorAnalytic");
            var btnShowOperatorAnalytic2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowOperatorAnalytic");
            btnShowOperatorAnalytic1.SharedProps.Caption = Localization.txt_showOperatorAnalytic;
            btnShowOperatorAnalytic2.SharedProps.Caption = Localization.txt_showOperatorAnalytic;
            var btnShowCallAnalytic1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowCallAnalytic");
            var btnShowCallAnalytic2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowCallAnalytic");
            btnShowCallAnalytic1.SharedProps.Caption = Localization.txt_showCallAnalytic;
            btnShowCallAnalytic2.SharedProps.Caption = Localization.txt_showCallAnalytic;
            var btnUltraToolbarCallsMainExt_Refresh1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UltraToolbarCallsMainExt_Refresh");
            var appearance1 = new Infragistics.Win.Appearance();
            var appearance2 = new Infragistics.Win.Appearance();
            var btnUltraToolbarCallsMainExt_Filter1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UltraToolbarCallsMainExt_Filter");
            var appearance3 = new Infragistics.Win.Appearance();
            var appearance4 = new Infragistics.Win.Appearance();
            var appearanceMainExtPopup = new Infragistics.Win.Appearance();
            new Infragistics.Win.Appearance();
            var FilterListMenuPopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MainExtPopup");
            var btnUltraToolbarCallsMainExt_Refresh5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UltraToolbarCallsMainExt_Refresh");
            var btnUltraToolbarCallsMainExt_Filter5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UltraToolbarCallsMainExt_Filter");
            var AUExtMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AUExtPopup");
            var btnAU = new Infragistics.Win.UltraWinToolbars.StateButtonTool("UltraToolbarCallsAUExt_AutoUpdate", "");
            var btnRefreshStationsChannelsList3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshStationsChannelsList");
            var appearance5 = new Infragistics.Win.Appearance();
            var appearance6 = new Infragistics.Win.Appearance();
            var Security = new Infragistics.Win.UltraWinToolbars.ButtonTool("SecuritySystem");
            var appearance7 = new Infragistics.Win.Appearance();
            var btnNetUIFormExit1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            var btnDigitalPbxLogger1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DigitalPbxLogger");
            var appearance8 = new Infragistics.Win.Appearance();
            var appearance9 = new Infragistics.Win.Appearance();
            var helpAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutProgram");
            var btnProposal = new Infragistics.Win.UltraWinToolbars.ButtonTool("SuggestEnhancement");
            var btnRemark = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReportError");
            var appearance10 = new Infragistics.Win.Appearance();
            var appearance11 = new Infragistics.Win.Appearance();
            appearanceReportProblem = new Infragistics.Win.Appearance();
            appearanceSuggestEnhancement = new Infragistics.Win.Appearance();
            var btnChannelsTabEnabled1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ChannelsTabEnabled", "");
            var appearance12 = new Infragistics.Win.Appearance();
            var btnDbTabEnabled1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DbTabEnabled", "");
            var appearance13 = new Infragistics.Win.Appearance();
            var btnPlayerTabEnabled1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PlayerTabEnabled", "");
            var appearance14 = new Infragistics.Win.Appearance();
            appearance14.Image = NetUIResources.ResStringLoader.LoadImage("state.png");
            var appearance15 = new Infragistics.Win.Appearance();
            var appearance16 = new Infragistics.Win.Appearance();
            var PlayerMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Плеер");
            var btnPlayerPlayPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerPlayPause");
            var btnPlayerStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerStop");
            var btnPlayerPrevious = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerPrevious");
            var btnPlayerNext = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerNext");
            var btnPlayerSettings = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerSettings");
            var btnPlayerPlayPause_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerPlayPause");
            var appearance17 = new Infragistics.Win.Appearance();
            var appearance18 = new Infragistics.Win.Appearance();
            var btnPlayerStop_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerStop");
            var appearance19 = new Infragistics.Win.Appearance();
            var appearance20 = new Infragistics.Win.Appearance();
            var btnPlayerNext_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerNext");
            var appearance21 = new Infragistics.Win.Appearance();
            var appearance22 = new Infragistics.Win.Appearance();
            var btnPlayerPrevious_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerPrevious");
            var appearance23 = new Infragistics.Win.Appearance();
            var appearance24 = new Infragistics.Win.Appearance();
            var btnPlayerSettings_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlayerSettings");
            var appearance25 = new Infragistics.Win.Appearance();
            var menuAccessRestriction = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Access restriction");
            var enableSecuritySystem = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AccessRestrictionEnabled", "");
            var btnAdministratorRights = new Infragistics.Win.UltraWinToolbars.ButtonTool("AdministratorRights");
            var ldapAssociation = new Infragistics.Win.UltraWinToolbars.ButtonTool("LDAPAssociate");
            var btnArUsers1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArUsers");
            var btnArRoles1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArRoles");
            var btnArDepartaments1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArDepartaments");
            var seeAuditLog = new Infragistics.Win.UltraWinToolbars.ButtonTool("AuditLog");
            var enableSecuritySystem1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AccessRestrictionEnabled", "");
            var btnAdministratorRights1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AdministratorRights");
            var appearance26 = new Infragistics.Win.Appearance();
            var appearance27 = new Infragistics.Win.Appearance();
            var menuSettings = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Settings");
            var changeSettings = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplicationSettings");
            var btnChannelList = new Infragistics.Win.UltraWinToolbars.ButtonTool("BWLists");
            var settingsOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            var btnChangeSettings1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplicationSettings");
            var appearance30_ = new Infragistics.Win.Appearance();
            var appearance31 = new Infragistics.Win.Appearance();
            var btnProfileOptionsList = new Infragistics.Win.UltraWinToolbars.ButtonTool("groups");
            var appearance32 = new Infragistics.Win.Appearance();
            var appearance33 = new Infragistics.Win.Appearance();
            var helpF1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowHelp");
            var appearance34 = new Infragistics.Win.Appearance();
            var appearance35 = new Infragistics.Win.Appearance();
            var seeEvents = new Infragistics.Win.UltraWinToolbars.ButtonTool("EventViewer");
            var appearance36 = new Infragistics.Win.Appearance();
            var appearance37 = new Infragistics.Win.Appearance();
            var setupOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            var appearance38 = new Infragistics.Win.Appearance();
            var appearance39 = new Infragistics.Win.Appearance();
            var btnPhoneList1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ManagePhoneList");
            var btnSbStationsGateway = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddGateway");
            var btnSbStationsSource = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddSource");
            var btnPhoneList = new Infragistics.Win.UltraWinToolbars.ButtonTool("ManagePhoneList");
            var appearance40 = new Infragistics.Win.Appearance();
            var labelsSettings = new Infragistics.Win.UltraWinToolbars.ButtonTool("LabelsSettings");
            var btnResetRCID = new Infragistics.Win.UltraWinToolbars.ButtonTool("RCIDReset");
            var seeAuditLog2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AuditLog");
            var appearance41 = new Infragistics.Win.Appearance();
            var btnChannelList2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BWLists");
            var appearance42 = new Infragistics.Win.Appearance();
            var manageUsers = new Infragistics.Win.UltraWinToolbars.ButtonTool("Operators");
            var appearance43 = new Infragistics.Win.Appearance();
            var appearance44 = new Infragistics.Win.Appearance();
            var menuCallCenter = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Call Center");
            var btnCallCenterUsers = new Infragistics.Win.UltraWinToolbars.ButtonTool("Operators");
            var appearance45 = new Infragistics.Win.Appearance();
            var managePhones = new Infragistics.Win.UltraWinToolbars.ButtonTool("Applications");
            var btnManagePhones1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Applications");
            var btnCreateReport = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateReport");
            var createQA = new Infragistics.Win.UltraWinToolbars.ButtonTool("QMAnalyzerTasks");
            var removeLabels = new Infragistics.Win.UltraWinToolbars.ButtonTool("CleanKeywords");
            var removeLabels1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CleanKeywords");
            removeLabels.SharedProps.Caption = resources.GetString("resource.Caption91");
            removeLabels.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("label.png");
            removeLabels1.SharedProps.Caption = resources.GetString("resource.Caption91");
            removeLabels1.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("label.png");
            var btnSbBingActiveOnTop1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SbBringActiveOnTop", "");
            var btnNetUIFormFindRecordingForFinish = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindRecording");
            var appearance50 = new Infragistics.Win.Appearance();
            var btnSbColorPicker = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("PopupColorPickerTool1");
            var btnGroupMode = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ActivateGroupMode", "");
            var btnGroupModeMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("VoIP Channel grouping mode");
            var btnGroupMode1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ActivateStationGroupMode", "");
            var btnGroupModeGroup = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ActivateGroupMode", "");
            var btnGroupModePhone = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ActivateStationGroupMode", "");
            new Infragistics.Win.UltraWinToolbars.PopupMenuTool("References");
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CardTemplatesHistory");
            new Infragistics.Win.UltraWinToolbars.ButtonTool("Tasks");
            new Infragistics.Win.UltraWinToolbars.ButtonTool("Statistics");
            var inquiryManager = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("References");
            var topicMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("ScoreTypes");
            var BlockParameterHistoryMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("CommonParameters");
            var BlockParametersHistoryMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("BlockParameters");
            var blocksMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blocks");
            var cardTemplatesMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("CardTemplates");
            var BlockParameterHistoryMenu1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CommonParameters");
            var BlockParametersHistoryMenu1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BlockParameters");
            var blocksMenu1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blocks");
            var appearance51 = new Infragistics.Win.Appearance();
            var btnStatisticsMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Statistics");
            var appearance52 = new Infragistics.Win.Appearance();
            var menuInquiriesUsers1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArUsers");
            var appearance53 = new Infragistics.Win.Appearance();
            var menuInquiriesRoles1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArRoles");
            var appearance54 = new Infragistics.Win.Appearance();
            var menuInquiriesDepartaments1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArDepartaments");
            var appearance55 = new Infragistics.Win.Appearance();
            var menuQmaTasks = new Infragistics.Win.UltraWinToolbars.ButtonTool("QMAnalyzerTasks");
            var menuCreateReport = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateReport");
            var menuSendLetters1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ScoreTypes");
            var btnPhoneListEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("LDAPAssociate");
            var btnNetUIFormBubleBreaker1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BubbleBreaker");
            var filtersMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FilterListMenu");
            var appearance59 = new Infragistics.Win.Appearance();
            var btnSbChannelsGroupMode1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SbChannelsGroupMode");
            var btnSbGroupMode = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SbActivateStationGroupMode", "");
            var btnSbGroupMode1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SbActivateGroupMode", "");
            var btnSbGroupMode2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SbActivateStationGroupMode", "");
            var btnSbGroupMode3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SbActivateGroupMode", "");
            var status_DbState = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var status_KeyboardInfo = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var status_KB_Caps = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var status_KB_Num = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            var dockAreaLeft = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("d22b51a4-2bd6-4a01-9396-d3341b412d00"));
            var dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("80150435-0c43-4429-bf59-43355a8d8b2d"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("d22b51a4-2bd6-4a01-9396-d3341b412d00"), -1);
            var appearance60 = new Infragistics.Win.Appearance();
            var dockAreaRight = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("4e693d9b-165a-4650-9398-ae74821e2953"));
            var dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("da7385b9-9ac8-47ee-aa66-b58f9ad1a646"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4e693d9b-165a-4650-9398-ae74821e2953"), -1);
            var appearance61 = new Infragistics.Win.Appearance();
            var dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d2de2a6a-e195-450e-b742-edffa12e52d2"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4e693d9b-165a-4650-9398-ae74821e2953"), -1);
            var appearanceKaraoke = new Infragistics.Win.Appearance();
            var dockableControlPaneKaraoke = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("54517643-B27A-4574-B283-39B30D7BFA9E"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("d22b51a4-2bd6-4a01-9396-d3341b412d00"), -1);
            var appearance10_ = new Infragistics.Win.Appearance();

            tabChannels = new UltraTabPageControl();
            tabOperators = new UltraTabPageControl();            

            this.trwChannels = new OperatorUI.ChanneList.ChannelsTree();

            this.comChannelStatus = new System.Windows.Forms.StatusStrip();
            this.lblChannelsCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblChannelCodec = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblChannelAudioContainer = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblChannelMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblChannelEmpty = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblChannelUpdate = new System.Windows.Forms.ToolStripStatusLabel();
            
            ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ucStations1 = new UCStations();
            // Страница приветствия
            this.pnlStartPage = new System.Windows.Forms.Panel();
            this.ucStartPage = new UCStartPage();
            this.ucLogTable1 = new UCLogTable();
            this.ucChannelsTable2 = new UCChannelsTable();
            this.ucPlayer1 = new PlayerGUI.UCPlayer();            
            this.ucKaraoke = new OperatorUI.Controls.wpf_TranscrResults.KaraokeControl() { Dock = DockStyle.Fill };

            this.ultraTabControlSb = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();

            this.ultraTabControlCalls = new UltraTabControlCallsControl();

            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._NetUIForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._NetUIForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._NetUIForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._NetUIForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._NetUIFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._NetUIFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._NetUIFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._NetUIFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._NetUIFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            tabChannels.SuspendLayout();            
            tabOperators.SuspendLayout();
            comChannelStatus.SuspendLayout();
            ultraTabPageControl4.SuspendLayout();
            pnlStartPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraTabControlSb)).BeginInit();
            ultraTabControlSb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraTabControlCalls)).BeginInit();
            ultraTabControlCalls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ultraDockManager1)).BeginInit();
            windowDockingArea1.SuspendLayout();
            dockableWindow1.SuspendLayout();
            windowDockingArea2.SuspendLayout();
            dockableWindow2.SuspendLayout();
            dockableWindow3.SuspendLayout();
            windowDockingArea3.SuspendLayout();
            dockableWindow4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOperators
            // 
            
            var pnlOperators = new System.Windows.Forms.Panel();
            pnlOperators.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlOperators.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlOperators.Controls.Add(this.ucOperatorList1);
            tabOperators.Controls.Add(pnlOperators);

            resources.ApplyResources(tabOperators, "tabOperators");
            tabOperators.Name = "tabOperators";
            // 
            // tabChannels
            //
            var pnlChannels = new System.Windows.Forms.Panel();
            pnlChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlChannels.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlChannels.Controls.Add(this.trwChannels);
            tabChannels.Controls.Add(pnlChannels);
            tabChannels.Controls.Add(this.comChannelStatus);
            resources.ApplyResources(tabChannels, "tabChannels");
            tabChannels.Name = "tabChannels";
            // 
            // trwChannels
            // 
            this.trwChannels.BackColor = System.Drawing.SystemColors.Window;
            this.trwChannels.BackgroundMode = Aga.Controls.Tree.TreeListBackgroundMode.Panel;
            this.trwChannels.BringActiveOnTop = false;
            this.trwChannels.ColumnHeaderHeight = 20;
            this.trwChannels.DataSource = null;
            this.trwChannels.DefaultToolTipProvider = null;
            resources.ApplyResources(this.trwChannels, "trwChannels");
            this.trwChannels.DragDropMarkColor = System.Drawing.Color.Black;
            this.trwChannels.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.trwChannels.FullRowSelect = true;
            this.trwChannels.GridBackColor = System.Drawing.SystemColors.Control;
            this.trwChannels.GridLineColor = System.Drawing.SystemColors.ControlDark;
            this.trwChannels.GridLineStyle = Aga.Controls.Tree.GridLineStyle.NONE;
            this.trwChannels.GroupByGroup = false;
            this.trwChannels.GroupByStation = false;
            this.trwChannels.HighlightBorderClor = System.Drawing.Color.FromArgb((( byte )( 139 )), (( byte )( 174 )), (( byte )( 255 )));
            this.trwChannels.HighlightClor = System.Drawing.Color.FromArgb((( byte )( 139 )), (( byte )( 174 )), (( byte )( 255 )));
            this.trwChannels.InactiveHighlightClor = System.Drawing.Color.FromArgb((( byte )( 139 )), (( byte )( 174 )), (( byte )( 255 )));
            this.trwChannels.LineColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.trwChannels.Model = null;
            this.trwChannels.Name = "trwChannels";
            this.trwChannels.OperatorFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.trwChannels.RowHeight = 20;
            this.trwChannels.SelectedNode = null;
            this.trwChannels.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.trwChannels.StationFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.trwChannels.UseColumns = true;
            this.trwChannels.MonitoringRequest += new System.EventHandler<OperatorUI.ChanneList.ChannelsTree.MonitringRequestEventArgs>(this.trwChannels_MonitoringRequest);
            this.trwChannels.ChannelsAction += new EventHandler<ChanneList.ChannelsActionEventArgs>(trwChannels_ChannelsAction);
            this.trwChannels.ChanelCallLabelRequest += new EventHandler<ChanneList.ChanelCallLabelRequestEventargs>(trwChannels_ChanelCallLabelRequest);
            //
            // ucOperatorList1
            // 
            this.ucOperatorList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOperatorList1.Location = new System.Drawing.Point(0, 0);
            this.ucOperatorList1.Name = "ucOperatorList1";
            this.ucOperatorList1.Size = new System.Drawing.Size(466, 733);
            this.ucOperatorList1.TabIndex = 0;
            this.ucOperatorList1.MonitoringRequest += new System.EventHandler<OperatorUI.ChanneList.ChannelsTree.MonitringRequestEventArgs>(this.ucOperatorList1_MonitoringRequest);
            this.ucOperatorList1.OnContextMenu += new OperatorUI.OperatorList.UCOperatorList.OnContextMenuDelegate(this.ucOperatorList1_OnContextMenu);

            // 
            // comChannelStatus
            // 
            this.comChannelStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChannelsCount,
            this.lblChannelCodec,
            this.lblChannelMode,
            this.lblChannelAudioContainer,
            this.lblChannelEmpty,
            this.lblChannelUpdate});
            resources.ApplyResources(this.comChannelStatus, "comChannelStatus");
            this.comChannelStatus.Name = "comChannelStatus";
            this.comChannelStatus.SizingGrip = false;
            this.comChannelStatus.Dock = DockStyle.Bottom;
            this.comChannelStatus.Height = 28; 
            // 
            // lblChannelsCount
            // 
            this.lblChannelsCount.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblChannelsCount.Name = "lblChannelsCount";
            resources.ApplyResources(this.lblChannelsCount, "lblChannelsCount");
            // 
            // lblChannelCodec
            // 
            this.lblChannelCodec.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblChannelCodec.Name = "lblChannelCodec";
            resources.ApplyResources(this.lblChannelCodec, "lblChannelCodec");
            // 
            // lblChannelAudioContainer
            // 
            this.lblChannelAudioContainer.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblChannelAudioContainer.Name = "lblChannelAudioContainer";
            resources.ApplyResources(this.lblChannelAudioContainer, "lblChannelAudioContainer");
            // 
            // lblChannelMode
            // 
            this.lblChannelMode.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblChannelMode.Name = "lblChannelMode";
            resources.ApplyResources(this.lblChannelMode, "lblChannelMode");
            // 
            // lblChannelEmpty
            // 
            this.lblChannelEmpty.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.lblChannelEmpty.Name = "lblChannelEmpty";
            this.lblChannelEmpty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.lblChannelEmpty.BackColor = System.Drawing.Color.Transparent;
            this.lblChannelEmpty.Spring = true;
            resources.ApplyResources(this.lblChannelEmpty, "lblChannelEmpty");
            // 
            // lblChannelUpdate
            // 
            this.lblChannelUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblChannelUpdate.Image = MMiscLib.Images.Sticks;
            this.lblChannelUpdate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.lblChannelUpdate.Name = "lblChannelUpdate";
            this.lblChannelUpdate.Visible = false;
            this.lblChannelUpdate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblChannelUpdate, "lblChannelUpdate");
            this.comChannelStatus.AutoSize = false;
            // 
            // tabStations
            // 
            var pnlHUBs = new System.Windows.Forms.Panel();
            pnlHUBs.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlHUBs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlHUBs.Controls.Add(this.ucStations1); 
            ultraTabPageControl4.Controls.Add(pnlHUBs);
            resources.ApplyResources(ultraTabPageControl4, "ultraTabPageControl4");
            ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // ucStations1
            // 
            resources.ApplyResources(this.ucStations1, "ucStations1");
            this.ucStations1.Name = "ucStations1";
            // 
            // pnlStartPage
            // 
            this.pnlStartPage.Controls.Add(this.ucStartPage);
            resources.ApplyResources(this.pnlStartPage, "pnlStartPage");
            this.pnlStartPage.Name = "pnlStartPage";
            // 
            // ucStartPage
            // 
            resources.ApplyResources(this.ucStartPage, "ucStartPage");
            this.ucStartPage.FilterPresetManager = null;
            this.ucStartPage.Name = "ucStartPage";
            this.ucStartPage.RssMaxCount = 5;
            this.ucStartPage.RssUri = null;
            this.ucStartPage.UpdatePeriod = 30;
            this.ucStartPage.OnFilterSelected += new EventHandler<EventArgs<FilterPreset>>(ucStartPage1_OnFilterSelected);
            this.ucStartPage.OnStartPageClose += new UCStartPage.DelegateOnClose(ucStartPage1_OnStartPageClose);
            //
            // ucLogTable1
            // 
            resources.ApplyResources(this.ucLogTable1, "ucLogTable1");
            this.ucLogTable1.IsActive = false;
            this.ucLogTable1.Name = "ucLogTable1";
            //
            //  ucChannelsTable2
            // 
            
            this.ucChannelsTable2.CheckBoxSelectMode = true;
            resources.ApplyResources(this.ucChannelsTable2, "ucChannelsTable2");
            this.ucChannelsTable2.Name = "ucChannelsTable2";
            this.ucChannelsTable2.SelectedCount = 0;
            this.ucChannelsTable2.ShowFolderName = false;
            // ucPlayer1
            // 
            this.ucPlayer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ucPlayer1, "ucPlayer1");
            this.ucPlayer1.TextLabelEditor = textLabelEditor1;
            this.ucPlayer1.Name = "ucPlayer1";
            this.ucPlayer1.TextLabelEvent += new PlayerGUI.TextLabelEventHandler(this.ucPlayer1_TextLabelEvent);
            this.ucPlayer1.OnNewHeight += new PlayerGUI.HeightChangeDlg(this.ucPlayer1_OnNewHeight);
            // 
            // ultraTabControlSb
            // 
            this.ultraTabControlSb.AllowTabMoving = true;
            this.ultraTabControlSb.Controls.Add(ultraTabSharedControlsPage2);
            ultraTabControlSb.Controls.Add(ultraTabPageControl4);
            ultraTabControlSb.Controls.Add(tabChannels);            
            ultraTabControlSb.Controls.Add(tabOperators);
            resources.ApplyResources(ultraTabControlSb, "ultraTabControlSb");
            this.ultraTabControlSb.Name = "ultraTabControlSb";
            this.ultraTabControlSb.SharedControlsPage = ultraTabSharedControlsPage2;
            this.ultraTabControlSb.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControlSb.ShowToolTips = false;
            // 
            // ultraTab1
            //    
            appearance28.Image = resources.GetObject("appearance1.Image");
            ultraTab10.Appearance = appearance28;
            ultraTab10.TabPage = this.tabChannels;
            ultraTab10.Key = "Channels";
            resources.ApplyResources(ultraTab10, "ultraTab1");
            // 
            // ultraTab2
            // 
            appearance29.Image = resources.GetObject("appearance2.Image");
            appearance30.Image = resources.GetObject("appearance3.Image");
            ultraTab13.Appearance = appearance29;
            ultraTab13.TabPage = this.ultraTabPageControl4;
            ultraTab13.Key = "Stations";
            resources.ApplyResources(ultraTab13, "ultraTab2");
            // 
            // ultraTab3
            // 
            ultraTab14.Appearance = appearance30;
            ultraTab14.TabPage = this.tabOperators;
            ultraTab14.Key = "Operators";
            resources.ApplyResources(ultraTab14, "ultraTab3");
            //
            // ultraTabControlSb
            //
            var tabs = ultraTabControlSb.Tabs;
            // ultraTab10 - Channels - Закладка-таб каналов.
            // ultraTab14 - Operators - Закладка-таб операторов.
            // ultraTab13 - Stations - Закладка-таб базовых станций.
            tabs.AddRange(new[] { ultraTab10, ultraTab14, ultraTab13 });
            ultraTabControlSb.Tag = "NetUI";
            this.ultraTabControlSb.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.ultraTabControlSb.SelectedTabChanged += new SelectedTabChangedEventHandler(this.ultraTabControlSb_SelectedTabChanged);

            //###########################################################################
            // TAB PAGES
            // 

            //
            // ultraTabSharedControlsPage2 - универсальная страница-контейнер.
            // В нее помещается клиентская страница (например каналов), извлеченная 
            // из пространства закладок.
            //
            resources.ApplyResources(ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            //###########################################################################
            // TAB PAGES
            // 
            // ultraTabControlCalls - таб-закладка "Звонки"
            // 

            this.ultraTabControlCalls.AllowTabMoving = true;
            this.ultraTabControlCalls.Controls.Add(this.ultraTabSharedControlsPage1);            
            resources.ApplyResources(this.ultraTabControlCalls, "ultraTabControlCalls");
            this.ultraTabControlCalls.Name = "ultraTabControlCalls";
            this.ultraTabControlCalls.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCalls.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabControlCalls.ShowToolTips = true;
            this.ultraTabControlCalls.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowCompressed;

            //
            this.ultraTabControlCalls.TabCloseButtonVisibility = Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.WhenSelected;
            this.ultraTabControlCalls.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabControlCalls.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab;
            this.ultraTabControlCalls.CloseButtonAppearance.ForeColor = Color.Black;
            this.ultraTabControlCalls.CloseButtonAppearance.ForeColorDisabled = Color.Transparent;
            this.ultraTabControlCalls.TabMoved += new Infragistics.Win.UltraWinTabControl.TabMovedEventHandler(this.UltraTabControlCallsOnTabMoved);
            this.ultraTabControlCalls.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.ultraTabControlCalls_ActiveTabChanged);
            //
            // Таб стартовой страницы 
            //
            ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            var ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab5.Key = "StartPage";
            ultraTab5.TabPage = ultraTabPageControl1; 
            ultraTab5.AllowMoving = Infragistics.Win.DefaultableBoolean.False;            
            ultraTab5.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("card_form.png");            
            //
            // ultraTabPageControl1 - Страница-параметр таба UltraTabControlCalls.
            // 
            this.ultraTabControlCalls.Controls.Add(ultraTabPageControl1);
            ultraTabPageControl1.Controls.Add(this.ucStartPage);                        
            resources.ApplyResources(ultraTab5, "ultraTab5");
            //
            // Таб журнала событий
            //
            ultraTabPageControl2 = new UltraTabPageControl();
            resources.ApplyResources(ultraTabPageControl2, "ultraTabPageControl2");
            ultraTabPageControl2.Name = "ultraTabPageControl2";

            var ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();            
            ultraTab8.Key = "EventLog";
            ultraTab8.TabPage = ultraTabPageControl2;
            ultraTab8.Appearance.Image = OperatorUI.Properties.Resources.journal;
            this.ultraTabControlCalls.Controls.Add(ultraTabPageControl2);
            ultraTabPageControl2.Controls.Add(this.ucLogTable1);
            resources.ApplyResources(ultraTab8, "ultraTab8");
            //
            // ultraTabPageControlNewTab - вкладка "+" для создания новой вкладки.
            //
            ultraTabPageControlNewTab = new UltraTabPageControl();
            var UltraTab4 = new UltraTab { TabPage = ultraTabPageControlNewTab };
            UltraTab4.Key = Properties.Resources.NetTabTag;
            UltraTab4.Text = "+";
            UltraTab4.AllowMoving = DefaultableBoolean.False;
            UltraTab4.AllowClosing = DefaultableBoolean.False;
            //
            // Добавляем табы на таб-контрол
            //
            var tabs_ = this.ultraTabControlCalls.Tabs;
            tabs_.AddRange(new[] { ultraTab5, ultraTab8, UltraTab4 });

            this.ultraTabControlCalls.Tag = "NetUI";
            this.ultraTabControlCalls.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.ultraTabControlCalls.AllowTabClosing = true;
            this.ultraTabControlCalls.TabClosing += new Infragistics.Win.UltraWinTabControl.TabClosingEventHandler(this.UltraTabControlCallsOnTabClosing);

            //###########################################################################            
            //
            // ultraTabSharedControlsPage1 - универсальная страница-контейнер (посути не нужна.)
            //
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";

            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageTransparentColor = System.Drawing.Color.White;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 0;
            this.ultraToolbarsManager1.ShowMenuShadows = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager1.ShowShortcutsInToolTips = true;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;

            // NetUIForm_ToolbarsManager - основное меню с возможностями выбора различных инструментов
            _NetUIFormToolbarsManager_Toolbar.DockedColumn = 0;
            _NetUIFormToolbarsManager_Toolbar.DockedRow = 0;
            _NetUIFormToolbarsManager_Toolbar.FloatingSize = new System.Drawing.Size(885, 21);
            _NetUIFormToolbarsManager_Toolbar.IsMainMenuBar = true;
            resources.ApplyResources(_NetUIFormToolbarsManager_Toolbar, "ultraToolbar1");
            _NetUIFormToolbarsManager_Toolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _NetUIFormToolbarsManager_Toolbar_One_Tools_0,
            _NetUIFormToolbarsManager_Toolbar_One_Tools_4,
            _NetUIFormToolbarsManager_Toolbar_One_Tools_5,
            _NetUIFormToolbarsManager_Toolbar_One_Tools_7,
            _NetUIFormToolbarsManager_Toolbar_One_Tools_10,
            _NetUIFormToolbarsManager_Toolbar_One_Tools_14,
            _NetUIFormToolbarsManager_Toolbar_One_Tools_16});
            _NetUIFormToolbarsManager_Toolbar1.DockedColumn = 0;
            _NetUIFormToolbarsManager_Toolbar1.DockedRow = 1;
            resources.ApplyResources(_NetUIFormToolbarsManager_Toolbar1, "ultraToolbar2");
            _NetUIFormToolbarsManager_Toolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnRefreshStationsChannelsList2});
            UltraToolbarCallsMainExt.DockedColumn = 1;
            UltraToolbarCallsMainExt.DockedRow = 1;
            resources.ApplyResources(UltraToolbarCallsMainExt, "ultraToolbar3");
            UltraToolbarCallsMainExt.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnUltraToolbarCallsMainExt_Refresh,
            btnFilterList,
            btnPlayerNextAvailableCallTab});
            UltraToolbar2.DockedColumn = 3;
            UltraToolbar2.DockedRow = 1;
            UltraToolbar2.ShowInToolbarList = false;
            resources.ApplyResources(UltraToolbar2, "ultraToolbar5");
            UltraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnArUsers,
            btnArRoles,
            btnArDepartaments});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _NetUIFormToolbarsManager_Toolbar,
            _NetUIFormToolbarsManager_Toolbar1,
            UltraToolbarCallsMainExt,
            UltraToolbar2});
            //
            // Меню "Файл"
            //
            menuFile.SharedProps.Caption = resources.GetString("resource.Caption");
            menuFile.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnRefreshStationsChannelsList1,
            btnRestart1,
            btnDigitalPbxLogger,
            btnExit,
            btnNetUIFormBubleBreaker});
            //
            // Меню "Вид"
            //
            menuView.SharedProps.Caption = resources.GetString("resource.Caption1");
            btnSbBingActiveOnTop.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnSbBingActiveOnTop.InstanceProps.IsFirstInGroup = true;
            menuView.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnDbTabEnabled,
            btnChannelsTabEnabled,
            btnPlayerTabEnabled,
            btnShowStartPage,
            btnShowVipsEditor2,
            btnShowOperatorsVideo2,
            btnShowDashboard2,
            btnShowEventLog2,
            btnShowOperatorAnalytic2,
            btnShowKaraoke2,
            btnShowQMTemplates2,
            btnShowReports2,
            btnSbBingActiveOnTop,
            btnSbChannelsGroupMode,
            btnSbGroupExpandAll,
            btnSbGroupCollapseAll});
            btnDbTabEnabled.Checked = true;
            enableSecuritySystem1.SharedProps.AppearancesSmall.Appearance.Image = resources.GetObject("appearance10.Image");
            btnDbTabEnabled.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnChannelsTabEnabled.Checked = true;
            btnChannelsTabEnabled.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnPlayerTabEnabled.Checked = true;
            btnPlayerTabEnabled.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            //
            // Меню "Справка"
            //
            menuHelp.SharedProps.Caption = resources.GetString("resource.Caption3");
            menuHelp.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnShowHelp,
            btnEventViewer,
            btnSuggestEnhancement,
            btnReportError,
            btnAboutProgram});
            //
            // Инструменты панели звонков
            //
            appearance1.Image = resources.GetObject("appearance11.Image");
            btnUltraToolbarCallsMainExt_Refresh1.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = OperatorUI.Properties.Resources.refresh_base;
            btnUltraToolbarCallsMainExt_Refresh1.SharedProps.AppearancesSmall.Appearance = appearance2;
            btnUltraToolbarCallsMainExt_Refresh1.SharedProps.Caption = resources.GetString("resource.Caption4");
            btnUltraToolbarCallsMainExt_Refresh1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
            appearance3.Image = resources.GetObject("appearance13.Image");
            btnUltraToolbarCallsMainExt_Filter1.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = OperatorUI.Properties.Resources.filter;
            btnUltraToolbarCallsMainExt_Filter1.SharedProps.AppearancesSmall.Appearance = appearance4;
            btnUltraToolbarCallsMainExt_Filter1.SharedProps.Caption = resources.GetString("resource.Caption5");
            btnUltraToolbarCallsMainExt_Filter1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F6;
            appearanceMainExtPopup.Image = resources.GetObject("appearance15.Image");
            FilterListMenuPopup.SharedProps.Caption = resources.GetString("resource.Caption7");
            FilterListMenuPopup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnUltraToolbarCallsMainExt_Refresh5,
            btnUltraToolbarCallsMainExt_Filter5});
            AUExtMenu.SharedProps.Caption = resources.GetString("resource.Caption8");
            AUExtMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnAU});
            appearance5.Image = resources.GetObject("appearance17.Image");
            btnRefreshStationsChannelsList3.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = OperatorUI.Properties.Resources.refresh_channel;
            btnRefreshStationsChannelsList3.SharedProps.AppearancesSmall.Appearance = appearance6;
            btnRefreshStationsChannelsList3.SharedProps.Caption = resources.GetString("resource.Caption9");
            btnRefreshStationsChannelsList3.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F3;
            appearance7.Image = resources.GetObject("appearance19.Image");
            Security.SharedProps.AppearancesLarge.Appearance = appearance7;
            Security.SharedProps.Caption = resources.GetString("resource.Caption10");
            appearance8.Image = resources.GetObject("appearance20.Image");
            btnNetUIFormExit1.SharedProps.AppearancesLarge.Appearance = appearance8;
            appearance9.Image = OperatorUI.Properties.Resources.exit;
            btnNetUIFormExit1.SharedProps.AppearancesSmall.Appearance = appearance9;
            btnNetUIFormExit1.SharedProps.Caption = resources.GetString("resource.Caption11");
            btnNetUIFormExit1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            appearance10.Image = resources.GetObject("appearance22.Image");
            helpAbout.SharedProps.AppearancesLarge.Appearance = appearance10;
            appearance11.Image = OperatorUI.Properties.Resources.info;
            helpAbout.SharedProps.AppearancesSmall.Appearance = appearance11;
            helpAbout.SharedProps.Caption = resources.GetString("resource.Caption12");
            helpAbout.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F11;
            var appearanceLogger = new Infragistics.Win.Appearance();
            var appearanceLogger2 = new Infragistics.Win.Appearance();
            appearanceLogger.Image = OperatorUI.Properties.Resources.DigitalPpxLogger1;
            resources.ApplyResources(appearanceLogger.FontData, "appearanceLogger.FontData");
            resources.ApplyResources(appearanceLogger, "appearanceLogger");
            appearanceLogger.ForceApplyResources = "FontData|";
            btnDigitalPbxLogger1.SharedPropsInternal.AppearancesLarge.Appearance = appearanceLogger;
            appearanceLogger2.Image = OperatorUI.Properties.Resources.DigitalPpxLogger1;
            resources.ApplyResources(appearanceLogger2.FontData, "appearanceLogger2.FontData");
            resources.ApplyResources(appearanceLogger2, "appearanceLogger2");
            appearanceLogger2.ForceApplyResources = "FontData|";
            btnDigitalPbxLogger1.SharedPropsInternal.AppearancesSmall.Appearance = appearanceLogger2;
            resources.ApplyResources(btnDigitalPbxLogger1.SharedPropsInternal, "btnDigitalPbxLogger2.SharedPropsInternal");
            btnDigitalPbxLogger1.SharedProps.Caption = resources.GetString("resource.DPBXLogger");
            btnDigitalPbxLogger1.ForceApplyResources = "SharedPropsInternal";
            appearanceReportProblem.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            btnRemark.SharedProps.AppearancesSmall.Appearance = appearanceReportProblem;
            btnRemark.SharedProps.Caption = resources.GetString("ReportError");
            appearanceReportProblem.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            btnProposal.SharedProps.AppearancesSmall.Appearance = appearanceSuggestEnhancement;
            btnProposal.SharedProps.Caption = resources.GetString("SuggestEnhancement");
            btnChannelsTabEnabled1.Checked = true;
            btnChannelsTabEnabled1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            appearance12.Image = resources.GetObject("appearance24.Image");
            btnChannelsTabEnabled1.SharedProps.AppearancesSmall.Appearance = appearance12;
            btnChannelsTabEnabled1.SharedProps.Caption = resources.GetString("resource.Caption13");
            btnChannelsTabEnabled1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            btnDbTabEnabled1.Checked = true;
            btnDbTabEnabled1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            appearance13.Image = resources.GetObject("appearance25.Image");
            btnDbTabEnabled1.SharedProps.AppearancesSmall.Appearance = appearance13;
            btnDbTabEnabled1.SharedProps.Caption = resources.GetString("resource.Caption14");
            btnDbTabEnabled1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            btnPlayerTabEnabled1.Checked = true;
            btnPlayerTabEnabled1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            appearance14.Image = resources.GetObject("appearance26.Image");
            btnPlayerTabEnabled1.SharedProps.AppearancesSmall.Appearance = appearance14;
            btnPlayerTabEnabled1.SharedProps.Caption = resources.GetString("resource.Caption15");
            btnPlayerTabEnabled1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            appearance15.Image = resources.GetObject("appearance27.Image");
            appearance16.Image = OperatorUI.Properties.Resources.worklist;
            //
            // Меню "Плеер"
            //
            PlayerMenu.SharedProps.Caption = resources.GetString("resource.Caption17");
            PlayerMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnPlayerPlayPause,
            btnPlayerStop,
            btnPlayerPrevious,
            btnPlayerNext,
            btnPlayerSettings});
            appearance17.Image = resources.GetObject("appearance29.Image");
            btnPlayerPlayPause_Tool.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = resources.GetObject("appearance30.Image");
            btnPlayerPlayPause_Tool.SharedProps.AppearancesSmall.Appearance = appearance18;
            btnPlayerPlayPause_Tool.SharedProps.Caption = resources.GetString("resource.Caption18");
            btnPlayerPlayPause_Tool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftL;
            appearance19.Image = resources.GetObject("appearance31.Image");
            btnPlayerStop_Tool.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = resources.GetObject("appearance32.Image");
            btnPlayerStop_Tool.SharedProps.AppearancesSmall.Appearance = appearance20;
            btnPlayerStop_Tool.SharedProps.Caption = resources.GetString("resource.Caption19");
            btnPlayerStop_Tool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            appearance21.Image = resources.GetObject("appearance33.Image");
            btnPlayerNext_Tool.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = resources.GetObject("appearance34.Image");
            btnPlayerNext_Tool.SharedProps.AppearancesSmall.Appearance = appearance22;
            btnPlayerNext_Tool.SharedProps.Caption = resources.GetString("resource.Caption20");
            btnPlayerNext_Tool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftN;
            appearance23.Image = resources.GetObject("appearance35.Image");
            btnPlayerPrevious_Tool.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = resources.GetObject("appearance36.Image");
            btnPlayerPrevious_Tool.SharedProps.AppearancesSmall.Appearance = appearance24;
            btnPlayerPrevious_Tool.SharedProps.Caption = resources.GetString("resource.Caption21");
            btnPlayerPrevious_Tool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
            appearance25.Image = resources.GetObject("appearance37.Image");
            btnPlayerSettings_Tool.SharedProps.AppearancesSmall.Appearance = appearance25;
            btnPlayerSettings_Tool.SharedProps.Caption = resources.GetString("resource.Caption22");
            btnPlayerSettings_Tool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftO;
            //
            // Меню "Ограничение доступа"
            //
            menuAccessRestriction.SharedProps.Caption = resources.GetString("resource.Caption23");
            enableSecuritySystem.Checked = true;
            enableSecuritySystem.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            menuAccessRestriction.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            enableSecuritySystem,
            btnAdministratorRights,
            ldapAssociation,
            btnArUsers1,
            btnArRoles1,
            seeAuditLog});
            enableSecuritySystem1.Checked = true;
            enableSecuritySystem1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            enableSecuritySystem1.SharedProps.Caption = resources.GetString("resource.Caption24");
            enableSecuritySystem1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance26.Image = resources.GetObject("appearance38.Image");
            btnAdministratorRights1.SharedProps.AppearancesLarge.Appearance = appearance26;
            appearance27.Image = OperatorUI.Properties.Resources._lock;
            btnAdministratorRights1.SharedProps.AppearancesSmall.Appearance = appearance27;
            btnAdministratorRights1.SharedProps.Caption = resources.GetString("resource.Caption25");
            btnAdministratorRights1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.ShiftF12;
            //
            // Меню "Настройки"
            //
            menuSettings.SharedProps.Caption = resources.GetString("resource.Caption26");
            menuSettings.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            changeSettings,
            btnChannelList,
            btnManagePhones1,
            settingsOptions});
            appearance30_.Image = resources.GetObject("appearance40.Image");
            btnChangeSettings1.SharedProps.AppearancesLarge.Appearance = appearance30_;
            appearance31.Image = OperatorUI.Properties.Resources.language;
            btnChangeSettings1.SharedProps.AppearancesSmall.Appearance = appearance31;
            btnChangeSettings1.SharedProps.Caption = resources.GetString("resource.Caption27");
            appearance32.Image = resources.GetObject("appearance42.Image");
            btnProfileOptionsList.SharedProps.AppearancesLarge.Appearance = appearance32;
            appearance33.Image = resources.GetObject("appearance43.Image");
            btnProfileOptionsList.SharedProps.AppearancesSmall.Appearance = appearance33;
            btnProfileOptionsList.SharedProps.Caption = resources.GetString("resource.Caption28");
            appearance34.Image = resources.GetObject("appearance44.Image");
            helpF1.SharedProps.AppearancesLarge.Appearance = appearance34;
            appearance35.Image = OperatorUI.Properties.Resources.help;
            helpF1.SharedProps.AppearancesSmall.Appearance = appearance35;
            helpF1.SharedProps.Caption = resources.GetString("resource.Caption29");
            helpF1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
            appearance36.Image = resources.GetObject("appearance46.Image");
            seeEvents.SharedProps.AppearancesLarge.Appearance = appearance36;
            appearance37.Image = OperatorUI.Properties.Resources.journal;
            seeEvents.SharedProps.AppearancesSmall.Appearance = appearance37;
            seeEvents.SharedProps.Caption = resources.GetString("resource.Caption30");
            seeEvents.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF1;
            appearance38.Image = OperatorUI.Properties.Resources.settings;
            setupOptions.SharedProps.AppearancesSmall.Appearance = appearance38;
            setupOptions.SharedProps.Caption = resources.GetString("resource.Caption31");
            appearance39.Image = OperatorUI.Properties.Resources.refresh_settings;
            btnSbStationsGateway.SharedProps.Caption = resources.GetString("resource.Caption34");
            btnSbStationsSource.SharedProps.Caption = resources.GetString("resource.Caption35");
            appearance40.Image = OperatorUI.Properties.Resources.worklist;
            btnPhoneList.SharedProps.AppearancesSmall.Appearance = appearance40;
            btnPhoneList.SharedProps.Caption = resources.GetString("resource.Caption36");
            btnPhoneList.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F12;
            labelsSettings.SharedProps.Caption = resources.GetString("resource.Caption37");
            btnResetRCID.SharedProps.Caption = resources.GetString("resource.Caption38");
            appearance41.Image = resources.GetObject("appearance51.Image");
            seeAuditLog2.SharedProps.AppearancesSmall.Appearance = appearance41;
            seeAuditLog2.SharedProps.Caption = resources.GetString("resource.Caption39");
            appearance42.Image = OperatorUI.Properties.Resources.black_white;
            btnChannelList2.SharedProps.AppearancesSmall.Appearance = appearance42;
            btnChannelList2.SharedProps.Caption = resources.GetString("resource.Caption40");
            appearance43.Image = OperatorUI.Properties.Resources._operator;
            appearance45.Image = OperatorUI.Properties.Resources.channel_settings;
            manageUsers.SharedProps.AppearancesSmall.Appearance = appearance43;
            manageUsers.SharedProps.Caption = resources.GetString("resource.Caption41");
            managePhones.SharedProps.AppearancesSmall.Appearance = appearance45;
            managePhones.SharedProps.Caption = resources.GetString("resource.CaptionApplications");
            appearance44.Image = OperatorUI.Properties.Resources.voip;
            //
            // Меню "Call Center"
            //
            menuCallCenter.SharedProps.Caption = resources.GetString("resource.Caption43");
            menuCallCenter.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnPhoneList1,
            btnArDepartaments1,
            btnCallCenterUsers,
            btnCreateReport,
            createQA,
            removeLabels1});
            btnSbBingActiveOnTop1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnSbBingActiveOnTop1.SharedProps.Caption = resources.GetString("resource.Caption44");
            appearance50.Image = OperatorUI.Properties.Resources.find;
            btnNetUIFormFindRecordingForFinish.SharedProps.AppearancesSmall.Appearance = appearance50;
            btnNetUIFormFindRecordingForFinish.SharedProps.Caption = resources.GetString("resource.Caption45");
            btnSbColorPicker.SharedProps.Caption = resources.GetString("resource.Caption46");
            btnGroupMode.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnGroupMode.SharedProps.Caption = resources.GetString("resource.Caption47");
            btnGroupModeMenu.SharedProps.Caption = resources.GetString("resource.Caption48");
            btnGroupMode1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnGroupModeGroup.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnGroupModeMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnGroupMode1,
            btnGroupModeGroup});
            btnGroupModePhone.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnGroupModePhone.SharedProps.Caption = resources.GetString("resource.Caption49");
            //
            // Меню справочников
            //
            inquiryManager.SharedProps.Caption = resources.GetString("resource.Caption51");
            inquiryManager.SharedProps.ShowInCustomizer = false;
            inquiryManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            topicMenu,
            BlockParameterHistoryMenu,
            BlockParametersHistoryMenu,
            blocksMenu,
            cardTemplatesMenu});
            BlockParameterHistoryMenu1.SharedProps.Caption = resources.GetString("resource.Caption52");
            BlockParameterHistoryMenu1.SharedProps.ShowInCustomizer = false;
            BlockParametersHistoryMenu1.SharedProps.Caption = resources.GetString("resource.Caption53");
            BlockParametersHistoryMenu1.SharedProps.ShowInCustomizer = false;
            blocksMenu1.SharedProps.Caption = resources.GetString("resource.Caption54");
            blocksMenu1.SharedProps.ShowInCustomizer = false;
            btnStatisticsMenu.SharedProps.AppearancesSmall.Appearance = appearance52;
            btnStatisticsMenu.SharedProps.Caption = resources.GetString("resource.Caption58");
            btnStatisticsMenu.SharedProps.ShowInCustomizer = false;
            appearance53.Image = OperatorUI.Properties.Resources.user;
            menuInquiriesUsers1.SharedProps.AppearancesSmall.Appearance = appearance53;
            menuInquiriesUsers1.SharedProps.Caption = resources.GetString("resource.Caption59");
            menuInquiriesUsers1.SharedProps.ShowInCustomizer = false;
            appearance54.Image = OperatorUI.Properties.Resources.role;
            menuInquiriesRoles1.SharedProps.AppearancesSmall.Appearance = appearance54;
            menuInquiriesRoles1.SharedProps.Caption = resources.GetString("resource.Caption60");
            appearance55.Image = OperatorUI.Properties.Resources.departament;
            menuInquiriesDepartaments1.SharedProps.AppearancesSmall.Appearance = appearance55;
            menuInquiriesDepartaments1.SharedProps.Caption = resources.GetString("resource.Caption61");
            menuQmaTasks.SharedProps.Caption = resources.GetString("resource.Caption63");
            menuQmaTasks.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("task.png");
            menuCreateReport.SharedProps.Caption = resources.GetString("resource.Caption64");
            menuCreateReport.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("report.png");
            menuSendLetters1.SharedProps.Caption = resources.GetString("resource.Caption65");
            btnPhoneListEdit.SharedProps.Caption = resources.GetString("resource.Caption66");
            btnPhoneListEdit.SharedProps.AppearancesSmall.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("ldap.png");
            btnNetUIFormBubleBreaker1.SharedProps.Caption = resources.GetString("resource.Caption67");
            btnNetUIFormBubleBreaker1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            btnNetUIFormBubleBreaker1.SharedProps.Visible = false;
            filtersMenu.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance59.Image = OperatorUI.Properties.Resources.filter;
            filtersMenu.SharedProps.AppearancesSmall.Appearance = appearance59;
            filtersMenu.SharedProps.Caption = resources.GetString("resource.Caption68");
            btnSbChannelsGroupMode1.SharedProps.Caption = resources.GetString("resource.Caption69");
            btnSbChannelsGroupMode1.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption");
            btnSbGroupMode.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnSbGroupMode1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnSbChannelsGroupMode1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnSbGroupMode,
            btnSbGroupMode1});
            btnSbGroupMode2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnSbGroupMode2.SharedProps.Caption = resources.GetString("resource.Caption70");
            btnSbGroupMode3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            btnSbGroupMode3.SharedProps.Caption = resources.GetString("resource.Caption71");
            //
            // Все инструменты менеджера панелей
            //
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuFile,
            menuView,
            menuHelp,
            btnUltraToolbarCallsMainExt_Refresh1,
            btnUltraToolbarCallsMainExt_Filter1,
            FilterListMenuPopup,
            AUExtMenu,
            btnRefreshStationsChannelsList3,
            Security,
            btnNetUIFormExit1,
            helpAbout,
            btnProposal,
            btnRemark,
            btnChannelsTabEnabled1,
            btnDbTabEnabled1,
            btnPlayerTabEnabled1,
            PlayerMenu,
            btnPlayerPlayPause_Tool,
            btnPlayerStop_Tool,
            btnPlayerNext_Tool,
            btnPlayerPrevious_Tool,
            btnPlayerSettings_Tool,
            menuAccessRestriction,
            enableSecuritySystem1,
            btnAdministratorRights1,
            menuSettings,
            managePhones,
            btnChangeSettings1,
            btnProfileOptionsList,
            helpF1,
            seeEvents,
            setupOptions,
            btnSbStationsGateway,
            btnSbStationsSource,
            btnPhoneList,
            labelsSettings,
            btnResetRCID,
            seeAuditLog2,
            btnChannelList2,
            manageUsers,
            menuCallCenter,
            btnSbBingActiveOnTop1,
            btnNetUIFormFindRecordingForFinish,
            btnSbColorPicker,
            btnGroupMode,
            btnGroupModeMenu,
            btnGroupModePhone,
            inquiryManager,
            BlockParameterHistoryMenu1,
            BlockParametersHistoryMenu1,
            blocksMenu1,
            btnStatisticsMenu,
            menuInquiriesUsers1,
            menuInquiriesRoles1,
            menuInquiriesDepartaments1,
            menuQmaTasks,
            removeLabels,
            menuCreateReport,
            menuSendLetters1,
            btnPhoneListEdit,
            btnNetUIFormBubleBreaker1,
            filtersMenu,
            btnSbChannelsGroupMode1,
            btnSbGroupMode2,
            btnSbGroupMode3,
            btnSbGroupExpandAll1,
            btnRestart,
            btnSbGroupCollapseAll1,
            btnShowStartPage1,
            btnShowVipsEditor1,
            btnShowOperatorsVideo1,
            btnShowReports1,
            btnShowQMTemplates1,
            btnShowKaraoke1,
            btnShowDashboard1,
            btnShowEventLog,
            btnShowOperatorAnalytic1,
            btnShowCallAnalytic1,
            btnDigitalPbxLogger1});
            this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolDropdown);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _NetUIForm_Toolbars_Dock_Area_Left
            // 
            this._NetUIForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NetUIForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._NetUIForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._NetUIForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._NetUIForm_Toolbars_Dock_Area_Left, "_NetUIForm_Toolbars_Dock_Area_Left");
            this._NetUIForm_Toolbars_Dock_Area_Left.Name = "_NetUIForm_Toolbars_Dock_Area_Left";
            this._NetUIForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _NetUIForm_Toolbars_Dock_Area_Right
            // 
            this._NetUIForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NetUIForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._NetUIForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._NetUIForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._NetUIForm_Toolbars_Dock_Area_Right, "_NetUIForm_Toolbars_Dock_Area_Right");
            this._NetUIForm_Toolbars_Dock_Area_Right.Name = "_NetUIForm_Toolbars_Dock_Area_Right";
            this._NetUIForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _NetUIForm_Toolbars_Dock_Area_Top
            // 
            this._NetUIForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NetUIForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._NetUIForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._NetUIForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._NetUIForm_Toolbars_Dock_Area_Top, "_NetUIForm_Toolbars_Dock_Area_Top");
            this._NetUIForm_Toolbars_Dock_Area_Top.Name = "_NetUIForm_Toolbars_Dock_Area_Top";
            this._NetUIForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _NetUIForm_Toolbars_Dock_Area_Bottom
            // 
            this._NetUIForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._NetUIForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._NetUIForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._NetUIForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._NetUIForm_Toolbars_Dock_Area_Bottom, "_NetUIForm_Toolbars_Dock_Area_Bottom");
            this._NetUIForm_Toolbars_Dock_Area_Bottom.Name = "_NetUIForm_Toolbars_Dock_Area_Bottom";
            this._NetUIForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraStatusBar1
            // 
            resources.ApplyResources(this.ultraStatusBar1, "ultraStatusBar1");
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            status_DbState.Key = "DbServerState";
            status_DbState.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            resources.ApplyResources(status_DbState, "ultraStatusPanel1");
            status_DbState.Width = 350;
            status_DbState.WrapText = Infragistics.Win.DefaultableBoolean.False;
            status_KeyboardInfo.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            status_KeyboardInfo.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            status_KeyboardInfo.Width = 40;
            status_KB_Caps.KeyStateInfo.Key = Infragistics.Win.UltraWinStatusBar.KeyState.CapsLock;
            status_KB_Caps.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            status_KB_Caps.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            status_KB_Caps.Width = 40;
            status_KB_Num.KeyStateInfo.Key = Infragistics.Win.UltraWinStatusBar.KeyState.Insert;
            status_KB_Num.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            status_KB_Num.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            status_KB_Num.Width = 40;
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            status_DbState,
            status_KeyboardInfo,
            status_KB_Caps,
            status_KB_Num});
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.DefaultPaneSettings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.DefaultPaneSettings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.DefaultPaneSettings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            //
            // dockAreaLeft
            //
            dockAreaLeft.DockedBefore = new System.Guid("4e693d9b-165a-4650-9398-ae74821e2953");
            dockAreaLeft.Key = "PlayerPane";
            //
            // dockableControlPane1
            //
            dockableControlPane1.Control = this.ucPlayer1;
            dockableControlPane1.Key = "Player";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(368, 176, 100, 96);
            dockableControlPane1.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
            appearance60.Image = NetUIResources.ResStringLoader.LoadImage("state.png");
            dockableControlPane1.Settings.CaptionAppearance = appearance60;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockAreaLeft.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaLeft.Size = new System.Drawing.Size(200, 167);
            //
            // dockAreaRight
            //
            dockAreaRight.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaRight.Key = "CallTablePane";
            //
            // dockableControlPane2
            //
            dockableControlPane2.Control = this.ultraTabControlSb;
            dockableControlPane2.Key = "Sb";
            dockableControlPane2.MinimumSize = new System.Drawing.Size(100, 100);
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(48, 176, 100, 100);
            appearance61.Image = resources.GetObject("appearance9.Image");
            dockableControlPane2.Settings.CaptionAppearance = appearance61;
            dockableControlPane2.Size = new System.Drawing.Size(102, 232);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            //
            // dockableControlPane3
            //
            dockableControlPane3.Control = this.ultraTabControlCalls;
            dockableControlPane3.Key = "Db";
            dockableControlPane3.MinimumSize = new System.Drawing.Size(200, 100);
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(184, 168, 100, 100);
            appearance10_.Image = resources.GetObject("appearance10.Image");
            dockableControlPane3.Settings.CaptionAppearance = appearance10_;
            dockableControlPane3.Size = new System.Drawing.Size(220, 232);
            resources.ApplyResources(dockableControlPane3, "dockableControlPane3");

            // dockableControlPaneKaraoke
            dockableControlPaneKaraoke.Closed = true;
            dockableControlPaneKaraoke.Control = this.ucKaraoke;
            dockableControlPaneKaraoke.Key = "Karaoke";
            dockableControlPaneKaraoke.MinimumSize = new System.Drawing.Size(300, 300);
            dockableControlPaneKaraoke.OriginalControlBounds = new System.Drawing.Rectangle(100, 100, 50, 100);
            appearanceKaraoke.Image = NetUIResources.ResStringLoader.LoadImage("text_chat.png");
            dockableControlPaneKaraoke.Settings.CaptionAppearance = appearanceKaraoke;
            dockableControlPaneKaraoke.Settings.CaptionAppearance = appearanceKaraoke;
            dockableControlPaneKaraoke.Size = new System.Drawing.Size(50, 100);
            resources.ApplyResources(dockableControlPaneKaraoke, "dockableControlPaneKaraoke");
            dockAreaRight.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2,
            dockableControlPane3,
            dockableControlPaneKaraoke});   
            dockAreaRight.Size = new System.Drawing.Size(1087, 369);
            dockAreaRight.UnfilledSize = new System.Drawing.Size(268, 100);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaLeft,
            dockAreaRight});
            this.ultraDockManager1.HostControl = this;            
            this.ultraDockManager1.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.ultraDockManager1.AnimationEnabled = false;
            this.ultraDockManager1.ShowMaximizeButton = true;
            this.ultraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDockManager1.ShowMinimizeButton = true;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007;
            this.ultraDockManager1.AfterPaneButtonClick += new PaneButtonEventHandler(this.ultraDockManager1_AfterPaneButtonClick);
            this.ultraDockManager1.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler(this.ultraDockManager1_PropertyChanged);
            // 
            // _NetUIFormUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._NetUIFormUnpinnedTabAreaLeft, "_NetUIFormUnpinnedTabAreaLeft");
            this._NetUIFormUnpinnedTabAreaLeft.Name = "_NetUIFormUnpinnedTabAreaLeft";
            this._NetUIFormUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            // 
            // _NetUIFormUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._NetUIFormUnpinnedTabAreaRight, "_NetUIFormUnpinnedTabAreaRight");
            this._NetUIFormUnpinnedTabAreaRight.Name = "_NetUIFormUnpinnedTabAreaRight";
            this._NetUIFormUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            // 
            // _NetUIFormUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._NetUIFormUnpinnedTabAreaTop, "_NetUIFormUnpinnedTabAreaTop");
            this._NetUIFormUnpinnedTabAreaTop.Name = "_NetUIFormUnpinnedTabAreaTop";
            this._NetUIFormUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            // 
            // _NetUIFormUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._NetUIFormUnpinnedTabAreaBottom, "_NetUIFormUnpinnedTabAreaBottom");
            this._NetUIFormUnpinnedTabAreaBottom.Name = "_NetUIFormUnpinnedTabAreaBottom";
            this._NetUIFormUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            // 
            // _NetUIFormAutoHideControl
            // 
            resources.ApplyResources(this._NetUIFormAutoHideControl, "_NetUIFormAutoHideControl");
            this._NetUIFormAutoHideControl.Name = "_NetUIFormAutoHideControl";
            this._NetUIFormAutoHideControl.Owner = this.ultraDockManager1;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dockableWindow1});
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.ucPlayer1);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dockableWindow2,
            dockableWindow3});
            resources.ApplyResources(this.windowDockingArea2, "windowDockingArea2");
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.ultraDockManager1;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(ultraTabControlSb);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.ultraDockManager1;
            // 
            // dockableWindow3
            this.dockableWindow3.Controls.Add(ultraTabControlCalls);
            resources.ApplyResources(dockableWindow3, "dockableWindow3");
            dockableWindow3.Name = "dockableWindow3";
            dockableWindow3.Owner = this.ultraDockManager1;
            // 
            // windowDockingArea3
            //
            this.windowDockingArea3.Controls.AddRange(new System.Windows.Forms.Control[] { this.dockableWindow4 });
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea3");
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.ultraDockManager1;
            dockableWindow3.Controls.Add(this.ucKaraoke);
            resources.ApplyResources(this.dockableWindow4, "dockableWindow4");
            this.dockableWindow4.Name = "dockableWindow4";
            dockableWindow4.Owner = this.ultraDockManager1;

            this.imageList1.ImageStream = null;
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add(OperatorUI.Properties.Resources.filter);
            this.imageList1.Images.Add(OperatorUI.Properties.Resources.filter_on);
            this.imageList1.Images.Add(OperatorUI.Properties.Resources.stationok);
            this.imageList1.Images.SetKeyName(0, "filter.png");
            this.imageList1.Images.SetKeyName(1, "filter_on.png");
            this.imageList1.Images.SetKeyName(2, "stationok.png");


            cmCallsTabs = new System.Windows.Forms.ContextMenuStrip();
            cmCallsTabs.Items.Add(Localization.txt_renameTabCaption, NetUIResources.ResStringLoader.LoadImage("edit.png"), cmCallsTabRenameClick);
            cmCallsTabs.Items.Add(resources.GetString("resource.Caption5"), OperatorUI.Properties.Resources.filter, cmCallsTabsFilters);

            // 
            // NetUIForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._NetUIFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this._NetUIFormUnpinnedTabAreaTop);
            this.Controls.Add(this._NetUIFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._NetUIFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._NetUIFormUnpinnedTabAreaRight);
            this.Controls.Add(this._NetUIForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._NetUIForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._NetUIForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._NetUIForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.Name = "NetUIForm";
            this.DoubleBuffered = false;
            this.Opacity = 0;            
            this.MinimumSize = new System.Drawing.Size(990, this.MinimumSize.Height);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NetUIForm_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NetUIForm_FormClosed);
            this.Load += new System.EventHandler(this.NetUIForm_Load);

            // Параметры для быстрого переключения на закладку порта (ALT+<номер в порядке расположения>).
            KeyDown += new KeyEventHandler(NetUIForm_KeyDown);
            this.KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(this.NetUIForm_KeyPress);
            tabChannels.ResumeLayout(false);
            tabChannels.PerformLayout();
            
            tabOperators.ResumeLayout(false);
            tabOperators.PerformLayout();
            comChannelStatus.ResumeLayout(false);
            comChannelStatus.PerformLayout();
            ultraTabPageControl4.ResumeLayout(false);
            pnlStartPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraTabControlSb)).EndInit();
            ultraTabControlSb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraTabControlCalls)).EndInit();
            ultraTabControlCalls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ultraDockManager1)).EndInit();
            windowDockingArea1.ResumeLayout(false);
            dockableWindow1.ResumeLayout(false);
            windowDockingArea2.ResumeLayout(false);
            dockableWindow2.ResumeLayout(false);
            windowDockingArea3.ResumeLayout(false);
            dockableWindow3.ResumeLayout(false);
            dockableWindow4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

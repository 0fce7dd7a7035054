/*
 * Part of the main operator form that launches an external logger, opens the reports tab, manages
 * the channel settings dialogs and keeps tab selection and order consistent.
 * CheckDigitalPBXLoggerAccessability has to succeed before RunDigitalPbxLogger, because it stores
 * the executable path that RunDigitalPbxLogger starts. The nested SettingsManager keeps at most
 * one settings dialog per source type. Each dialog is owned by the owner form and dropped when it
 * closes, and an audit entry is written before the sound block dialog is shown. The tab handlers
 * keep the net tab and the start page pinned in place and pick a neighbouring tab when the
 * selected one is hidden.
 */
using System;
using System.Linq;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.CSharp.RuntimeBinder;
using OperatorUI.Properties;
using QMCommon;
using ReportsBrowserPlugin;
using RALMEFEN.Utils;
using System.Collections;
using System.Windows.Forms;
using DBLoggerLib;
using System.Runtime.InteropServices;
using DomainModel;
using SourceType = DomainModel.SourceType;
using EnumDescriptors;
using Microsoft.Win32;
using Plugin;
using GatewayGUI;
using SoundBlock;
using System.IO;
using ArGui;

namespace OperatorUI
{
    public partial class NetUIForm : Form
    {
        /// <summary>
        /// Static initializer, so the call runs once, when the class is first used and before any
        /// instance code; its result is kept in coInitializeSecurityResult.
        /// </summary>
        private static int coInitializeSecurityResult = CoInitializeSecurity(
           0, -1, 0, 0, 1, 2, 0, 0, 0);

        /// <summary>
        /// Registry key and value under HKLM, read in the 32-bit view, that hold the sound block
        /// source path; the logger folder and executable are looked for next to that install by
        /// CheckDigitalPBXLoggerAccessability.
        /// </summary>
        private static readonly string SB_KEY =
          "SOFTWARE\\ValdeZo\\SmartLogger2\\Sources\\SbSource";
        private static readonly string SB_VALUE = "Path";
        private static readonly string DPBXLOGGER_DIR = "DigitalPbxLogger";
        private static readonly string DPBXLOGGER_EXE = "DigitalPbxLogger.exe";

        private delegate void delegateInvokeChangeConnectionState(string key, string text);
        private delegate void delegateMakeLabelRequest(Guid callID, out string list);

        /// <summary>
        /// Starts the executable found by CheckDigitalPBXLoggerAccessability with no arguments; any
        /// exception is logged together with the path and swallowed.
        /// </summary>
        private void RunDigitalPbxLogger()
        {
            try
            {
                ProcessHelper.StartProcess(m_dpbxLoggerPath, "");
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error(@"RunDigitalPbxLogger error using path '{0}'!",
                  m_dpbxLoggerPath);
            }
        }

        /// <summary>
        /// Runs showReportAction only when the reports browser tab exists; a null action returns at
        /// once, and any exception is logged and swallowed.
        /// </summary>
        private void ShowReport(Action showReportAction)
        {
            try
            {
                if (showReportAction == null)
                {
                    return;
                }

                if (m_reportsBrowserTab != null)
                {
                    // A hidden tab is revealed, and the toolbar state button is checked to match,
                    // only if the user may browse reports; without that right the tab is still
                    // selected and the action still runs.
                    if (!m_reportsBrowserTab.Visible && ArManager.Instance.CanBrowseRightsReports)
                    {
                        var item = (StateButtonTool)ultraToolbarsManager1.Tools[@"ShowReports"];
                        item.Checked = true;
                        m_reportsBrowserTab.Visible = true;
                    }
                    ultraTabControlCalls.SelectedTab = m_reportsBrowserTab;
                    showReportAction();
                }
            }
            catch (Exception e)
            {
                Log.Instance.Exception(e).Error(@"ShowReport error!");
            }
        }
        /// <summary>
        /// Keeps one settings dialog per source type, created on first use and forgotten when
        /// closed, so the next Show builds a fresh one.
        /// </summary>
        private class SettingsManager
        {
            private readonly Form m_owner;
            private FormVoIPChannelSettingsGrid m_settingsIp;
            private FormObjectSettings m_settingsSb;

            public SettingsManager(Form _owner)
            {
                if (_owner == null)
                {
                    throw new ArgumentNullException("_owner");
                }
                m_owner = _owner;
            }

            public void ShowIp(ArrayList _channels)
            {
                Show(SourceType.VoIP, _channels);
            }

            public void ShowSb(ArrayList _channels)
            {
                Show(SourceType.SoundBlock, _channels);
            }

            /// <summary>
            /// Reuses an existing dialog after clearing its list through a late-bound UnloadList
            /// call, which fails at run time if T has no such method. Otherwise it creates a
            /// dialog, makes it owned by m_owner and hooks FormClosed so the field can be cleared
            /// later. The ref parameter lets the caller's field receive the new form.
            /// </summary>
            private void InitializeF<T>(ref T _form)
                where T : Form, new()
            {
                if (_form != null)
                {
                    ((dynamic)_form).UnloadList();
                }
                else
                {
                    _form = new T();
                    m_owner.AddOwnedForm(_form);
                    _form.FormClosed += Settings_FormClosed;
                }
            }

            /// <summary>
            /// Undoes what InitializeF set up: unowns the form, unhooks this handler and nulls
            /// whichever field points at it, so a closed form is not handed out again.
            /// </summary>
            private void Settings_FormClosed(object sender, FormClosedEventArgs e)
            {
                Form form = sender as Form;
                if (form != null)
                {
                    m_owner.RemoveOwnedForm(form);
                    form.FormClosed -= Settings_FormClosed;
                    if (form == m_settingsIp)
                    {
                        m_settingsIp = null;
                    }
                    else if (form == m_settingsSb)
                    {
                        m_settingsSb = null;
                    }
                }
            }

            /// <summary>
            /// Only VoIP and SoundBlock get a dialog; any other type leaves instance null and
            /// nothing happens. LoadList and ShowDialog are bound at run time through dynamic.
            /// </summary>
            private void Show(SourceType _type, ArrayList _channels)
            {
                dynamic instance = null;

                switch (_type)
                {
                    case SourceType.VoIP:
                        InitializeF(ref m_settingsIp);
                        instance = m_settingsIp;
                        break;
                    case SourceType.SoundBlock:
                        InitializeF(ref m_settingsSb);
                        instance = m_settingsSb;
                        break;
                }

                if (instance != null)
                {
                    instance.LoadList(_channels);
                    // Логирование
                    switch (_type)
                    {
                        case SourceType.SoundBlock:
                            // The audit entry carries the user name only when access restriction
                            // is on, otherwise null, plus a comma list of SbChannel source IDs.
                            // Items of other types are skipped, so channels with IDs 3 and 7 give
                            // "3,7", and a list with no SbChannel gives an empty string.
                            string userName = ArManager.Instance.AccessRestrictionEnabled ? ArManager.Instance.User.UserName : null;
                            string sourceNames = "";
                            foreach (SbChannel channel in _channels.OfType<SbChannel>())
                            {
                                if (sourceNames != "")
                                    sourceNames += ",";
                                sourceNames += channel.SourceId;
                            }

                            DBLogger.Instance.Write(userName, EventType.UserAction,
                              MessageID.NetUIAuditGwChannelSettingsChanged, sourceNames);
                            break;
                        case SourceType.VoIP:
                            break;
                    }

                    // Modal: blocks until the dialog is dismissed.
                    instance.ShowDialog();
                }
            }
        }

        /// <summary>
        /// When _hideTab is set and the tab being hidden is the selected one, selection moves to
        /// the nearest visible tab before it, or else to the first one after it, never choosing the
        /// net tab. If none qualifies, SelectedTab is set to null. For visible tabs A, B, C, hiding
        /// B (index 1) selects A, while hiding A (index 0) finds nothing before it and selects B.
        /// </summary>
        private void AfterToolManagerTabsClick(bool _hideTab, string _tabKey)
        {
            if (_hideTab)
            {
                if (ultraTabControlCalls.SelectedTab.Key.Equals(_tabKey))
                {
                    int index = ultraTabControlCalls.SelectedTab.VisibleIndex;
                    var selectedTab = ultraTabControlCalls.VisibleTabs
                      .Cast<UltraTab>()
                      .Take(index)
                      .LastOrDefault(ultraTab => ultraTab.Visible && !ultraTab.Key.Equals(Resources.NetTabTag)) ??
                                         ultraTabControlCalls.VisibleTabs
                      .Cast<UltraTab>()
                      .Skip(index + 1)
                      .FirstOrDefault(ultraTab => ultraTab.Visible && !ultraTab.Key.Equals(Resources.NetTabTag));

                    ultraTabControlCalls.SelectedTab = selectedTab;
                }
            }
        }

        /// <summary>
        /// After the user moves any tab other than the net tab or the start page, or when no tab is
        /// given, re-pins the net tab with Reposition and puts the start page back at visible index
        /// 0.
        /// </summary>
        private void UltraTabControlCallsOnTabMoved(object _sender, TabMovedEventArgs _tabMovedEventArgs)
        {
            if (_tabMovedEventArgs.Tab == null ||
              (_tabMovedEventArgs.Tab != null
              && !_tabMovedEventArgs.Tab.Key.Equals(Resources.NetTabTag)
              && !_tabMovedEventArgs.Tab.Key.Equals(@"StartPage")))
            {
                var netTab = ultraTabControlCalls.Tabs.All.Cast<UltraTab>().FirstOrDefault(x => x.Key.Equals(Resources.NetTabTag));
                if (netTab != null)
                {
                    netTab.Reposition(null, RelativePosition.After);
                }

                var startPage = ultraTabControlCalls.Tabs.All.Cast<UltraTab>().FirstOrDefault(x => x.Key.Equals(@"StartPage"));
                if (startPage != null)
                {
                    startPage.VisibleIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads the sound block source path from the 32-bit registry view, goes from its folder up
        /// to that folder's parent, and looks there for DigitalPbxLogger\DigitalPbxLogger.exe. On
        /// success it stores the full path in m_dpbxLoggerPath for RunDigitalPbxLogger. For a Path
        /// of C:\A\Sb\sb.exe the file checked is C:\A\DigitalPbxLogger\DigitalPbxLogger.exe.
        /// </summary>
        private bool CheckDigitalPBXLoggerAccessability()
        {
            RegistryKey localMachine32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
              RegistryView.Registry32);
            RegistryKey sbKey = localMachine32.OpenSubKey(SB_KEY);
            if (sbKey != null)
            {
                string path = Convert.ToString(sbKey.GetValue(SB_VALUE));
                if (!string.IsNullOrWhiteSpace(path))
                {
                    DirectoryInfo dirInfo =
                      Directory.GetParent(Path.GetDirectoryName(path));
                    var dirs = dirInfo.GetDirectories(DPBXLOGGER_DIR);
                    if (dirs.Length > 0)
                    {
                        var files = dirs[0].GetFiles(DPBXLOGGER_EXE);
                        if ((files.Length > 0) && (!string.IsNullOrEmpty(files[0].FullName)))
                        {
                            m_dpbxLoggerPath = files[0].FullName;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when the type implements IPlugin, matched by the interface's full name rather than
        /// by type identity.
        /// </summary>
        private static bool IsPlugin(
          Type x)
        {
            return x.GetInterface(typeof(IPlugin).FullName) != null;
        }
    }
}

/*
 * Handles the main form's channel, monitoring, playback, dock-pane and tab events by forwarding
 * them to m_channelManager, ucPlayer1, the DALC singletons and the audit logger. Channel commands
 * from the tree go through one switch that calls the channel manager and, for audio mode, writes
 * an audit record per channel. Live monitoring and recorded playback exclude each other: starting
 * monitoring stops the player, and starting playback stops monitoring, marks the calls pending and
 * builds a video playlist from the earliest call's operator. Tab changes refresh several heavy
 * tabs only on first selection through per-tab flags. They also hide the player pane on the
 * operators video tab and restore its saved visibility afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArGui;

using ChannelManager;

using CallsFilterLib;

using Dalc;



using DomainModel;
using SourceType = DomainModel.SourceType;

using ErrorsHandling;

using Genname;


using Infragistics.Win.UltraWinDock;

using Infragistics.Win.UltraWinGrid;

using Infragistics.Win.UltraWinTabControl;

using Infragistics.Win.UltraWinToolbars;

using ColorLines;

using Bubblebreaker;

using MediaUtils;

using MMiscLib;

using OscillogramBuilder;

using ICallFilterViewForm = ChannelManager.ICallFilterViewForm;

using System.Runtime.CompilerServices;



using System.Collections;

using EnumDescriptors;

using OperatorUI.ChanneList;

using PlayerGUI;



using System.Diagnostics;

using NetUIResources;

using OperatorUI.OperatorList;

using Transcr2SL;

using UserProfile;

using UVStream;

using RALMEFEN.Utils;

using OperatorUI.Controls.wpf_TranscrResults;

namespace OperatorUI
{
    using Infragistics.Win.UltraWinStatusBar;

    using DBLogView;

    public partial class NetUIForm : Form
    {
        /// <summary>
        /// Runs a channel command raised by the channel tree against every channel in e.Channels;
        /// when m_channelManager is null the command is ignored. Any exception is logged together
        /// with the event arguments and is not shown to the user.
        /// </summary>
        private void trwChannels_ChannelsAction(object sender, ChannelsActionEventArgs e)
        {
            try
            {
                if (m_channelManager != null)
                {
                    switch (e.Action)
                    {
                        case ChannelAction.StopRecord:
                            m_channelManager.StopRecord(e.Channels);
                            break;
                        case ChannelAction.ResumeRecord:
                            {
                                m_channelManager.ResumeRecord(e.Channels);
                                break;
                            }
                        // e.Parameter is a bool: true enables audio recording, false disables it.
                        case ChannelAction.SetAudioMode:
                            {
                                var enableAudio = (bool)e.Parameter;
                                var done = false;
                                // Turning audio off on a channel that is currently recording needs
                                // confirmation, because the warning text loaded here is about
                                // losing phonograms; if no channel has the Recorder flag, no
                                // dialog is shown.
                                if (!enableAudio)
                                {
                                    if (e.Channels.Any(x => x.AudioMode.HasFlag(SourceMode.Recorder)))
                                    {
                                        var res = MessageBox.Show(this,
                                            ResStringLoader.LoadString("DisableRecordOffWarnLostPhonograms"), Text,
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                        if (res != DialogResult.OK)
                                        {
                                            // Cancelling leaves every channel unchanged and writes
                                            // no audit record.
                                            return;
                                        }
                                        m_channelManager.SetAudioMode(e.Channels, enableAudio);
                                        done = true;
                                    }
                                }
                                // Reached when enabling, or when disabling channels that are not
                                // recording; the confirmed path has already applied the mode and
                                // set done.
                                if (!done)
                                {
                                    m_channelManager.SetAudioMode(e.Channels, enableAudio);
                                    done = true;
                                }
                                if (done)
                                {
                                    // Writes one audit entry per channel, choosing the enable or
                                    // disable message from the requested mode and recording the
                                    // source id, station name and channel number.
                                    foreach (var c in e.Channels)
                                    {
                                        DbLoggerAssistant.Write(EventType.UserAction, 
                                            enableAudio ? MessageID.NetUIAuditGwChannelEnableRecording : MessageID.NetUIAuditGwChannelDisableRecording,
                                            c.SourceId,
                                            c.StationName,c.ChannelNumber);

                                    }
                                }
                                break;
                            }
                        case ChannelAction.SetVideoMode:
                            m_channelManager.SetVideoMode(e.Channels, (bool)e.Parameter);
                            break;
                        case ChannelAction.SetChannelsJoin:
                            m_channelManager.SetChannelsJoin(e.Channels, (bool)e.Parameter);
                            break;
                        case ChannelAction.SetRecordMode:
                            // Here e.Parameter must hold a gateway RecordMode value; any other
                            // type makes the cast throw, and the exception is logged by the catch
                            // below.
                            m_channelManager.SetRecordMode(e.Channels, (RemoteGatewayInterface.ChannelState.RecordMode)e.Parameter);
                            break;
                        case ChannelAction.SetColorLabel:
                            {
                                // Any parameter that is not a CallLabel, including null, is passed
                                // on as a null label.
                                ChannelManager.ScreenLabel label = null;
                                var cl = e.Parameter as CallLabel;
                                if (cl != null)
                                {
                                    label = new ChannelManager.ScreenLabel {Id = cl.ID, Name = cl.Name};
                                }
                                m_channelManager.SetColorLabel(e.Channels, label);
                            }
                            break;
                        case ChannelAction.ShowSbSettings:
                            // Opens the settings dialog for the selected channels, using the
                            // source type that matches the menu command.
                            ShowSettings(e.Channels, SourceType.Sb);
                            break;
                        case ChannelAction.ShowGwSettings:
                            ShowSettings(e.Channels, SourceType.Gw);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex)
                    .Error($"NetUIForm.trwChannels_ChannelsAction: e-{e}");
            }
        }

        /// <summary>
        /// Reuses the channel tree's context menu for channels selected in the operator list, so
        /// both views offer the same commands.
        /// </summary>
        private void ucOperatorList1_OnContextMenu(IEnumerable<ChannelManager.ScreenChannel> channels)
        {
            trwChannels.ShowChannelContextMenu(channels, false);
        }

        /// <summary>
        /// Always stops the current monitoring session and clears the operator list's monitoring
        /// mark first. Only then, and only for an enable request, does it ask the channel tree to
        /// start monitoring, so that tree's own MonitoringRequest handler performs the checks.
        /// </summary>
        private void ucOperatorList1_MonitoringRequest(object sender, ChannelsTree.MonitringRequestEventArgs e)
        {
            m_channelManager.StopMonitoring();
            ucOperatorList1.DisableMonitoring();
            if (e.Enable)
            {
                trwChannels.SetChannelMonitoring(e.Channel);
            }
        }

        /// <summary>
        /// Starts or stops live audio monitoring of one channel. e.Processed ends up true only when
        /// the user holds the audio monitoring privilege and the request is either a stop or a
        /// start on a channel that has state.
        /// </summary>
        private void trwChannels_MonitoringRequest(object sender, ChannelsTree.MonitringRequestEventArgs e)
        {
            try
            {
                // Without an enabled audio device nothing is changed and e.Processed stays as it
                // came in.
                if (!ucPlayer1.AudioDeviceEnabled)
                {
                    MessageBox.Show(ResStringLoader.LoadString("Player_NoEnabledAudioDevices"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (m_channelManager != null)
                {
                    var channel = e.Channel;
                    // The right is taken from the channel's source privileges combined with those
                    // of its assigned operator; an operator with an empty id contributes nothing.
                    var priv = ArManager.Instance.GetSourcePrivileges(channel.SourceId);
                    if (channel.Operator != null && channel.Operator.Id != Guid.Empty)
                    {
                        priv |= ArManager.Instance.GetOperatorPrivileges(channel.Operator.Id);
                    }
                    if (priv.CanAudioMonitoring)
                    {
                        e.Processed = true;

                        if (e.Enable)
                        {
                            if (channel.State != null)
                            {
                                DbLoggerAssistant.Write(EventType.UserAction,
                                    MessageID.NetUIAuditGwChannelMonitoringEnable, 
                                    channel.SourceId,
                                    channel.StationName,
                                    channel.SourceIdentifier,
                                    channel.SourceName);
                                
                                // The player is stopped and its calls unmarked before monitoring
                                // starts, so recorded playback and live monitoring never share the
                                // audio output.
                                ucPlayer1.StopClose();
                                UnmarkLoadedCallsInPlayer();
                                // A relation is registered only when the channel's near name
                                // differs from its source identifier.
                                if (e.Channel.NearName != e.Channel.SourceIdentifier)
                                {
                                    PhonesSync.SetChannelRelation(e.Channel.NearName, e.Channel.SourceIdentifier);
                                }
                                m_channelManager.StartMonitoring(e.Channel.SourceId);
                            }
                            else
                            {
                                // A channel without state cannot be monitored; the request is
                                // reported as unprocessed, although the operator list is still
                                // notified below.
                                e.Processed = false;
                            }
                        }
                        else
                        {
                            DbLoggerAssistant.Write(EventType.UserAction,
                                MessageID.NetUIAuditGwChannelMonitoringDisable, 
                                channel.SourceId,
                                channel.StationName,
                                channel.SourceIdentifier,
                                channel.SourceName);

                            m_channelManager.StopMonitoring();
                        }
                        // Keeps the operator list's monitoring mark in step with the tree for both
                        // start and stop.
                        ucOperatorList1.MonitoringStarted(channel, e.Enable);
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Instance.Exception(exc).Error("Exception occured in event handler");
                Errors.Show(Errors.Modules.ProprietaryLevel, exc.Message);
            }
        }

        /// <summary>
        /// Calls deleted from a calls table are released from the player if it currently has them
        /// loaded.
        /// </summary>
        private void ucCallsTable_OnDeleteCalls(IEnumerable<Guid> calls)
        {
            FreeIfLoadedCallsInPlayer(calls);
        }

        /// <summary>
        /// Builds a video playlist covering the given calls. Time is the earliest call start and
        /// Duration the span in seconds up to the latest end. An empty or null input gives an empty
        /// playlist, and an exception returns whatever was added so far, so callers test
        /// VideoItemsCount rather than catching errors.
        /// </summary>
        private SL2PlayList GetVideoPlayList(IEnumerable<Call> calls)
        {
            var playList = new SL2PlayList();
            if (calls == null || calls.Count() == 0)
            {
                return playList;
            }

            try
            {

                var min = DateTime.MaxValue;
                var max = DateTime.MinValue;
                var deltaDict = new Dictionary<Guid, TimeSpan>();
                foreach (var call in calls)
                {
                    // Offset between the call's start and the matching point in its video file.
                    // For a call starting at 10:00:05 with a video file start of 10:00:00 and
                    // m_VideoOffset 2000, delta is 3 seconds.
                    var delta = call.StartTime - call.m_VideoFileStartTime - TimeSpan.FromMilliseconds(call.m_VideoOffset);
                    deltaDict[call.CallID] = delta;
                    if (min > call.StartTime)
                    {
                        min = call.StartTime;
                    }
                    // m_Duration is treated as seconds and m_VideoDuration as milliseconds, and
                    // the longer one sets the end. A call at 10:00:00 with m_Duration 30 and
                    // m_VideoDuration 45000 ends at 10:00:45.
                    var end = call.StartTime.AddMilliseconds(Math.Max(call.m_Duration * 1000, call.m_VideoDuration));
                    if (max < end)
                    {
                        max = end;
                    }
                }
                playList.Time = min;
                playList.Duration = (max - min).TotalSeconds;

                var videoIds = new HashSet<Guid>();
                var cids = calls.Select(call => call.CallID);
                // Only the first operator video record returned is used, so all items come from
                // one operator.
                var videos = OperatorsVideoDalc.Instance.GetOperatorsVideoByCallId(cids);
                if (videos != null && videos.Count() != 0)
                {
                    var operatorVideo = videos.First();
                    if (operatorVideo.Video.Count() != 0)
                    {
                        // The operator name becomes the playlist description only if no
                        // description has been set.
                        if (string.IsNullOrWhiteSpace(playList.TextDescription) &&
                           !string.IsNullOrWhiteSpace(operatorVideo.OperatorName))
                        {
                            playList.TextDescription = operatorVideo.OperatorName;
                        }
                        SL2PlayItem item = null;
                        foreach (var video in operatorVideo.Video)
                        {
                            // The same video can be linked to several calls; the id set keeps it
                            // in the playlist only once.
                            if (videoIds.Contains(video.VideoId))
                            {
                                continue;
                            }
                            var file = video.VideoFile;
                            // When recordings are not read over the file protocol, the stored path
                            // is replaced by a URL built from the recording host, the current
                            // user's credentials, the protocol and the SSL setting.
                            if (!RecordingAccess.Instance.IsFileAccessProtocol)
                            {
                                file = FileNameGenerator.CreateUrlPermVideo(video.VideoId,
                                                                            RecordingAccess.Instance.RecordingAccessHost,
                                                                            ArManager.Instance.User.UserName,
                                                                            ArManager.Instance.User.Password,
                                                                            RecordingAccess.Instance.RecordingAccessProtocol,
                                                                            RecordingAccess.Instance.RecordingAccessBySsl);
                            }

                            var delta = TimeSpan.FromMilliseconds(0);
                            // The offset of the first linked call that is among the requested
                            // calls is applied to the video's start; a video with no such call
                            // keeps zero offset.
                            foreach (var call in video.Calls)
                            {
                                if (deltaDict.ContainsKey(call.CallId))
                                {
                                    delta = deltaDict[call.CallId];
                                    break;
                                }
                            }

                            item = SL2PlayItem.Create(file, (uint)video.VideoType, video.DateStart.Add(delta), video.Length.TotalSeconds);
                            playList.VideoInsert(item);

                            videoIds.Add(video.VideoId);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                var cids = calls.Select(cs => cs.CallID);
                Log.Instance.Exception(ex)
                    .Error($"NetUIForm.GetVideoPlayList Error for callids={string.Join(", ", cids)}: {ex}");
            }

            return playList;
        }

        /// <summary>
        /// Plays the selected calls in the player, with video when the earliest call's operator has
        /// recorded video. The player pane is shown and operator video playback paused first. In
        /// the full version, live monitoring is stopped because the player takes over audio.
        /// </summary>
        private void ucCallsTable_OnPlaySoundWithVideoFile(PlayerDataLoader _data, UCCallsTable uc, IEnumerable<Call> calls, int offset)
        {
            try
            {
                PlayerPane.Show();
                OperatorVideoTab.PlayerPause();
                if (m_channelManager != null && m_fullVersion)
                {
                    m_channelManager.StopMonitoring();
                    ucOperatorList1.DisableMonitoring();
                }

                Call firstCall = null;
                Log.Instance.Debug("[Player] OnPlaySoundWithVideoFile(downloadBeforePlay={0}): ", UCPlayer.DownloadFilesBeforePlay);

                foreach (var call in calls)
                {
                    var callState = call.CallState;
                    // Complete or Full calls are switched to Pending in the database and in memory
                    // before playback.
                    if (callState == CallBase.CallStateValues.Complete || callState == CallBase.CallStateValues.Full)
                    {
                        CallDALC.Instance.MakePendingCall(call.CallID, call.m_StartTime);
                        call.CallState = CallBase.CallStateValues.Pending;
                    }
                    // The earliest call by start time drives playback; on equal start times the
                    // first one in the sequence is kept.
                    if (firstCall == null || call.StartTime < firstCall.StartTime)
                    {
                        firstCall = call;
                    }
                }

                if (firstCall != null)
                {
                    ChannelsTree.Monitoring.Disable();
                    ucOperatorList1.DisableMonitoring();

                    // When files must be downloaded before playing, any previous download is
                    // stopped and its stop flag reset before a new progress indicator is attached
                    // to the table.
                    if (UCPlayer.DownloadFilesBeforePlay)
                    {
                        ucPlayer1.StopDownloadingFiles();
                        ucPlayer1.StopDownloadingFlag = false;
                        CreateDownloadProgress(uc);
                    }

                    if (m_karaokeControl != null)
                    {
                        m_karaokeControl.Controller.Push(firstCall, calls, true);
                    }

                    // Only calls with the same non-empty operator as the earliest call feed the
                    // video playlist. If the earliest call has an empty operator id, this set is
                    // empty, GetVideoPlayList returns an empty playlist and audio-only playback is
                    // used.
                    IEnumerable<Call> operatorCalls = calls.Where(vc => vc.m_OperatorID.Equals(Guid.Empty) == false && firstCall.m_OperatorID.Equals(vc.m_OperatorID));
                    SL2PlayList playList = GetVideoPlayList(operatorCalls);
                    bool res = false;
                    if (playList.VideoItemsCount != 0)
                    {
                        res = ucPlayer1.PlayAudioVideoFile(_data, firstCall.m_CallLID, firstCall.ChannelID, firstCall.m_StartTime, playList);
                    }
                    else
                    {
                        res = ucPlayer1.PlayFile(_data, firstCall.m_CallLID, firstCall.ChannelID, firstCall.m_StartTime);
                    }

                    // On success the played call is flagged as processed and every call whose file
                    // was loaded is marked in the tables. The player is moved only when offset is
                    // positive.
                    if (res)
                    {
                        firstCall.m_IsProcessed = true;
                        var callIds = _data.Files.Select(fd => fd.CallID).ToList();
                        MarkLoadedCallsInPlayer(callIds);
                        if (offset > 0)
                        {
                            ucPlayer1.SetPosition(offset);
                        }
                    }
                    else
                    {
                        // A failed start closes the player so no half-loaded state remains.
                        StopClosePlayer();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error log lists every file name from the loader to identify the failing
                // playback; the player is then closed as on a failed start.
                Log.Instance.Exception(ex).Error(
                    "[Player] OnPlaySoundWithVideoFile(): Event info\r\n\tPlayerData:\r\n\t\t{0}",
                    string.Join("\r\n\t\t", _data.Files.Select(x => x.FileName)));
                MessageBox.Show(ex.Message, Localization.txt_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StopClosePlayer();
            }
        }

        /// <summary>
        /// Resizes the player dock area to the player's height plus 20 pixels, so a height of 180
        /// gives 200. Nothing happens when the height is unchanged or the "PlayerPane" area does
        /// not exist.
        /// </summary>
        private void ucPlayer1_OnNewHeight(int _height)
        {
            var PlayrPane = ultraDockManager1.DockAreas["PlayerPane"];
            if (m_prevPlayerHeight != _height && PlayrPane != null)
            {
                m_prevPlayerHeight = _height;
                var size = PlayrPane.Size;
                size.Height = _height + 20;
                PlayrPane.Size = size;
            }
        }

        /// <summary>
        /// Next and previous requests go to the active calls table, which picks the neighbouring
        /// call; when the active control is not a calls table they are ignored.
        /// </summary>
        private void ucPlayer1_OnNextButtonClick(bool _fromButton)
        {
            var uc = GetActiveControl() as UCCallsTable;
            uc?.PlayNextFile(_fromButton);
        }

        private void ucPlayer1_OnPrevButtonClick()
        {
            var uc = GetActiveControl() as UCCallsTable;
            uc?.PlayPrevFile();
        }

        private void ucPlayer1_OnTitleChanged(string title, string datetime)
        {
            // The pane caption is the saved original title followed by the player's title; the
            // date text is not shown.
            ultraDockManager1.ControlPanes["Player"].Text = $"{originalTitle} - {title}";
        }

        /// <summary>
        /// Saves oscillogram text label changes: Add and Edit both store the label built from the
        /// event, and Del removes it by id. res starts false, so the error message appears unless
        /// the save or delete reports success.
        /// </summary>
        private void ucPlayer1_TextLabelEvent(object sender, TextLabelEventArgs e)
        {
            bool res = false;
            switch (e.Operation)
            {
                case OscillogramBuilder.OscilloBox.TextLabel.Operation.Add:
                case OscillogramBuilder.OscilloBox.TextLabel.Operation.Edit:
                    res = TextLabelDALC.Instance.SetTextLabel(CreateTextLabelData(e));
                    break;
                case OscillogramBuilder.OscilloBox.TextLabel.Operation.Del:
                    res = TextLabelDALC.Instance.DeleteTextLabel(e.Label.Id);
                    break;
            }
            if (!res)
            {
                MessageBox.Show(ResStringLoader.LoadString("TextLabelChangesSaveFailed"), ResStringLoader.LoadString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a new calls tab using the filter state of the chosen preset, selects it and loads
        /// its data. Unlike a tab opened from the new-tab tab, its options are not added to the
        /// user profile's operator tabs.
        /// </summary>
        private void ucStartPage1_OnFilterSelected(object _sender, MMiscLib.EventArgs<CallsFilterLib.FilterPreset> _preset)
        {
            try
            {
                var options = new OperatorTabOptions
                                  {
                                      Filter = _preset.Value.CallsFilterState,
                                      TabName = TabNameGenerator.GenerateTabName()
                                  };
                UltraTabCalls tabCalls = AddNewCallsTab(options);
                if (tabCalls != null)
                {
                    ultraTabControlCalls.SelectedTab = tabCalls;
                    tabCalls.CallsTable.OnRefresh();
                }
            }
            catch (Exception exc)
            {
                Log.Instance.Exception(exc).Error("Exception occured in event handler");
            }
        }

        private void ucStartPage1_OnStartPageClose()
        {
            ultraTabControlCalls.Tabs["StartPage"].Close();
        }

        /// <summary>
        /// Refreshes the menu button states of the four named panes after any pane button is
        /// pressed; the arguments are not read, which lets other handlers call it with null.
        /// </summary>
        private void ultraDockManager1_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
        {
            SetPanelMenuButtonState("Sb");
            SetPanelMenuButtonState("Db");
            SetPanelMenuButtonState("Player");
            SetPanelMenuButtonState("Karaoke");
        }

        /// <summary>
        /// Walks the trigger chain to its innermost trigger, where the changed property id is
        /// found. A Visible change on any pane re-syncs the menu buttons the same way as a pane
        /// button click.
        /// </summary>
        private void ultraDockManager1_PropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
        {
            var trigger = e.ChangeInfo.Trigger;
            if (trigger != null)
            {
                for (; trigger.Trigger != null; trigger = trigger.Trigger) ;

                if (trigger.PropId.GetType() == typeof(PropertyIds))
                {
                    var id = (PropertyIds)trigger.PropId;
                    switch (id)
                    {
                        case PropertyIds.Visible:
                            ultraDockManager1_AfterPaneButtonClick(this, null);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Synchronized holds a lock on the form for the whole handler, so concurrent tab changes
        /// run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ultraTabControlCalls_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            try
            {
                var tabs = sender as UltraTabControl;
                if ((tabs == null) ||
                    (tabs.SelectedTab == null))
                {
                    return;
                }

                // Selecting the tab keyed NetTabTag creates a new calls tab, saves its options to
                // the user profile, selects it and loads its data.
                if (e.Tab.Key.Equals(Properties.Resources.NetTabTag))
                {
                    var options = new OperatorTabOptions { TabName = TabNameGenerator.GenerateTabName() };
                    UltraTabCalls tab = AddNewCallsTab(options);
                    if (tab != null)
                    {
                        UserProfileConfig.Instance.OperatorTabs.Add(options);
                        ultraTabControlCalls.SelectedTab = tab;
                        tab.CallsTable.OnRefresh();
                    }
                }

                // The event log table is deactivated on every tab change and reactivated only when
                // the EventLog tab is selected with refreshing enabled.
                ucLogTable1.IsActive = false;
                if (ChangeTabRefreshEnabled)
                {
                    #region Refresh
                    // When m_checkPreviousSelectedTab is set, refreshing waits for a change that
                    // has a previous tab, then the flag is cleared, so it is skipped for at most
                    // that first kind of event.
                    if (!m_checkPreviousSelectedTab || (m_checkPreviousSelectedTab && e.PreviousSelectedTab != null))
                    {
                        m_checkPreviousSelectedTab = false;
                        if (e.Tab.Key == "EventLog")
                        {
                            ucLogTable1.IsActive = true;
                            ucLogTable1.OnRefresh();
                        }
                        else if (e.Tab is UltraTabCalls)
                        {
                        }
                        else if (e.Tab is UltraTabAnalytics)
                        {
                            // The analytics, QM editor, VIP editor and operators video tabs are
                            // refreshed only on their first selection; their flags keep them from
                            // reloading later.
                            if (!m_reportsAnalyticsInitialized)
                            {
                                var tab = e.Tab as UltraTabAnalytics;
                                tab.Refresh();
                                m_reportsAnalyticsInitialized = true;
                            }
                        }
                        else if (e.Tab is UltraTabQMEditor)
                        {
                            if (!m_qmEditorInitialized)
                            {
                                var tab = e.Tab as UltraTabQMEditor;
                                tab.Refresh();
                                m_qmEditorInitialized = true;
                            }
                        }
                        else if (e.Tab is UltraTabVipEditor)
                        {
                            if (!m_vipEditorInitialized)
                            {
                                var tab = e.Tab as UltraTabVipEditor;
                                tab.Refresh();
                                m_vipEditorInitialized = true;
                            }
                        }
                        else if (e.Tab is UltraTabOperatorsVideo)
                        {
                            if (!m_operatorsVideoInitialized)
                            {
                                var tab = e.Tab as UltraTabOperatorsVideo;
                                tab.Refresh();
                                m_operatorsVideoInitialized = true;
                            }
                        }
                        else if (e.Tab is UltraTabDesktopLoggerCallAnalytic)
                        {
                            // The desktop logger analytic tabs are refreshed on every selection.
                            var tab = e.Tab as UltraTabDesktopLoggerCallAnalytic;
                            tab.Refresh();
                        }
                        else if (e.Tab is UltraTabDesktopLoggerOperatorAnalytic)
                        {
                            var tab = e.Tab as UltraTabDesktopLoggerOperatorAnalytic;
                            tab.Refresh();
                        }
                        else if (e.Tab.Key.Equals("StartPage", StringComparison.InvariantCultureIgnoreCase) && ucStartPage != null)
                        {
                            ucStartPage.UpdatePage();
                        }
                    }
                    #endregion
                }

                // The reports browser loads once on first selection, even when change-tab
                // refreshing is disabled.
                if ((e.Tab is ReportsBrowserPlugin.UltraTabReportsBrowser) &&
                    (!m_reportsInitialized))
                {
                    var tab = e.Tab as ReportsBrowserPlugin.UltraTabReportsBrowser;
                    tab.Refresh(false);
                    m_reportsInitialized = true;
                }

                // The FindRecording tool is shown and enabled together, and only while a calls tab
                // is selected.
                ultraToolbarsManager1.Tools["FindRecording"].SharedProps.Visible = ultraToolbarsManager1.Tools["FindRecording"].SharedProps.Enabled = e.Tab is UltraTabCalls;

                UpdateFilterImage();
                // Hides the player on the operators video tab and restores it elsewhere; the
                // tab-moved handler then runs with empty arguments to update the tab layout.
                ActualizePlayerVisibility(e.Tab is UltraTabOperatorsVideo);
                UltraTabControlCallsOnTabMoved(ultraTabControlCalls, new TabMovedEventArgs(null, null, default(Infragistics.Win.RelativePosition)));
            }
            catch (Exception exc)
            {
                Log.Instance.Exception(exc).Error("Exception occured in event handler");
            }
        }

        /// <summary>
        /// Saves the player pane's visibility when hiding and restores it when un-hiding.
        /// `wasVisible` holds the value saved at the previous hide.
        /// </summary>
        private void ActualizePlayerVisibility(bool _hide)
        {
            // Captured before any save, but read only when un-hiding, where no save happens in
            // this call.
            bool wasVisible = m_playerVisible;

            if (_hide)
            {
                // The first hide does not save the pane state, so m_playerVisible keeps the value
                // it already had. Later hides save the current visibility.
                if (m_playerVisibleInitialized)
                {
                    m_playerVisible = PlayerPane.IsVisible;
                }
                else
                {
                    m_playerVisibleInitialized = true;
                }
            }

            // Acts only when the pane's visibility differs from the target. With the player open
            // on a calls tab, switching to operators video closes it and saves true; switching
            // back finds it hidden, reads true and shows it. A player that was already closed
            // stays closed.
            if (PlayerPane.IsVisible == _hide)
            {
                if (_hide)
                {
                    PlayerPane.Close();
                }
                else if (wasVisible)
                {
                    PlayerPane.Show();
                }
            }
        }

        /// <summary>
        /// Looked up by key each time, so it reflects the current pane in the dock manager.
        /// </summary>
        private DockableControlPane PlayerPane
        {
            get
            {
                return ultraDockManager1.ControlPanes["Player"];
            }
        }

        /// <summary>
        /// Null when no tab has the "OperatorsVideo" key or that tab is of another type.
        /// </summary>
        private UltraTabOperatorsVideo OperatorVideoTab
        {
            get
            {
                return ultraTabControlCalls.Tabs["OperatorsVideo"] as UltraTabOperatorsVideo;
            }
        }

        private void ultraTabControlSb_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
        }
    }
}

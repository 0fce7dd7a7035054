using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChannelManager;
using Dalc;
using GatewayGUI;
using OperatorUI.ChanneList;
using PlayerGUI;
using UserProfile;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// What the main window hands its player: a call's labels from its calls tab, and live monitoring's video
    /// stream setting from the channel's monitor (PlayerMonitor).
    /// </summary>
    public class PlayerPaneTests
    {
        // Job: with a QM task chosen in a calls tab, a call with no emotion-label file (.emo) on the recording file server
        // (db/'s RecordingAccess) plays with no emotion labels.
        [Fact]
        public void CallWithoutEmotionFile_HasNoEmotionLabels_WithATaskChosen()
        {
            AdminTestTools.LoginAdmin();
            FloorStationFixture.StartFileServer();
            RecordingAccess.Instance.Update();
            Assert.True(RecordingAccess.Instance.IsHttpAccessProtocol);
            var tab = new UltraTabCalls(new OperatorTabOptions { TabName = "PlayerPaneTests" });
            var task = new Dalc.QM.Task { ID = Guid.NewGuid(), Name = "PlayerPaneTests" };
            var viewer = AdminTestTools.Field<QMUI.UCQMTaskViewer>(tab.CallsTable, "ucQMTaskSelector");
            AdminTestTools.Field<QMCommon.UCQMTaskSelector>(viewer, "ucTaskSelector").Tasks = new List<Dalc.QM.Task> { task };
            viewer.TrySetSelectedTask(task.ID);
            Call call = BasicDalc<CallDALC>.Instance.GetCallsByIDs("ca110000-0000-4000-8000-000000000001").Single();

            Assert.Empty(tab.CallsTable.GetEmoLabels(call));
        }

        // Job: a call played through the recording file server (db/'s RecordingAccess) shows the speech labels of its
        // .mks file, as a call from a local file does, and its recording is not fetched for them (it plays from the
        // server when it is not downloaded before play).
        [Fact]
        public void CallOnTheFileServer_HasItsSpeechLabels_WithoutFetchingItsRecording()
        {
            AdminTestTools.LoginAdmin();
            FloorStationFixture.StartFileServer();
            RecordingAccess.Instance.Update();
            Call call = BasicDalc<CallDALC>.Instance.GetCallsByIDs("ca110000-0000-4000-8000-000000000001").Single();
            call.CallID = Guid.NewGuid();   // files of its own on the server and in the cache
            string name = Genname.FileNameGenerator.GetFileName(call.StartTime, call.CallID);
            string folder = Path.Combine(ConstantsDalc.GetConstant("RecordingFolder"), call.CallID.ToString(),
                                         Genname.FileNameGenerator.ConvertToMs(call.StartTime.ToUniversalTime()).ToString());
            Directory.CreateDirectory(folder);
            // a wav with no sound; speech info: version, rate, then type, start, length in samples (left speech at 1 s)
            File.WriteAllBytes(Path.Combine(folder, name + ".wav"), System.Text.Encoding.ASCII.GetBytes("RIFF\x04\0\0\0WAVE"));
            var mks = new BinaryWriter(File.Create(Path.Combine(folder, name + ".mks")));
            mks.Write((short)1); mks.Write(8000); mks.Write((short)0); mks.Write(8000); mks.Write(4000);
            mks.Close();
            try
            {
                var tab = new UltraTabCalls(new OperatorTabOptions { TabName = "PlayerPaneTests" });

                Assert.Contains(tab.CallsTable.GetPlayerLabels(call), x => x.PopupText == "Speech (left)" && x.StartOffest == 1.0);
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "SmartLogger2Cache", name + ".wav")));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(folder), true);
                foreach (string file in Directory.GetFiles(Path.Combine(Path.GetTempPath(), "SmartLogger2Cache"), name + ".*"))
                    File.Delete(file);
            }
        }

        // Job: live monitoring hands the player the channel's video stream setting, so the operator's screen opens
        // only when it is on.
        [Fact]
        public void LiveMonitoring_HandsThePlayerTheChannelsVideoSetting()
        {
            using (var form = new Form())
            {
                var player = new UCPlayer();
                player.OnNewHeight += height => player.Height = height;   // as the main window sizes its player pane
                form.Controls.Add(player);
                form.Show();
                Assert.True(MainWindowTools.Pump(() => player.PlayerWrapperList.Count > 0));
                var wrapper = (PlayerWrapper)player.PlayerWrapperList[0];
                var monitor = new ThroughMonitor();
                new PlayerMonitor { Monitor = monitor, Player = wrapper };
                // as the monitor tells of a started monitoring, with the channel's setting (VideoStreamSettingsWr)
                var raise = (EventHandler<GatewaySoundModeEventArgs>)typeof(ThroughMonitor).GetField("SoundModeChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor);
                foreach (bool video in new[] { false, true })
                {
                    raise(monitor, new GatewaySoundModeEventArgs(true, "100", 2, 5, video));
                    Assert.Equal(video, AdminTestTools.Field<MonitoringSettings>(wrapper, "m_MonitoringSettings").VideoEnabled);
                }
            }
        }
    }
}
